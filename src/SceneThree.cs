/*
 * Runs the egg-cracking step. Start clears four GameManager flags and plays the entrance of the
 * bowl and the egg tray; a pulsing hand hint appears once the bowl lands. Drag calls EggN_Rotate
 * when an egg is dropped, and each egg then goes through rotate, move and crack animation, and
 * finish, which swaps sprites, sends the egg away and sets its b_isNextN flag. Update polls those
 * flags: when all three are set it brings in the mixer, and when Drag sets b_isNext4 after mixing
 * it enlarges the bowl and shows the next button.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SceneThree : MonoBehaviour {
    public GameObject Egg;

    float mousex;
    float mousey;
    Vector2 mouseposition;

    void Start() {
        // Clears the flags that Update waits on, so a value left set from an earlier visit does
        // not bring in the mixer or the next button before any egg is cracked.
        GameManager.Instance.b_isNext1 = false;
        GameManager.Instance.b_isNext2 = false;
        GameManager.Instance.b_isNext3 = false;
        GameManager.Instance.b_isNext4 = false;
        Debug.Log("Fish :" + GameManager.Instance.i_isFish);
        // The boat ping-pongs between its starting position and this target once per second, with
        // no end.
        iTween.MoveTo(GameObject.Find("Boat"), iTween.Hash("x", 1.66856f, "y", 1.412256f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
        // The coroutine is started by its string name, so the string must match the method name
        // exactly.
        StartCoroutine("Bowl_Call");

    }

    IEnumerator Bowl_Call() {
        yield return new WaitForSeconds(0.5f);
        // When the bowl lands, iTween calls Hand_Call_1 on this object by name. Meanwhile, half a
        // second after the bowl starts, the egg tray slides in.
        iTween.MoveTo(GameObject.Find("Bowl"), iTween.Hash("x", -1.541251f, "y", -0.3348799f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "Hand_Call_1", "oncompletetarget", gameObject));
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(GameObject.Find("Eggs"), iTween.Hash("x", 3.369379f, "y", -0.6919537f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
    }

    void Hand_Call_1() {
        // Hand_Call_1 runs after the bowl lands and again after each egg finishes, so the hint is
        // put back at the same spot every time.
        GameObject.Find("Hand_1").transform.localPosition = new Vector2(-2.787342f, 0.719225f);
        iTween.ScaleTo(GameObject.Find("Hand_1"), iTween.Hash("scale", new Vector3(0.9f, 0.9f, 1f), "speed", 0.4f, "easetype", iTween.EaseType.easeOutBack, "looptype", iTween.LoopType.loop, "delay", 0.5f));
    }

    public void Egg1_Rotate() {
        // Turns the egg upright over 0.2 seconds, then calls Egg1_Anim_Start by name.
        iTween.RotateTo(GameObject.Find("Egg1"), iTween.Hash("z", 0f, "easetype", iTween.EaseType.easeOutBack, "time", 0.2f, "oncomplete", "Egg1_Anim_Start", "oncompletetarget", gameObject));
    }

    IEnumerator Egg1_Anim_Start() {
        // Timeline: the egg moves over the bowl in 0.5 seconds. At 0.4 seconds the crack animation
        // and sound start and the falling yolk grows in. Two seconds after that the animation
        // stops and Egg_1_Done begins, about 2.4 seconds in total.
        iTween.MoveTo(GameObject.Find("Egg1"), iTween.Hash("x", -1.600657f, "y", 1.202461f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
        yield return new WaitForSeconds(0.4f);
        GameObject.Find("Egg1").GetComponent<tk2dSpriteAnimator>().Play();
        GameObject.Find("Egg_Break_Sound").GetComponent<AudioSource>().Play();
        iTween.ScaleTo(GameObject.Find("Egg1_Y"), iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
        yield return new WaitForSeconds(2f);
        GameObject.Find("Egg1").GetComponent<tk2dSpriteAnimator>().Stop();
        StartCoroutine("Egg_1_Done");
    }

    IEnumerator Egg_1_Done() {
        // The falling yolk is blanked, and Yolk_1 in the bowl takes the egg2 sprite. That bowl
        // sprite is the one whose alpha Drag later fades while mixing.
        GameObject.Find("Egg1_Y").GetComponent<tk2dSprite>().SetSprite("Empty_Obj");
        GameObject.Find("Yolk_1").GetComponent<tk2dSprite>().SetSprite("egg2");
        yield return new WaitForSeconds(0.5f);
        // Half a second later the shell moves out to local x 8, relative to its parent.
        iTween.MoveTo(GameObject.Find("Egg1"), iTween.Hash("x", 8f, "time", 0.5f, "isLocal", true, "easetype", iTween.EaseType.easeOutBack));
        // This is one of three flags that Update waits on. The mixer comes only when b_isNext1, 2
        // and 3 are all true, in any order.
        GameManager.Instance.b_isNext1 = true;
        Hand_Call_1();
    }

    public void Egg2_Rotate() {
        iTween.RotateTo(GameObject.Find("Egg2"), iTween.Hash("z", 0f, "easetype", iTween.EaseType.easeOutBack, "time", 0.2f, "oncomplete", "Egg2_Anim_Start", "oncompletetarget", gameObject));
    }

    IEnumerator Egg2_Anim_Start() {
        // The same sequence as Egg1, for the second egg, ending with b_isNext2.
        iTween.MoveTo(GameObject.Find("Egg2"), iTween.Hash("x", -1.600657f, "y", 1.202461f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
        yield return new WaitForSeconds(0.4f);
        GameObject.Find("Egg2").GetComponent<tk2dSpriteAnimator>().Play();
        GameObject.Find("Egg_Break_Sound").GetComponent<AudioSource>().Play();
        iTween.ScaleTo(GameObject.Find("Egg2_Y"), iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
        yield return new WaitForSeconds(2f);
        GameObject.Find("Egg2").GetComponent<tk2dSpriteAnimator>().Stop();
        StartCoroutine("Egg_2_Done");
    }

    IEnumerator Egg_2_Done() {
        GameObject.Find("Egg2_Y").GetComponent<tk2dSprite>().SetSprite("Empty_Obj");
        GameObject.Find("Yolk_2").GetComponent<tk2dSprite>().SetSprite("egg2");
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(GameObject.Find("Egg2"), iTween.Hash("x", 8f, "time", 0.5f, "isLocal", true, "easetype", iTween.EaseType.easeOutBack));
        GameManager.Instance.b_isNext2 = true;
        Hand_Call_1();
    }

    public void Egg3_Rotate() {
        iTween.RotateTo(GameObject.Find("Egg3"), iTween.Hash("z", 0f, "easetype", iTween.EaseType.easeOutBack, "time", 0.2f, "oncomplete", "Egg3_Anim_Start", "oncompletetarget", gameObject));
    }

    IEnumerator Egg3_Anim_Start() {
        // The same sequence as Egg1, for the third egg, ending with b_isNext3.
        iTween.MoveTo(GameObject.Find("Egg3"), iTween.Hash("x", -1.600657f, "y", 1.202461f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
        yield return new WaitForSeconds(0.4f);
        GameObject.Find("Egg3").GetComponent<tk2dSpriteAnimator>().Play();
        GameObject.Find("Egg_Break_Sound").GetComponent<AudioSource>().Play();
        iTween.ScaleTo(GameObject.Find("Egg3_Y"), iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
        yield return new WaitForSeconds(2f);
        GameObject.Find("Egg3").GetComponent<tk2dSpriteAnimator>().Stop();
        StartCoroutine("Egg_3_Done");
    }

    IEnumerator Egg_3_Done() {
        GameObject.Find("Egg3_Y").GetComponent<tk2dSprite>().SetSprite("Empty_Obj");
        GameObject.Find("Yolk_3").GetComponent<tk2dSprite>().SetSprite("egg2");
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(GameObject.Find("Egg3"), iTween.Hash("x", 8f, "time", 0.5f, "isLocal", true, "easetype", iTween.EaseType.easeOutBack));
        GameManager.Instance.b_isNext3 = true;
        Hand_Call_1();
    }

    IEnumerator Mixer_Call() {
        yield return new WaitForSeconds(0.6f);
        // The egg tray leaves first. The mixer arrives 0.6 seconds later at (3,0), where Drag can
        // pick it up, while the hand hint moves out.
        iTween.MoveTo(GameObject.Find("Eggs"), iTween.Hash("x", 8f, "y", 0f, "time", 0.5f, "easetype", iTween.EaseType.easeInBack));
        yield return new WaitForSeconds(0.6f);
        iTween.MoveTo(GameObject.Find("Mixer"), iTween.Hash("x", 3f, "y", 0f, "time", 0.5f, "easetype", iTween.EaseType.easeInBack));

        iTween.MoveTo(GameObject.Find("Hand_1"), iTween.Hash("x", 8f, "time", 0.5f, "easetype", iTween.EaseType.easeInBack));

    }

    // Update is called once per frame
    void Update() {
        // GetKeyDown is true only on the frame the key goes down, so a held key goes back one step.
        if (Input.GetKeyDown(KeyCode.Escape)) {
            Application.LoadLevel("Scene2");
        }

        // All three flags are cleared in the same frame Mixer_Call starts, so the mixer comes in
        // once, not on every frame.
        if (GameManager.Instance.b_isNext1 &&
            GameManager.Instance.b_isNext2 &&
            GameManager.Instance.b_isNext3) {
            // The hint leaves quickly, in 0.1 seconds, before the mixer arrives.
            iTween.MoveTo(GameObject.Find("Hand_1"), iTween.Hash("x", 8f, "time", 0.1f, "easetype", iTween.EaseType.easeInBack));
            StartCoroutine("Mixer_Call");
            GameManager.Instance.b_isNext1 = false;
            GameManager.Instance.b_isNext2 = false;
            GameManager.Instance.b_isNext3 = false;
        }

        // Drag sets b_isNext4 once the yolk layer is fully opaque. It is cleared here so the bowl
        // move and the button only fire once.
        if (GameManager.Instance.b_isNext4) {
            // The bowl moves to the centre and grows to 1.2 in the same frame the next button is
            // queued.
            iTween.MoveTo(GameObject.Find("Bowl"), iTween.Hash("x", 0f, "y", -0.5f, "time", 0.5f, "easetype", iTween.EaseType.easeInBack));
            iTween.ScaleTo(GameObject.Find("Bowl"), iTween.Hash("scale", new Vector3(1.2f, 1.2f, 1f), "time", 1f, "easetype", iTween.EaseType.easeOutBack));
            StartCoroutine("Next_Btn_Call");
            GameManager.Instance.b_isNext4 = false;
        }
    }

    IEnumerator Next_Btn_Call() {
        // The click sound plays at once, and the button slides in to (4, 2.5) half a second later.
        GameObject.Find("Icon_Clik").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(GameObject.Find("Next_Btn"), iTween.Hash("x", 4f, "y", 2.5f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
        // After arriving, the button keeps stretching to (0.95, 1.1) every 2 seconds as a looping
        // pulse.
        iTween.ScaleTo(GameObject.Find("Next_Btn"), iTween.Hash("scale", new Vector3(0.95f, 1.1f, 1f), "time", 2f, "easetype", iTween.EaseType.easeOutBack, "looptype", iTween.LoopType.loop, "delay", 0.5f));
    }

    IEnumerator Next_Btn_Fun() {
        // Waits one second, loads Scene4, and in the same call requests a Chartboost ad through
        // AdsHandler.
        yield return new WaitForSeconds(1);
        Application.LoadLevel("Scene4");

        AdsHandler.Instance.ShowChartboost();
    }
}
