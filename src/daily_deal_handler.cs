/*
 * Runs the daily-deal wheel screen, driven by a count of spin chances stored in PlayerPrefs under
 * "daily_deals_chances". The count sets the remaining-chances label, the shine effect and the
 * no-more-deals dialog. Setup runs from Update on the first frame after each activation, because
 * back_to_menu clears the initializer flag. Each spin spends one chance and hands a random
 * negative angle to the wheel's rotate_wheel component.
 */
using UnityEngine;
using UnityEngine.UI;

public class daily_deal_handler : MonoBehaviour {

    bool initializer;

    public GameObject prev_cat;
    public GameObject no_more_daily_deals;

    public GameObject wheel;

    public GameObject shine;

    /// <summary>
    /// This handler sets the flag before a spin and never clears it; while it is true, taps spend
    /// nothing and the no-more-deals dialog stays hidden.
    /// </summary>
    public bool wait_for_touch_again;

    public static daily_deal_handler instance;

    public Text chances_remm;

    void start()
    {
        instance = this;
        
        chances_remm.text = "" + PlayerPrefs.GetInt("daily_deals_chances", 0);

        if (PlayerPrefs.GetInt("daily_deals_chances", 0) == 0)
        {
            no_more_daily_deals.SetActive(true);
            shine.SetActive(false);
        }
        else
        {
            no_more_daily_deals.SetActive(false);
            shine.SetActive(true);
        }
       
    }
    
    void Update()
    {
        if (!initializer)
        {
            initializer = true;
            start();
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            back_to_menu();
        }
    }

    public void back_to_menu()
    {
        this.gameObject.SetActive(false);
        initializer = false;
        prev_cat.SetActive(true);
    }

    public void close_no_more_daily_deals()
    {
        no_more_daily_deals.SetActive(false);
    }

    public void rotate_wheel()
    {
        if (PlayerPrefs.GetInt("daily_deals_chances", 0) > 0)
        {
            if (!wait_for_touch_again)
            {
                wait_for_touch_again = true;
                // With int arguments this gives a whole number from 200 to 499, which is then
                // negated for the wheel.
                float random_rotation = Random.Range(200, 500);
                wheel.GetComponent<rotate_wheel>().rotation = -random_rotation;
                wheel.GetComponent<rotate_wheel>().activate_transparent_image(-random_rotation);
                PlayerPrefs.SetInt("daily_deals_chances", PlayerPrefs.GetInt("daily_deals_chances", 0) - 1);
                chances_remm.text = "" + PlayerPrefs.GetInt("daily_deals_chances", 0);

                // A stored Sound value of 0 means sound on, matching the toggle in menu_start.
                if (PlayerPrefs.GetInt("Sound", 0) == 0)
                {
                    wheel.GetComponent<play_tik_tik>().play_tik_tik_sound = true;
                }

            }

            // This is checked after the decrement: the shine stays while a chance is left, as in start.
            if (PlayerPrefs.GetInt("daily_deals_chances", 0) > 0)
            {
                shine.SetActive(true);
            }
            else
            {
                shine.SetActive(false);
            }
            
        }
        else
        {
            no_more_chances();
        }
        
    }

    void no_more_chances()
    {
        shine.SetActive(false);

        // The dialog stays hidden while a spin is pending, so running out of chances mid-spin only
        // removes the shine.
        if (!wait_for_touch_again)
        {
            no_more_daily_deals.SetActive(true);
        }
    }

}
