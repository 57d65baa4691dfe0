/*
 * Runs the bike selection screen, a carousel of bikes indexed by bike_num with matching bike and
 * biker textures and panel sprites. Setup runs from Update after each activation, resetting to
 * bike 0 and unlocking bike 1. next_bike and prev_bike slide the current bike out and the
 * neighbour in by playing shared clips forward or backward, and a flag blocks new moves until a
 * clip length has passed. buy_or_play shows either the play button or a lock panel with the price,
 * Purchase spends score to unlock, and next saves the chosen bike and its health before moving on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class model_selection : MonoBehaviour {

    public GameObject Model_selection_bg;
    public GameObject Model_selection_cat;
    public GameObject inap_bg;

    public GameObject next_bg;

    public GameObject prev_bg;

    bool initializer;

    public Text score;

    /// <summary>
    /// bikes, bikes_texture, biker_texture and bikes_panel_sprites are all indexed by bike_num and
    /// need at least five entries, since the buttons allow indices 0 to 4.
    /// </summary>
    public GameObject[] bikes;
    public Texture[] biker_texture;
    public Texture[] bikes_texture;

    public GameObject bike_panel;
    public Sprite[] bikes_panel_sprites;

    int bike_num;

    public GameObject next_bike_btn;
    public GameObject prev_bike_btn;

    /// <summary>
    /// Cleared at the start of a move and set again by invert_flag after a clip length, so taps
    /// during a slide are ignored.
    /// </summary>
    bool flag_to_move_next_prev_model;

    public GameObject play_btn;
    public Text purchase_txt;
    public Text Loadingtext;

    public GameObject lock_panel;
    public GameObject inap_dia;
    public GameObject inap_btn;

    public Text message;

    /// <summary>
    /// When set, buy_or_play shows the play button for every bike without reading the unlock keys.
    /// </summary>
    public bool in_test_mode;

    /// <summary>
    /// Decides whether a failed purchase opens the in-app dialog instead of a message, and whether
    /// the in-app button is shown.
    /// </summary>
    public bool offer_inap;
    public static model_selection instane;

   public GameObject storeWatchVidePanel;

    void start()
    {
        instane = this;
        // Bike 1 is always unlocked, so "Player_1Unlocked" is 1 before any check reads it.
        PlayerPrefs.SetInt("Player_1Unlocked", 1);
        Model_selection_bg.SetActive(true);
        Model_selection_cat.SetActive(true);

        if (!menu_initializer.ist_time)
        {
            prev_bg.GetComponent<menu_start>().deactivate_bikes();
        }

        bikes[0].SetActive(true);

        bikes[0].GetComponent<Animation>().Play("move_right_to_center");
        bikes[0].GetComponent<AudioSource>().enabled = false;

        // The "start" clip of the heavy_menu child is set to 1.66 seconds before playing, so it
        // begins partway in rather than at its first frame.
        bikes[0].transform.FindChild("heavy_menu").GetComponent<Animation>()["start"].time = 1.66f;
        bikes[0].transform.FindChild("heavy_menu").GetComponent<Animation>().Play("start");

        bikes[0].transform.FindChild("heavy_menu/bike_crb").GetComponent<Renderer>().material.mainTexture = bikes_texture[0];
        bikes[0].transform.FindChild("heavy_menu/biker-v3").GetComponent<Renderer>().material.mainTexture = biker_texture[0];

        // bike_num must be set before change_panel_image, since the panel sprite is picked by that
        // index.
        bike_num = 0;
        change_panel_image();

        flag_to_move_next_prev_model = true;

        enable_disable_prev_next_bike_btns();

        score.text = ""+PlayerPrefs.GetInt("Score", 0);
        play_btn.SetActive(true);
        lock_panel.SetActive(false);
        inap_dia.SetActive(false);
        // Bike 1 is unlocked above, so the play button is shown directly rather than through
        // buy_or_play.
        if (offer_inap) { inap_btn.SetActive(true); }
        else { inap_btn.SetActive(false); }
    }
    public void WatchVideo()
    {
        // Sets freeCash before asking AdsManager for a rewarded ad, as the matching handler in
        // menu_initializer does, then starts the loading text.
        PlayerPrefs.SetInt("freeCash", 1);
        AdsManager.Instance.ShowRewardedUnityADS();
        StartCoroutine("loading_video");
    }
    /// <summary>
    /// Counts i up by 0.05 per frame from 0 to 7.1, about 142 frames showing "Loading...", then
    /// shows the not-found text for one second and clears it.
    /// </summary>
    IEnumerator loading_video()
    {


        float i = 0;
        show_loading_text("Loading...");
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
        if (Loadingtext) Loadingtext.text = text;
    }

    // Update is called once per frame
    void Update () {
        if (!initializer)
        {
            initializer = true;
            start();
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            back();
        }
	}

    /// <summary>
    /// Example: from index 0 the current bike plays move_center_to_left, bike_num becomes 1, index
    /// 1 plays move_right_to_center, and its textures and lock state are applied.
    /// </summary>
    public void next_bike()
    {
        if (flag_to_move_next_prev_model)
        {
            flag_to_move_next_prev_model = false;
            
            // Delayed half a second, so the panel sprite changes mid-slide; it reads bike_num when
            // it fires, which by then is the new index.
            Invoke("change_panel_image", 0.5f);

            bikes[bike_num].GetComponent<Animation>()["move_center_to_left"].normalizedTime = 0f;
            bikes[bike_num].GetComponent<Animation>()["move_center_to_left"].speed = 1f;
            bikes[bike_num].GetComponent<Animation>().Play("move_center_to_left");
            // disable_prev_bike also reads bike_num when it fires and hides index bike_num-1,
            // which is the bike that slid out as long as no other move has changed bike_num by
            // then.
            Invoke("disable_prev_bike", bikes[bike_num].GetComponent<Animation>()["move_center_to_left"].length);

            bike_num++;

            bikes[bike_num].SetActive(true);

            bikes[bike_num].GetComponent<AudioSource>().enabled = false;

            bikes[bike_num].GetComponent<Animation>()["move_right_to_center"].normalizedTime = 0f;
            bikes[bike_num].GetComponent<Animation>()["move_right_to_center"].speed = 1f;
            bikes[bike_num].GetComponent<Animation>().Play("move_right_to_center");

            bikes[bike_num].transform.FindChild("heavy_menu").GetComponent<Animation>()["start"].time = 1.66f;
            bikes[bike_num].transform.FindChild("heavy_menu").GetComponent<Animation>().Play("start");

            bikes[bike_num].transform.FindChild("heavy_menu/bike_crb").GetComponent<Renderer>().material.mainTexture = bikes_texture[bike_num];
            bikes[bike_num].transform.FindChild("heavy_menu/biker-v3").GetComponent<Renderer>().material.mainTexture = biker_texture[bike_num];

            enable_disable_prev_next_bike_btns();

            // invert_flag waits the length of the move_center_to_left clip, measured on the
            // incoming bike.
            Invoke("invert_flag", bikes[bike_num].GetComponent<Animation>()["move_center_to_left"].length);

            buy_or_play();
        }
    }

    public void prev_bike()
    {
        if (flag_to_move_next_prev_model)
        {
            flag_to_move_next_prev_model = false;
            
            Invoke("change_panel_image", 0.5f);

            // Going back reverses the same clips: the current bike plays move_right_to_center
            // backward from its end, and the previous one plays move_center_to_left backward,
            // sliding in from the left.
            bikes[bike_num].GetComponent<Animation>()["move_right_to_center"].normalizedTime = 1f;
            bikes[bike_num].GetComponent<Animation>()["move_right_to_center"].speed = -1f;
            bikes[bike_num].GetComponent<Animation>().Play("move_right_to_center");
            Invoke("disable_next_bike", bikes[bike_num].GetComponent<Animation>()["move_center_to_left"].length);

            bike_num--;

            bikes[bike_num].SetActive(true);

            bikes[bike_num].GetComponent<AudioSource>().enabled = false;

            bikes[bike_num].GetComponent<Animation>()["move_center_to_left"].normalizedTime = 1f;
            bikes[bike_num].GetComponent<Animation>()["move_center_to_left"].speed = -1f;
            bikes[bike_num].GetComponent<Animation>().Play("move_center_to_left");

            bikes[bike_num].transform.FindChild("heavy_menu").GetComponent<Animation>()["start"].time = 1.66f;
            bikes[bike_num].transform.FindChild("heavy_menu").GetComponent<Animation>().Play("start");

            bikes[bike_num].transform.FindChild("heavy_menu/bike_crb").GetComponent<Renderer>().material.mainTexture = bikes_texture[bike_num];
            bikes[bike_num].transform.FindChild("heavy_menu/biker-v3").GetComponent<Renderer>().material.mainTexture = biker_texture[bike_num];

            enable_disable_prev_next_bike_btns();

            Invoke("invert_flag", bikes[bike_num].GetComponent<Animation>()["move_center_to_left"].length);

            buy_or_play();
        }
    }

    /// <summary>
    /// The buttons hide at the ends, so taps keep bike_num within 0 to 4.
    /// </summary>
    void enable_disable_prev_next_bike_btns()
    {
        if (bike_num > 0)
        {
            prev_bike_btn.SetActive(true);
        }
        else
        {
            prev_bike_btn.SetActive(false);
        }

        if (bike_num < 4)
        {
            next_bike_btn.SetActive(true);
        }
        else
        {
            next_bike_btn.SetActive(false);
        }
    }

    void disable_prev_bike()
    {
        bikes[bike_num-1].SetActive(false);
    }

    /// <summary>
    /// Mirror of disable_prev_bike for backward moves: hides index bike_num+1 when it fires.
    /// </summary>
    void disable_next_bike()
    {
        bikes[bike_num + 1].SetActive(false);
    }

    void invert_flag()
    {
        flag_to_move_next_prev_model = true;
    }

    void change_panel_image()
    {
        bike_panel.transform.FindChild("Image").GetComponent<Image>().sprite = bikes_panel_sprites[bike_num];
    }

    /// <summary>
    /// Returns to prev_bg and clears the initializer, so start resets the carousel to bike 0 on the
    /// next visit.
    /// </summary>
    public void back()
    {
        Model_selection_bg.SetActive(false);
        Model_selection_cat.SetActive(false);

        initializer = false;
        prev_bg.SetActive(true);
    }
    /// <summary>
    /// Stores the one-based bike number under "Player" and a health value by index: 8 for index 2,
    /// 10 for index 4 and 6 for the others.
    /// </summary>
    public void next()
    {
        bikes[bike_num].SetActive(false);

        Model_selection_bg.SetActive(false);
        Model_selection_cat.SetActive(false);

        PlayerPrefs.SetInt("Player", bike_num + 1);
        if (bike_num == 2)
        {
            PlayerPrefs.SetInt("Health", 8);
        } 
        else if(bike_num == 4)
        {
            PlayerPrefs.SetInt("Health", 10);
        }
        else
        {
            PlayerPrefs.SetInt("Health", 6);
        }

        initializer = false;
        next_bg.SetActive(true);
    }

    void buy_or_play()
    {
        if (in_test_mode)
        {
            lock_panel.SetActive(false);
            play_btn.SetActive(true);
        }
        else
        {
            // Unlock keys are one-based: index 2 checks "Player_3Unlocked".
            if (PlayerPrefs.GetInt("Player_" + (bike_num + 1) + "Unlocked", 0) == 0)
            {
                lock_panel.SetActive(true);
                play_btn.SetActive(false);

                score.text = "" + PlayerPrefs.GetInt("Score", 0);

                // Prices by one-based number: 2 costs 8500, 3 costs 19500, 4 costs 32500, and any
                // other locked bike shows 50000.
                if (bike_num + 1 == 2)
                {
                    purchase_txt.text = "8500$";
                }
                else if (bike_num + 1 == 3)
                {
                    purchase_txt.text = "19500$";
                }
                else if (bike_num + 1 == 4)
                {
                    purchase_txt.text = "32500$";
                }
                else
                {
                    purchase_txt.text = "50000$";
                }
            }
            else
            {
                lock_panel.SetActive(false);
                play_btn.SetActive(true);
            }
        }
    }

    /// <summary>
    /// A score strictly above the price is needed: with 8500 bike 2 stays locked, while with 9000
    /// the score drops to 500 and "Player_2Unlocked" becomes 1.
    /// </summary>
    public void Purchase()
    {
        if (bike_num + 1 == 2) 
        {
            if (PlayerPrefs.GetInt("Score", 0) > 8500)
            {
                PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score", 0) - 8500);
                PlayerPrefs.SetInt("Player_" + (bike_num + 1) + "Unlocked", 1);
                buy_or_play();

                message.text = "Purchased";
               
                // Cancelling first restarts the two-second timer, so an older pending clear cannot
                // wipe a newer message early.
                CancelInvoke("remove_text_from_message");
                Invoke("remove_text_from_message", 2f);
                
            }
            else if (offer_inap)
            {
                inap_dia.SetActive(true);
            }
            else
            {
                message.text = "Not enough cash";
                CancelInvoke("remove_text_from_message");
                Invoke("remove_text_from_message", 2f);
            }
                
        }
        else if (bike_num + 1 == 3)
        {
            if (PlayerPrefs.GetInt("Score", 0) > 19500)
            {
                PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score", 0) - 19500);
                PlayerPrefs.SetInt("Player_" + (bike_num + 1) + "Unlocked", 1);
                buy_or_play();

                message.text = "Purchased";

                CancelInvoke("remove_text_from_message");
                Invoke("remove_text_from_message", 2f);
            }
            else if (offer_inap)
            {
                inap_dia.SetActive(true);
            }
            else
            {
                message.text = "Not enough cash";
                CancelInvoke("remove_text_from_message");
                Invoke("remove_text_from_message", 2f);
            }   
        }
        else if (bike_num + 1 == 4)
        {
            if (PlayerPrefs.GetInt("Score", 0) > 32500)
            {
                PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score", 0) - 32500);
                PlayerPrefs.SetInt("Player_" + (bike_num + 1) + "Unlocked", 1);
                buy_or_play();

                message.text = "Purchased";

                CancelInvoke("remove_text_from_message");
                Invoke("remove_text_from_message", 2f);
            }
            else if (offer_inap)
            {
                inap_dia.SetActive(true);
            }
            else
            {
                message.text = "Not enough cash";
                CancelInvoke("remove_text_from_message");
                Invoke("remove_text_from_message", 2f);
            }    
        }
        else
        {
            // Any bike number other than 2, 3 or 4 falls here, with the 50000 price.
            if (PlayerPrefs.GetInt("Score", 0) > 50000)
            {
                PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score", 0) - 50000);
                PlayerPrefs.SetInt("Player_" + (bike_num + 1) + "Unlocked", 1);
                buy_or_play();

                message.text = "Purchased";

                CancelInvoke("remove_text_from_message");
                Invoke("remove_text_from_message", 2f);
            }
            else if (offer_inap)
            {
                inap_dia.SetActive(true);
            }
            else
            {
                message.text = "Not enough cash";
                CancelInvoke("remove_text_from_message");
                Invoke("remove_text_from_message", 2f);
            }    
        }
    }

    void remove_text_from_message()
    {
        message.text = "";
    }
    public void inap_call_func()
    {
        print("123");
        inap_dia.SetActive(true);
    }

	public void showVideoPAnel(){

		// Relies on menu_initializer.instance, which is set in that class's Start, and hides this
		// screen's object while the video panel is open.
		menu_initializer.instance.WatchVideoPanel.SetActive (true);
		gameObject.SetActive (false);
	}

    public void cancel_inap()
    {
        inap_dia.SetActive(false);
    }

   public void cancel_StoreWatchVidepPanel()
    {
        storeWatchVidePanel.SetActive (false);
    }

    /// <summary>
    /// Zeros both help flags and sets the slow and boost motion counts to 10 each.
    /// </summary>
    public void helper_btn()
    {
        PlayerPrefs.SetInt("play_help_boost_motion", 0);
        PlayerPrefs.SetInt("play_help_slow_motion", 0);
        PlayerPrefs.SetInt("slow_motion", 10);
        PlayerPrefs.SetInt("boost_motion", 10);
    }
}
