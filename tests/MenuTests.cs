/*
 * Checks scene 01's menu, games circle, click effects, button press scaling and position tracking.
 * Volume is kept in a pref where 1 means muted, and that pref is applied when 01 loads. Clicks
 * draw sakura objects from a pool; they go inactive after a while and are then reused.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void Volume_toggles_the_music_and_icon_and_is_applied_at_start()
    {
        Play.Main01();
        Host.Tap("Volume_Btn");
        Assert.Equal(0f, Play.Get<AudioSource>("BGM").volume);
        Assert.Equal("Volume_Off", Play.Get<Image>("Volume_Icon").sprite.name);
        // Muted is stored as 1; unmuted music plays at 0.3.
        Assert.Equal(1, PlayerPrefs.GetInt("Volume"));
        Host.Tap("Volume_Btn");
        Assert.Equal(0.3f, Play.Get<AudioSource>("BGM").volume);
        Assert.Equal("Volume_On", Play.Get<Image>("Volume_Icon").sprite.name);

        Play.Home();
        // Set after Home's clear and before scene 01 loads, so the start-up volume comes from this
        // pref.
        PlayerPrefs.SetInt("Volume", 1);
        Play.Load01();
        Assert.Equal(0f, Play.Get<AudioSource>("BGM").volume);
        Assert.Equal("Volume_Off", Play.Get<Image>("Volume_Icon").sprite.name);
    }

    [Fact]
    public void The_menu_and_games_list_open_close_and_open_addresses()
    {
        Play.Main01();
        Host.Tap("Menu_Btn");
        Assert.True(Play.Said("play SE/BtnChg"));
        Host.Tap("Handsome_FB_Btn");
        Assert.True(Play.Said("open https://www.facebook.com/example.developer/"));
        Host.Tap("Games_Btn");
        Engine.Run(0.5f);
        Host.Tap("Kanji_Game_Btn");
        Assert.True(Play.Said("open https://play.google.com/store/apps/details?id=com.example.kanjiquiz"));
        Host.Tap("Games_Close_Btn");
        Assert.False(Play.Seen("Kanji_Game_Btn"));
        Host.Tap("Menu_Close_Btn");
        Assert.False(Play.Seen("Games_Btn"));
        // Each of the two close buttons plays the Touch3 sound once, hence 2.
        Assert.Equal(2, Play.Count("play SE/Touch3"));
    }

    [Fact]
    public void The_games_circle_grows_turns_and_spaces_its_icons_evenly()
    {
        Play.Main01();
        Host.Tap("Menu_Btn");
        Host.Tap("Games_Btn");
        Engine.Run(0.6f);
        Transform circle = Host.Find("Circle").transform;
        for (int i = 0; i < circle.childCount; i++)
        {
            Vector2 a = ((RectTransform)circle.GetChild(i)).anchoredPosition;
            Vector2 b = ((RectTransform)circle.GetChild((i + 1) % circle.childCount)).anchoredPosition;
            // Every icon sits 169 from the circle's centre and neighbours are 360/7, about 51.43
            // degrees, apart, so the seven icons are evenly spaced.
            Assert.Equal(169f, Math.Sqrt(a.x * a.x + a.y * a.y), 2);
            double step = (Math.Atan2(b.y, b.x) - Math.Atan2(a.y, a.x)) * 180 / Math.PI;
            // Adding 720 before % keeps the step positive, since C# % keeps the sign: a step of
            // -308.57 across the ±180 seam becomes 411.43 % 360 = 51.43.
            Assert.Equal(360.0 / 7, (step + 720) % 360, 2);
        }
    }

    [Fact]
    public void Every_click_puts_a_sakura_from_the_pool_which_comes_back()
    {
        Play.Main01();
        for (int i = 0; i < 4; i++) Host.Click(460, 740);
        GameObject[] shown = Engine.Objects.Where(go => go.name == "Sakura(Clone)" && go.activeInHierarchy).ToArray();
        // Four clicks show four clones and create exactly four; after 1 all are inactive, and a
        // fifth click reuses one, so there are still four in all.
        Assert.Equal(4, shown.Length);
        Assert.Equal(1f, shown[0].transform.position.x);
        Assert.Equal(4, Engine.Objects.Count(go => go.name == "Sakura(Clone)"));
        Engine.Run(1f);
        Assert.DoesNotContain(Engine.Objects, go => go.name == "Sakura(Clone)" && go.activeInHierarchy);
        Host.Click(460, 740);
        Assert.Equal(4, Engine.Objects.Count(go => go.name == "Sakura(Clone)"));
    }

    [Fact]
    public void A_pressed_button_shrinks_and_comes_back_only_while_it_takes_taps()
    {
        Play.Main01();
        Host.Tap("Menu_Btn");
        Assert.True(Play.Said("Menu_Btn pressed to 0.85"));
        // Menu_Btn reports shrinking to 0.85 yet is back at scale 1 once the tap ends.
        Assert.Equal(1f, Host.Find("Menu_Btn").transform.localScale.x, 3);
        // With the menu open Chapter_2 takes no taps, so pressing it directly with null event data
        // leaves its scale at 1.
        Play.Get<ButtonMove>("Chapter_2").OnPointerDown(null);
        Engine.Run(0.1f);
        Assert.Equal(1f, Host.Find("Chapter_2").transform.localScale.x, 3);

        Host.Tap("Menu_Close_Btn");
        Play.Lesson(0, 0);
        Host.Tap("Test_Btn");
        Host.Tap("Ans_0");
        // Answer buttons shrink to 0.95 rather than 0.85.
        Assert.True(Play.Said("Ans_0 pressed to 0.95"));
    }

    [Fact]
    public void Tracking_prints_the_position_every_frame()
    {
        Play.Main01();
        Host.Execute("track Bar_Img");
        Engine.Run(0.1f);
        // Tracking writes world and local positions every frame, so 0.1 of running must yield at
        // least five of each.
        Assert.True(Play.Count("世界(0.00, 0.00, 0.00)") >= 5);
        Assert.True(Play.Count("本地(0.00, 0.00, 0.00)") >= 5);
    }
}
