/*
 * Runs a page-flip book screen whose buttons pick a value, load a scene and show an ad. Each flip
 * adds one to a spread counter and stores twice that count as PageNumber in the shared
 * GameManager. The right and left buttons read PageNumber, set i_isFish from it, load a scene and
 * show an ad. Start resets the shared values first, and Escape returns to the main menu.
 */
using UnityEngine;

public class OnPageFliped : MonoBehaviour
{
    int spreadNo;
    int pageNo;
	private void Awake()
	{
		UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
	}

    void Start()
    {
        GameManager.Instance.PageNumber = 0;
        GameManager.Instance.i_isFish = 0;
        Hand_Call_1();
    }

    private void Hand_Call_1()
    {
        GameObject.Find("Arrow").transform.localPosition = new Vector2(209.7f, -75.0f);
        // The ping-pong loop keeps the arrow pulsing until the object is destroyed.
        iTween.ScaleTo(GameObject.Find("Arrow"), iTween.Hash("scale", new Vector3(0.21f, 0.22f, 1), "speed", 0.4f, "easetype", iTween.EaseType.easeOutBack, "looptype", iTween.LoopType.pingPong, "delay", 0.5f));
    }

    public void OnFliped_Fun()
    {
        spreadNo++;
        // PageNumber is always even: after two flips spreadNo is 2, so PageNumber is 4.
        GameManager.Instance.PageNumber = spreadNo * 2;
    }


    public void RightBtnItem ()
    {
        // Only 0, 2 and 4 are handled; any other PageNumber loads nothing and only logs it.
        if (GameManager.Instance.PageNumber == 0)
        {
            GameManager.Instance.i_isFish = 2;
            Debug.Log("Fish :" + GameManager.Instance.i_isFish);
            Application.LoadLevel("Scene2");
			AdsHandler.Instance.ShowAdmobInterstitial();
			GameManager.Instance.TimerObject = 60f;
        }
        else if (GameManager.Instance.PageNumber == 2)
        {
            GameManager.Instance.i_isFish = 3;
            Debug.Log("Fish :" + GameManager.Instance.i_isFish);
            Application.LoadLevel("Scene2");
			AdsHandler.Instance.ShowAdmobInterstitial();
			GameManager.Instance.TimerObject = 60f;
        }
        else if (GameManager.Instance.PageNumber == 4)
        {
            GameManager.Instance.i_isFish = 5;
            Debug.Log("Fish :" + GameManager.Instance.i_isFish);
            Application.LoadLevel("Scene8");
            // This branch uses Unity Ads instead of the AdMob interstitial and leaves TimerObject
            // unchanged.
            UnityEngine.Advertisements.Advertisement.Show();
        }
        Debug.Log(""+GameManager.Instance.PageNumber);
    }
    public void LeftBtnItem()
    {
        // PageNumber 2 gives 1, 4 gives 3 and 6 gives 5; PageNumber 0 gives -1, which matches no
        // branch.
        pageNo = GameManager.Instance.PageNumber - 1;
        if (pageNo == 1)
        {
            GameManager.Instance.i_isFish = 6;
            Debug.Log("Fish :" + GameManager.Instance.i_isFish);
        }
        else if (pageNo == 3)
        {
            GameManager.Instance.i_isFish = 1;
            Debug.Log("Fish :" + GameManager.Instance.i_isFish);
        }
        else if (pageNo == 5)
        {
            GameManager.Instance.i_isFish = 4;
            Debug.Log("Fish :" + GameManager.Instance.i_isFish);
        }

        // Scene2 loads for every pageNo, so an unmatched page keeps the previous i_isFish.
        Application.LoadLevel("Scene2");
        Debug.Log("" + pageNo);

		AdsHandler.Instance.ShowAdmobInterstitial();
		GameManager.Instance.TimerObject = 60f;
    }
    
    void Update()
    {
            // GetKeyDown is true only on the frame the key goes down, so a held key goes back once.
            if (Input.GetKeyDown(KeyCode.Escape))
            {

                Application.LoadLevel("MainMenu");
            }
    }
}
