/*
 * Pressing Escape slides the exit panel into view and disables the play, more and eleven snow
 * buttons. NoBtn slides the panel back out and re-enables them, and YesBtn quits the application.
 * The panel and buttons are looked up by name each time, so those objects must exist in the scene
 * whenever either method runs.
 */
using UnityEngine;
/// <summary>
/// Marker attribute that takes a Type, but its constructor keeps nothing, so it carries no data
/// beyond its presence.
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : System.Attribute {
	public MonoPInvokeCallbackAttribute(System.Type type) {}
}
	
public class ExitDialog : MonoBehaviour {
	/// <summary>
	/// GetKeyDown is true only on the frame the key goes down, so a key still held from the scene
	/// before does not open the dialog.
	/// </summary>
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Moves the panel to x 0 over half a second, while NoBtn moves it to x -10, so these
			// two values are its shown and hidden positions.
			iTween.MoveTo(GameObject.Find("ExitDialog"),iTween.Hash("x", 0f,"time",0.5f,"easetype", iTween.EaseType.easeOutBack));
			
			GameObject.Find("Play_Btn").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("More_Btn").GetComponent<tk2dButton>().enabled = false;
			
			GameObject.Find("Snow_1").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("Snow_2").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("Snow_3").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("Snow_4").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("Snow_5").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("Snow_6").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("Snow_7").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("Snow_8").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("Snow_9").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("Snow_10").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("Snow_11").GetComponent<tk2dButton>().enabled = false;
			
			}	
		}
	/// <summary>
	/// Must re-enable the same set of buttons that Update disables, or any button left out here
	/// stays switched off after the dialog closes.
	/// </summary>
	void NoBtn()
	{
		iTween.MoveTo(GameObject.Find("ExitDialog"),iTween.Hash("x", -10f,"time",0.5f,"easetype", iTween.EaseType.easeOutBack));
		
		GameObject.Find("Play_Btn").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("More_Btn").GetComponent<tk2dButton>().enabled = true;
		
		GameObject.Find("Snow_1").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("Snow_2").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("Snow_3").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("Snow_4").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("Snow_5").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("Snow_6").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("Snow_7").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("Snow_8").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("Snow_9").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("Snow_10").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("Snow_11").GetComponent<tk2dButton>().enabled = true;
	}
	void YesBtn()
	{
		Application.Quit();
	}
}
