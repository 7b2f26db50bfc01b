/*
 * Sets up and drives the stage in which the four fish pieces become draggable. Start clears the
 * shared ready and step flags, skins the pieces by GameManager.Instance.i_isFish and starts
 * Bowl_Call, which brings in the bowl and trays and only then adds Drag1 to the four pieces.
 * Update waits until b_isNext1 to b_isNext4 are all true, then clears them and starts
 * Next_Btn_Call once. Next_Btn_Fun marks step 2, waits one second and loads Scene2.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class SceneFour : MonoBehaviour {
	
	// Use this for initialization
	void Start () {

        // Order 20 keeps TaskParticle drawn above sprites with a lower order.
        GameObject.Find ("TaskParticle").GetComponent<Renderer>().sortingOrder = 20;
		
		// Clears the ready and placed flags, so a value left set from an earlier visit does not
		// let an uncoated piece onto the tray or bring in the next button early.
		GameManager.Instance.b_isF_P_1=false;
		GameManager.Instance.b_isF_P_2=false;
		GameManager.Instance.b_isF_P_3=false;
		GameManager.Instance.b_isF_P_4=false;
		GameManager.Instance.b_isNext1=false;
		GameManager.Instance.b_isNext2=false;
		GameManager.Instance.b_isNext3=false;
		GameManager.Instance.b_isNext4=false;
		Debug.Log("Fish :"+GameManager.Instance.i_isFish);

		iTween.MoveTo(GameObject.Find("Boat"),iTween.Hash("x",1.66856f,"y",1.412256f, "time", 1f, "easetype", iTween.EaseType.linear,"looptype", iTween.LoopType.pingPong));

		
		// This is the same skinning as in SceneFive: each branch sets F_P1 to F_P4 and their "F_Pn
		// (1)" partners, and values 5 and 6 give the same sprites.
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
		if(GameManager.Instance.i_isFish==6){
			for( int i = 1; i < 5; i++ )
			{
				GameObject.Find("F_P"+i).GetComponent<tk2dSprite>().SetSprite ("Fish_E1");
				GameObject.Find("F_P"+i+" (1)").GetComponent<tk2dSprite>().SetSprite ("Fish_E2");				
			}	
		}
		
 	   // Started with the IEnumerator form, so it cannot be stopped with StopCoroutine by name,
 	   // unlike the coroutines started by string in Update.
 	   StartCoroutine(Bowl_Call());
	}

    IEnumerator Bowl_Call(){
        yield return new WaitForSeconds (.5f);

            // When the bowl arrives, iTween sends Hand_Call_1 by name to this object.
            iTween.MoveTo(GameObject.Find("Bowl"),iTween.Hash("x",0f,"y",.4f, "time", .5f, "easetype", iTween.EaseType.easeOutBack,"oncomplete","Hand_Call_1","oncompletetarget",gameObject));


        yield return new WaitForSeconds (.5f);
            iTween.MoveTo(GameObject.Find("Tray_1"),iTween.Hash("x",-2.7f,"y",-1.3f, "time", .5f, "easetype", iTween.EaseType.easeOutBack));
            iTween.MoveTo(GameObject.Find("Tray_2"),iTween.Hash("x",2.7f,"y",-1.3f, "time", .5f, "easetype", iTween.EaseType.easeOutBack));


	yield return new WaitForSeconds (.3f);
		
		// Drag1 is added 1.3 s after Start (0.5 + 0.5 + 0.3), so no piece can be dragged before
		// the bowl has arrived.
		GameObject.Find("F_P1").AddComponent<Drag1>();
		GameObject.Find("F_P2").AddComponent<Drag1>();
		GameObject.Find("F_P3").AddComponent<Drag1>();
		GameObject.Find("F_P4").AddComponent<Drag1>();
    }

	// Update is called once per frame
	void Update () {
	
		if (Input.GetKeyDown (KeyCode.Escape)) {

            Application.LoadLevel("Scene2");

        }
        	// The four flags are cleared in the same frame that Next_Btn_Call starts, so the
        	// button and the GoodJob sound start once per set.
        	if(GameManager.Instance.b_isNext1 && GameManager.Instance.b_isNext2 && GameManager.Instance.b_isNext3 && GameManager.Instance.b_isNext4){
				StartCoroutine("Next_Btn_Call");
				GameManager.Instance.b_isNext1=false;
				GameManager.Instance.b_isNext2=false;
				GameManager.Instance.b_isNext3=false;
				GameManager.Instance.b_isNext4=false;
		}
		

	
	}
    IEnumerator Next_Btn_Call () {
        GameObject.Find("GoodJob").GetComponent<AudioSource>().Play();
        	yield return new WaitForSeconds (.5f);
            	iTween.MoveTo(GameObject.Find("Next_Btn"),iTween.Hash("x",4f,"y",2.5f, "time", .5f, "easetype", iTween.EaseType.easeOutBack ));
            	iTween.ScaleTo(GameObject.Find("Next_Btn"),iTween.Hash("scale",new Vector3 (.95f,1.1f,1f),"time",2f,"easetype",iTween.EaseType.easeOutBack,"looptype",iTween.LoopType.loop,"delay",.5f));
    	
    }
    IEnumerator Next_Btn_Fun () {
    		// Sets i_isStep to 2 before the wait, so the value is already in GameManager when
    		// Scene2 loads.
    		GameManager.Instance.i_isStep =2;

    	    	yield return new WaitForSeconds (1f);

    		Application.LoadLevel ("Scene2");
		  // These two lines come after LoadLevel but still run in this call, so the timer reset
		  // lands in GameManager as the new scene loads.
		  AdsHandler.Instance.ShowAdmobInterstitial ();
			GameManager.Instance.TimerObject=60f;

    	}
}
