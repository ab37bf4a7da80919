/*
 * Drives one dialogue lesson panel by handing the work to TalkControl. Loading_Talk fills the
 * bubbles for MyCode. Each Next_Talk then reveals the next bubble, plays its voice clip and locks
 * the Next and AutoPlay buttons for half a second. VoicePlay builds the clip path from MyCode,
 * offset by 1000 when theVIP is set, and marks the speaking head. Test_Btn opens the test for
 * MyCode and moves this object to layer 8 later. OnDisable hides the panel's texts and bubbles.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;

public class TalkCanvas : MonoBehaviour
{
    [Header("這個教學的代碼")]
    public int MyCode;
    public bool theVIP;
    [Header("音樂")]
    public _04_MusicControl MusicControl;  //音樂控制
    [Header("對話控制")]
    public TalkControl m_TalkControl;  //對話控制
    [Header("測驗用的按鈕")]
    public Button isTest_Btn; //測驗用的按鈕
    [Header("連續播放")]
    public Button AutoPlay_Btn; //連續播放
    public Button NextBtn; //播放志

    /// <summary>
    /// Hides the start text, the end text and every bubble, so the next Loading_Talk and Next_Talk
    /// sequence starts from an empty panel.
    /// </summary>
    public void OnDisable ()  //所有UI關閉
    {
        m_TalkControl.StartText.gameObject.SetActive(false);
        m_TalkControl.EndText.gameObject.SetActive(false);
        for (int i = 0; i < m_TalkControl.TalkChild.Length; i++)
        {
            m_TalkControl.TalkChild[i].gameObject.SetActive(false);
        }
    }

    public void Loading_Talk ()
    {
        m_TalkControl.Loading_Talk(MyCode , theVIP);

    }
    public void Next_Talk ()
    {
        // Once every loaded bubble is open, further presses do nothing.
        if (m_TalkControl.TalkChild_Open < m_TalkControl.TalkChild_Length)
        {
            m_TalkControl.Open_TalkChild();
            // TalkChild_Open is read after Open_TalkChild increments it, so the index is 1-based:
            // the first press plays clip "1" and marks TalkChild[0].
            VoicePlay(m_TalkControl.TalkChild_Open);
            StartCoroutine(Next_Talk_());
        }

    }

    IEnumerator Next_Talk_ ()
    {
        NextBtn.interactable = false;
        AutoPlay_Btn.interactable = false;
        // Both buttons stay disabled for 0.5 s, so rapid presses cannot open several bubbles at
        // once.
        yield return new WaitForSeconds(0.5f);
        NextBtn.interactable = true;
        AutoPlay_Btn.interactable = true;
    }

    public void VoicePlay (int name)
    {
        if (theVIP)
        {
            // With MyCode 3 and theVIP set, the second line plays "Teaching/Teaching_1003/2";
            // without theVIP it plays "Teaching/Teaching_3/2".
            MusicControl.VocalsPlay("Teaching/Teaching_" + (MyCode + 1000) + "/" + name);
        }
        else
        {
            MusicControl.VocalsPlay("Teaching/Teaching_" + MyCode + "/" + name);
        }
        
        // name is 1-based, hence name - 1; a name of 0 would index -1 and throw.
        m_TalkControl.TalkShine_In(m_TalkControl.TalkChild[name - 1].Head_Color.gameObject);
        m_TalkControl.TalkChild[name - 1].Head_Color.color = MusicControl.RedColor;
        // Hands the marked head image to MusicControl as its current Head_Round.
        MusicControl.Head_Round = m_TalkControl.TalkChild[name - 1].Head_Color;
    }

    public void Test_Btn ()  //開啟考題
    {
        print("進行考試，第" + MyCode + "題庫");
        MusicControl.m_TestGo.OpenTest(MyCode);
        MusicControl.SEPlay("Ding");
        MusicControl.voiceCoin[2].Stop();
        StartCoroutine(Test_Btn_());
    }
    IEnumerator Test_Btn_ ()
    {
        // The layer changes only 0.8 s after the test is opened.
        yield return new WaitForSeconds(0.8f);
        gameObject.layer = 8;
    }

    public void Word_Teaching ()
    {
        MusicControl.m_DetailedCanvas.isOpen(true);
    }
}
