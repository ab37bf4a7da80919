/*
 * Loads scene "01" and checks what the player would see: the first-run guide, the chapter list's
 * star counts and locks, a chapter's topic titles, and the VIP page with and without permission.
 * Each test begins with Play.Home or Play.Main01. Some set PlayerPrefs keys such as First and
 * lesson_N before loading. Time moves only through Engine.Run. Texts, visibility and tappability
 * are read by the object names that Scenes.Main01 gives.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ChapterTests
{
    [Fact]
    public void The_guide_shows_once_turns_pages_on_clicks_and_reopens()
    {
        Play.Home();
        SceneManager.LoadSceneAsync("01");
        Engine.Run(0.2f);
        // Six dots for the six Novice sprites, the first filled; each Host.Click(100, 100) moves
        // the mark one page.
        Assert.Equal("●○○○○○", Play.Text("A_Page"));
        Assert.Equal("Novice_1", Play.Get<Image>("A_img").sprite.name);
        Host.Click(100, 100);
        Assert.Equal("○●○○○○", Play.Text("A_Page"));
        Assert.Equal("每個單字對話頁上，都有測驗的按鈕，如果你已經學習完畢，可以藉由挑戰測驗題來取得星星。", Play.Text("A_article"));
        for (int i = 0; i < 4; i++) Host.Click(100, 100);
        Assert.Equal("○○○○○●", Play.Text("A_Page"));
        Assert.True(Play.Seen("A_Page"));
        // A click on the sixth page closes the guide and stores 999 under First.
        Host.Click(100, 100);
        Assert.False(Play.Seen("A_Page"));
        Assert.Equal(999, PlayerPrefs.GetInt("First"));
        Host.Tap("Novice_Btn");
        Assert.Equal("●○○○○○", Play.Text("A_Page"));

        Play.Home();
        // With First already 999 the guide stays closed on load.
        PlayerPrefs.SetInt("First", 999);
        SceneManager.LoadSceneAsync("01");
        Engine.Run(0.2f);
        Assert.False(Play.Seen("A_Page"));
    }

    [Fact]
    public void Chapters_slide_in_then_count_stars_and_unlock_at_their_need()
    {
        Play.Home();
        PlayerPrefs.SetInt("lesson_1", 1);
        PlayerPrefs.SetInt("lesson_2", 1);
        PlayerPrefs.SetInt("lesson_6", 1);
        PlayerPrefs.SetInt("First", 999);
        SceneManager.LoadSceneAsync("01");
        Engine.Run(1f);
        // No topic shows at once after this tap.
        Host.Tap("Chapter_0");
        Assert.False(Play.Seen("Topic_0"));
        Engine.Run(1.5f);
        Assert.Equal("★ x 3<size=18>/38</size>", Play.Text("StarText"));
        // Chapter 0 covers lessons 1-5, so lesson_1 and lesson_2 give two stars; chapter 1 starts
        // at lesson 6, so lesson_6 gives one; chapter 2 needs 6, three more than held.
        Assert.Equal("★★☆☆☆", Play.Text("Chapter_0_Star"));
        Assert.Equal("★☆☆☆☆", Play.Text("Chapter_1_Star"));
        Assert.True(Play.Taps("Chapter_1"));
        Assert.Equal("再3顆星解鎖", Play.Text("Chapter_2_Star"));
        Assert.False(Play.Taps("Chapter_2"));
    }

    [Fact]
    public void VIP_999_opens_every_chapter()
    {
        Play.Main01(999);
        // Chapter 9 needs 27 stars and none are earned, yet it opens under this setting.
        Assert.Equal("☆☆☆☆☆", Play.Text("Chapter_9_Star"));
        Assert.True(Play.Taps("Chapter_9"));
    }

    [Fact]
    public void Opening_a_chapter_shows_its_titles_and_disables_empty_ones()
    {
        Play.Main01(999);
        Play.Lesson(2, 0);
        Host.Tap("Back_Btn");
        Assert.Equal("選擇學習單字：", Play.Text("Bar_Text"));
        Assert.Equal("看起來很「<color=#F3FF87FF>嚴肅</color>」不好相處的日文怎麼說呢？", Play.Text("Topic_Text_0"));
        Assert.True(Play.Taps("Topic_2"));
        Assert.False(Play.Taps("Topic_3"));
        Assert.False(Play.Taps("Topic_4"));
        Assert.False(Play.Seen("Chapter_0"));
    }

    [Fact]
    public void The_VIP_page_asks_for_an_ad_without_permission()
    {
        Play.Main01();
        Host.Tap("VIP_Page_Btn");
        Assert.True(Play.Seen("VIP_ask"));
        Engine.Run(0.5f);
        // Without permission the ask dialog opens and Theme_Obj does not slide.
        Assert.Equal(0f, Host.Find("Theme_Obj").transform.localPosition.x);
        Host.Tap("VIP_Close_Btn");
        Assert.False(Play.Seen("VIP_ask"));
    }

    [Fact]
    public void The_VIP_page_slides_to_VIP_lessons_with_their_data_and_voices()
    {
        Play.Main01(999);
        Host.Tap("VIP_Page_Btn");
        Engine.Run(0.5f);
        // -600 brings VIP_Theme, placed at x 600, to the centre.
        Assert.Equal(-600f, Host.Find("Theme_Obj").transform.localPosition.x);
        Assert.False(Play.Seen("Chapter_0"));
        Host.Tap("VIP_Chapter_0");
        Engine.Run(1.5f);
        Assert.Equal("看到美食就令人「<color=#F3FF87FF>流口水</color>」的日文是什麼咧？", Play.Text("Topic_Text_1"));
        Host.Tap("Topic_1");
        Engine.Run(2f);
        Assert.Equal("-----【食物編 - 流口水】-----", Play.Text("StartText"));
        Assert.Equal("なにこれ？\n[日本:にほん]からのお[土産:みやげ]？", Play.Text("Japanese_0"));
        Assert.True(Play.Said("play Teaching/Teaching_1002/1"));
        Assert.False(Play.Taps("Test_Btn"));
        Host.Tap("Word_Btn");
        Assert.StartsWith("<size=30>よだれが", Play.Text("Detailed"));
        Assert.True(Play.Said("play Teaching/Teaching_1002/word"));
    }

    [Fact]
    public void A_VIP_chapter_is_refused_without_permission()
    {
        Play.Main01();
        // Calls the theme directly with page 1000, the first VIP chapter, bypassing the button.
        Play.Get<ThemeLength>("Theme").Topic_Opne(1000);
        Engine.Run(1.5f);
        Assert.False(Play.Seen("Topic_0"));
        Assert.True(Play.Taps("Chapter_0"));
    }
}
