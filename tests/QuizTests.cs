/*
 * Runs lesson 0's five-question quiz and checks scoring, feedback, stars and answer choices.
 * Play.Answer picks a right or wrong answer from the script, so the score equals how many of the
 * five calls pass true. Five right stores lesson_1 as 1 and raises the star counts; three right
 * gets the near-miss message and two the try-harder one, and neither earns a star.
 */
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
        // After the last answer the answer buttons stop taking taps.
        Assert.False(Play.Taps("Ans_0"));
        Assert.Equal(1, PlayerPrefs.GetInt("lesson_1"));
        // One star out of 38 in all, and the first of five star slots for chapter 0.
        Assert.Equal("★ x 1<size=18>/38</size>", Play.Text("StarText"));
        Assert.Equal("★☆☆☆☆", Play.Text("Chapter_0_Star"));
    }

    [Fact]
    public void Three_right_is_a_near_miss_and_earns_no_star()
    {
        Play.Main01();
        Play.Lesson(0, 0);
        Host.Tap("Test_Btn");
        for (int n = 0; n < 5; n++) Play.Answer(n < 3);
        Assert.Equal("3/5", Play.Text("Question_Text"));
        Assert.Equal("惜しいね！\nもうちょっとだよ！", Play.Text("Yan_Talk"));
        Assert.True(Play.Seen("LoseChar"));
        Assert.False(Play.Seen("WinChar"));
        Assert.Equal(0, PlayerPrefs.GetInt("lesson_1"));
        Assert.Equal("★ x 0<size=18>/38</size>", Play.Text("StarText"));
    }

    [Fact]
    public void Fewer_than_three_right_is_told_to_try_harder_and_closing_returns_to_the_lesson()
    {
        Play.Main01();
        Play.Lesson(0, 0);
        Host.Tap("Test_Btn");
        Engine.Run(1f);
        // While the quiz is open Next_Btn is hidden; closing the quiz shows it again.
        Assert.False(Play.Seen("Next_Btn"));
        for (int n = 0; n < 5; n++) Play.Answer(n < 2);
        Assert.Equal("2/5", Play.Text("Question_Text"));
        Assert.Equal("残念！\nもっと頑張ってね！", Play.Text("Yan_Talk"));
        Host.Tap("Test_Close_Btn");
        Assert.False(Play.Seen("Question_Text"));
        Assert.True(Play.Seen("Next_Btn"));
    }

    [Fact]
    public void Questions_go_round_the_lines_and_offer_five_different_answers()
    {
        Play.Main01();
        Play.Lesson(0, 0);
        Host.Tap("Test_Btn");
        string[] d = Play.Get<TestGo>("Test_Canvas").the_D.m_DialogueScript;
        for (int n = 0; n < 5; n++)
        {
            // Question n is the Japanese of line n, d[n*3+2], and its right answer is that line's
            // Chinese, d[n*3+3]: question 0 reads d[2] and is answered by d[3].
            Assert.Equal(d[n * 3 + 2], Play.Text("Question_Text"));
            string[] answers = new string[5];
            for (int i = 0; i < 5; i++) answers[i] = Play.Text("Ans_Text_" + i);
            Assert.Equal(5, new System.Collections.Generic.HashSet<string>(answers).Count);
            Assert.Contains(d[n * 3 + 3], answers);
            foreach (string a in answers)
                Assert.True(a == d[n * 3 + 3] || System.Array.IndexOf(d, a) >= 25);
            Play.Answer(true);
        }
    }
}
