using UnityEngine;

/// <summary>
/// The finale, added to Scene_9 by SceneNin: when it starts, the meal is celebrated once.
/// </summary>
public class FinalScene : MonoBehaviour {

    void Start() {
        GameObject.Find("TaskParticle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("GoodJob").GetComponent<AudioSource>().Play();
    }
}
