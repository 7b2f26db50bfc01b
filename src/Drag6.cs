/*
 * Lets the player drag one of four pieces named F_P1 to F_P4. While a piece is dragged inside a
 * central area, its matching "(1)" sprite fades in and a mixing sound plays. When that sprite is
 * fully opaque, GameManager marks the piece ready and a particle and click sound play. Dropping a
 * ready piece in the tray area snaps it to its own spot under Tray_2, removes this component and
 * sets that piece's next flag in GameManager. Any other release returns the piece to the local
 * position saved on press, which is also kept in GameManager.
 */
using UnityEngine;
using System;

[RequireComponent (typeof (BoxCollider))]

public class Drag6: MonoBehaviour
{
	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;
	
	/// <summary>
	/// Never assigned in this class, so its default z of zero is the depth passed to
	/// ScreenToWorldPoint in both mouse handlers.
	/// </summary>
	private Vector3 screenPoint;
	/// <summary>
	/// World-space gap between the piece and the cursor's world point at press time, added back on
	/// each drag frame so the piece does not jump to the cursor. Example: piece at x 1.0 and cursor
	/// at x 0.8 give an offset of 0.2, so a cursor at x 2.0 puts the piece at 2.2.
	/// </summary>
	private Vector3 offset;
	
	void OnMouseDown()
	{
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z)); 
		Cursor.visible = false;
		
		if (ActionDownEvent != null)
			ActionDownEvent ();

		// Saved as a local position and restored as a local position in OnMouseUp, so both refer
		// to the same parent. It is a single shared GameManager field, so the last piece pressed
		// owns it.
		GameManager.Instance.is_Old_Pos = transform.localPosition;
	}
	
	void OnMouseDrag()
	{
		Vector3 curScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z); 
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
		transform.position = curPosition;
	
		if (ActionMoveEvent != null)
			ActionMoveEvent ();

		// Fill area: x strictly between -1.91 and 1.91, y strictly between 0 and 1.37. It shares
		// no y values with the tray area below, where y is under -0.69, so no single drag frame
		// both fills and snaps a piece.
		if(gameObject.transform.position.x>-1.91f)
		{
			if(gameObject.transform.position.x<1.91f)
			{
				if(gameObject.transform.position.y>0f)
				{
					if(gameObject.transform.position.y<1.37f)
					{
						if(transform.name == "F_P1")
						{
							// Raises the alpha of the matching "(1)" sprite by 0.005 on every drag
							// frame spent in the area and forces its RGB to white. From alpha 0 it
							// takes 200 such frames to reach 1. Leaving the area pauses the gain,
							// and it resumes from the same alpha on a later drag.
							GameObject.Find("F_P1 (1)").GetComponent<tk2dSprite>().color= new Color(1,1,1,GameObject.Find("F_P1 (1)").GetComponent<tk2dSprite>().color.a +0.005f); 

							if(!GameObject.Find("Mixing_S").GetComponent<AudioSource>().isPlaying)
							{
								GameObject.Find("Mixing_S").GetComponent<AudioSource>().Play();
							}

							// Once alpha reaches 1, this branch runs again on each later frame in
							// the area. The isPlaying check stops the particle and click sound
							// from restarting while the particle still plays, but the ready flag
							// is simply set again.
							if(GameObject.Find("F_P1 (1)").GetComponent<tk2dSprite>().color.a>=1f)
							{
								if(!GameObject.Find("TaskParticle").GetComponent<ParticleSystem>().isPlaying)
								{
									GameObject.Find("TaskParticle").GetComponent<ParticleSystem>().Play();
									GameObject.Find("Icon_Clik").GetComponent<AudioSource>().Play();

								}
								// The tray drop below requires this flag, so a piece dropped in
								// the tray before its sprite is fully shown goes back to its old
								// spot on release.
								GameManager.Instance.b_isF_P_1 = true;
								Debug.Log("F_P1 Ready");
							}
						}
						
						if(transform.name == "F_P2")
						{
							GameObject.Find("F_P2 (1)").GetComponent<tk2dSprite>().color= new Color(1,1,1,GameObject.Find("F_P2 (1)").GetComponent<tk2dSprite>().color.a +0.005f); 
							
							if(!GameObject.Find("Mixing_S").GetComponent<AudioSource>().isPlaying)
							{
								GameObject.Find("Mixing_S").GetComponent<AudioSource>().Play();
							}

							if(GameObject.Find("F_P2 (1)").GetComponent<tk2dSprite>().color.a>=1f)
							{
								if(!GameObject.Find("TaskParticle").GetComponent<ParticleSystem>().isPlaying)
								{
									GameObject.Find("TaskParticle").GetComponent<ParticleSystem>().Play();
									GameObject.Find("Icon_Clik").GetComponent<AudioSource>().Play();
								}
								GameManager.Instance.b_isF_P_2 = true;
								Debug.Log("F_P2 Ready");
							}
						}
						
						if(transform.name == "F_P3")
						{
							GameObject.Find("F_P3 (1)").GetComponent<tk2dSprite>().color= new Color(1,1,1,GameObject.Find("F_P3 (1)").GetComponent<tk2dSprite>().color.a +0.005f); 
							
							if(!GameObject.Find("Mixing_S").GetComponent<AudioSource>().isPlaying)
							{
								GameObject.Find("Mixing_S").GetComponent<AudioSource>().Play();
							}

							if(GameObject.Find("F_P3 (1)").GetComponent<tk2dSprite>().color.a>=1f)
							{
								if(!GameObject.Find("TaskParticle").GetComponent<ParticleSystem>().isPlaying)
								{
									GameObject.Find("TaskParticle").GetComponent<ParticleSystem>().Play();
									GameObject.Find("Icon_Clik").GetComponent<AudioSource>().Play();
								}
								GameManager.Instance.b_isF_P_3 = true;
								Debug.Log("F_P3 Ready");
							}
						}
						
						if(transform.name == "F_P4")
						{
							GameObject.Find("F_P4 (1)").GetComponent<tk2dSprite>().color= new Color(1,1,1,GameObject.Find("F_P4 (1)").GetComponent<tk2dSprite>().color.a +0.005f); 
							
							if(!GameObject.Find("Mixing_S").GetComponent<AudioSource>().isPlaying)
							{
								GameObject.Find("Mixing_S").GetComponent<AudioSource>().Play();
							}

							if(GameObject.Find("F_P4 (1)").GetComponent<tk2dSprite>().color.a>=1f)
							{
								if(!GameObject.Find("TaskParticle").GetComponent<ParticleSystem>().isPlaying)
								{
									GameObject.Find("TaskParticle").GetComponent<ParticleSystem>().Play();
									GameObject.Find("Icon_Clik").GetComponent<AudioSource>().Play();
								}
								GameManager.Instance.b_isF_P_4 = true;
								Debug.Log("F_P4 Ready");
							}
						}
					}
				}
			}
		}


		// Tray area: x between 0.94 and 4.28, y between -1.91 and -0.69, the same for every piece.
		// Each piece gets its own fixed world position and becomes a child of Tray_2, so after
		// that it moves with the tray.
		if(transform.name == "F_P1")
		{
			if(gameObject.transform.position.x>0.94f)
			{
				if(gameObject.transform.position.x<4.28f)
				{
					if(gameObject.transform.position.y>-1.91f)
					{
						if(gameObject.transform.position.y<-0.69f && GameManager.Instance.b_isF_P_1)
						{
							GameObject.Find("F_P1").transform.position = new Vector2(2.03f,-1.012712f); 
							GameObject.Find("F_P1").transform.parent = GameObject.Find("Tray_2").transform;
							// Removing this component ends dragging for the piece. OnMouseUp then
							// no longer runs for it, so it keeps its snapped slot instead of
							// returning to is_Old_Pos, and the cursor is shown again here.
							Cursor.visible = true;
							Destroy(GameObject.Find("F_P1").GetComponent<Drag6>());
							if(GameObject.Find("Mixing_S").GetComponent<AudioSource>().isPlaying)
							{
								GameObject.Find("Mixing_S").GetComponent<AudioSource>().Stop();
							}
							// Clears the ready flag and sets this piece's next flag, so
							// GameManager records which of the four pieces have been placed.
							GameManager.Instance.b_isF_P_1 = false;
							GameManager.Instance.b_isNext1 = true;
							
						}
					}
				}
			}
		}



		if(transform.name == "F_P2")
		{
			if(gameObject.transform.position.x>0.94f)
			{
				if(gameObject.transform.position.x<4.28f)
				{
					if(gameObject.transform.position.y>-1.91f)
					{
						if(gameObject.transform.position.y<-0.69f && GameManager.Instance.b_isF_P_2)
						{

							// Same drop as F_P1 with a different slot. Here the audio stop comes
							// before the cursor change and component removal, which makes no
							// difference because Destroy only takes effect at the end of the
							// frame.
							GameObject.Find("F_P2").transform.position = new Vector2(1.966159f,-1.587288f); 
							GameObject.Find("F_P2").transform.parent = GameObject.Find("Tray_2").transform;
							if(GameObject.Find("Mixing_S").GetComponent<AudioSource>().isPlaying)
							{
								GameObject.Find("Mixing_S").GetComponent<AudioSource>().Stop();
							}

							Cursor.visible = true;
							Destroy(GameObject.Find("F_P2").GetComponent<Drag6>());
							GameManager.Instance.b_isF_P_2 = false;
							GameManager.Instance.b_isNext2 = true;
						}
					}
				}
			}
		}

		if(transform.name == "F_P3")
		{
			if(gameObject.transform.position.x>0.94f)
			{
				if(gameObject.transform.position.x<4.28f)
				{
					if(gameObject.transform.position.y>-1.91f)
					{
						if(gameObject.transform.position.y<-0.69f && GameManager.Instance.b_isF_P_3)
						{
							
							GameObject.Find("F_P3").transform.position = new Vector2(3.12f,-1.587288f); 
							GameObject.Find("F_P3").transform.parent = GameObject.Find("Tray_2").transform;
							if(GameObject.Find("Mixing_S").GetComponent<AudioSource>().isPlaying)
							{
								GameObject.Find("Mixing_S").GetComponent<AudioSource>().Stop();
							}

							Cursor.visible = true;
							Destroy(GameObject.Find("F_P3").GetComponent<Drag6>());
							GameManager.Instance.b_isF_P_3 = false;
							GameManager.Instance.b_isNext3 = true;
						}
					}
				}
			}
		}

		if(transform.name == "F_P4")
		{
			if(gameObject.transform.position.x>0.94f)
			{
				if(gameObject.transform.position.x<4.28f)
				{
					if(gameObject.transform.position.y>-1.91f)
					{
						if(gameObject.transform.position.y<-0.69f && GameManager.Instance.b_isF_P_4)
						{
							
							GameObject.Find("F_P4").transform.position = new Vector2(3.18f,-1.012712f); 
							GameObject.Find("F_P4").transform.parent = GameObject.Find("Tray_2").transform;
							if(GameObject.Find("Mixing_S").GetComponent<AudioSource>().isPlaying)
							{
								GameObject.Find("Mixing_S").GetComponent<AudioSource>().Stop();
							}

							Cursor.visible = true;
							Destroy(GameObject.Find("F_P4").GetComponent<Drag6>());
							GameManager.Instance.b_isF_P_4 = false;
							GameManager.Instance.b_isNext4 = true;
						}
					}
				}
			}
		}
	}
	
	void OnMouseUp()
	{
		// Runs on any release that is not a completed drop. The cursor comes back, the mixing
		// sound stops, and the piece jumps back to the local position saved on press, keeping any
		// alpha its sprite gained.
		Cursor.visible = true;
		
		if (ActionUpEvent != null)
			ActionUpEvent ();

		if(GameObject.Find("Mixing_S").GetComponent<AudioSource>().isPlaying)
		{
			GameObject.Find("Mixing_S").GetComponent<AudioSource>().Stop();
		}

		transform.localPosition = GameManager.Instance.is_Old_Pos;
	}
}
