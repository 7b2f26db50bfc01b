/*
 * Keeps this object across scene loads. While GameManager reports no ad ready, it counts
 * TimerObject down each frame; at zero it resets the timer to 60 seconds, sets isAdReady and
 * requests an interstitial.
 */
using UnityEngine;

public class BgSoundScript : MonoBehaviour {
    void Start() {
        DontDestroyOnLoad(gameObject);
    }

    void Update() {
        if (GameManager.Instance.isAdReady == false) {
            GameManager.Instance.TimerObject -= Time.deltaTime;
            if (GameManager.Instance.TimerObject <= 0.0f) {
                GameManager.Instance.TimerObject = 60.0f;
                // TimerObject only runs while no ad is ready, so the next 60-second countdown
                // starts only after something sets isAdReady back to false.
                if (GameManager.Instance.isAdReady == false) {
                    GameManager.Instance.isAdReady = true;
                    AdsHandler.Instance.InitializeAdmobInterstitial();
                }
            }
        }
    }
}
