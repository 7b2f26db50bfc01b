/*
 * Drives the serving scene. On start it swaps the fish sprite to match the choice stored on
 * GameManager and slides the container into view. Ketchup_Fun and Drink_Fun then move the chosen
 * item into place and raise a flag on GameManager. Update polls those flags, starts the Next
 * button reveal once and clears them, so the flags act as a one-shot signal between the selection
 * methods and the animation. Next_Btn_Fun shows an ad, attaches the eating and final-scene
 * components and brings in the Home, Replay and Rate buttons, whose choices reach OnClickBtn to
 * load a scene or open the store page.
 */
using UnityEngine;
using System.Collections;

public class SceneNin : MonoBehaviour {
	void Awake() {
		UnityEngine.Advertisements.Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
	}
	// Use this for initialization
	void Start () {
        // Both flags are cleared first so a value left set from an earlier pass does not make
        // Update reveal the Next button before anything is picked.
        GameManager.Instance.b_isNext1 = false;
        GameManager.Instance.b_isNext2 = false;
        Debug.Log("Fish :" +GameManager.Instance.i_isFish);
        // Each value from 1 to 6 picks a sprite and, for some, a position or scale correction; any
        // other value leaves F_P1 as placed in the scene. For example, i_isFish 3 sets Fish_3 and
        // scales it to 1.5 while keeping its position.
        if (GameManager.Instance.i_isFish == 1)
        {
            GameObject.Find("F_P1").GetComponent<tk2dSprite>().SetSprite("Fish_1");
            GameObject.Find("F_P1").transform.localPosition = new Vector3(0.05921805f, 0.05859554f, 1f);
        }
        if (GameManager.Instance.i_isFish == 2)
        {
            GameObject.Find("F_P1").transform.localPosition = new Vector3(-0.01483586f, 0.05859554f, 1f);
            GameObject.Find("F_P1").GetComponent<tk2dSprite>().SetSprite("Fish_2");
        }
        if (GameManager.Instance.i_isFish == 3)
        {
            GameObject.Find("F_P1").GetComponent<tk2dSprite>().SetSprite("Fish_3");
            GameObject.Find("F_P1").transform.localScale = new Vector3(1.5f,1.5f,1f);
        }
        if (GameManager.Instance.i_isFish == 4)
        {
            GameObject.Find("F_P1").GetComponent<tk2dSprite>().SetSprite("Fish_4");
        }
        if (GameManager.Instance.i_isFish == 5)
        {
            GameObject.Find("F_P1").GetComponent<tk2dSprite>().SetSprite("Fish_5");
            GameObject.Find("F_P1").transform.localPosition = new Vector3(-0.01823841f, 0.1002391f, 1f);
        }
        if (GameManager.Instance.i_isFish == 6)
        {
            GameObject.Find("F_P1").GetComponent<tk2dSprite>().SetSprite("Fish_6");
            GameObject.Find("F_P1").transform.localPosition = new Vector3(0.1332721f, 0.6954581f, 1f);
        }

        // The container moves in local coordinates to x 356 over one second, after a one-second
        // delay, at constant speed.
        iTween.MoveTo(GameObject.Find("Container"), iTween.Hash("x", 356f, "y", -1.4f, "isLocal", true, "time", 1f, "delay", 1f, "easetype", iTween.EaseType.linear));
	
	}
    
    /// <summary>
    /// select 1 to 4 picks which ketchup bottle slides to x 3.74. The other three leave at once
    /// toward x 10, and the chosen one starts after 0.5 s so it arrives once they have cleared. Any
    /// other value moves nothing but still sets b_isNext1, so the Next button still appears.
    /// </summary>
    public void Ketchup_Fun(int select)
    {
        switch (select)
        {
            case 1:
                iTween.MoveTo(GameObject.Find("Kechup_1"), iTween.Hash("x", 3.740f, "y", -1.400f, "time", 0.5f, "delay",0.5f,  "easetype", iTween.EaseType.easeOutBack));
                iTween.MoveTo(GameObject.Find("Kechup_2"), iTween.Hash("x", 10f, "y", -1.400f, "time", 0.5f, "delay", 0f, "easetype", iTween.EaseType.easeOutBack));
                iTween.MoveTo(GameObject.Find("Kechup_3"), iTween.Hash("x",10f, "y", -1.400f, "time", 0.5f, "delay", 0f, "easetype", iTween.EaseType.easeOutBack));
                iTween.MoveTo(GameObject.Find("Kechup_4"), iTween.Hash("x", 10f, "y", -1.400f, "time", 0.5f, "delay", 0f, "easetype", iTween.EaseType.easeOutBack));
            break;
            case 2:
                // Bottles 2 to 4 stop slightly higher than bottle 1, at y -1.24 and -1.174888
                // against -1.4.
                iTween.MoveTo(GameObject.Find("Kechup_2"), iTween.Hash("x", 3.740f, "y", -1.240f, "time", 0.5f, "delay", 0.5f, "easetype", iTween.EaseType.easeOutBack));
                iTween.MoveTo(GameObject.Find("Kechup_1"), iTween.Hash("x", 10f, "y", -1.400f, "time", 0.5f, "delay", 0f, "easetype", iTween.EaseType.easeOutBack));
                iTween.MoveTo(GameObject.Find("Kechup_3"), iTween.Hash("x", 10f, "y", -1.400f, "time", 0.5f, "delay", 0f, "easetype", iTween.EaseType.easeOutBack));
                iTween.MoveTo(GameObject.Find("Kechup_4"), iTween.Hash("x", 10f, "y", -1.400f, "time", 0.5f, "delay", 0f, "easetype", iTween.EaseType.easeOutBack));
            break;
            case 3:
                iTween.MoveTo(GameObject.Find("Kechup_3"), iTween.Hash("x", 3.740f, "y", -1.174888f, "time", 0.5f, "delay", 0.5f, "easetype", iTween.EaseType.easeOutBack));
                iTween.MoveTo(GameObject.Find("Kechup_2"), iTween.Hash("x", 10f, "y", -1.400f, "time", 0.5f, "delay", 0f, "easetype", iTween.EaseType.easeOutBack));
                iTween.MoveTo(GameObject.Find("Kechup_1"), iTween.Hash("x", 10f, "y", -1.400f, "time", 0.5f, "delay", 0f, "easetype", iTween.EaseType.easeOutBack));
                iTween.MoveTo(GameObject.Find("Kechup_4"), iTween.Hash("x", 10f, "y", -1.400f, "time", 0.5f, "delay", 0f, "easetype", iTween.EaseType.easeOutBack));
            break;
            case 4:
                iTween.MoveTo(GameObject.Find("Kechup_4"), iTween.Hash("x", 3.740f, "y", -1.174888f, "time", 0.5f, "delay", 0.5f, "easetype", iTween.EaseType.easeOutBack));
                iTween.MoveTo(GameObject.Find("Kechup_2"), iTween.Hash("x", 10f, "y", -1.400f, "time", 0.5f, "delay", 0f, "easetype", iTween.EaseType.easeOutBack));
                iTween.MoveTo(GameObject.Find("Kechup_3"), iTween.Hash("x", 10f, "y", -1.400f, "time", 0.5f, "delay", 0f, "easetype", iTween.EaseType.easeOutBack));
                iTween.MoveTo(GameObject.Find("Kechup_1"), iTween.Hash("x", 10f, "y", -1.400f, "time", 0.5f, "delay", 0f, "easetype", iTween.EaseType.easeOutBack));
            break;

        }
        // Update picks this flag up on its next frame.
        GameManager.Instance.b_isNext1 = true;
    }

    /// <summary>
    /// Works like Ketchup_Fun for the three drinks, mirrored to the left. The chosen drink moves to
    /// its own resting point near x -3.5 after 0.5 s, while the others leave toward x -10 at once.
    /// b_isNext2 is set even for values outside 1 to 3.
    /// </summary>
    public void Drink_Fun(int select)
    {
        switch (select)
        {
            case 1:
                iTween.MoveTo(GameObject.Find("Drink_1"), iTween.Hash("x", -3.475652f, "y", -0.3998651f, "time", 0.5f, "delay", 0.5f, "easetype", iTween.EaseType.easeOutBack));
                iTween.MoveTo(GameObject.Find("Drink_2"), iTween.Hash("x", -10f, "y", -1.400f, "time", 0.5f, "delay", 0f, "easetype", iTween.EaseType.easeOutBack));
                iTween.MoveTo(GameObject.Find("Drink_3"), iTween.Hash("x", -10f, "y", -1.400f, "time", 0.5f, "delay", 0f, "easetype", iTween.EaseType.easeOutBack));
            break;
            case 2:
                iTween.MoveTo(GameObject.Find("Drink_2"), iTween.Hash("x", -3.434861f, "y", -0.3590744f, "time", 0.5f, "delay", 0.5f, "easetype", iTween.EaseType.easeOutBack));
                iTween.MoveTo(GameObject.Find("Drink_1"), iTween.Hash("x", -10f, "y", -1.400f, "time", 0.5f, "delay", 0f, "easetype", iTween.EaseType.easeOutBack));
                iTween.MoveTo(GameObject.Find("Drink_3"), iTween.Hash("x", -10f, "y", -1.400f, "time", 0.5f, "delay", 0f, "easetype", iTween.EaseType.easeOutBack));
            break;
            case 3:
                iTween.MoveTo(GameObject.Find("Drink_3"), iTween.Hash("x", -3.561581f, "y", -0.1755165f, "time", 0.5f, "delay", 0.5f, "easetype", iTween.EaseType.easeOutBack));
                iTween.MoveTo(GameObject.Find("Drink_2"), iTween.Hash("x", -10f, "y", -1.400f, "time", 0.5f, "delay", 0f, "easetype", iTween.EaseType.easeOutBack));
                iTween.MoveTo(GameObject.Find("Drink_1"), iTween.Hash("x", -10f, "y", -1.400f, "time", 0.5f, "delay", 0f, "easetype", iTween.EaseType.easeOutBack));
            break;
        }
        GameManager.Instance.b_isNext2 = true;
    }
    void Update()
    {
        // Both flags are cleared together, so if both selections land in the same frame only one
        // Next_Btn_Call coroutine is started.
        if (GameManager.Instance.b_isNext1 == true || GameManager.Instance.b_isNext2 == true)
        {
            // The coroutine is started by its name string, so renaming Next_Btn_Call requires
            // changing this string too.
            StartCoroutine("Next_Btn_Call");
            GameManager.Instance.b_isNext1 = false;
            GameManager.Instance.b_isNext2 = false;
        }
    }

    /// <summary>
    /// Plays the cheer at once. After 0.5 s it slides the Next button in and starts an endless
    /// pulse toward a scale of 0.95 by 1.1, repeating every 2 s.
    /// </summary>
    IEnumerator Next_Btn_Call()
    {
        GameObject.Find("YeahKids").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(GameObject.Find("Next_Btn"), iTween.Hash("x", 3.578460f, "y", 0.8087269f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
        iTween.ScaleTo(GameObject.Find("Next_Btn"), iTween.Hash("scale", new Vector3(0.95f, 1.1f, 1f), "time", 2f, "easetype", iTween.EaseType.easeOutBack, "looptype", iTween.LoopType.loop, "delay", 0.5f));

    }

    /// <summary>
    /// Shows an ad, then adds FinalScene to Scene_9 and EatScript to Bg; each run adds new
    /// components. After 0.5 s the Next button leaves to x 14 and the Canvas is hidden. Two seconds
    /// later the three end buttons arrive in a row at x -2, 0 and 2 on y 2.33 and start pulsing.
    /// </summary>
    IEnumerator Next_Btn_Fun()
    {
		UnityEngine.Advertisements.Advertisement.Show();
        GameObject.Find("Scene_9").AddComponent<FinalScene>();
        GameObject.Find("Bg").AddComponent<EatScript>();
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(GameObject.Find("Next_Btn"), iTween.Hash("x", 14f, "y", 1f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
        // Canvas must still be active here, since GameObject.Find returns only active objects.
        GameObject.Find("Canvas").SetActive(false);
        yield return new WaitForSeconds(2f);
        iTween.MoveTo(GameObject.Find("Home_Btn"), iTween.Hash("x", -2f, "y", 2.33f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
        iTween.MoveTo(GameObject.Find("RePlay_Btn"), iTween.Hash("x", 0f, "y", 2.33f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
        iTween.MoveTo(GameObject.Find("Rate_Btn"), iTween.Hash("x", 2f, "y", 2.33f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));

        iTween.ScaleTo(GameObject.Find("Home_Btn"),iTween.Hash("scale", new Vector3(0.95f,1.1f,1f), "time",2f, "easetype", iTween.EaseType.easeOutBack,"looptype",iTween.LoopType.loop,"delay",0.5f));
        iTween.ScaleTo(GameObject.Find("RePlay_Btn"), iTween.Hash("scale", new Vector3(0.95f, 1.1f, 1f), "time", 2f, "easetype", iTween.EaseType.easeOutBack, "looptype", iTween.LoopType.loop, "delay", 0.5f));
        iTween.ScaleTo(GameObject.Find("Rate_Btn"), iTween.Hash("scale", new Vector3(0.95f, 1.1f, 1f), "time", 2f, "easetype", iTween.EaseType.easeOutBack, "looptype", iTween.LoopType.loop, "delay", 0.5f));
    }
    /// <summary>
    /// 1 returns to the main menu, 2 reloads Scene1 and 3 opens the store page. The object named
    /// Cone is destroyed after any value, even one with no case.
    /// </summary>
    void OnClickBtn(int button)
    {
        switch (button)
        {
            case 1:
                Debug.Log("Play Button Presed");
                StartCoroutine("Scene_1_Load");
                break;
            case 2:
                Debug.Log("More Button Presed");
                StartCoroutine("Replay");
                break;
            case 3:
                Debug.Log("More Button Presed");
                StartCoroutine("Rate_Load");
                break;
        }
        Destroy(GameObject.Find("Cone"));

    }

    IEnumerator Scene_1_Load()
    {
        // Clones is destroyed before the one-second wait, so it is already gone while the scene
        // change is pending.
        Destroy(GameObject.Find("Clones"));
        yield return new WaitForSeconds(1f);
        // Scenes are loaded by name, so MainMenu and Scene1 must be in the build settings under
        // exactly these names.
        Application.LoadLevel("MainMenu");
    }

    IEnumerator Replay()
    {
        Destroy(GameObject.Find("Clones"));
        yield return new WaitForSeconds(1f);
        Application.LoadLevel("Scene1");
    }
    IEnumerator Rate_Load()
    {
        // Only opens the store page after one second; the current scene stays loaded.
        yield return new WaitForSeconds(1f);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.galtano.seafoodsmaker");
	}
}
