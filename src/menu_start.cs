/*
 * Drives the title screen of the menu: on each activation it shows the start background, syncs the
 * music and sound toggle icons with PlayerPrefs and turns on the decorative bikes. Buttons open
 * the settings drawer, toggle music and sound, go to the next screen or the daily deals, or open a
 * quit prompt. Leaving clears the initializer flag so Update reruns the setup on the next
 * activation. Each exit path also deactivates the bikes and plays the settings animation backward,
 * so the drawer ends up closed.
 */
using UnityEngine;


public class menu_start : MonoBehaviour
{

    public GameObject Start_bg;
    public GameObject Start_cat;
    public GameObject daily_deals_cat;

    public GameObject next_bg;

    public GameObject prev_bg;
    public GameObject prev_cat;

    bool initializer;

    public GameObject settings_panel;
    public GameObject music_on;
    public GameObject music_off;
    public GameObject sound_on;
    public GameObject sound_off;

    bool settings_open;

    /// <summary>
    /// Every element needs an AudioSource and a set_texture_of_bike_and_deactive_when_anim_complete
    /// component, since the loops below fetch both without checks.
    /// </summary>
    public GameObject[] bikes;

    public GameObject music_obj;

    public static menu_start instance;

    void start()
    {

        instance = this;
        Start_bg.SetActive(true);
        Start_cat.SetActive(true);

        settings_open = false;

        // A stored 0 means music on; the music only starts here when ist_time is set.
        if (PlayerPrefs.GetInt("Music", 0) == 0)
        {
            music_on.SetActive(true);
            music_off.SetActive(false);

            if (menu_initializer.ist_time)
            {
                play_bg();
            }
        }
        else
        {
            music_on.SetActive(false);
            music_off.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Sound", 0) == 0)
        {
            sound_on.SetActive(true);
            sound_off.SetActive(false);
        }
        else
        {
            sound_on.SetActive(false);
            sound_off.SetActive(true);
        }
        activate_bikes();
    }

    // Update is called once per frame
    void Update()
    {
        if (!initializer)
        {
            initializer = true;
            start();
        }
        // Escape opens the quit prompt from the start screen, and cancels it when the prompt is
        // showing.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Start_cat.activeInHierarchy)
            {
                quit();
            }
            else if (prev_cat.activeInHierarchy)
            {
                quit_no();
            }
        }
    }

    public void more()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000&hl=en");
    }

    public void share()
    {
        SocialNetworks.ShareURL("Extreme Moto Bike Rider 3D", "https://play.google.com/store/apps/details?id=com.example.motobikegame");

        AdsManager.Instance.ShowInterstitail();
    }

    public void rate()
    {
        
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.motobikegame");
    }

    /// <summary>
    /// Opening plays the clip forward from its start; closing plays it backward from its end at
    /// speed -1, so one clip serves both directions.
    /// </summary>
    public void settings()
    {
        if (!settings_open)
        {
            settings_open = true;

            settings_panel.GetComponent<Animation>()["settings_pallet"].normalizedTime = 0f;
            settings_panel.GetComponent<Animation>()["settings_pallet"].speed = 1f;
            settings_panel.GetComponent<Animation>().Play("settings_pallet");
        }
        else
        {
            settings_open = false;

            settings_panel.GetComponent<Animation>()["settings_pallet"].normalizedTime = 1f;
            settings_panel.GetComponent<Animation>()["settings_pallet"].speed = -1f;
            settings_panel.GetComponent<Animation>().Play("settings_pallet");
        }
    }

    /// <summary>
    /// Flips the stored flag between 0 (on) and 1 (off) and starts or stops the music object's
    /// AudioSource to match.
    /// </summary>
    public void music()
    {
        if (PlayerPrefs.GetInt("Music", 0) == 0)
        {
            music_on.SetActive(false);
            music_off.SetActive(true);
            PlayerPrefs.SetInt("Music", 1);

            stop_bg();
        }
        else
        {
            music_on.SetActive(true);
            music_off.SetActive(false);
            PlayerPrefs.SetInt("Music", 0);

            play_bg();
        }
    }

    public void play_bg()
    {
        music_obj.GetComponent<AudioSource>().Play();
    }

    public void stop_bg()
    {
        music_obj.GetComponent<AudioSource>().Stop();
    }

    /// <summary>
    /// Same flip for sound, applied by enabling or disabling each bike's AudioSource.
    /// </summary>
    public void sound()
    {
        if (PlayerPrefs.GetInt("Sound", 0) == 0)
        {
            sound_on.SetActive(false);
            sound_off.SetActive(true);
            PlayerPrefs.SetInt("Sound", 1);

            disable_sounds_of_bikes();
        }
        else
        {
            sound_on.SetActive(true);
            sound_off.SetActive(false);
            PlayerPrefs.SetInt("Sound", 0);

            enable_sounds_of_bikes();
        }
    }

    void disable_sounds_of_bikes()
    {
        for (int i = 0; i < bikes.Length; i++)
        {
            bikes[i].GetComponent<AudioSource>().enabled = false;
        }
    }

    void enable_sounds_of_bikes()
    {
        for (int i = 0; i < bikes.Length; i++)
        {
            bikes[i].GetComponent<AudioSource>().enabled = true;
        }
    }

    /// <summary>
    /// Bike audio is switched off here whatever the sound setting, so the title bikes start silent
    /// each time this runs.
    /// </summary>
    void activate_bikes()
    {
        for (int i = 0; i < bikes.Length; i++)
        {
            bikes[i].SetActive(true);
            bikes[i].GetComponent<set_texture_of_bike_and_deactive_when_anim_complete>().enabled = true;
            bikes[i].GetComponent<AudioSource>().enabled = false;
        }
    }

    /// <summary>
    /// Each bike's component is disabled, its initialize flag cleared and not_to_invoke called
    /// before the bike itself is hidden.
    /// </summary>
    public void deactivate_bikes()
    {
        for (int i = 0; i < bikes.Length; i++)
        {
            bikes[i].GetComponent<set_texture_of_bike_and_deactive_when_anim_complete>().enabled = false;
            bikes[i].GetComponent<set_texture_of_bike_and_deactive_when_anim_complete>().initialize = false;
            bikes[i].GetComponent<set_texture_of_bike_and_deactive_when_anim_complete>().not_to_invoke();
            bikes[i].SetActive(false);
        }
    }

    public void move_to_next()
    {
        Start_cat.SetActive(false);
        Start_bg.SetActive(false);
        next_bg.SetActive(true);

        deactivate_bikes();

        // Resetting the flag and rewinding the drawer means settings opens forward again when this
        // screen returns.
        settings_open = false;
        settings_panel.GetComponent<Animation>()["settings_pallet"].normalizedTime = 1f;
        settings_panel.GetComponent<Animation>()["settings_pallet"].speed = -1f;
        settings_panel.GetComponent<Animation>().Play("settings_pallet");
        
        // Cleared so Update calls start again the next time this object is active.
        initializer = false;
    }

    void quit()
    {
        Start_cat.SetActive(false);

        // Dims the start background to nearly transparent (alpha 0.03) behind the quit prompt;
        // quit_no restores alpha 1.
        Start_bg.GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, 0.03f);
        
        deactivate_bikes();


        settings_open = false;
        settings_panel.GetComponent<Animation>()["settings_pallet"].normalizedTime = 1f;
        settings_panel.GetComponent<Animation>()["settings_pallet"].speed = -1f;
        settings_panel.GetComponent<Animation>().Play("settings_pallet");

        prev_bg.SetActive(true);
        prev_cat.SetActive(true);

		AdsManager.Instance.UniversalAd ();
    }

    public void quit_yes()
    {
        Application.Quit();
    }

    public void quit_no()
    {
        prev_bg.SetActive(false);
        prev_cat.SetActive(false);
        Start_cat.SetActive(true);
        Start_bg.GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
        // Turns the bikes back on after quit deactivated them.
        activate_bikes();
    }

    public void daily_deals()
    {
        Start_cat.SetActive(false);
        Start_bg.SetActive(false);
        daily_deals_cat.SetActive(true);
        deactivate_bikes();

        settings_open = false;
        settings_panel.GetComponent<Animation>()["settings_pallet"].normalizedTime = 1f;
        settings_panel.GetComponent<Animation>()["settings_pallet"].speed = -1f;
        settings_panel.GetComponent<Animation>().Play("settings_pallet");

        // As in move_to_next, this makes setup rerun on the next activation.
        initializer = false;
    }

    public void fb_like()
    {
        Application.OpenURL("https://www.facebook.com/drasadex");
    }
}
