using UnityEngine;

/// <summary>
/// Only logs the selected fish type when the scene starts.
/// </summary>
public class SceneTen : MonoBehaviour {
	
	// Use this for initialization
	void Start () {

        Debug.Log("Fish :" + GameManager.Instance.i_isFish);

    }
	
	// Update is called once per frame
	void Update () {
	    
	}
}
