/*
 * Runs the grilling stage. Start layers the particles, loops the boat and starts Hand_Call_1,
 * which waits one second, shows a pulsing hand hint and only then adds Drag8 to Charcol.
 * Charcol_Burned squashes Charcol, and iTween then calls Fire_Start. Fire_Start plays the fire,
 * reveals the fired charcoal and the grill, and chains into Tray_Call, which brings in the trays,
 * picker and table in half-second steps.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;

public class SceneEight : MonoBehaviour {
	
	// Use this for initialization
	void Awake () {


		// This runs in Awake, so ads are set up before the Start methods in this scene.
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
	}

	// Use this for initialization
	void Start () {
		Debug.Log ("Fish :"+GameManager.Instance.i_isFish);
		
		// Order 20 draws TaskParticle above the fire and smoke particles, which are at 15.
		GameObject.Find ("TaskParticle").GetComponent<Renderer>().sortingOrder = 20;
        	GameObject.Find ("FireParticle").GetComponent<Renderer>().sortingOrder = 15;
        	GameObject.Find ("SmokeParticle").GetComponent<Renderer>().sortingOrder = 15;
        	iTween.MoveTo(GameObject.Find("Boat"),iTween.Hash("x",1.66856f,"y",1.412256f, "time", 1f, "easetype", iTween.EaseType.linear,"looptype", iTween.LoopType.pingPong));
        	// Smoke stays off until Fire_Start plays it after the fire.
        	GameObject.Find ("SmokeParticle").GetComponent<ParticleSystem>().Stop();
			
			
    	        StartCoroutine("Hand_Call_1");
	}

    	IEnumerator Hand_Call_1(){

    	yield return new WaitForSeconds (1f);

            GameObject.Find("Hand_1").transform.localPosition = new Vector2 (-4.22f,-1.12f);
            iTween.ScaleTo(GameObject.Find("Hand_1"),iTween.Hash("scale",new Vector3 (.9f,.9f,1f),"speed",.4f,"easetype",iTween.EaseType.easeOutBack,"looptype",iTween.LoopType.loop,"delay",.5f));
	
		// Drag8 is added only after the hint appears, so Charcol cannot be dragged during the
		// first second.
		GameObject.Find("Charcol").AddComponent<Drag8>();
    	}

    	public void Charcol_Burned(){

            // Squashes Charcol to 40% height over 0.4 s. When the squash ends, iTween calls
            // Fire_Start by name on this object, so renaming Fire_Start breaks the chain.
            iTween.ScaleTo(GameObject.Find("Charcol"),iTween.Hash("scale",new Vector3 (1f,.4f,1f),"time",.4f,"easetype",iTween.EaseType.linear,"oncomplete","Fire_Start","oncompletetarget",gameObject ));
    	}

    	IEnumerator Fire_Start(){


    	// Timeline from the call: at 0.5 s the hand leaves and the fire plays; at 1.0 s the fire
    	// stops and Charcol_Fired is set to opaque white; at 1.5 s the grill shows, smoke starts
    	// and Tray_Call begins.
    	yield return new WaitForSeconds (.5f);

             	iTween.MoveTo(GameObject.Find("Hand_1"),iTween.Hash("x",-10f,"y",-1.310691f, "time", .5f, "easetype", iTween.EaseType.easeOutBack ));
             	GameObject.Find ("FireParticle").GetComponent<ParticleSystem>().Play();
            	GameObject.Find ("Fire_S").GetComponent<AudioSource>().Play();
	
    	yield return new WaitForSeconds (.5f);

             	GameObject.Find ("FireParticle").GetComponent<ParticleSystem>().Stop();
	     	GameObject.Find("Charcol_Fired").GetComponent<tk2dSprite>().color = new Color (1f,1f,1f,1f);

    	yield return new WaitForSeconds (.5f);

             	GameObject.Find ("Gril (1)").GetComponent<tk2dSprite>().color = new Color (1f,1f,1f,1f);
             	    GameObject.Find ("SmokeParticle").GetComponent<ParticleSystem>().Play();

	    StartCoroutine ("Tray_Call");
	}
	IEnumerator Tray_Call(){

            yield return new WaitForSeconds (.5f);

             	iTween.MoveTo(GameObject.Find("Tray_1"),iTween.Hash("x",3.002965f,"y",.1389337f, "time", .5f, "easetype", iTween.EaseType.easeOutBack ));
            	iTween.ScaleTo(GameObject.Find("Tray_1"),iTween.Hash("scale",new Vector3 (.8f,.8f,1f),"time",1f,"easetype",iTween.EaseType.linear));


            yield return new WaitForSeconds (.5f);

             	iTween.MoveTo(GameObject.Find("Picker"),iTween.Hash("x",-2f,"y",2.21f, "time", .5f, "easetype", iTween.EaseType.easeOutBack ));
             	iTween.MoveTo(GameObject.Find("Table (1)"),iTween.Hash("x",-3.002965f,"y",-1.17f, "time", .5f, "easetype", iTween.EaseType.easeOutBack ));
           	iTween.ScaleTo(GameObject.Find("Tray_2"),iTween.Hash("scale",new Vector3 (.8f,.8f,1f),"time",1f,"easetype",iTween.EaseType.linear));

	}
	// Update is called once per frame
	void Update () {
		// GetKeyDown is true only on the frame the key goes down, so a held key goes back one step.
		if (Input.GetKeyDown (KeyCode.Escape)) {

            Application.LoadLevel("Example_1_Basic Book");

        }
	}
}
