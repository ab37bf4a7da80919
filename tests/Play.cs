/*
 * Restarts the app in a known state and reads its objects, texts and output for the tests. Home,
 * Main01, Load01 and Lesson chain together with fixed waits, so a lesson test calls Main01 and
 * then Lesson. Parallel test runs are off because every test shares PlayerPrefs, Purchaser's
 * static fields and the engine's output.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the app afresh through the host, with cleared prefs, and reads what it shows.
/// </summary>
public static class Play
{
    /// 像重新安裝：清除 PlayerPrefs 與 Purchaser 的靜態商店
    public static void Home(int vip = 0)
    {
        PlayerPrefs.DeleteAll();
        // Every non-public static field of Purchaser is set to null, so store state from an
        // earlier test is dropped.
        foreach (FieldInfo f in typeof(Purchaser).GetFields(BindingFlags.NonPublic | BindingFlags.Static)) f.SetValue(null, null);
        PlayerPrefs.SetInt("VIP", vip);
        Host.Start();
    }

    /// 直接載入 "01"，等篇章滑入、可以點擊（不是第一次開啟）
    public static void Main01(int vip = 0)
    {
        Home(vip);
        Load01();
    }

    public static void Load01()
    {
        PlayerPrefs.SetInt("First", 999);
        SceneManager.LoadSceneAsync("01");
        Engine.Run(2.5f);
    }

    /// 從篇章進入第 page 章的第 i 課
    public static void Lesson(int page, int i)
    {
        // The 1.5 and 2 waits let the topic list and then the lesson open before anything is
        // tapped.
        Host.Tap("Chapter_" + page);
        Engine.Run(1.5f);
        Host.Tap("Topic_" + i);
        Engine.Run(2f);
    }

    public static T Get<T>(string name) { return Host.Find(name).GetComponent<T>(); }
    public static string Text(string name) { return Get<Text>(name).text; }
    public static bool Seen(string name) { return Host.Seen(Host.Find(name)); }
    public static bool Taps(string name) { return Seen(name) && Get<Button>(name).interactable; }
    public static bool Said(string line) { return Engine.Output.Contains(line); }
    public static int Count(string line) { return Engine.Output.Count(l => l == line); }

    /// 點正確答案（目前題目的中文翻譯）或錯的答案
    public static void Answer(bool right)
    {
        TestGo test = Get<TestGo>("Test_Canvas");
        string[] d = test.the_D.m_DialogueScript;
        // The answer is the script entry right after the question; if the question is not found,
        // IndexOf gives -1 and d[0] is used.
        string chinese = d[System.Array.IndexOf(d, Text("Question_Text")) + 1];
        // Taps the first of the five answers whose match with the translation equals right; if
        // none qualifies, nothing is tapped.
        for (int i = 0; i < 5; i++)
            if ((Text("Ans_Text_" + i) == chinese) == right) { Host.Tap("Ans_" + i); return; }
    }
}
