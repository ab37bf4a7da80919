using UnityEngine;
using Xunit;

public class QuizTests
{
    [Fact]
    public void A_perfect_quiz_earns_the_lessons_star_and_updates_the_counts()
    {
        Play.Main01();
        Play.Lesson(0, 0);
        Host.Tap("Test_Btn");
        Assert.True(Play.Seen("Question_Text"));
        Assert.Equal("Ya〜[今学期:こんがっき]やっとめぐと[同:おな]じ[授業:じゅぎょう][取:と]れた〜", Play.Text("Question_Text"));
        for (int n = 0; n < 5; n++) Play.Answer(true);
        Assert.Equal("5/5", Play.Text("Question_Text"));
        Assert.Equal("すごいね！\nさすが！", Play.Text("Yan_Talk"));
        Assert.True(Play.Seen("WinChar"));
        Assert.False(Play.Seen("LoseChar"));
        Assert.False(Play.Taps("Ans_0"));
        Assert.Equal(1, PlayerPrefs.GetInt("lesson_1"));
        Assert.Equal("★ x 1<size=18>/38</size>", Play.Text("StarText"));
        Assert.Equal("★☆☆☆☆", Play.Text("Chapter_0_Star"));
    }
}
