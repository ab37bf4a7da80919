/*
 * Plays lessons in scene 01 and checks how lines open, voices, auto play, dragging, word notes and
 * the back button. The dialogue script is one flat string array in which a lesson's title is
 * followed by head, Japanese and Chinese triples, and lesson 1 starts at index 25. Voices use one
 * folder per lesson, so Lesson(0, 0) plays Teaching_1 and Lesson(0, 1) plays Teaching_2.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LessonTests
{
    [Fact]
    public void A_lesson_opens_its_first_line_and_next_shows_each_line_with_its_voice()
    {
        Play.Main01();
        Play.Lesson(0, 1);
        string[] d = Play.Get<TalkControl>("Talk_Canvas").the_D.m_DialogueScript;
        // Lesson 1 traced: title d[25], head d[26], Japanese d[27], Chinese d[28], and the next
        // line's Japanese is d[30].
        Assert.Equal(d[25], Play.Text("StartText"));
        Assert.Equal(d[27], Play.Text("Japanese_0"));
        Assert.Equal(d[28], Play.Text("Chinese_0"));
        Assert.Equal("Head_" + d[26], Play.Get<Image>("Head_0").sprite.name);
        Assert.True(Play.Said("play Teaching/Teaching_2/1"));
        Assert.False(Play.Seen("Talk_1"));
        Engine.Run(0.5f);
        Host.Tap("Next_Btn");
        Assert.Equal(d[30], Play.Text("Japanese_1"));
        Assert.True(Play.Said("play Teaching/Teaching_2/2"));
        // The newly opened line sits lower on screen than End_0.
        Assert.True(Host.Find("Talk_1").transform.position.y < Host.Find("End_0").transform.position.y);
    }

    [Fact]
    public void Unused_lines_are_not_counted_and_the_closing_text_follows_the_last()
    {
        Play.Main01();
        Play.Lesson(0, 0);
        // Five Next taps open Talk_1 to Talk_4 and then the closing text; lesson 0 has only five
        // lines, so there is no Talk_5 and no sixth voice.
        for (int i = 0; i < 5; i++) { Engine.Run(0.5f); Host.Tap("Next_Btn"); }
        Assert.True(Play.Seen("Talk_4"));
        Assert.False(Play.Seen("Talk_5"));
        Assert.True(Play.Seen("EndText"));
        Assert.False(Play.Said("play Teaching/Teaching_1/6"));
    }

    [Fact]
    public void An_earned_lesson_has_a_star_before_its_title()
    {
        Play.Home();
        // Set after Home, which clears prefs, and before scene 01 loads, so lesson 0 reads as
        // earned.
        PlayerPrefs.SetInt("lesson_1", 1);
        Play.Load01();
        Play.Lesson(0, 0);
        Assert.Equal("★-----【學校編 - 難怪】-----", Play.Text("StartText"));
    }

    [Fact]
    public void Auto_play_voices_every_line_then_closes_and_can_be_stopped()
    {
        Play.Main01();
        Play.Lesson(0, 0);
        Host.Tap("Auto_Btn");
        Assert.True(Play.Seen("Auto_Stop_Btn"));
        // After tapping Auto the second voice comes between 2.1 and 2.3; by 11.8 the fifth voice,
        // the last line and the closing text are in and the stop button is gone.
        Engine.Run(2.1f);
        Assert.False(Play.Said("play Teaching/Teaching_1/2"));
        Engine.Run(0.2f);
        Assert.True(Play.Said("play Teaching/Teaching_1/2"));
        Engine.Run(9.5f);
        Assert.True(Play.Said("play Teaching/Teaching_1/5"));
        Assert.True(Play.Seen("Talk_4"));
        Assert.True(Play.Seen("EndText"));
        Assert.False(Play.Seen("Auto_Stop_Btn"));

        Host.Tap("Auto_Btn");
        Host.Tap("Auto_Stop_Btn");
        // Stopping auto play stops the current voice, and in the next 3 the second voice is not
        // played, so its count stays at 1.
        Assert.True(Play.Said("stop Teaching/Teaching_1/1"));
        Assert.False(Play.Seen("Auto_Stop_Btn"));
        Engine.Run(3f);
        Assert.Equal(1, Play.Count("play Teaching/Teaching_1/2"));
    }

    [Fact]
    public void A_drag_snaps_to_the_nearest_opened_line()
    {
        Play.Main01();
        Play.Lesson(0, 0);
        for (int i = 0; i < 3; i++) { Engine.Run(0.5f); Host.Tap("Next_Btn"); }
        Engine.Run(0.3f);
        // After three Next taps Talk_0 to Talk_3 are open; a drag of -200 and 0.2 of settling
        // leave Touch_Img at the absolute Talk_2 y plus 70, snapped to Talk_2.
        Host.Drag("Touch_Img", -200);
        Engine.Run(0.2f);
        float y = Mathf.Abs(Host.Find("Talk_2").transform.localPosition.y) + 70;
        Assert.Equal(y, Host.Find("Touch_Img").transform.localPosition.y, 2);
    }

    [Fact]
    public void Word_notes_show_the_lessons_entry_and_voice_and_replay()
    {
        Play.Main01();
        Play.Lesson(0, 0);
        Host.Tap("Word_Btn");
        Assert.Equal(Play.Get<DetailedDataBase>("Detailed_Black").m_Subject[0], Play.Text("Detailed"));
        Assert.True(Play.Said("play Teaching/Teaching_1/word"));
        Host.Tap("Word_Play_Btn");
        // Opening the note plays the word voice once and the replay button plays it again, hence
        // 2.
        Assert.Equal(2, Play.Count("play Teaching/Teaching_1/word"));
        Host.Tap("Detailed_Close_Btn");
        Assert.False(Play.Seen("Detailed"));
    }

    [Fact]
    public void Back_closes_the_lesson_then_the_titles_and_home_loads_Home()
    {
        Play.Main01();
        Play.Lesson(0, 0);
        Host.Tap("Auto_Btn");
        Host.Tap("Word_Btn");
        // The first Back closes the lesson together with auto play, the word note and its voice,
        // leaving the topic list tappable; the second Back returns to the chapters.
        Host.Tap("Back_Btn");
        Assert.False(Play.Seen("Talk_0"));
        Assert.False(Play.Seen("Auto_Stop_Btn"));
        Assert.False(Play.Seen("Detailed"));
        Assert.True(Play.Said("stop Teaching/Teaching_1/word"));
        Assert.True(Play.Taps("Topic_0"));
        Assert.Equal("選擇學習單字：", Play.Text("Bar_Text"));
        Host.Tap("Back_Btn");
        Assert.Equal("選擇學習篇章：", Play.Text("Bar_Text"));
        Assert.False(Play.Seen("Topic_0"));
        Assert.True(Play.Taps("Chapter_0"));
        Host.Tap("Home_Btn");
        Engine.Run(0.2f);
        Assert.True(Play.Seen("Enter_Btn"));
    }
}
