/*
 * Plays a particle burst and a click sound wherever the left mouse button goes down, by moving the
 * shared particle object to that point in world space each click.
 */
using UnityEngine;
public class Click_Particle_Script : MonoBehaviour {
	private float mousex;
	private float mousey;
	private Vector2 mouseposition;
	void Start () {
		// The object survives scene loads, so it keeps running on the menu and in later scenes.
		DontDestroyOnLoad(gameObject);
		GameObject.Find ("Click_Particale").GetComponent<Renderer> ().sortingOrder = 20;
	}
	void Update () {
		
		if (Input.GetMouseButtonDown (0)) {
						
			mousex = Input.mousePosition.x;
			mousey = Input.mousePosition.y;
			
			mouseposition = Camera.main.ScreenToWorldPoint (new Vector2 (mousex, mousey));
			GameObject.Find ("Click_Particale").transform.localPosition = mouseposition;
			GameObject.Find ("Click_Particale").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("Click_1").GetComponent<AudioSource> ().Play ();
				}
	}
}
