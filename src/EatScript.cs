using UnityEngine;

/// <summary>
/// The finale's meal, added to Bg by SceneNin: each tap on the background takes a bite of the dish
/// F_P1, a quarter of its alpha, with the eating sound. Once the alpha is 0 the dish is eaten.
/// </summary>
public class EatScript : MonoBehaviour {

    void OnMouseDown() {
        if (GameObject.Find("F_P1").GetComponent<tk2dSprite>().color.a > 0f) {
            GameObject.Find("F_P1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("F_P1").GetComponent<tk2dSprite>().color.a - 0.25f);
            GameObject.Find("Eat_S").GetComponent<AudioSource>().Play();
        }
    }
}
