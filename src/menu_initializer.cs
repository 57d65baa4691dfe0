/*
 * Sets up the main menu when the scene starts. It resets time scale and volume, shows the start
 * screen or the bike selection screen depending on the static ist_time flag, starts menu music
 * when enabled and asks AdsManager for a banner. Public handlers add a daily-deal chance or
 * request a rewarded ad, setting a PlayerPrefs flag first and showing a timed loading message.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;


public class menu_initializer : MonoBehaviour {

    public GameObject start_bg;
	public GameObject WatchVideoPanel;
	public GameObject DailDealPanel;
	public GameObject model_selection_bg;
	public GameObject InAppWindow;

    public GameObject level_selection_bg;

    /// <summary>
    /// Static, so it keeps its value across scene loads; this class only reads it, and menu_start
    /// and model_selection also branch on it.
    /// </summary>
    static public bool ist_time = true;
    public Text Loadingtext;

    public static menu_initializer instance;

	public void OPenWatchVideoPanel(){
		
			WatchVideoPanel.SetActive (true);
		DailDealPanel.SetActive (false);

	}
	void Start()
	{
		instance = this;
		// An "adfree" value of 0 means ads are still shown; the named methods are called by Invoke
		// after two seconds.
		if (PlayerPrefs.GetInt ("adfree", 0) == 0)
		{
			Invoke ("Show_banner", 2.0f);

		}

		// Resetting here means the menu always runs at normal speed and full volume, whatever was
		// set before it loaded.
		Time.timeScale = 1.0f;
        AudioListener.volume = 1.0f;
        if (ist_time)
        {

			if (PlayerPrefs.GetInt ("adfree", 0) == 0)
			{
				Invoke ("show_admob", 2.0f);
			}
            start_bg.SetActive(true);
        }
        else
        {
            model_selection_bg.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Music", 0) == 0)
        {
            start_bg.GetComponent<menu_start>().play_bg();
        }



		AdsManager.Instance.showBanner ();

    }

    // Update is called once per frame
    void Update () {
   
    }

    void Show_banner()
	{
	}


    void show_admob()
    { 
    }

	public void AddDeal(){
		
			// Adds one spin to the same key that daily_deal_handler reads and spends.
			PlayerPrefs.SetInt ("daily_deals_chances", PlayerPrefs.GetInt ("daily_deals_chances", 0)+1);
		
	}

    IEnumerator loading_video()
    {
        

        float i = 0;
        show_loading_text("Loading...");
        // The step of 0.05 with a yield each pass gives roughly 142 frames of "Loading..." before
        // the not-found text shows for one second and is cleared.
        while (i < 7.1f)
        {
            if (i > 0.1f && i < 0.5f)
            {
                show_loading_text("Loading...");
            }
            else if (i > 0.5f && i < 1f)
            {
                show_loading_text("Loading...");
            }
            else if (i > 1f && i < 1.5f)
            {
                show_loading_text("Loading...");
            }
            else if (i > 1.5f && i < 2f)
            {
                show_loading_text("Loading...");
            }
            else if (i > 2f && i < 2.5f)
            {
                show_loading_text("Loading...");
            }
            else if (i > 2.5f && i < 3f)
            {
                show_loading_text("Loading...");
            }
            else if (i > 3f && i < 3.5f)
            {
                show_loading_text("Loading...");
            }
            else if (i > 3.5f && i < 4f)
            {
                show_loading_text("Loading...");
            }
            else if (i > 4.5f && i < 5f)
            {
                show_loading_text("Loading...");
            }
            else if (i > 5f && i < 5.5f)
            {
                show_loading_text("Loading...");
            }
            else if (i > 5.5f && i < 6f)
            {
                show_loading_text("Loading...");
            }
            else if (i > 6.5f && i < 7f)
            {
                show_loading_text("Loading...");
            }
            i += 0.05f;
            yield return new WaitForSeconds(0.0f);
        }

        show_loading_text("    Video Not found!");
        yield return new WaitForSeconds(1f);
        show_loading_text("");
    }

    void show_loading_text(string text)
    {
       if(Loadingtext) Loadingtext.text = text;
    }

	public void ShowRewardedVideo()
	{
		// The flag is written before the rewarded ad is requested, then the loading text starts by
		// name.
		PlayerPrefs.SetInt("freeSpin",1);
		AdsManager.Instance.ShowRewardedUnityADS ();
		StartCoroutine ("loading_video");
	}

	public void ShowRewardedVideoforcCash()
	{
		PlayerPrefs.SetInt("freeCash",1);
		AdsManager.Instance.ShowRewardedUnityADS ();
		StartCoroutine ("loading_video");
	}
}
