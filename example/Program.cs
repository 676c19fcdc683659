// The engine's part for the main menu: the scene, Start, and typed clicks, touches, keys and frames.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// build returns one button per Status and also keeps them in menu_scene.buttons, which frame
// updates.
var buttons = menu_scene.build();
buttons.ForEach(m => m.Start());
// The first pass runs with an empty line, so the status line prints before any input; the loop
// ends at end of input or once quit is set.
for (var line = ""; !Application.quit && line != null; line = Console.ReadLine())
{
    // The added space keeps w[1] present: "escape" splits to ["escape", ""].
    var w = (line + " ").Split(' ');
    // An unknown name gives null, which Object's implicit bool turns to false below.
    var m = buttons.Find(m => m.btn.ToString() == w[1]);
    if (w[0] == "click" && m)
    {
        m.OnMouseEnter();
        m.OnMouseUp();
        m.OnMouseExit();
    }
    else if (w[0] == "touch" && m)
        foreach (var phase in new[] { TouchPhase.Began, TouchPhase.Ended })
            menu_scene.frame(new Touch(phase, new Vector2(100, m.guiTexture.pixelInset.y + 25)));
    else if (line == "escape")
    {
        // frame runs every Update with the key down, then clears it.
        Input.keys.Add(KeyCode.Escape);
        menu_scene.frame();
    }
    else if (w[0] == "track" && int.TryParse(w[1], out var n))
        arrow_track.portion_no = n;
    else if (line != "")
        Console.WriteLine("commands: click NAME, touch NAME, escape, track N; names: " + string.Join(" ", buttons.Select(m => m.btn)));
    Console.WriteLine($"active: {menu_scene.active()}; money: {buttons[0].text_total_doller.text}; level: {Application.loadedLevel}; url: {Application.openedURL}");
}

public static class menu_scene
{
    public static List<GameObject> shared;
    public static List<mainmenu> buttons;

    // A button per Status, and the objects that the buttons name.
    public static List<mainmenu> build()
    {
        // Clearing first keeps GameObject.Find from returning objects of an earlier build.
        GameObject.all.Clear();
        shared = "window_select_track window_select_car window_select_setting lock_car buy_car loading auto manual".Split(' ').Select(n => new GameObject(n)).ToList();
        // Index 5 is loading, the only shared object that starts hidden.
        shared[5].active = false;
        var money = new GUIText();
        new GameObject("AdBuddizExample").AddComponent<AdBuddizExample>();
        GoogleAnalytics.instance = new GameObject("GoogleAnalytics").AddComponent<GoogleAnalytics>();
        return buttons = Enum.GetValues<Status>().Select((s, i) =>
        {
            // Buttons stack 60 apart and 50 tall: the fourth, home, covers y 180 to 230.
            var o = new GameObject(s.ToString()) { guiTexture = new GUITexture { pixelInset = new Rect(0, 60 * i, 200, 50) }, audio = new AudioSource() };
            var m = o.AddComponent<mainmenu>();
            m.btn = s;
            m.normal_texture = o.guiTexture.texture = new Texture2D();
            m.selectr_texture = new Texture2D();
            m.btn_sound = new AudioClip();
            // Every button shares this one GUIText.
            m.text_total_doller = money;
            // Sets each mainmenu field named like a shared object; GetField gives null for a
            // missing public field, and SetValue then throws.
            shared.ForEach(g => typeof(mainmenu).GetField(g.name).SetValue(m, g));
            return m;
        }).ToList();
    }

    public static string active() => string.Join(" ", shared.Where(o => o.active).Select(o => o.name));

    public static void frame(params Touch[] touches)
    {
        Input.touches.AddRange(touches);
        buttons.ForEach(m => m.Update());
        // Clearing afterwards makes each touch and key last just this frame.
        Input.touches.Clear();
        Input.keys.Clear();
    }
}
