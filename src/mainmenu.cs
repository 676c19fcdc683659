/*
 * Runs one touch- or mouse-driven menu button whose role comes from the btn field, so the same
 * script serves many buttons. Start applies the stored PlayerPrefs settings to the button's view.
 * Presses are detected by touch in Update on Android, or by mouse events on other platforms, and
 * both end in ActionUp. ActionUp switches menu windows, saves the simulation mode or loads a race
 * level. The static is_btn_press flag is shared by every instance.
 */
using UnityEngine;
using System;

[Serializable]
public class mainmenu : MonoBehaviour
{
    public Texture2D normal_texture;
    public Texture2D selectr_texture;
    public AudioClip btn_sound;
    /// <summary>
    /// Start, Update and ActionUp all branch on this value to decide what the button does.
    /// </summary>
    public Status btn = Status.Next;
    [System.NonSerialized]
    public static bool is_btn_press = false;
    public GameObject Setting_window;
    public GameObject Loaing_window;
    public GameObject window_select_track;
    public GameObject window_select_car;
    public GameObject window_select_setting;
    public GUIText text_total_doller;
    public GameObject lock_car;
    public GameObject buy_car;
    public GameObject loading;
    public GameObject auto;
    public GameObject manual;

    public virtual void  Start()
    {
        is_btn_press = false;
        // Read before any defaults are written, so on first run it falls back to PlayerPrefs'
        // default of 0 and shows "0$".
        var total_money_have = PlayerPrefs.GetInt("total_doller");
        PlayerPrefs.SetInt("total_laps", 3);
        if (btn == Status.Setting)
            text_total_doller.text = total_money_have + "$";
        // The missing accelrometer key marks a first run, and the four defaults are written only
        // then.
        if (!PlayerPrefs.HasKey("accelrometer"))
        {
            PlayerPrefs.SetInt("accelrometer", 50);
            PlayerPrefs.SetInt("total_laps", 3);
            PlayerPrefs.SetInt("currentcar", 0);
            PlayerPrefs.SetInt("simulation", 0);
        }
        // A stored simulation of 1 shows the auto marker, and any other value shows manual.
        if (btn == Status.simulation_auto)
        {
            if (PlayerPrefs.GetInt("simulation") == 1)
            {
                auto.active = true;
                manual.active = false;
            }
            else
            {
                auto.active = false;
                manual.active = true;
            }
        }
        if (btn == Status.Next)
        {
            lock_car.active = false;
            buy_car.active = false;
        }
        if (btn == Status.Start)
            lock_car.active = false;
        if (btn == Status.Setting)
            GameObject.Find("AdBuddizExample").SendMessage("show_adbuddiz");

        if (GoogleAnalytics.instance)
            GoogleAnalytics.instance.LogScreen("Main Menu");
    }

    public virtual void  play_btn_sound()
    {
        if (PlayerPrefs.GetInt("sound") == 1)
            audio.PlayOneShot(btn_sound);
    }

    public virtual void  Update()
    {
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);
                // A touch that begins on the button highlights it and plays the sound.
                if (touch.phase == TouchPhase.Began)
                {
                    if (guiTexture.HitTest(touch.position))
                    {
                        guiTexture.texture = selectr_texture;
                        play_btn_sound();
                    }
                }
                // Any ended touch restores the normal texture, but ActionUp runs only if it ends
                // inside the button, so dragging off cancels the press.
                if (touch.phase == TouchPhase.Ended)
                {
                    if (guiTexture.HitTest(touch.position))
                        ActionUp();
                    guiTexture.texture = normal_texture;
                }
            }
        }
        // Only the Next button watches Escape, so the quit key is handled once even with many
        // buttons in the scene.
        if (btn == Status.Next)
        {
            if (!is_btn_press)
            {
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    Application.Quit();
                }
            }
        }
    }

    public virtual void OnMouseEnter()
    {
        // On Android the highlight is driven by touches in Update instead.
        if (!IsMobile())
            guiTexture.texture = selectr_texture;
        Debug.Log("rect= " + guiTexture.pixelInset);
    }

    public virtual void OnMouseExit()
    {
        if (!IsMobile())
            guiTexture.texture = normal_texture;
    }

    public virtual void OnMouseUp()
    {
        if (!is_btn_press)
        {
            // On Android the touch path in Update calls ActionUp, so mouse releases are skipped
            // there.
            if (!IsMobile())
                ActionUp();
        }
    }

    /// <summary>
    /// The window buttons leave exactly one of the three select windows active.
    /// </summary>
    public virtual void  ActionUp()
    {
        if (btn == Status.Next)
        {
            window_select_track.active = true;
            window_select_car.active = false;
            window_select_setting.active = false;
            Debug.Log("nnnext");
        }
        else if (btn == Status.More)
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Developer");
            if (GoogleAnalytics.instance)
                GoogleAnalytics.instance.LogScreen("more");
        }
        else if (btn == Status.More_games)
        {

        }
        else if (btn == Status.home)
        {
            window_select_track.active = false;
            window_select_car.active = true;
            window_select_setting.active = false;

        }
        else if (btn == Status.Setting)
        {
            window_select_track.active = false;
            window_select_car.active = false;
            window_select_setting.active = true;
            if (GoogleAnalytics.instance)
                GoogleAnalytics.instance.LogScreen("setting");
        }
        else if (btn == Status.simulation_auto)
        {
            auto.active = true;
            manual.active = false;
            // 1 means auto and 0 means manual, the same values Start reads to set the markers.
            PlayerPrefs.SetInt("simulation", 1);
            if (GoogleAnalytics.instance)
                GoogleAnalytics.instance.LogScreen("auto");
            
        }
        else if (btn == Status.simulation_manual)
        {
            auto.active = false;
            manual.active = true;
            PlayerPrefs.SetInt("simulation", 0);
            if (GoogleAnalytics.instance)
                GoogleAnalytics.instance.LogScreen("manual");
        }
        else if (btn == Status.Start)
        {
            loading.active = true;
            // The loading object is shown first; the scene name is portion_no plus one, so
            // portion_no 0 loads "level_1".
            Application.LoadLevel("level_" + (arrow_track.portion_no + 1));
        }
    }

    //////chekck for Trype of dive
    public virtual bool  IsMobile()
    {
        // Only Android counts as mobile; every other platform takes the mouse path.
        return Application.platform == RuntimePlatform.Android;
    }

    public virtual System.Collections.IEnumerator reset()
    {
        // When run as a coroutine, it clears the shared flag after 0.2 seconds.
        yield return new WaitForSeconds(0.2f);
        is_btn_press = false;
    }

    public virtual void Main()
    {
    }

}
