/*
 * Shows the step-choice screen. After half a second the three step buttons grow in, then slide
 * into a row. When the third arrives, Steps_Activated unlocks steps by GameManager.i_isStep: 1
 * unlocks Egg, 2 adds Mix, 3 adds Fry. Steps_Shakerepeat then shakes each unlocked icon once a
 * second. OnFliped_Fun maps a choice of 1 to 3 to Scene3, Scene5 or Scene7.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SceneTwo : MonoBehaviour {

    // Use this for initialization
    void Start() {
        Debug.Log("Fish :" + GameManager.Instance.i_isFish);
        iTween.MoveTo(GameObject.Find("Boat"), iTween.Hash("x", 1.66856f, "y", 1.412256f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
        StartCoroutine("Steps_Scaling");

    }

    IEnumerator Steps_Scaling() {
        yield return new WaitForSeconds(0.5f);
        iTween.ScaleTo(GameObject.Find("Step_1"), iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 1f, "easetype", iTween.EaseType.easeOutBack));
        iTween.ScaleTo(GameObject.Find("Step_2"), iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 1f, "easetype", iTween.EaseType.easeOutBack));
        iTween.ScaleTo(GameObject.Find("Step_3"), iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 1f, "easetype", iTween.EaseType.easeOutBack));
        yield return new WaitForSeconds(1f);
        iTween.MoveTo(GameObject.Find("Step_1"), iTween.Hash("x", -3.2f, "y", 0.5f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
        iTween.MoveTo(GameObject.Find("Step_2"), iTween.Hash("x", 0f, "y", 0.5f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
        // Only Step_3 carries the callback; all three moves last 0.5 seconds, so it fires when the
        // row is in place.
        iTween.MoveTo(GameObject.Find("Step_3"), iTween.Hash("x", 3.2f, "y", 0.5f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack, "OnComplete", "Steps_Activated", "onCompleteTarget", gameObject));

    }

    IEnumerator Steps_Activated() {
        yield return new WaitForSeconds(0.5f);
        // The thresholds add up: i_isStep 2 lights and enables steps 1 and 2, while 0 or less
        // leaves all three as they were.
        if (GameManager.Instance.i_isStep >= 1) {
            GameObject.Find("Egg").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
            GameObject.Find("Step_1").GetComponent<tk2dButton>().enabled = true;
        }
        if (GameManager.Instance.i_isStep >= 2) {
            GameObject.Find("Mix").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
            GameObject.Find("Step_2").GetComponent<tk2dButton>().enabled = true;
        }
        if (GameManager.Instance.i_isStep >= 3) {
            GameObject.Find("Fry").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
            GameObject.Find("Step_3").GetComponent<tk2dButton>().enabled = true;
        }
        StartCoroutine(Steps_Shakerepeat());

    }

    IEnumerator Steps_Shakerepeat() {
        if (GameManager.Instance.i_isStep >= 1) {
            iTween.ShakeRotation(GameObject.Find("Egg"), new Vector3(3, 3, 3), 1);
        }
        if (GameManager.Instance.i_isStep >= 2) {
            iTween.ShakeRotation(GameObject.Find("Mix"), new Vector3(3, 3, 3), 1);
        }
        if (GameManager.Instance.i_isStep >= 3) {
            iTween.ShakeRotation(GameObject.Find("Fry"), new Vector3(3, 3, 3), 1);
        }
        yield return new WaitForSeconds(1f);
        // It starts itself again after each one-second wait, and each shake also lasts one second,
        // so the shakes run back to back until the scene unloads.
        StartCoroutine(Steps_Shakerepeat());
    }

    IEnumerator OnFliped_Fun(int select) {
        yield return new WaitForSeconds(0f);
        // Any value other than 1, 2 or 3 loads nothing.
        switch (select) {
            case 1:
                Application.LoadLevel("Scene3");
                iTween.Stop(GameObject.Find("Egg"));
                break;
            case 2:
                Application.LoadLevel("Scene5");
                break;
            case 3:
                Application.LoadLevel("Scene7");
                break;
        }
    }

    // Update is called once per frame
    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            // Escape goes back to the book scene; GetKeyDown fires once per press.
            Application.LoadLevel("Example_1_Basic Book");
        }
    }
}
