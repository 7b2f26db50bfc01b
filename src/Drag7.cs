/*
 * Drives two drag steps of a cooking scene, chosen by object name. Dragging Tray_1 into its area
 * scales it down, pins it, passes control to SceneSeven.Tray_1_Rotate and removes this component.
 * Dragging the ladle ("Laddle") over the pickup area while frying is unfinished moves the fish
 * pieces selected by GameManager.i_isFish onto the ladle and ends frying. Dragging it over the
 * serving area afterwards calls SceneSeven.Next_Btn_Call and moves those pieces onto Tray_1. The
 * flag b_isFry_Done enforces that order, and releases restore the local position saved in
 * GameManager on press.
 */
using UnityEngine;
using System;

[RequireComponent (typeof (BoxCollider))]

public class Drag7: MonoBehaviour
{
	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;
	
	private Vector3 screenPoint;
	private Vector3 offset;

	void OnMouseDown()
	{
		// Same grab offset as in the other drag scripts: the object's world position minus the
		// cursor's world point, added back on each drag frame.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z)); 
		Cursor.visible = false;
		
		if (ActionDownEvent != null)
			ActionDownEvent ();

		// Both Tray_1 and the ladle save their starting local position here and get it back on
		// release, unless the tray is pinned first.
		GameManager.Instance.is_Old_Pos = transform.localPosition;
	}
	
	void OnMouseDrag()
	{
		Vector3 curScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z); 
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
		transform.position = curPosition;

		if (ActionMoveEvent != null)
			ActionMoveEvent ();



		// Runs on every drag frame of the tray. Hand_1 is placed at a fixed point and given a
		// looping scale tween toward 0.9 that starts after 0.5 seconds.
		if(transform.name == "Tray_1")
		{
			
			GameObject.Find("Hand_1").transform.position = new Vector2(0.7273857f,0.6636555f);
			iTween.ScaleTo(GameObject.Find("Hand_1"), iTween.Hash("scale", new Vector3(0.9f,0.9f,1f), "speed", 0.4f, "easetype", iTween.EaseType.easeOutBack, "looptype", iTween.LoopType.loop, "delay", 0.5f));

			// Drop area for the tray: x between -1 and 4, y between -1.16 and 2.7. Entering it
			// tweens the tray to 0.8 scale over 0.5 seconds and pins it at a fixed position.
			if(gameObject.transform.position.x>-1f)
			{
				
				if(gameObject.transform.position.x<4f)
				{
					if(gameObject.transform.position.y>-1.16f)
					{
						if(gameObject.transform.position.y<2.7f)
						{
							iTween.ScaleTo (GameObject.Find("Tray_1"), iTween.Hash("scale", new Vector3(0.8f, 0.8f, 1f), "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));

							GameObject.Find("Tray_1").transform.position = new Vector2(0.327444f,1.882513f); 

							GameObject.Find("Scene_7").GetComponent<SceneSeven>().Tray_1_Rotate();


							// Removing the drag component fixes the tray in place. OnMouseUp will
							// not run for it again, so it is not sent back to is_Old_Pos, and the
							// cursor is shown again here.
							Cursor.visible = true;
							Destroy(GameObject.Find("Tray_1").GetComponent<Drag7>());
						}
					}
				}
			}



		}


		// Pickup area: x between 0.55 and 2.53, y between -0.53 and 0.39, used only while
		// b_isFry_Done is false. This block sets that flag at its end, so it runs once. The
		// serving block below needs the flag true, and the two areas share no x values, so pickup
		// always comes first.
		if(transform.name == "Laddle")
		{
			if(gameObject.transform.position.x>0.55f)
			{
				
				if(gameObject.transform.position.x<2.53f)
				{
					if(gameObject.transform.position.y>-0.53f)
					{
						if(gameObject.transform.position.y<0.39f  && !GameManager.Instance.b_isFry_Done)
						{
							// i_isFish picks which fish object or objects become children of the
							// ladle, each placed and scaled in the ladle's local space. Values 5
							// and 6 both move R_F_5. Any other value moves nothing, yet the flags
							// below still change.
							if(GameManager.Instance.i_isFish==1)
							{
								GameObject.Find("R_F_1").transform.parent = GameObject.Find("Laddle").transform;
								GameObject.Find("R_F_1").transform.localPosition = new Vector2(-0.04788319f,0.1287538f);
								GameObject.Find("R_F_1").transform.localScale = new Vector2(0.6f,0.7f);
							}
							else if(GameManager.Instance.i_isFish==2)
							{
								GameObject.Find("R_F_2").transform.parent = GameObject.Find("Laddle").transform;
								GameObject.Find("R_F_2").transform.localPosition = new Vector2(-0.04788319f,0.1287538f);
								GameObject.Find("R_F_2").transform.localScale = new Vector2(0.6f,0.7f);
							}
							else if(GameManager.Instance.i_isFish==3)
							{
								GameObject.Find("R_F_3").transform.parent = GameObject.Find("Laddle").transform;
								GameObject.Find("R_F_3").transform.localPosition = new Vector2(-0.04788319f,0.1287538f);
								GameObject.Find("R_F_3").transform.localScale = new Vector2(0.6f,0.7f);
							}
							else if(GameManager.Instance.i_isFish==4)
							{
								// The four-piece case moves four separate objects, each with its
								// own offset on the ladle at scale 1.
								GameObject.Find("R_F_4 (0)").transform.parent = GameObject.Find("Laddle").transform;
								GameObject.Find("R_F_4 (1)").transform.parent = GameObject.Find("Laddle").transform;
								GameObject.Find("R_F_4 (2)").transform.parent = GameObject.Find("Laddle").transform;
								GameObject.Find("R_F_4 (3)").transform.parent = GameObject.Find("Laddle").transform;

								GameObject.Find("R_F_4 (0)").transform.localPosition = new Vector2(-0.3697748f,0.128754f);
								GameObject.Find("R_F_4 (0)").transform.localScale = new Vector2(1f,1f);

								GameObject.Find("R_F_4 (1)").transform.localPosition = new Vector2(-0.2653774f,-0.2105371f);
								GameObject.Find("R_F_4 (1)").transform.localScale = new Vector2(1f,1f);

								GameObject.Find("R_F_4 (2)").transform.localPosition = new Vector2(0.282708f,-0.149639f);
								GameObject.Find("R_F_4 (2)").transform.localScale = new Vector2(1f,1f);
								
								GameObject.Find("R_F_4 (3)").transform.localPosition = new Vector2(0.1261123f,0.1983519f);
								GameObject.Find("R_F_4 (3)").transform.localScale = new Vector2(1f,1f);
							}
							else if(GameManager.Instance.i_isFish==5)
							{
								GameObject.Find("R_F_5").transform.parent = GameObject.Find("Laddle").transform;
								GameObject.Find("R_F_5").transform.localPosition = new Vector2(-0.02300422f,0.5359461f);
								GameObject.Find("R_F_5").transform.localScale = new Vector2(0.6f,0.7f);
							}
							else if(GameManager.Instance.i_isFish==6)
							{
								GameObject.Find("R_F_5").transform.parent = GameObject.Find("Laddle").transform;
								GameObject.Find("R_F_5").transform.localPosition = new Vector2(-0.02300422f,0.5359461f);
								GameObject.Find("R_F_5").transform.localScale = new Vector2(0.6f,0.7f);
							}




							// Ends frying: b_isFrying goes false, the Move tween on H_Bar_Nugt
							// stops, and the smoke particle stops if it was running.
							GameManager.Instance.b_isFrying = false;

							iTween.Stop(GameObject.Find("H_Bar_Nugt"), "Move");
							if(GameObject.Find("SmokeParticle_2").GetComponent<ParticleSystem>().isPlaying)
							{
								GameObject.Find("SmokeParticle_2").GetComponent<ParticleSystem>().Stop();
							}
							GameManager.Instance.b_isFry_Done = true;

						}
					}
				}
			}
		}


		// Serving area: x between -3.59 and -1.72, y between -1.96 and -0.67. Nothing here clears
		// b_isFry_Done or removes this component, so the block repeats on each drag frame spent in
		// the area, and the ladle still returns to its saved position on release.
		if(transform.name == "Laddle")
		{
			if(gameObject.transform.position.x>-3.59f)
			{
				if(gameObject.transform.position.x<-1.72f)
				{
					if(gameObject.transform.position.y>-1.96f)
					{
						if(gameObject.transform.position.y<-0.67f && GameManager.Instance.b_isFry_Done)
						{
							// Next_Btn_Call runs before the fish are moved onto Tray_1 within this
							// same call.
							GameObject.Find("Scene_7").GetComponent<SceneSeven>().Next_Btn_Call();


							if(GameManager.Instance.i_isFish==1)
							{

								// Parented to Tray_1, then the 0.6 by 0.7 used on the ladle is
								// reset in the tray's local space. The four-piece case uses a
								// scale of 2 there.
								GameObject.Find("R_F_1").transform.parent = GameObject.Find("Tray_1").transform;
								GameObject.Find("R_F_1").transform.localPosition = new Vector2(-0.04788319f,0.1287538f);
								GameObject.Find("R_F_1").transform.localScale = new Vector2(1f,1f);
							}

							else if(GameManager.Instance.i_isFish==2)
							{

								GameObject.Find("R_F_2").transform.parent = GameObject.Find("Tray_1").transform;
								GameObject.Find("R_F_2").transform.localPosition = new Vector2(-0.04788319f,0.1287538f);
								GameObject.Find("R_F_2").transform.localScale = new Vector2(1f,1f);
							}
							else if(GameManager.Instance.i_isFish==3)
							{
							
								GameObject.Find("R_F_3").transform.parent = GameObject.Find("Tray_1").transform;
								GameObject.Find("R_F_3").transform.localPosition = new Vector2(-0.04788319f,0.1287538f);
								GameObject.Find("R_F_3").transform.localScale = new Vector2(1f,1f);
							}
							else if(GameManager.Instance.i_isFish==4)
							{
								GameObject.Find("R_F_4 (0)").transform.parent = GameObject.Find("Tray_1").transform;
								GameObject.Find("R_F_4 (1)").transform.parent = GameObject.Find("Tray_1").transform;
								GameObject.Find("R_F_4 (2)").transform.parent = GameObject.Find("Tray_1").transform;
								GameObject.Find("R_F_4 (3)").transform.parent = GameObject.Find("Tray_1").transform;

								// The four pieces get tray positions that differ from their ladle
								// positions and use scale 2 in the tray's local space.
								GameObject.Find("R_F_4 (0)").transform.localPosition = new Vector2(-0.6700001f,0.2872881f);
								GameObject.Find("R_F_4 (0)").transform.localScale = new Vector2(2f,2f);
								
								GameObject.Find("R_F_4 (1)").transform.localPosition = new Vector2(-0.7338411f,-0.2872881f);
								GameObject.Find("R_F_4 (1)").transform.localScale = new Vector2(2f,2f);
								
								GameObject.Find("R_F_4 (2)").transform.localPosition = new Vector2(0.42f,-0.2872879f);
								GameObject.Find("R_F_4 (2)").transform.localScale = new Vector2(2f,2f);
								
								GameObject.Find("R_F_4 (3)").transform.localPosition = new Vector2(0.48f,0.2872882f);
								GameObject.Find("R_F_4 (3)").transform.localScale = new Vector2(2f,2f);

							}
							else if(GameManager.Instance.i_isFish==5)
							{

								GameObject.Find("R_F_5").transform.parent = GameObject.Find("Tray_1").transform;
								GameObject.Find("R_F_5").transform.localPosition = new Vector2(-0.006448478f,0.8538538f);
								GameObject.Find("R_F_5").transform.localScale = new Vector2(1f,1f);
							}
							else if(GameManager.Instance.i_isFish==6)
							{

								GameObject.Find("R_F_5").transform.parent = GameObject.Find("Tray_1").transform;
								GameObject.Find("R_F_5").transform.localPosition = new Vector2(-0.006448478f,0.8538538f);
								GameObject.Find("R_F_5").transform.localScale = new Vector2(1f,1f);
							}




						}
					}
				}
			}
		}

	}
	
	void OnMouseUp()
	{
		Cursor.visible = true;
		
		if (ActionUpEvent != null)
			ActionUpEvent ();


		// On a tray release, Hand_1 is moved out to x -10 over 0.5 seconds.
		if(transform.name == "Tray_1")
		{
			iTween.MoveTo(GameObject.Find("Hand_1"), iTween.Hash("x", -10f, "y", -1.310691f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
			
		}

		// For the ladle this line is reached on every release, including after serving, so the
		// ladle goes back to where its last press started.
		transform.localPosition = GameManager.Instance.is_Old_Pos;
	}
}
