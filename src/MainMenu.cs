/*
 * Runs the main menu's intro animation as a chain of steps. Start moves the text in and loops the
 * boat, and when the text arrives it starts Names_Scaling. Names_Scaling brings in the food items
 * and then the play button, whose arrival starts an endless back-and-forth rotation. Button clicks
 * load the first game scene or open a store page after a one-second delay, and Escape loads the
 * level before this one.
 */
using UnityEngine;
using System.Collections;
public class MainMenu : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
		if(!GameObject.Find("Bg_Sound").GetComponent<AudioSource>().isPlaying)
		{
			GameObject.Find("Bg_Sound").GetComponent<AudioSource>().Play();
		}	
		
		// Overrides the 20 set by Click_Particle_Script's Start, so the click effect draws at
		// order 15 while this menu is loaded.
		GameObject.Find("Click_Particale").GetComponent<Renderer>().sortingOrder = 15;
		iTween.MoveTo(GameObject.Find("Text"),iTween.Hash("x",-2.5f,"y", 1.7f,"time", 1f,"easetype", iTween.EaseType.easeOutBack,"OnComplete","Names_Scaling","onCompleteTarget",gameObject));
		iTween.MoveTo(GameObject.Find("Boat"),iTween.Hash("x", 1.66856f,"y",1.412256f,"time", 1f,"easetype", iTween.EaseType.linear,"looptype", iTween.LoopType.pingPong));
	}	
	IEnumerator Names_Scaling()
	{
		// Timeline from the text's arrival: scaling starts at 0.5 s, the five items start along
		// their paths at 1 s and finish at 3.5 s, and the play button starts moving at 3.5 s.
		yield return new WaitForSeconds(0.5f);
		iTween.ScaleTo(GameObject.Find("Text"), iTween.Hash("scale", new Vector3(1.2f,1.2f,1f), "time", 1.5f,"easetype", iTween.EaseType.easeInBack,"looptype", iTween.LoopType.loop));
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(GameObject.Find("Dish_1"),  iTween.Hash("path", iTweenPath.GetPath("Dish_P_1"), "time", 2.5f, "easetype", iTween.EaseType.easeOutBack));
		iTween.MoveTo(GameObject.Find("Dish_2"),  iTween.Hash("path", iTweenPath.GetPath("Dish_P_2"), "time", 2.5f, "easetype", iTween.EaseType.easeOutBack));
		iTween.MoveTo(GameObject.Find("Dish_3"),  iTween.Hash("path", iTweenPath.GetPath("Dish_P_3"), "time", 2.5f, "easetype", iTween.EaseType.easeOutBack));
		iTween.MoveTo(GameObject.Find("Drink"),  iTween.Hash("path", iTweenPath.GetPath("Drink_P"), "time", 2.5f, "easetype", iTween.EaseType.easeOutBack));
		iTween.MoveTo(GameObject.Find("Ketchup"),  iTween.Hash("path", iTweenPath.GetPath("Ketchup_P"), "time", 2.5f, "easetype", iTween.EaseType.easeOutBack));
		yield return new WaitForSeconds(2f);
		iTween.MoveTo(GameObject.Find("Play_Btn"),iTween.Hash("x",0f,"y", 1f,"time", 1f,"easetype", iTween.EaseType.easeOutBack,"OnComplete","Play_Btn_Rotaions_1","onCompleteTarget",gameObject));
	}
	IEnumerator Play_Btn_Rotaions_1()
	{
		yield return new WaitForSeconds(0.5f);
		// Rotaions_1 and Rotaions_2 each name the other as OnComplete, so the button swings to 180
		// and back to 0, with a half-second pause between swings and no end.
		iTween.RotateTo(GameObject.Find("Play_Btn"),iTween.Hash("z", 180f,"time", 1.5f,"easetype", iTween.EaseType.easeOutBack,"OnComplete","Play_Btn_Rotaions_2","onCompleteTarget",gameObject,"delay",0f));
	}
	IEnumerator Play_Btn_Rotaions_2()
	{
		yield return new WaitForSeconds(0.5f);
		iTween.RotateTo(GameObject.Find("Play_Btn"),iTween.Hash("z", -0f,"time", 1.5f,"easetype", iTween.EaseType.easeOutBack,"OnComplete","Play_Btn_Rotaions_1","onCompleteTarget",gameObject,"delay",0f));
	}
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel(Application.loadedLevel-1);
		}	
	}	
	void OnClickBtn(int button)
	{
		switch(button) {
			case 1:StartCoroutine("Scene_1_Load");break;
			case 2:StartCoroutine("More");break;
		}
	}
	IEnumerator Scene_1_Load()
	{
		yield return new WaitForSeconds(1f);
		Application.LoadLevel("Scene1");
	}
	IEnumerator More()
	{
		yield return new WaitForSeconds(1f);
		Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
	}
	void Policy()
	{
		Application.OpenURL("http://www.studio-placeholder.example/privacy-policy/");
	}
}
