/*
 * Holds game-wide progress as one lazily created plain C# object, not a scene component, reached
 * through Instance so every script reads and writes the same fields, such as the drag start
 * position and the fish piece flags.
 */
using UnityEngine;

public class GameManager   {
	private static GameManager instance= null;

	public bool check;

	public int i_isStep=1;
	public int PageNumber;
	public bool b_isNext1;
	public bool b_isNext2;
	public bool b_isNext3;
	public bool b_isNext4;
	public bool b_isNext5;
	public bool b_isNext6;


	/// <summary>
	/// Written by each drag script on mouse down and read back on mouse up.
	/// </summary>
	public Vector3 is_Old_Pos;

	public int i_isFish=6;
	public bool b_isF_P_1;
	public bool b_isF_P_2;
	public bool b_isF_P_3;
	public bool b_isF_P_4;

	public int F_G=1;

	public bool b_isF_G_01;
	public bool b_isF_G_1;
	public bool b_isF_G_11;
	public bool b_isF_G_02;
	public bool b_isF_G_2;
	public bool b_isF_G_22;
	public bool b_isF_G_03;
	public bool b_isF_G_3;
	public bool b_isF_G_33;
	public bool b_isF_G_04;
	public bool b_isF_G_4;
	public bool b_isF_G_44;

	public bool b_isFrying;
	public bool b_isFry_Done;
	public bool isAdReady;
	public int Counter;

	public float TimerObject=60;

	GameManager()
	{
	}
	
	/// <summary>
	/// Creates the object on first access and returns that same object afterwards; the private
	/// constructor leaves this as the only way to get one.
	/// </summary>
	public static GameManager Instance
	{
		get
		{
			if(instance == null)
			{
				instance = new GameManager();
			}
			return instance;
		}
	}
}
