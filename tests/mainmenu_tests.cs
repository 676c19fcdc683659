/*
 * Checks the menu buttons against the scene that menu_scene builds: windows shown, prefs saved,
 * analytics screens and Application calls. xUnit makes a new instance per test, so the constructor
 * resets the prefs file, platform and quit flag and rebuilds the scene before each.
 * mainmenu.is_btn_press is not reset there, so tests that set it end by clearing it.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class mainmenu_tests
{
    /// <summary>
    /// Valid because build makes one button per Status in declaration order.
    /// </summary>
    mainmenu b(Status s) => menu_scene.buttons[(int)s];
    string screen => GoogleAnalytics.instance.screens.Last();
    string prefs => string.Join(" ", File.ReadLines(PlayerPrefs.file));
    /// <summary>
    /// Touches one pixel inside the button's rect, which for home is (1, 181).
    /// </summary>
    void touch(TouchPhase phase, Status over) => menu_scene.frame(new Touch(phase, new Vector2(1, b(over).guiTexture.pixelInset.y + 1)));

    public mainmenu_tests()
    {
        File.Delete(PlayerPrefs.file);
        // Android turns the mouse handlers off, as the hover and press tests show.
        Application.platform = RuntimePlatform.LinuxPlayer;
        Application.quit = false;
        menu_scene.build().ForEach(m => m.Start());
    }

    [Fact]
    public void start_saves_defaults_on_first_run_only_and_shows_saved_values()
    {
        var m = b(Status.Setting);
        // A missing total_doller still shows "0$" below, since GetInt gives 0 for an absent key.
        Assert.Equal("total_laps=3 accelrometer=50 currentcar=0 simulation=0", prefs);
        Assert.Equal((false, false, "0$"), (m.buy_car.active, m.auto.active, m.text_total_doller.text));
        // Eight Starts log eight screens but ask for an ad only once.
        Assert.Equal((1, 8), (((AdBuddizExample)GameObject.Find("AdBuddizExample").script).asked, GoogleAnalytics.instance.screens.Count));
        File.WriteAllText(PlayerPrefs.file, "accelrometer=20\ntotal_laps=5\nsimulation=1\ntotal_doller=120");
        menu_scene.buttons.ForEach(m => m.Start());
        // total_laps returns to 3 while the other saved values stay, each key keeping its line.
        Assert.Equal("accelrometer=20 total_laps=3 simulation=1 total_doller=120", prefs);
        Assert.Equal((true, false, "120$"), (m.auto.active, m.manual.active, m.text_total_doller.text));
    }

    [Fact]
    public void hover_selects_and_logs_rect_but_not_on_android()
    {
        var m = b(Status.More);
        var log = new StringWriter();
        System.Console.SetOut(log);
        m.OnMouseEnter();
        // For More, the second button, the log reads "rect= Rect { x = 0, y = 60, width = 200,
        // height = 50 }".
        Assert.Equal((m.selectr_texture, "rect= " + m.guiTexture.pixelInset), (m.guiTexture.texture, log.ToString().Trim()));
        m.OnMouseExit();
        Application.platform = RuntimePlatform.Android;
        m.OnMouseEnter();
        Assert.Same(m.normal_texture, m.guiTexture.texture);
    }

    [Fact]
    public void mouse_press_does_nothing_while_pressed_or_on_android()
    {
        // OnMouseUp does nothing while the flag is set, or on Android, so the car window keeps its
        // active state from build.
        mainmenu.is_btn_press = true;
        b(Status.Next).OnMouseUp();
        Application.platform = RuntimePlatform.Android;
        mainmenu.is_btn_press = false;
        b(Status.Next).OnMouseUp();
        Assert.True(b(Status.Next).window_select_car.active);
    }

    [Fact]
    public void touch_highlights_on_begin_and_acts_only_on_end_over_button()
    {
        var m = b(Status.home);
        PlayerPrefs.SetInt("sound", 1);
        touch(TouchPhase.Began, Status.home);
        Assert.Equal((m.selectr_texture, 1), (m.guiTexture.texture, m.audio.plays));
        // Ending over another button unhighlights home without acting, so the track window stays
        // shown.
        touch(TouchPhase.Ended, Status.Next);
        Assert.Equal((m.normal_texture, true), (m.guiTexture.texture, m.window_select_track.active));
        touch(TouchPhase.Ended, Status.home);
        Assert.False(m.window_select_track.active);
    }

    [Fact]
    public void click_sound_is_silent_unless_sound_is_1()
    {
        PlayerPrefs.SetInt("sound", 2);
        b(Status.Next).play_btn_sound();
        Assert.Equal(0, b(Status.Next).audio.plays);
    }

    [Fact]
    public void window_buttons_show_their_window_only()
    {
        // Pressing the three in two orders shows that each press hides the other two windows;
        // manual stays listed because simulation defaults to 0.
        foreach (var (s, shown) in new[] { (Status.Next, "track"), (Status.home, "car"), (Status.Setting, "setting"), (Status.home, "car"), (Status.Next, "track"), (Status.Setting, "setting") })
        {
            b(s).OnMouseUp();
            Assert.Equal("window_select_" + shown + " manual", menu_scene.active());
        }
        Assert.Equal("setting", screen);
    }

    [Fact]
    public void more_opens_the_store_page()
    {
        b(Status.More).OnMouseUp();
        Assert.Equal((true, "more"), (Application.openedURL.StartsWith("https://play.google.com/store/"), screen));
    }

    [Fact]
    public void transmission_buttons_switch_and_save_the_choice()
    {
        var m = b(Status.simulation_auto);
        m.OnMouseUp();
        Assert.Equal((true, false, 1, "auto"), (m.auto.active, m.manual.active, PlayerPrefs.GetInt("simulation"), screen));
        b(Status.simulation_manual).OnMouseUp();
        Assert.Equal((false, true, 0, "manual"), (m.auto.active, m.manual.active, PlayerPrefs.GetInt("simulation"), screen));
    }

    [Fact]
    public void start_button_hides_lock_and_loads_the_selected_track()
    {
        var m = b(Status.Start);
        m.lock_car.active = true;
        m.Start();
        arrow_track.portion_no = 2;
        m.OnMouseUp();
        // Here track 2 loads "level_3", the track index plus one.
        Assert.Equal((false, true, "level_3"), (m.lock_car.active, m.loading.active, Application.loadedLevel));
    }

    [Fact]
    public void escape_quits_through_next_only_while_not_pressed()
    {
        Input.keys.Add(KeyCode.Escape);
        // Update is called directly, so Escape stays down from home's call through Next's; only
        // frame clears it.
        b(Status.home).Update();
        mainmenu.is_btn_press = true;
        b(Status.Next).Update();
        Assert.False(Application.quit);
        mainmenu.is_btn_press = false;
        menu_scene.frame();
        Assert.True(Application.quit);
    }

    [Fact]
    public void reset_clears_the_press_flag_after_its_wait()
    {
        mainmenu.is_btn_press = true;
        var r = b(Status.Next).reset();
        // No engine runs coroutines here, so the test steps reset by hand: first a 0.2 s wait with
        // the flag set, then the clear.
        r.MoveNext();
        Assert.Equal((0.2f, true), (((WaitForSeconds)r.Current).seconds, mainmenu.is_btn_press));
        r.MoveNext();
        Assert.False(mainmenu.is_btn_press);
    }
}
