/*
 * Exercises the older lesson layout reached from scene 01 through Old_Lesson_Btn. The tests cover
 * the language toggle, stepping through lines with their clips and head colours, auto play with
 * stop, and word notes. Clips show up as the "play …" lines that the AudioSource stub prints.
 */
using UnityEngine;
using Xunit;

public class OldLessonTests
{
    static void Open()
    {
        Play.Main01();
        Host.Tap("Old_Lesson_Btn");
    }

    [Fact]
    public void The_older_layout_opens_in_Japanese_toggles_and_goes_to_the_last_line()
    {
        Open();
        Assert.True(Play.Seen("Old_Japanese_0"));
        Assert.False(Play.Seen("Old_Chinese_0"));
        Assert.True(Play.Said("play Teaching/Teaching_1/1"));
        Host.Tap("Old_Change_Btn");
        Assert.False(Play.Seen("Old_Japanese_0"));
        Assert.True(Play.Seen("Old_Chinese_0"));
        Host.Tap("Old_Next_Btn");
        Assert.True(Play.Seen("Old_Talk_1"));
        Assert.True(Play.Said("play Teaching/Teaching_1/2"));
        _04_MusicControl music = Play.Get<_04_MusicControl>("MusicControl");
        Assert.Equal(music.RedColor, Play.Get<UnityEngine.UI.Image>("Old_Head_1").color);
        Assert.Equal(music.GrayColor, Play.Get<UnityEngine.UI.Image>("Old_Head_0").color);
        Engine.Run(0.1f);
        // Checked after 0.1 s more of frames; precision 2 compares both values rounded to two
        // decimals.
        Assert.Equal(505f, Host.Find("Old_Touch").transform.localPosition.y, 2);
        for (int i = 0; i < 3; i++) Host.Tap("Old_Next_Btn");
        Assert.True(Play.Seen("Old_EndText"));
        Assert.False(Play.Taps("Old_Next_Btn"));
        Host.Tap("Old_Test_Btn");
        Assert.Equal(Play.Get<DialogueScript>("Talk_Canvas").m_DialogueScript[2], Play.Text("Question_Text"));
    }

    [Fact]
    public void Auto_play_pops_every_line_in_and_stop_ends_it_after_the_current_line()
    {
        Open();
        Host.Tap("Old_Auto_Btn");
        // Together with the 0.2 s the tap ran, this is enough time for every line up to Old_Talk_4
        // to appear.
        Engine.Run(0.3f);
        Assert.True(Play.Seen("Old_Talk_4"));
        Assert.True(Play.Seen("Old_EndText"));
        Assert.False(Play.Taps("Old_Auto_Btn"));
        Host.Tap("Old_Stop_Btn");
        Assert.False(Play.Taps("Old_Stop_Btn"));
        Engine.Run(3f);
        Assert.True(Play.Taps("Old_Auto_Btn"));
        Assert.Equal(0, Play.Count("play Teaching/Teaching_1/2"));
    }

    [Fact]
    public void Word_notes_of_the_older_layout_are_its_own_lessons()
    {
        Open();
        Host.Tap("Old_Word_Btn");
        Assert.Equal(Play.Get<DetailedDataBase>("Detailed_Black").m_Subject[0], Play.Text("Detailed"));
        Assert.True(Play.Said("play Teaching/Teaching_1/word"));
    }
}
