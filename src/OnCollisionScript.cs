using UnityEngine;
using System.Collections;

/// <summary>
/// Tracks which of four fish pieces may be placed next; GameManager.F_G holds the current piece
/// number, 1 to 4, and 5 once all are placed.
/// </summary>
public class OnCollisionScript : MonoBehaviour {

	// Set when Next_Btn_Call starts, so it starts once per visit.
	bool b_isNext_Btn;
	
	// Use this for initialization
	void Start () {
		// Sets every piece's allow flag to true and the step to 1, so the first Update narrows the
		// flags to piece 1 only. The cooking and ready flags that an earlier visit left are cleared.
		GameManager.Instance.b_isF_G_01 =true;
    		GameManager.Instance.b_isF_G_02 =true;
    		GameManager.Instance.b_isF_G_03 =true;
    		GameManager.Instance.b_isF_G_04 =true;
		GameManager.Instance.F_G=1;
		GameManager.Instance.b_isF_G_1 =false;
    		GameManager.Instance.b_isF_G_2 =false;
    		GameManager.Instance.b_isF_G_3 =false;
    		GameManager.Instance.b_isF_G_4 =false;
		GameManager.Instance.b_isF_G_11 =false;
    		GameManager.Instance.b_isF_G_22 =false;
    		GameManager.Instance.b_isF_G_33 =false;
    		GameManager.Instance.b_isF_G_44 =false;
	}
	void OnTriggerEnter(Collider collider){
		// Only accepts "F_P1" while the step is 1 and its flag is set; a piece entering out of
		// turn is ignored.
		if(GameManager.Instance.F_G==1 && collider.gameObject.name=="F_P1" && GameManager.Instance.b_isF_G_01==true){
			Debug.Log(" OnCollisionEnter ");	
			// The piece is parented to P_Collider_Obj and snapped to a fixed local offset, so it
			// then moves with that object.
			GameObject.Find("F_P1").transform.parent=GameObject.Find("P_Collider_Obj").transform;
			GameObject.Find("F_P1").transform.localPosition = new Vector3(0.3615862f,0.0f,1.0f);
			GameManager.Instance.b_isF_G_1=true;
		}
    		if(GameManager.Instance.F_G==2 && collider.gameObject.name=="F_P2" && GameManager.Instance.b_isF_G_02==true){
			Debug.Log(" OnCollisionEnter ");	
			GameObject.Find("F_P2").transform.parent=GameObject.Find("P_Collider_Obj").transform;
			GameObject.Find("F_P2").transform.localPosition = new Vector3(0.3615862f,0.0f,1.0f);
			GameManager.Instance.b_isF_G_2=true;
		}
    		if(GameManager.Instance.F_G==3 && collider.gameObject.name=="F_P3" && GameManager.Instance.b_isF_G_03==true){
			Debug.Log(" OnCollisionEnter ");	
			GameObject.Find("F_P3").transform.parent=GameObject.Find("P_Collider_Obj").transform;
			GameObject.Find("F_P3").transform.localPosition = new Vector3(0.3615862f,0.0f,1.0f);
			GameManager.Instance.b_isF_G_3=true;
		}
    		if(GameManager.Instance.F_G==4 && collider.gameObject.name=="F_P4" && GameManager.Instance.b_isF_G_04==true){
			Debug.Log(" OnCollisionEnter ");	
			GameObject.Find("F_P4").transform.parent=GameObject.Find("P_Collider_Obj").transform;
			GameObject.Find("F_P4").transform.localPosition = new Vector3(0.3615862f,0.0f,1.0f);
			GameManager.Instance.b_isF_G_4=true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Each frame exactly one allow flag is true, the one matching F_G; a value outside 1 to 4
		// leaves the flags as they were.
		if(GameManager.Instance.F_G==1){
			GameManager.Instance.b_isF_G_01 =true;
    			GameManager.Instance.b_isF_G_02 =false;
    			GameManager.Instance.b_isF_G_03 =false;
    			GameManager.Instance.b_isF_G_04 =false;
		}
		if(GameManager.Instance.F_G==2){
			GameManager.Instance.b_isF_G_01 =false;
    			GameManager.Instance.b_isF_G_02 =true;
    			GameManager.Instance.b_isF_G_03 =false;
    			GameManager.Instance.b_isF_G_04 =false;
		}
		if(GameManager.Instance.F_G==3){
			GameManager.Instance.b_isF_G_01 =false;
    			GameManager.Instance.b_isF_G_02 =false;
    			GameManager.Instance.b_isF_G_03 =true;
    			GameManager.Instance.b_isF_G_04 =false;
		}
		if(GameManager.Instance.F_G==4){
			GameManager.Instance.b_isF_G_01 =false;
    			GameManager.Instance.b_isF_G_02 =false;
    			GameManager.Instance.b_isF_G_03 =false;
    			GameManager.Instance.b_isF_G_04 =true;
		}

		// F_G is set back to 1 only after the coroutine's half-second wait, and Drag8 sets it to 5
		// again on each frame the picker stays over the tray, so b_isNext_Btn starts it only once.
		if (GameManager.Instance.F_G==5 && !b_isNext_Btn){
			b_isNext_Btn=true;
			StartCoroutine("Next_Btn_Call");
		}	
	}
	IEnumerator Next_Btn_Call () {
		GameObject.Find("GoodJob").GetComponent<AudioSource>().Play();
        	yield return new WaitForSeconds (.5f);
            	iTween.MoveTo(GameObject.Find("Next_Btn"), iTween.Hash("x",4f,"y",2.5f, "time", .5f, "easetype", iTween.EaseType.easeOutBack ));
            	iTween.ScaleTo(GameObject.Find("Next_Btn"),iTween.Hash("scale",new Vector3 (.95f,1.1f,1f),"time",2f,"easetype",iTween.EaseType.easeOutBack,"looptype",iTween.LoopType.loop,"delay",.5f));
		GameManager.Instance.F_G=1;
		
    	}
    	/// <summary>
    	/// Next_Btn's press starts this; it waits one second, then loads Scene9.
    	/// </summary>
    	IEnumerator Next_Btn_Fun () {
    	    	yield return new WaitForSeconds (1f);
    	Application.LoadLevel ("Scene9");
    	}
}
