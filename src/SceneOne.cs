/*
 * Plays the intro: the boat moves back and forth endlessly while dishes Top_1 to Top_6 grow to
 * full size one after another, then the book scene loads and a Chartboost ad is shown.
 */
using UnityEngine;
using System.Collections;

public class SceneOne : MonoBehaviour {
    void Start()
    {
        iTween.MoveTo(GameObject.Find("Boat"), iTween.Hash("x", 1.668560f, "y", 1.412256f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
        StartCoroutine("Dish_Scaling");
    }
    IEnumerator Dish_Scaling()
    {
        yield return new WaitForSeconds(1f);
        // Each dish starts 0.5 s after the previous one, so the sixth starts at 3.5 s and Next_Btn
        // loads the next scene at 5 s.
        for (int i = 1; i < 7; i++)
        {
            iTween.ScaleTo(GameObject.Find("Top_"+i), iTween.Hash("scale",new Vector3(1f,1f,1f), "time", 1f, "easetype", iTween.EaseType.easeOutBack));
            yield return new WaitForSeconds(0.5f);
        }
        StartCoroutine("Next_Btn");
    }
    IEnumerator Next_Scene_Call()
    {
        yield return new WaitForSeconds(1f);
    }
    IEnumerator Next_Btn()
    {
        yield return new WaitForSeconds(1f);
        Application.LoadLevel("Example_1_Basic Book");
		AdsHandler.Instance.ShowChartboost();
    }
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape loads the scene one build index earlier.
            Application.LoadLevel(Application.loadedLevel - 1);
        }
	}
}
