using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A five-question test on one lesson: each question shows a Japanese line and offers five
/// translations.
/// </summary>
public class TestGo : MonoBehaviour
{
    [Header("音樂")]
    public _04_MusicControl MusicControl;  //音樂控制
    public _01_GameControl GameControl;
    public DialogueScript the_D; //對話腳本
    [Header("結算")]
    public Settlement m_Settlement;  //分數、評語、答案按鈕
    public Text Question_Text; //題目（日文）

    int MyCode;         //第幾數課文
    int Test_Number;    //目前第幾題
    int Right_Ans;      //正確答案的位置
    int[] m_Line = new int[8];  //這課有用的對話（腳本位置）
    int m_Line_Length;          //有用的對話數量

    /// <summary>
    /// x is the 1-based lesson number, as TalkControl.Loading_Talk takes it.
    /// </summary>
    public void OpenTest(int x)
    {
        MyCode = x;
        // Reset on every open because the same object serves every test.
        Test_Number = m_Line_Length = 0;
        // Lesson x fills entries (x-1)*25 to (x-1)*25+24, so lesson 3 starts at entry 50.
        int the_Y = (x - 1) * 25; //代表第幾個腳本
        for (int i = 0; i < 8; i++)
        {
            int the_X = the_Y + i * 3;  //代表是第幾個人物
            // Each line uses speaker +1, Japanese +2 and translation +3, and a speaker of "0"
            // marks an empty slot.
            if (the_D.m_DialogueScript[the_X + 1] != "0")
            {
                m_Line[m_Line_Length] = the_X;
                m_Line_Length++;
            }
        }

        m_Settlement.m_Score = 0;
        m_Settlement.WinChar.SetActive(false);
        m_Settlement.LoseChar.SetActive(false);
        m_Settlement.Yan_Talk.text = string.Empty;
        for (int i = 0; i < m_Settlement.Ans_Btn.Length; i++)
        {
            m_Settlement.Ans_Btn[i].interactable = true;
        }
        gameObject.SetActive(true);
        Loading_Test();
    }

    /// <summary>
    /// Question n is the lesson's n-th filled line, going round when there are fewer than five. The
    /// right translation sits in a random slot; the others are lines of other lessons, none twice.
    /// </summary>
    void Loading_Test()
    {
        int the_X = m_Line[Test_Number % m_Line_Length];
        Question_Text.text = "" + the_D.m_DialogueScript[the_X + 2];
        // The upper bound is exclusive, so any of the five slots can be chosen.
        Right_Ans = Random.Range(0, m_Settlement.Ans_Text.Length);

        // Cleared first, so the fill loop only sees empty slots and Used ignores the previous
        // question.
        for (int i = 0; i < m_Settlement.Ans_Text.Length; i++)
        {
            m_Settlement.Ans_Text[i].text = string.Empty;
        }
        m_Settlement.Ans_Text[Right_Ans].text = "" + the_D.m_DialogueScript[the_X + 3];

        int m_Lesson = the_D.m_DialogueScript.Length / 25; //課文數量
        for (int i = 0; i < m_Settlement.Ans_Text.Length; i++)
        {
            // Retries until it finds an acceptable line, so the other lessons must hold at least
            // four distinct translations or this never ends.
            while (m_Settlement.Ans_Text[i].text == string.Empty)
            {
                int the_L = Random.Range(0, m_Lesson);
                int the_O = the_L * 25 + Random.Range(0, 8) * 3;  //別課的某一句
                // Excludes this lesson, empty slots and any translation already shown, including
                // the right one.
                if (the_L != MyCode - 1 && the_D.m_DialogueScript[the_O + 1] != "0" && !Used(the_D.m_DialogueScript[the_O + 3]))
                {
                    m_Settlement.Ans_Text[i].text = "" + the_D.m_DialogueScript[the_O + 3];
                }
            }
        }
    }

    bool Used(string Ans)
    {
        for (int i = 0; i < m_Settlement.Ans_Text.Length; i++)
        {
            if (m_Settlement.Ans_Text[i].text == Ans) return true;
        }
        return false;
    }

    /// <summary>
    /// x is the slot of Ans_Btn that was tapped. After the fifth answer the result is shown and the
    /// first 5/5 earns the lesson's star.
    /// </summary>
    public void Answer(int x)
    {
        MusicControl.SEPlay("Touch");
        if (x == Right_Ans)
        {
            m_Settlement.m_Score++;
        }
        Test_Number++;

        if (Test_Number < 5)
        {
            Loading_Test();
            return;
        }

        //結算
        for (int i = 0; i < m_Settlement.Ans_Btn.Length; i++)
        {
            m_Settlement.Ans_Btn[i].interactable = false;
        }
        Question_Text.text = m_Settlement.m_Score + "/5";
        if (m_Settlement.m_Score == 5)
        {
            m_Settlement.Yan_Talk.text = m_Settlement.thisisComment[0];
        }
        else if (m_Settlement.m_Score >= 3)
        {
            m_Settlement.Yan_Talk.text = m_Settlement.thisisComment[1];
        }
        else
        {
            m_Settlement.Yan_Talk.text = m_Settlement.thisisComment[2];
        }
        m_Settlement.WinChar.SetActive(m_Settlement.m_Score == 5);
        m_Settlement.LoseChar.SetActive(m_Settlement.m_Score != 5);
        MusicControl.SEPlay("Ding");

        // 第一次全對才拿到星星
        if (m_Settlement.m_Score == 5 && PlayerPrefs.GetInt("lesson_" + MyCode) != 1)
        {
            // The key uses the 1-based lesson number, as in "lesson_3".
            PlayerPrefs.SetInt("lesson_" + MyCode, 1);
            MusicControl.ReStar();
        }
    }

    //關閉考試，回到課文
    public void Close_Test()
    {
        MusicControl.SEPlay("Touch3");
        gameObject.SetActive(false);
        // Layer 8 is the layer the camera does not draw; back on layer 0, the lesson shows again.
        GameControl.Talk_Canvas.layer = 0;
    }
}
