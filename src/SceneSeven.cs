/*
 * Runs the frying step for one of six fish kinds stored in GameManager.Instance.i_isFish. Start
 * skins the four F_P pieces. A chain of iTween completion callbacks and coroutines then slides
 * Tray_1 in and pauses until Tray_1_Rotate is called, which drops the pieces into Fry_Base and
 * starts the fry timer. While GameManager.Instance.b_isFrying is set, Update fades the raw pieces
 * out and the cooked R_F sprites in. When the H_Bar_Nugt tween ends after 10 seconds, F_Burned
 * blackens the fish and brings up Retry_Btn. Next_Btn_Call and Next_Btn_Fun stop the sounds, show
 * the next button, then an ad and Scene9.
 */
using UnityEngine;
using System.Collections;


public class SceneSeven : MonoBehaviour
{
    

    // Use this for initialization

    void Awake()
    {
        // Awake runs before Start, so the ads SDK is initialised before anything in this scene can
        // reach Advertisement.Show in Next_Btn_Fun.
        UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");

    }
    void Start()
    {

        // Reset on every load, including the reload from Retry_Btn_Fun, so a retry starts with
        // frying not done and not under way.
        GameManager.Instance.b_isFry_Done = false;
        // Update reads b_isFrying from the first frame on, so a true value here would fade the
        // pieces before they ever reach the pan.
        GameManager.Instance.b_isFrying = false;

        Debug.Log("Fish :" + GameManager.Instance.i_isFish);
        // Sorting order 25 puts the oil and both smoke renderers in front of the sprites used
        // here, which get 16 for dropped pieces and 5 for the tray.
        GameObject.Find("Oil_Particle").GetComponent<Renderer>().sortingOrder = 25;
        GameObject.Find("SmokeParticle").GetComponent<Renderer>().sortingOrder = 25;
        GameObject.Find("SmokeParticle_2").GetComponent<Renderer>().sortingOrder = 25;

        // SmokeParticle_2 is the smoke that F_Burned starts; stopping it here means the scene
        // shows none until the fry runs over.
        if (GameObject.Find("SmokeParticle_2").GetComponent<ParticleSystem>().isPlaying)
        {

            GameObject.Find("SmokeParticle_2").GetComponent<ParticleSystem>().Stop();

        }

        // The boat bobs between its scene position and this point, one second each way, for as
        // long as the scene is open.
        iTween.MoveTo(GameObject.Find("Boat"), iTween.Hash("x", .8320317f, "y", 1.916016f, "time", 1f,

           "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

        // Picks the raw sprite for F_P1 to F_P4 (i runs 1 to 4); a value outside 1 to 6 leaves the
        // sprites as set in the scene.
        if (GameManager.Instance.i_isFish == 1)
        {
            for (int i = 1; i < 5; i++)
            {
                GameObject.Find("F_P" + i).GetComponent<tk2dSprite>().SetSprite("Fish_A2");
            }
        }
        if (GameManager.Instance.i_isFish == 2)
        {
            for (int i = 1; i < 5; i++)
            {
                GameObject.Find("F_P" + i).GetComponent<tk2dSprite>().SetSprite("Fish_B2");
            }
        }
        if (GameManager.Instance.i_isFish == 3)
        {
            for (int i = 1; i < 5; i++)
            {
                // For fish 3 each piece gets its own sprite: "Fish_C" + i is already a string, so
                // the digits are appended, not added, and i = 2 gives "Fish_C222".
                GameObject.Find("F_P" + i).GetComponent<tk2dSprite>().SetSprite("Fish_C" + i + i + i);
            }
        }
        if (GameManager.Instance.i_isFish == 4)
        {
            for (int i = 1; i < 5; i++)
            {
                GameObject.Find("F_P" + i).GetComponent<tk2dSprite>().SetSprite("Fish_D2");
            }
        }
        if (GameManager.Instance.i_isFish == 5)
        {
            for (int i = 1; i < 5; i++)
            {
                GameObject.Find("F_P" + i).GetComponent<tk2dSprite>().SetSprite("Fish_E2");
            }
        }
        if (GameManager.Instance.i_isFish == 6)
        {
            for (int i = 1; i < 5; i++)
            {
                // Fish 6 uses the E3 sprite, while fish 5 uses E2.
                GameObject.Find("F_P" + i).GetComponent<tk2dSprite>().SetSprite("Fish_E3");
            }
        }
        
        // Starts the setup chain; each later step is triggered by the one before it.
        StartCoroutine(Tray_1_Call());

    }

    IEnumerator Tray_1_Call()
    {

        // The frying sound starts here and is stopped only in Next_Btn_Call.
        GameObject.Find("Frying_S").GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(.5f);

        // Slides Tray_1 to its resting spot in half a second; when the tween ends, iTween calls
        // Hand_Call_1 on this object.
        iTween.MoveTo(GameObject.Find("Tray_1"), iTween.Hash("x", -2.70696f, "y", -1.310691f, "time", .5f,
            "easetype", iTween.EaseType.easeOutBack, "oncomplete", "Hand_Call_1", "oncompletetarget", this.gameObject));

    }

    void Hand_Call_1()
    {

        // Places the hint hand next to the tray before it starts to pulse.
        GameObject.Find("Hand_1").transform.localPosition = new Vector2(-3.679181f, -1.122164f);
        // With loop type loop the hand scales to 0.9, jumps back and repeats; F_P_Drop later moves
        // it off screen but never stops the pulse.
        iTween.ScaleTo(GameObject.Find("Hand_1"), iTween.Hash("scale", new Vector3(0.9f, 0.9f, 1),
            "speed", .4f, "easetype", iTween.EaseType.easeOutBack, "looptype", iTween.LoopType.loop, "delay", .5f));

        // Drag7 is added only once the tray has arrived, so the tray cannot be dragged while it is
        // still sliding in.
        GameObject.Find("Tray_1").AddComponent<Drag7>();

    }

    public void Tray_1_Rotate()
    {

        // Tips the tray to -30 degrees in 0.2 seconds; when the tip ends, iTween runs F_P_Drop as
        // the completion callback.
        iTween.RotateTo(GameObject.Find("Tray_1"), iTween.Hash("z", -30f, "easetype", iTween.EaseType.easeOutBack
            , "time", .2f, "oncomplete", "F_P_Drop", "oncompletetarget", this.gameObject));

    }

    /// <summary>
    /// Drops the four pieces one after another, then returns the tray and starts frying. Each loop
    /// pass waits 0.3 s, so the last piece sets off at 0.9 s and the loop ends at 1.2 s.
    /// </summary>
    IEnumerator F_P_Drop()
    {


        for (int i = 1; i < 5; i++)
        {

            // Each piece follows its own iTweenPath named F_P<i>_Path, e.g. F_P3_Path for the
            // third, so the scene needs paths with exactly these names.
            iTween.MoveTo(GameObject.Find("F_P" + i), iTween.Hash("path", iTweenPath.GetPath("F_P" + i + "_Path"),
                "time", .4f, "easetype", iTween.EaseType.linear));

            // The 0.4 s path outlasts the 0.3 s spent per pass, so the next piece sets off while
            // the previous one is still falling.
            yield return new WaitForSeconds(.1f);

            iTween.ScaleTo(GameObject.Find("F_P" + i), iTween.Hash("scale", new Vector3(.8f, .8f, 1), "time", .6f, "easetype", iTween.EaseType.linear));

            // Reparenting to Fry_Base makes the piece follow the pan from now on; it happens
            // mid-path, while the move tween is still running.
            GameObject.Find("F_P" + i).transform.parent = GameObject.Find("Fry_Base").transform;

            yield return new WaitForSeconds(.2f);

            // Order 16 draws the piece above the tray, which is set to 5 below, and under the
            // particles at 25.
            GameObject.Find("F_P" + i).GetComponent<Renderer>().sortingOrder = 16;

        }

        // Sends the hint hand off to the left now that the drop is done.
        iTween.MoveTo(GameObject.Find("Hand_1"), iTween.Hash("x", -10f, "y", -1.310691f, "time", .5f,
            "easetype", iTween.EaseType.easeOutBack));

        yield return new WaitForSeconds(1f);

        // After a one-second pause the tray is set upright and moved back to the spot it reached
        // in Tray_1_Call.
        iTween.RotateTo(GameObject.Find("Tray_1"), iTween.Hash("z", 0f, "easetype", iTween.EaseType.easeOutBack
            , "time", .2f));

        iTween.MoveTo(GameObject.Find("Tray_1"), iTween.Hash("x", -2.70696f, "y", -1.310691f, "time", .5f,
            "easetype", iTween.EaseType.easeOutBack));

        // Order 5 puts the emptied tray behind the pieces at 16.
        GameObject.Find("Tray_1").GetComponent<Renderer>().sortingOrder = 5;

        yield return new WaitForSeconds(.5f);

        // The tray is already in place after the previous 0.5 s move, so this one only adds a 0.5
        // s wait before iTween calls Frying_Start.
        iTween.MoveTo(GameObject.Find("Tray_1"), iTween.Hash("x", -2.70696f, "y", -1.310691f, "time", .5f,
            "easetype", iTween.EaseType.easeOutBack, "oncomplete", "Frying_Start", "oncompletetarget", this.gameObject));

        // The flag is set at once, not when the tween ends, so Update starts fading the pieces
        // about half a second before Frying_Start runs.
        GameManager.Instance.b_isFrying = true;

    }

    /// <summary>
    /// Runs the fry timer and a ladle window. The ladle can be dragged from 4 s to 11 s after this
    /// starts, while the burn callback comes at 10 s.
    /// </summary>
    IEnumerator Frying_Start()
    {

        // Waiting zero seconds defers the rest of the body to a later frame.
        yield return new WaitForSeconds(0);

        GameObject.Find("Oven_S").GetComponent<AudioSource>().Play();

        // The bar takes 10 seconds to reach local (1.78, 0.05); when it arrives, iTween calls
        // F_Burned.
        iTween.MoveTo(GameObject.Find("H_Bar_Nugt"), iTween.Hash("x", 1.78f, "y", 0.05000009f, "time", 10f,
            "isLocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "F_Burned", "oncompletetarget", this.gameObject));

        yield return new WaitForSeconds(4);

        iTween.MoveTo(GameObject.Find("Laddle"), iTween.Hash("x", -2.447733f, "y", 0.4543628f, "time", .5f,
            "easetype", iTween.EaseType.easeOutBack));
        // Drag7 is added while the ladle is still sliding in, 4 s after the timer began.
        GameObject.Find("Laddle").AddComponent<Drag7>();

        GameObject.Find("Click_2").GetComponent<AudioSource>().Play();

        // 4 + 7 = 11 s after the timer started, one second after F_Burned has already removed the
        // same component.
        yield return new WaitForSeconds(7);

        Destroy(GameObject.Find("Laddle").GetComponent<Drag7>());

    }

    /// <summary>
    /// Called by iTween when the fry bar reaches its end; it marks the fish as burned, swaps the
    /// smoke and offers a retry.
    /// </summary>
    void F_Burned()
    {


        GameObject.Find("Oh_No_S").GetComponent<AudioSource>().Play();

        GameObject.Find("Oven_S").GetComponent<AudioSource>().Stop();

        // Started by name, so Retryt_Btn_Call must keep this exact spelling; renaming the method
        // breaks this call without a compile error.
        StartCoroutine("Retryt_Btn_Call");

        // Tints the cooked sprite for the chosen fish fully black; fish 4 has four separate
        // sprites, and fish 5 and 6 both use R_F_5.
        if (GameManager.Instance.i_isFish == 1)
        {
            GameObject.Find("R_F_1").GetComponent<tk2dSprite>().color = new Color(0, 0, 0, 1);
        }
        else if (GameManager.Instance.i_isFish == 2)
        {
            GameObject.Find("R_F_2").GetComponent<tk2dSprite>().color = new Color(0, 0, 0, 1);
        }
        else if (GameManager.Instance.i_isFish == 3)
        {
            GameObject.Find("R_F_3").GetComponent<tk2dSprite>().color = new Color(0, 0, 0, 1);
        }
        else if (GameManager.Instance.i_isFish == 4)
        {
            GameObject.Find("R_F_4 (0)").GetComponent<tk2dSprite>().color = new Color(0, 0, 0, 1);
            GameObject.Find("R_F_4 (1)").GetComponent<tk2dSprite>().color = new Color(0, 0, 0, 1);
            GameObject.Find("R_F_4 (2)").GetComponent<tk2dSprite>().color = new Color(0, 0, 0, 1);
            GameObject.Find("R_F_4 (3)").GetComponent<tk2dSprite>().color = new Color(0, 0, 0, 1);
        }
        else if (GameManager.Instance.i_isFish == 5)
        {
            GameObject.Find("R_F_5").GetComponent<tk2dSprite>().color = new Color(0, 0, 0, 1);
        }
        else if (GameManager.Instance.i_isFish == 6)
        {
            GameObject.Find("R_F_5").GetComponent<tk2dSprite>().color = new Color(0, 0, 0, 1);
        }

        // Swaps the smoke: burn smoke on, SmokeParticle off; the isPlaying checks keep Play from
        // restarting a system already running.
        if (!GameObject.Find("SmokeParticle_2").GetComponent<ParticleSystem>().isPlaying)
        {

            GameObject.Find("SmokeParticle_2").GetComponent<ParticleSystem>().Play();

        }

        if (GameObject.Find("SmokeParticle").GetComponent<ParticleSystem>().isPlaying)
        {

            GameObject.Find("SmokeParticle").GetComponent<ParticleSystem>().Stop();

        }

        // Removing Drag7 here ends ladle dragging at the burn, one second before Frying_Start
        // would remove it.
        Destroy(GameObject.Find("Laddle").GetComponent<Drag7>());

    }

    /// <summary>
    /// Stops the oven sound again, then after half a second brings Retry_Btn to the centre and
    /// pulses it.
    /// </summary>
    IEnumerator Retryt_Btn_Call()
    {
        GameObject.Find("Oven_S").GetComponent<AudioSource>().Stop();
        yield return new WaitForSeconds(.5f);

        iTween.MoveTo(GameObject.Find("Retry_Btn"), iTween.Hash("x", 0f, "y", 0f, "time", .5f, "easetype", iTween.EaseType.easeOutBack));

        // Scales to 0.95 by 1.1 over two seconds and jumps back, looping until the scene is left.
        iTween.ScaleTo(GameObject.Find("Retry_Btn"), iTween.Hash("scale", new Vector3(.95f, 1.1f, 1), "time", 2f,
           "easetype", iTween.EaseType.easeOutBack, "looptype", iTween.LoopType.loop, "delay", .5f));

    }

    /// <summary>
    /// Waits half a second before reloading Scene7, which runs the whole sequence again from Start.
    /// </summary>
    IEnumerator Retry_Btn_Fun()
    {

        yield return new WaitForSeconds(0.5f);

        Application.LoadLevel("Scene7");

    }

    void Update()
    {

        // GetKeyDown is true only on the frame the key goes down, so a held key goes back one step.
        if (Input.GetKeyDown(KeyCode.Escape))
        {

            Application.LoadLevel("Scene2");

        }


        // Each frame while frying, the raw pieces lose 0.005 alpha and the cooked sprites gain
        // 0.005. From alpha 1 that takes about 200 frames, roughly 3.3 seconds at 60 frames per
        // second, so the speed follows the frame rate, not the clock.
        if (GameManager.Instance.b_isFrying)
        {

            // The colour is rebuilt with white RGB each frame, so any tint on these pieces is
            // replaced by white as they fade.
            GameObject.Find("F_P1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("F_P1").GetComponent<tk2dSprite>().color.a - .005f);
            GameObject.Find("F_P2").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("F_P2").GetComponent<tk2dSprite>().color.a - .005f);
            GameObject.Find("F_P3").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("F_P3").GetComponent<tk2dSprite>().color.a - .005f);
            GameObject.Find("F_P4").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("F_P4").GetComponent<tk2dSprite>().color.a - .005f);



            // Only the cooked sprites for the chosen fish fade in; these are separate ifs, but at
            // most one can match.
            if (GameManager.Instance.i_isFish == 1)
            {
                GameObject.Find("R_F_1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("R_F_1").GetComponent<tk2dSprite>().color.a + .005f);

            }
            if (GameManager.Instance.i_isFish == 2)
            {
                GameObject.Find("R_F_2").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("R_F_2").GetComponent<tk2dSprite>().color.a + .005f);

            }
            if (GameManager.Instance.i_isFish == 3)
            {
                GameObject.Find("R_F_3").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("R_F_3").GetComponent<tk2dSprite>().color.a + .005f);
            }

            if (GameManager.Instance.i_isFish == 4)
            {

                GameObject.Find("R_F_4 (0)").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("R_F_4 (0)").GetComponent<tk2dSprite>().color.a + .005f);
                GameObject.Find("R_F_4 (1)").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("R_F_4 (1)").GetComponent<tk2dSprite>().color.a + .005f);
                GameObject.Find("R_F_4 (2)").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("R_F_4 (2)").GetComponent<tk2dSprite>().color.a + .005f);
                GameObject.Find("R_F_4 (3)").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("R_F_4 (3)").GetComponent<tk2dSprite>().color.a + .005f);

            }

            if (GameManager.Instance.i_isFish == 5)
            {
                GameObject.Find("R_F_5").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("R_F_5").GetComponent<tk2dSprite>().color.a + .005f);

            }

            if (GameManager.Instance.i_isFish == 6)
            {
                GameObject.Find("R_F_5").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("R_F_5").GetComponent<tk2dSprite>().color.a + .005f);

            }

            // Only F_P1 is checked. All four pieces lose the same step each frame, so they reach
            // zero together if they start at the same alpha; clearing b_isFrying ends both fades.
            if (GameObject.Find("F_P1").GetComponent<tk2dSprite>().color.a <= 0)
            {

                GameManager.Instance.b_isFrying = false;
                Debug.Log("F_P1 Ready");

            }

        }

    }


    /// <summary>
    /// Shows an ad, waits one second and loads Scene9.
    /// </summary>
    IEnumerator Next_Btn_Fun()
    {
        UnityEngine.Advertisements.Advertisement.Show();
        yield return new WaitForSeconds(1f);

        Application.LoadLevel("Scene9");
    }


    /// <summary>
    /// Stops the frying and oven sounds, plays the success sound and brings Next_Btn in at (4,
    /// 2.37) with a looping pulse.
    /// </summary>
    public void Next_Btn_Call()
    {

        GameObject.Find("Frying_S").GetComponent<AudioSource>().Stop();

        GameObject.Find("GoodJob").GetComponent<AudioSource>().Play();

        GameObject.Find("Oven_S").GetComponent<AudioSource>().Stop();

        iTween.MoveTo(GameObject.Find("Next_Btn"), iTween.Hash("x", 4f, "y", 2.37f, "time", .5f, "easetype",
            iTween.EaseType.easeOutBack));

        iTween.ScaleTo(GameObject.Find("Next_Btn"), iTween.Hash("scale", new Vector3(.95f, 1.1f, 1), "time", 2f,
            "easetype", iTween.EaseType.easeOutBack, "looptype", iTween.LoopType.loop, "delay", .5f));

    }

}
