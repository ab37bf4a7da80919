/*
 * Drives the Home scene through Play helpers and checks its timing, its buttons and its settings
 * panel. Each test starts from cleared prefs, so values saved by one test do not carry into the
 * next.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HomeTests
{
    [Fact]
    public void Home_shows_a_head_then_the_ding_and_no_badge_for_a_free_user()
    {
        Play.Home();
        // The head sprite may be either of two, so the test accepts both names rather than one
        // fixed name.
        Assert.Contains(Play.Get<Image>("Touch_Head").sprite.name, new[] { "Torletec_Head", "Yan_Head" });
        // Running 0.7 and then 0.2 brackets the ding effect: it must be hidden at 0.7 and shown by
        // 0.9.
        Engine.Run(0.7f);
        Assert.False(Play.Seen("Ding_FX"));
        Engine.Run(0.2f);
        Assert.True(Play.Seen("Ding_FX"));
        Engine.Run(1f);
        Assert.False(Play.Seen("VIP_Obj"));
        Assert.False(Play.Seen("Thank_Obj"));
    }

    [Fact]
    public void Home_shows_the_badge_and_thanks_for_a_buyer()
    {
        // A stored VIP value of 999 counts as a buyer; the thanks object shows at once, while the
        // badge appears only between 1.7 and 1.9.
        Play.Home(999);
        Assert.True(Play.Seen("Thank_Obj"));
        Engine.Run(1.7f);
        Assert.False(Play.Seen("VIP_Obj"));
        Engine.Run(0.2f);
        Assert.True(Play.Seen("VIP_Obj"));
    }

    [Fact]
    public void Enter_hides_the_buttons_shows_the_loading_and_loads_01()
    {
        Play.Home();
        Host.Tap("Enter_Btn");
        Assert.False(Play.Seen("Exit_Btn"));
        Assert.False(Play.Seen("SetUp_Btn"));
        Assert.True(Play.Seen("Loading_img"));
        List<string> shown = new List<string>();
        // Loading_Text is sampled once per frame until the object is gone, which ends the loop
        // once the next scene has replaced Home; empty texts are skipped.
        while (Host.Find("Loading_Text") != null)
        {
            if (Play.Text("Loading_Text") != "") shown.Add(Play.Text("Loading_Text"));
            Engine.Frame();
        }
        Assert.NotEmpty(shown);
        Assert.All(shown, text => Assert.StartsWith("Loading...", text));
        Assert.NotNull(Host.Find("MusicControl"));
    }

    [Fact]
    public void Exit_and_the_menus_quit_end_the_app()
    {
        Play.Home();
        Host.Tap("Exit_Btn");
        // Home quits through Engine.Quit, while the quit button in scene 01's menu only writes
        // "quit" to the output.
        Assert.True(Engine.Quit);
        Play.Main01();
        Host.Tap("Menu_Btn");
        Host.Tap("Quit_Btn");
        Assert.True(Play.Said("quit"));
    }

    [Fact]
    public void Settings_change_the_preview_and_the_lessons_chinese_lines()
    {
        Play.Home();
        Host.Tap("SetUp_Btn");
        Assert.Equal("文字大小：小", Play.Text("FontSize_BtnT"));
        // Two size taps move the size from its first value to its third, and one colour tap moves
        // the colour to its second, so the stored indices are 2 and 1.
        Host.Tap("FontSize_Btn");
        Host.Tap("FontSize_Btn");
        Host.Tap("FontColor_Btn");
        Assert.Equal("文字大小：大", Play.Text("FontSize_BtnT"));
        Assert.Equal(29, Play.Get<Text>("TextBase").fontSize);
        Assert.Equal(22, Play.Get<Text>("ChinaBase").fontSize);
        Assert.Equal("中譯顏色：藍", Play.Text("FontColor_BtnT"));
        Host.Tap("SetUp_Close_Btn");
        Assert.False(Play.Seen("SetUp"));
        Assert.Equal(2, PlayerPrefs.GetInt("FontSize"));
        Assert.Equal(1, PlayerPrefs.GetInt("FontColor"));

        Play.Load01();
        Play.Lesson(0, 0);
        Text chinese = Play.Get<Text>("Chinese_0");
        Assert.Equal(22, chinese.fontSize);
        // Colours are compared as formatted strings rather than as Color values.
        Assert.Equal(new Color(0.2f, 0.4f, 1f).ToString(), chinese.color.ToString());
    }

    [Fact]
    public void Both_setting_cycles_wrap_to_the_first_value()
    {
        Play.Home();
        Host.Tap("SetUp_Btn");
        // Three taps on each button wrap both cycles back to index 0, so each cycle has three
        // values: size returns to 25 and colour to index 0.
        for (int i = 0; i < 3; i++) { Host.Tap("FontSize_Btn"); Host.Tap("FontColor_Btn"); }
        Assert.Equal("文字大小：小", Play.Text("FontSize_BtnT"));
        Assert.Equal(25, Play.Get<Text>("TextBase").fontSize);
        Assert.Equal("中譯顏色：紅", Play.Text("FontColor_BtnT"));
        Assert.Equal(0, PlayerPrefs.GetInt("FontColor"));
    }
}
