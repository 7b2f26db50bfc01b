/*
 * Runs the pouring stage. Start clears the shared step flags, layers the particles and skins the
 * fish pieces by GameManager.Instance.i_isFish. Each Item_N_Rotate tilts one container, and when
 * the tilt ends iTween calls the matching coroutine, which pours with particles and sound, rights
 * and parks the container, and sets b_isNextN last. Update waits for all four flags, clears them
 * and brings in the mixer; it then waits for b_isNext5 to bring in the bowl and the next button.
 * Next_Btn_Fun loads Scene6 after one second.
 */
using UnityEngine;
using System.Collections;

public class SceneFive : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
        	
        	// Clears the poured and mixed flags, so a value left set from an earlier visit does not
        	// bring in the mixer or the bowl before the items are poured.
        	GameManager.Instance.b_isNext1=false;
        	GameManager.Instance.b_isNext2=false;
        	GameManager.Instance.b_isNext3=false;
        	GameManager.Instance.b_isNext4=false;
        	GameManager.Instance.b_isNext5=false;
        	// Order 15 draws the four pour particles above sprites with a lower order.
        	GameObject.Find ("Red_Particle").GetComponent<Renderer>().sortingOrder = 15;
        	GameObject.Find ("Salt_Particle").GetComponent<Renderer>().sortingOrder = 15;
        	GameObject.Find ("Corn_Particle").GetComponent<Renderer>().sortingOrder = 15;
        	GameObject.Find ("Bread_Particle").GetComponent<Renderer>().sortingOrder = 15;
        	iTween.MoveTo(GameObject.Find("Boat"),iTween.Hash("x",1.66856f,"y",1.412256f, "time", 1f, "easetype", iTween.EaseType.linear,"looptype", iTween.LoopType.pingPong));
		Debug.Log ("Fish :"+GameManager.Instance.i_isFish);

		// Each branch skins pieces F_P1 to F_P4 and their "F_Pn (1)" partners. Only type 3 varies
		// per piece: for i = 2, "Fish_C"+i+i concatenates left to right into Fish_C22, so F_P2
		// gets Fish_C2 and F_P2 (1) gets Fish_C22. A value outside 1 to 6 leaves the sprites as
		// they were placed in the scene.
		if(GameManager.Instance.i_isFish==1){
			for( int i = 1; i < 5; i++ )
			{
				GameObject.Find("F_P"+i).GetComponent<tk2dSprite>().SetSprite ("Fish_A1");
				GameObject.Find("F_P"+i+" (1)").GetComponent<tk2dSprite>().SetSprite ("Fish_A2");				
			}	
		}
		if(GameManager.Instance.i_isFish==2){
			for( int i = 1; i < 5; i++ )
			{
				GameObject.Find("F_P"+i).GetComponent<tk2dSprite>().SetSprite ("Fish_B1");
				GameObject.Find("F_P"+i+" (1)").GetComponent<tk2dSprite>().SetSprite ("Fish_B2");				
			}	
		}
		if(GameManager.Instance.i_isFish==3){
			for( int i = 1; i < 5; i++ )
			{
				GameObject.Find("F_P"+i).GetComponent<tk2dSprite>().SetSprite ("Fish_C"+i);
				GameObject.Find("F_P"+i+" (1)").GetComponent<tk2dSprite>().SetSprite ("Fish_C"+i+i);				
			}	
		}
		if(GameManager.Instance.i_isFish==4){
			for( int i = 1; i < 5; i++ )
			{
				GameObject.Find("F_P"+i).GetComponent<tk2dSprite>().SetSprite ("Fish_D1");
				GameObject.Find("F_P"+i+" (1)").GetComponent<tk2dSprite>().SetSprite ("Fish_D2");				
			}	
		}
		if(GameManager.Instance.i_isFish==5){
			for( int i = 1; i < 5; i++ )
			{
				GameObject.Find("F_P"+i).GetComponent<tk2dSprite>().SetSprite ("Fish_E1");
				GameObject.Find("F_P"+i+" (1)").GetComponent<tk2dSprite>().SetSprite ("Fish_E2");				
			}	
		}
		// Type 6 uses the same sprites as type 5.
		if(GameManager.Instance.i_isFish==6){
			for( int i = 1; i < 5; i++ )
			{
				GameObject.Find("F_P"+i).GetComponent<tk2dSprite>().SetSprite ("Fish_E1");
				GameObject.Find("F_P"+i+" (1)").GetComponent<tk2dSprite>().SetSprite ("Fish_E2");				
			}	
		}
	}
	public void Item_1_Rotate(){
		
            	// Tilts Item_1 to 50 degrees over 0.5 s. iTween then calls Red_Partical_Start by
            	// name on this object, so the pour starts only once the tilt ends.
            	iTween.RotateTo(GameObject.Find("Item_1"),iTween.Hash("z",50f,"easetype",iTween.EaseType.easeOutBack,"OnComplete","Red_Partical_Start","onCompleteTarget",gameObject,"time",0.5f));
	}
	/// <summary>
	/// Timeline from its start: the pour and sound begin at once. At 0.3 s the chili shrinks away
	/// while Red_Layer grows over 2.5 s. At 2.8 s the pour and sound stop. At 3.8 s Item_1 snaps
	/// upright, and at 4.3 s it moves aside.
	/// </summary>
	IEnumerator Red_Partical_Start(){

		yield return new WaitForSeconds (0f);
			GameObject.Find ("Red_Particle").GetComponent<ParticleSystem>().Play();
            		GameObject.Find ("Flour_Sound").GetComponent<AudioSource>().Play();

		yield return new WaitForSeconds (.3f);


			iTween.ScaleTo(GameObject.Find("Red_Chili"),iTween.Hash("scale",new Vector3 (0f,0f,1f),"time",2.5f,"easetype",iTween.EaseType.linear));
            		iTween.ScaleTo(GameObject.Find("Red_Layer"),iTween.Hash("scale",new Vector3 (1f,1f,1f),"time",2.5f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (2.5f);
        			GameObject.Find ("Red_Particle").GetComponent<ParticleSystem>().Stop();
            		GameObject.Find ("Flour_Sound").GetComponent<AudioSource>().Stop();
		yield return new WaitForSeconds (1f);
			
			iTween.RotateTo(GameObject.Find("Item_1"),iTween.Hash("z",0f,"easetype",iTween.EaseType.easeOutBack,"time",0f));

		yield return new WaitForSeconds (.5f);

			iTween.MoveTo(GameObject.Find("Item_1"),iTween.Hash("x",-3f,"y",-0.09297347f,"time",1f,"isLocal", true,"easetype",iTween.EaseType.easeOutBack));
			iTween.ScaleTo(GameObject.Find("Item_1"),iTween.Hash("scale",new Vector3 (.8f,.8f,1f),"time",.5f,"easetype",iTween.EaseType.easeOutBack));
			// This flag is set last, so the four-flag check in Update counts this item only once
			// it has finished pouring and is moving aside.
			GameManager.Instance.b_isNext1=true;


	}

	public void Item_2_Rotate(){
		
            	// Tilts further than the other items, to 90 degrees, and then hands on to
            	// Salt_Particle_Start.
            	iTween.RotateTo(GameObject.Find("Item_2"),iTween.Hash("z",90f,"easetype",iTween.EaseType.easeOutBack,"OnComplete","Salt_Particle_Start","onCompleteTarget",gameObject,"time",0.5f));
	}
	/// <summary>
	/// Unlike the other pours, nothing shrinks or grows here; only the particle and sound run for
	/// 2.5 s. This item therefore sets b_isNext2 about 4 s after the tilt ends (2.5 + 1 + 0.5).
	/// </summary>
	IEnumerator Salt_Particle_Start(){

		yield return new WaitForSeconds (0f);
			GameObject.Find ("Salt_Particle").GetComponent<ParticleSystem>().Play();
            		GameObject.Find ("Suger_S").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (2.5f);
			GameObject.Find ("Suger_S").GetComponent<AudioSource>().Stop();
        		GameObject.Find ("Salt_Particle").GetComponent<ParticleSystem>().Stop();

		yield return new WaitForSeconds (1f);
			
			iTween.RotateTo(GameObject.Find("Item_2"),iTween.Hash("z",0f,"easetype",iTween.EaseType.easeOutBack,"time",0f));

		yield return new WaitForSeconds (.5f);

			iTween.MoveTo(GameObject.Find("Item_2"),iTween.Hash("x",-.66f,"y",0f,"time",1f,"isLocal", true,"easetype",iTween.EaseType.easeOutBack));
			iTween.ScaleTo(GameObject.Find("Item_2"),iTween.Hash("scale",new Vector3 (.7f,.7f,1f),"time",.5f,"easetype",iTween.EaseType.easeOutBack));

			GameManager.Instance.b_isNext2=true;
	}

	public void Item_3_Rotate(){
		
            	iTween.RotateTo(GameObject.Find("Item_3"),iTween.Hash("z",60f,"easetype",iTween.EaseType.easeOutBack,"OnComplete","Corn_Particle_Start","onCompleteTarget",gameObject,"time",0.5f));
	}
	IEnumerator Corn_Particle_Start(){

		yield return new WaitForSeconds (0f);
			GameObject.Find ("Corn_Particle").GetComponent<ParticleSystem>().Play();
            		GameObject.Find ("Flour_Sound").GetComponent<AudioSource>().Play();

		yield return new WaitForSeconds (.3f);


			// The timing matches Red_Partical_Start: the corn flour shrinks while Flour_Layer
			// grows over the same 2.5 s that the particle runs.
			iTween.ScaleTo(GameObject.Find("Corn_Flour"),iTween.Hash("scale",new Vector3 (0f,0f,1f),"time",2.5f,"easetype",iTween.EaseType.linear));
            		iTween.ScaleTo(GameObject.Find("Flour_Layer"),iTween.Hash("scale",new Vector3 (1f,1f,1f),"time",2.5f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (2.5f);
				GameObject.Find ("Flour_Sound").GetComponent<AudioSource>().Stop();
        			GameObject.Find ("Corn_Particle").GetComponent<ParticleSystem>().Stop();
		yield return new WaitForSeconds (1f);
			
			iTween.RotateTo(GameObject.Find("Item_3"),iTween.Hash("z",0f,"easetype",iTween.EaseType.easeOutBack,"time",0f));

		yield return new WaitForSeconds (.5f);

			iTween.MoveTo(GameObject.Find("Item_3"),iTween.Hash("x",1.41f,"y",0f,"time",1f,"isLocal", true,"easetype",iTween.EaseType.easeOutBack));
			iTween.ScaleTo(GameObject.Find("Item_3"),iTween.Hash("scale",new Vector3 (.4f,.4f,1f),"time",.5f,"easetype",iTween.EaseType.easeOutBack));
			GameManager.Instance.b_isNext3=true;
	}

	public void Item_4_Rotate(){
		
            	iTween.RotateTo(GameObject.Find("Item_4"),iTween.Hash("z",60f,"easetype",iTween.EaseType.easeOutBack,"OnComplete","Bread_Particle_Start","onCompleteTarget",gameObject,"time",0.5f));
	}
	IEnumerator Bread_Particle_Start(){

		yield return new WaitForSeconds (0f);
			GameObject.Find ("Bread_Particle").GetComponent<ParticleSystem>().Play();
            		GameObject.Find ("Suger_S").GetComponent<AudioSource>().Play();

		yield return new WaitForSeconds (.3f);


			// Only the crumb layer grows; the source container is not scaled.
			iTween.ScaleTo(GameObject.Find("Bread_Crunmb_Layer"),iTween.Hash("scale",new Vector3 (1f,1f,1f),"time",2.5f,"easetype",iTween.EaseType.linear));

		yield return new WaitForSeconds (2.5f);
        			GameObject.Find ("Suger_S").GetComponent<AudioSource>().Stop();
        			GameObject.Find ("Bread_Particle").GetComponent<ParticleSystem>().Stop();

		yield return new WaitForSeconds (1f);
			
			iTween.RotateTo(GameObject.Find("Item_4"),iTween.Hash("z",0f,"easetype",iTween.EaseType.easeOutBack,"time",0f));

		yield return new WaitForSeconds (.5f);

			iTween.MoveTo(GameObject.Find("Item_4"),iTween.Hash("x",3.44f,"y",0f,"time",1f,"isLocal", true,"easetype",iTween.EaseType.easeOutBack));
			iTween.ScaleTo(GameObject.Find("Item_4"),iTween.Hash("scale",new Vector3 (.5f,.5f,1f),"time",.5f,"easetype",iTween.EaseType.easeOutBack));
			GameManager.Instance.b_isNext4=true;

	}

	/// <summary>
	/// Runs once per completed set of four pours, and the mixer arrives 0.6 s after Update starts
	/// it.
	/// </summary>
	IEnumerator Mixer_Call(){
		yield return new WaitForSeconds (.6f);
			iTween.MoveTo(GameObject.Find("Mixer"),iTween.Hash("x",3f,"y",0f,"time",.5f,"easetype",iTween.EaseType.easeInBack));
			iTween.MoveTo(GameObject.Find("Hand_1"),iTween.Hash("x",8f,"time",.5f,"easetype",iTween.EaseType.easeInBack));

	}
	// Update is called once per frame
	void Update () {

		// Escape returns to Scene2 on the frame the key goes down.
		if (Input.GetKeyDown (KeyCode.Escape)) {

            Application.LoadLevel("Scene2");

        }
        	// All four flags must be true on the same frame. Clearing them right after starting
        	// Mixer_Call makes this block run once; if they stayed set, it would start a new
        	// Mixer_Call and hand move every frame.
        	if(GameManager.Instance.b_isNext1 && GameManager.Instance.b_isNext2 && GameManager.Instance.b_isNext3 && GameManager.Instance.b_isNext4){
				iTween.MoveTo(GameObject.Find("Hand_1"),iTween.Hash("x",8f,"time",.1f,"easetype",iTween.EaseType.easeInBack));
				StartCoroutine("Mixer_Call");
				GameManager.Instance.b_isNext1=false;
				GameManager.Instance.b_isNext2=false;
				GameManager.Instance.b_isNext3=false;
				GameManager.Instance.b_isNext4=false;
		}
		// Drag5 sets b_isNext5 once the mixing is done; clearing it after use keeps the bowl and
		// button from restarting each frame.
		if(GameManager.Instance.b_isNext5){
			     	iTween.MoveTo(GameObject.Find("Bowl"),iTween.Hash("x",0f,"y",-0.5f, "time", .5f, "easetype", iTween.EaseType.easeInBack ));
            				iTween.ScaleTo(GameObject.Find("Bowl"),iTween.Hash("scale",new Vector3 (1.2f,1.2f,1f),"time",1f,"easetype",iTween.EaseType.easeOutBack));
				StartCoroutine("Next_Btn_Call");
				GameManager.Instance.b_isNext5=false;

		}

	
	}

    /// <summary>
    /// Plays the click sound, then after 0.5 s moves Next_Btn to (4, 1.5) and starts a looping
    /// squash pulse that begins 0.5 s later.
    /// </summary>
    IEnumerator Next_Btn_Call () {
        GameObject.Find("Icon_Clik").GetComponent<AudioSource>().Play();
        	yield return new WaitForSeconds (.5f);


            	iTween.MoveTo(GameObject.Find("Next_Btn"),iTween.Hash("x",4f,"y",1.5f, "time", .5f, "easetype", iTween.EaseType.easeOutBack ));
            	iTween.ScaleTo(GameObject.Find("Next_Btn"),iTween.Hash("scale",new Vector3 (.95f,1.1f,1f),"time",2f,"easetype",iTween.EaseType.easeOutBack,"looptype",iTween.LoopType.loop,"delay",.5f));
    	
    }

    /// <summary>
    /// Waits one second before loading Scene6. The ad call after LoadLevel still runs within this
    /// same call.
    /// </summary>
    IEnumerator Next_Btn_Fun () {
    	yield return new WaitForSeconds (1f);

        	Application.LoadLevel ("Scene6");
    		AdsHandler.Instance.ShowChartboost ();

    }
}
