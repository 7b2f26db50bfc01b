/*
 * Runs the coating step. Start clears the shared flags and skins each piece pair, F_P<i> and
 * F_P<i> (1), for the fish in GameManager.Instance.i_isFish; then Bowl_Call brings in the bowl and
 * trays and makes the pieces draggable. Update polls the four b_isNext flags and fires
 * Next_Btn_Call once all are set. Next_Btn_Fun records step 3 and returns to Scene2.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Coating scene: each of the four pieces gets Drag6 once the bowl and trays are in place. When all
/// four b_isNext flags are set, Next_Btn appears.
/// </summary>
public class SceneSix : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
        // Order 20 draws the task particle in front of sprites with lower sorting orders.
        GameObject.Find("TaskParticle").GetComponent<Renderer>().sortingOrder = 20;

        // Clears the ready and placed flags, so a value left set from an earlier visit does not
        // let an uncoated piece onto the tray or bring in the next button early.
        GameManager.Instance.b_isF_P_1 = false;
        GameManager.Instance.b_isF_P_2 = false;
        GameManager.Instance.b_isF_P_3 = false;
        GameManager.Instance.b_isF_P_4 = false;
        GameManager.Instance.b_isNext1 = false;
        GameManager.Instance.b_isNext2 = false;
        GameManager.Instance.b_isNext3 = false;
        GameManager.Instance.b_isNext4 = false;
        Debug.Log("Fish :" + GameManager.Instance.i_isFish);

        iTween.MoveTo(GameObject.Find("Boat"), iTween.Hash("x", 1.66856f, "y", 1.412256f, "time", 1f,

           "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

        // Each piece has two sprites, the plain one and its " (1)" copy, which get stage 2 and
        // stage 3 of the chosen fish; values outside 1 to 6 keep the scene's sprites.
        if (GameManager.Instance.i_isFish == 1)
        {
            for (int i = 1; i < 5; i++)
            {
                GameObject.Find("F_P" + i).GetComponent<tk2dSprite>().SetSprite("Fish_A2");
                GameObject.Find("F_P" + i + " (1)").GetComponent<tk2dSprite>().SetSprite("Fish_A3");
            }
        }
        if (GameManager.Instance.i_isFish == 2)
        {
            for (int i = 1; i < 5; i++)
            {
                GameObject.Find("F_P" + i).GetComponent<tk2dSprite>().SetSprite("Fish_B2");
                GameObject.Find("F_P" + i + " (1)").GetComponent<tk2dSprite>().SetSprite("Fish_B3");
            }
        }
        if (GameManager.Instance.i_isFish == 3)
        {
            for (int i = 1; i < 5; i++)
            {
                // String concatenation again: for i = 2 the piece gets "Fish_C22" and its copy
                // "Fish_C222".
                GameObject.Find("F_P" + i).GetComponent<tk2dSprite>().SetSprite("Fish_C" + i + i);
                GameObject.Find("F_P" + i + " (1)").GetComponent<tk2dSprite>().SetSprite("Fish_C" + i + i + i);
            }
        }
        if (GameManager.Instance.i_isFish == 4)
        {
            for (int i = 1; i < 5; i++)
            {
                GameObject.Find("F_P" + i).GetComponent<tk2dSprite>().SetSprite("Fish_D2");
                GameObject.Find("F_P" + i + " (1)").GetComponent<tk2dSprite>().SetSprite("Fish_D3");
            }
        }
        if (GameManager.Instance.i_isFish == 5)
        {
            for (int i = 1; i < 5; i++)
            {
                GameObject.Find("F_P" + i).GetComponent<tk2dSprite>().SetSprite("Fish_E2");
                GameObject.Find("F_P" + i + " (1)").GetComponent<tk2dSprite>().SetSprite("Fish_E3");
            }
        }
        // Fish 6 uses the same E2 and E3 sprites as fish 5.
        if (GameManager.Instance.i_isFish == 6)
        {
            for (int i = 1; i < 5; i++)
            {
                GameObject.Find("F_P" + i).GetComponent<tk2dSprite>().SetSprite("Fish_E2");
                GameObject.Find("F_P" + i + " (1)").GetComponent<tk2dSprite>().SetSprite("Fish_E3");
            }
        }
        StartCoroutine(Bowl_Call());
    }

    /// <summary>
    /// Timeline from Start: the bowl slides in at 0.5 s and both trays at 1.0 s. The pieces become
    /// draggable at 1.3 s, when the bowl is in place but the tray tweens still have 0.2 s to run.
    /// </summary>
    IEnumerator Bowl_Call()
    {

        yield return new WaitForSeconds(.5f);

        // When the bowl tween ends, iTween sends Hand_Call_1 to this object.
        iTween.MoveTo(GameObject.Find("Bowl"), iTween.Hash("x", 0f, "y", 0.4f, "time", .5f,
            "easetype", iTween.EaseType.easeOutBack,"oncomplete", "Hand_Call_1", "oncompletetarget", this.gameObject));

        yield return new WaitForSeconds(.5f);

        iTween.MoveTo(GameObject.Find("Tray_1"), iTween.Hash("x", -2.7f, "y", -1.3f, "time", .5f,
            "easetype", iTween.EaseType.easeOutBack));

        iTween.MoveTo(GameObject.Find("Tray_2"), iTween.Hash("x", 2.7f, "y", -1.3f, "time", .5f,
            "easetype", iTween.EaseType.easeOutBack));

        yield return new WaitForSeconds(.3f);

        // Drag6 is added to each piece once, here, so no piece can be picked up before this point.
        GameObject.Find("F_P1").AddComponent<Drag6>();

        GameObject.Find("F_P2").AddComponent<Drag6>();

        GameObject.Find("F_P3").AddComponent<Drag6>();

        GameObject.Find("F_P4").AddComponent<Drag6>();
    }


    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {

            Application.LoadLevel("Scene2");

        }
        // The flags are cleared in the same frame that Next_Btn_Call starts, so the check fails on
        // the next frame and the button is called once per set of four.
        if (GameManager.Instance.b_isNext1 && GameManager.Instance.b_isNext2 && GameManager.Instance.b_isNext3 && GameManager.Instance.b_isNext4)
        {
            StartCoroutine("Next_Btn_Call");
            GameManager.Instance.b_isNext1 = false;
            GameManager.Instance.b_isNext2 = false;
            GameManager.Instance.b_isNext3 = false;
            GameManager.Instance.b_isNext4 = false;
        }
    }


    IEnumerator Next_Btn_Call()
    {

        // The sound plays at once; the button follows half a second later and keeps pulsing.
        GameObject.Find("well done").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(.5f);

        iTween.MoveTo(GameObject.Find("Next_Btn"), iTween.Hash("x", 4f, "y", 2.5f, "time", .5f, "easetype",
            iTween.EaseType.easeOutBack));

        iTween.ScaleTo(GameObject.Find("Next_Btn"), iTween.Hash("scale", new Vector3(.95f, 1.1f, 1), "time", 2f,
            "easetype", iTween.EaseType.easeOutBack, "looptype", iTween.LoopType.loop, "delay", .5f));
    }
    IEnumerator Next_Btn_Fun()
    {
        // Step 3 is recorded before the wait, so it is already set when Scene2 loads.
        GameManager.Instance.i_isStep = 3;
        yield return new WaitForSeconds(1f);

        Application.LoadLevel("Scene2");
        // These lines still run after LoadLevel, because the method carries on within the same
        // call.
        AdsHandler.Instance.ShowAdmobInterstitial();
        GameManager.Instance.TimerObject = 60f;
    }
}
