/*
 * Lets the player drag an object with the mouse and reacts to where it is dragged. OnMouseDown
 * records the grab offset and the starting local position in the shared GameManager. OnMouseDrag
 * moves the object each frame and tests its name and position against fixed rectangles. OnMouseUp
 * puts it back at the stored position. Dropping Charcol in its rectangle snaps it to the grill and
 * removes this component; the Picker fades pieces in, then moves them onto Tray_1, with
 * GameManager flags passing each piece between those two steps.
 */
using UnityEngine;
using System;

/// <summary>
/// Unity's OnMouse callbacks need a collider on the object, and this attribute makes Unity add a
/// BoxCollider when the script is attached.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class Drag8 : MonoBehaviour {

	/// <summary>
	/// Raised with no arguments on press, on each drag frame and on release; the null checks below
	/// let them fire safely with no subscribers.
	/// </summary>
	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;

	private Vector3 screenPoint;
	/// <summary>
	/// World-space gap between the object and the cursor at press time, added back each drag frame
	/// so the object keeps its grab point instead of jumping its centre to the cursor.
	/// </summary>
	private Vector3 offset;

	void OnMouseDown()
	{
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y,screenPoint.z));
		Cursor.visible = false;

		if (ActionDownEvent!=null)
		{
			ActionDownEvent();
		}

		// Stored as a local position because OnMouseUp restores it through
		// transform.localPosition, which returns the object to where this drag began.
		GameManager.Instance.is_Old_Pos = transform.localPosition;
	}

	void OnMouseDrag()
	{
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;

		transform.position=curPosition;


		if (ActionMoveEvent!=null)
		{
			ActionMoveEvent();
		}

		//---------------------------------Charcol-------------------------------
		if (gameObject.transform.name=="Charcol")
		{
			// While the charcoal is dragged, Hand_1 is placed at a fixed point and given a looping
			// scale pulse, and both are redone on every drag frame.
			GameObject.Find("Hand_1").transform.position=new Vector2 (-1.27f,-1.4f);
			iTween.ScaleTo(GameObject.Find("Hand_1"),iTween.Hash(
				"scale",new Vector3 (0.9f,0.9f,1),
				"speed",0.4f,
				"easetype", iTween.EaseType.easeOutBack,
				"looptype", iTween.LoopType.loop,
				"delay",0.5f));
			// Snap rectangle with exclusive bounds: x between -1.71 and 0.36, y between -1.77 and
			// -0.95. A point of (0, -1.3) passes all four tests; (0.5, -1.3) fails the second.
			if (gameObject.transform.position.x > -1.71f) {
				if (gameObject.transform.position.x < 0.36f) {
					if (gameObject.transform.position.y > -1.77f) {
						if(gameObject.transform.position.y < -0.95f)
						{
							iTween.MoveTo(GameObject.Find("Hand_1"),iTween.Hash(
								"x",-10f,
								"y",-1.310691f,
								"time",0.5f,
								"easetype",iTween.EaseType.easeOutBack));

							// Snaps the charcoal onto the grill. Destroying this Drag8 means its
							// OnMouseUp no longer runs, so the charcoal stays here instead of
							// returning, and the cursor is shown again here.
							GameObject.Find("Charcol").transform.position=new Vector2(0,-1.457343f);
							GameObject.Find("Scene_8").GetComponent<SceneEight>().Charcol_Burned();
							Cursor.visible = true;
							Destroy(GameObject.Find("Charcol").GetComponent<Drag8>());
						}
					}
				}
			}
		}
		//---------------------------------Picker-------------------------------
		if (gameObject.transform.name=="Picker")
		{
			// Dragging the Picker slides Hand_1 off to x = 8.
			iTween.MoveTo (GameObject.Find ("Hand_1"), iTween.Hash ("x", 8f,
			                                                      "time", 0.5f,
			                                                      "easetype", iTween.EaseType.linear));
		}
		//---------------------------Pick----------------------------
		if (gameObject.transform.position.x > -1.58f && gameObject.transform.position.x < 1.37f
		    && gameObject.transform.position.y > 0.97f && gameObject.transform.position.y < 2f) {
						if(gameObject.transform.name=="Picker")
						{
							//------------------F_Pick----------------------
						if(GameManager.Instance.b_isF_G_1==true)
						{
							// Each drag frame in the rectangle raises the alpha of F_P1 (1) by
							// 0.005 and lowers F_P1's by the same amount, both with white RGB, so
							// going from alpha 0 to 1 takes 200 drag frames.
							GameObject.Find("F_P1 (1)").GetComponent<tk2dSprite>().color=new Color(1,1,1,GameObject.Find("F_P1 (1)").GetComponent<tk2dSprite>().color.a+0.005f);
							GameObject.Find("F_P1").GetComponent<tk2dSprite>().color=new Color(1,1,1,GameObject.Find("F_P1").GetComponent<tk2dSprite>().color.a-0.005f);
							if(GameObject.Find("Gril_F_S").GetComponent<AudioSource>().isPlaying==false)
							{
								GameObject.Find("Gril_F_S").GetComponent<AudioSource>().Play();
							}
							// At full alpha the piece moves from b_isF_G_1 to b_isF_G_11, which
							// ends the fade and makes it eligible for the tray step. The particle
							// and click play only if the particle is not already running.
							if(GameObject.Find("F_P1 (1)").GetComponent<tk2dSprite>().color.a>=1)
							{
								if(GameObject.Find("TaskParticle").GetComponent<ParticleSystem>().isPlaying==false)
								{
									GameObject.Find("TaskParticle").GetComponent<ParticleSystem>().Play();
									GameObject.Find("Icon_Clik").GetComponent<AudioSource>().Play();
								}
								GameManager.Instance.b_isF_G_1=false;
								GameManager.Instance.b_isF_G_11=true;
							}
						}
						// The other three pieces repeat the same fade and hand-off with their own
						// sprites and flag pairs, so several can fade at once if their flags are
						// set together.
						if(GameManager.Instance.b_isF_G_2==true)
						{
							GameObject.Find("F_P2 (1)").GetComponent<tk2dSprite>().color=new Color(1,1,1,GameObject.Find("F_P2 (1)").GetComponent<tk2dSprite>().color.a+0.005f);
							GameObject.Find("F_P2").GetComponent<tk2dSprite>().color=new Color(1,1,1,GameObject.Find("F_P2").GetComponent<tk2dSprite>().color.a-0.005f);
							if(GameObject.Find("Gril_F_S").GetComponent<AudioSource>().isPlaying==false)
							{
								GameObject.Find("Gril_F_S").GetComponent<AudioSource>().Play();
							}
							if(GameObject.Find("F_P2 (1)").GetComponent<tk2dSprite>().color.a>=1)
							{
								if(GameObject.Find("TaskParticle").GetComponent<ParticleSystem>().isPlaying==false)
								{
									GameObject.Find("TaskParticle").GetComponent<ParticleSystem>().Play();
									GameObject.Find("Icon_Clik").GetComponent<AudioSource>().Play();
								}
								GameManager.Instance.b_isF_G_2=false;
								GameManager.Instance.b_isF_G_22=true;
							}
						}
						if(GameManager.Instance.b_isF_G_3==true)
						{
							GameObject.Find("F_P3 (1)").GetComponent<tk2dSprite>().color=new Color(1,1,1,GameObject.Find("F_P3 (1)").GetComponent<tk2dSprite>().color.a+0.005f);
							GameObject.Find("F_P3").GetComponent<tk2dSprite>().color=new Color(1,1,1,GameObject.Find("F_P3").GetComponent<tk2dSprite>().color.a-0.005f);
							if(GameObject.Find("Gril_F_S").GetComponent<AudioSource>().isPlaying==false)
							{
								GameObject.Find("Gril_F_S").GetComponent<AudioSource>().Play();
							}
							if(GameObject.Find("F_P3 (1)").GetComponent<tk2dSprite>().color.a>=1)
							{
								if(GameObject.Find("TaskParticle").GetComponent<ParticleSystem>().isPlaying==false)
								{
									GameObject.Find("TaskParticle").GetComponent<ParticleSystem>().Play();
									GameObject.Find("Icon_Clik").GetComponent<AudioSource>().Play();
								}
								GameManager.Instance.b_isF_G_3=false;
								GameManager.Instance.b_isF_G_33=true;
							}
						}
						if(GameManager.Instance.b_isF_G_4==true)
						{
							GameObject.Find("F_P4 (1)").GetComponent<tk2dSprite>().color=new Color(1,1,1,GameObject.Find("F_P4 (1)").GetComponent<tk2dSprite>().color.a+0.005f);
							GameObject.Find("F_P4").GetComponent<tk2dSprite>().color=new Color(1,1,1,GameObject.Find("F_P4").GetComponent<tk2dSprite>().color.a-0.005f);
							if(GameObject.Find("Gril_F_S").GetComponent<AudioSource>().isPlaying==false)
							{
								GameObject.Find("Gril_F_S").GetComponent<AudioSource>().Play();
							}
							if(GameObject.Find("F_P4 (1)").GetComponent<tk2dSprite>().color.a>=1)
							{
								if(GameObject.Find("TaskParticle").GetComponent<ParticleSystem>().isPlaying==false)
								{
									GameObject.Find("TaskParticle").GetComponent<ParticleSystem>().Play();
									GameObject.Find("Icon_Clik").GetComponent<AudioSource>().Play();
								}
								GameManager.Instance.b_isF_G_4=false;
								GameManager.Instance.b_isF_G_44=true;
							}
						}
						//------------------F_Pick----------------------
						}
		}
		else
		{
			if(GameObject.Find("Gril_F_S").GetComponent<AudioSource>().isPlaying==true)
			{
				GameObject.Find("Gril_F_S").GetComponent<AudioSource>().Stop();
			}
		}
		//--------------------------------Picker----------------------------
		//--------------------------------Move the piece to the tray---------------------
		if (gameObject.transform.position.x > 1.6f) {
			if (gameObject.transform.position.x < 4.22f) {
				if (gameObject.transform.position.y > -0.59f) {
					if (gameObject.transform.position.y < 0.72f) {
						if(gameObject.transform.name=="Picker")
						{
						// Each finished piece is reparented under Tray_1 at its own local slot.
						// This method never clears these flags, so this repeats each drag frame
						// while the Picker stays in the rectangle. F_G becomes 2 to 5 by piece;
						// when several flags are true the last block wins, so pieces 1 and 3 done
						// gives F_G = 4.
						if(GameManager.Instance.b_isF_G_11==true)
						{
							GameObject.Find("F_P1").transform.parent=GameObject.Find("Tray_1").transform;
							GameObject.Find("F_P1").transform.localPosition=new Vector2 (-0.6700001f,0.2872882f);
							GameManager.Instance.F_G=2;
							Debug.Log(" F_G :"+GameManager.Instance.F_G);
						}
						if(GameManager.Instance.b_isF_G_22==true)
						{
							GameObject.Find("F_P2").transform.parent=GameObject.Find("Tray_1").transform;
							GameObject.Find("F_P2").transform.localPosition=new Vector2 (-0.7338412f,-0.287288f);
							GameManager.Instance.F_G=3;
							Debug.Log(" F_G :"+GameManager.Instance.F_G);
						}
						if(GameManager.Instance.b_isF_G_33==true)
						{
							GameObject.Find("F_P3").transform.parent=GameObject.Find("Tray_1").transform;
							GameObject.Find("F_P3").transform.localPosition=new Vector2 (0.42f,-0.287288f);
							GameManager.Instance.F_G=4;
							Debug.Log(" F_G :"+GameManager.Instance.F_G);
						}
						if(GameManager.Instance.b_isF_G_44==true)
						{
							GameObject.Find("F_P4").transform.parent=GameObject.Find("Tray_1").transform;
							GameObject.Find("F_P4").transform.localPosition=new Vector2 (0.48f,0.2872882f);
							GameManager.Instance.F_G=5;
							Debug.Log(" F_G :"+GameManager.Instance.F_G);
						}
						}
					}
				}
			}
		}
		//--------------------------------Move the piece to the tray---------------------
	}

	void OnMouseUp()
	{
		// Release always stops the grill sound and, for the charcoal, sends Hand_1 away.
		Cursor.visible = true;

		if (ActionUpEvent!=null)
		{
			ActionUpEvent();
		}
		if(GameObject.Find("Gril_F_S").GetComponent<AudioSource>().isPlaying==true)
		{
			GameObject.Find("Gril_F_S").GetComponent<AudioSource>().Stop();
		}
		if (gameObject.transform.name=="Charcol")
		{
			iTween.MoveTo(GameObject.Find("Hand_1"),iTween.Hash(
				"x",-10f,
				"y",-1.310691f,
				"time",0.5f,
				"easetype",iTween.EaseType.easeOutBack));
		}
		// Puts the object back at the local position saved in OnMouseDown, so any drop that did
		// not snap returns it to its start, including the Picker after it has placed a piece.
		transform.localPosition=GameManager.Instance.is_Old_Pos;




	}

}
