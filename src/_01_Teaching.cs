/*
 * Runs the fixed _02_Talk bubbles of one lesson, whose code is parsed from the GameObject's name.
 * Enabling resets all state and reveals the first bubble at once. Each Next_Talk then scales in
 * one bubble, tweens Touch_Img to its PosY and plays its voice, showing EndText after the last.
 * AutoPlay instead reveals every bubble, then plays each voice in turn and waits for the clip
 * length. StopPlay sets VoiceStop, which ends that loop after the current wait. Most actions
 * depend on _01_GameControl.CanTouch on the MusicControl object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class _01_Teaching : MonoBehaviour
{
    [Header("這個教學的代碼")]
    public int MyCode;
    _04_MusicControl MusicControl;
    [Header("對話")]
    public GameObject Touch_Img;  //觸控板
    public _02_Talk[] Talk_Obj; //對話框
    bool Japanese;  //是否轉為日文
    int Talk_Number;  //目前打開對話次數
    public GameObject EndText;

    [Header("連續播放")]
    public Button AutoPlay_Btn;  //連續播放
    public Button StopPlay_Btn; //停止播放
    public Button NextBtn; //播放志
    bool isAutoPlay;
    bool VoiceStop;

    private void Awake()
    {
        // Needs an object named "MusicControl" that carries _04_MusicControl.
        MusicControl = GameObject.Find("MusicControl").GetComponent<_04_MusicControl>();
        // The GameObject name must be an integer such as "12"; int.Parse throws otherwise.
        MyCode = int.Parse(name);
    }

    private void OnEnable()
    {
        isAutoPlay = false;
        VoiceStop = false;
        // Change_Text flips this flag, so the bubbles end up in Japanese. If CanTouch is false,
        // Change_Text does nothing: the flag stays false and the language objects keep their
        // previous state.
        Japanese = false;
        Change_Text();
        EndText.gameObject.SetActive(false);
        NextBtn.interactable = true;
        AutoPlay_Btn.interactable = true;
        StopPlay_Btn.interactable = false;
        // Zero scale hides every bubble until its tween scales it back to one.
        Talk_Number = 0;
        for (int i = 0; i < Talk_Obj.Length; i++)
        {
            Talk_Obj[i].transform.localScale = Vector3.zero;
        }
        //第一句話
        Next_Talk();
    }

    public void Change_Text()  //改用日文or中文
    {
        //音效
        if (MusicControl.GetComponent<_01_GameControl>().CanTouch)
        {
            // Each call with CanTouch set plays a sound and flips the language. Null slots are
            // skipped here but not in Next_Talk or AutoPlay_.
            MusicControl.SEPlay("Touch");
            Japanese = !Japanese;
            for (int i = 0; i < Talk_Obj.Length; i++)
            {
                if (Talk_Obj[i] != null)
                {
                    Talk_Obj[i].Japanese_Obj.SetActive(Japanese);
                    Talk_Obj[i].Chinese_Obj.SetActive(!Japanese);
                }
            }
        }
    }

    public void Next_Talk()  //打開左右對話
    {
        if (MusicControl.GetComponent<_01_GameControl>().CanTouch)
        {
            // Talk_Number counts opened bubbles and is incremented before use, so the third press
            // plays clip "3" for Talk_Obj[2].
            if (Talk_Number < Talk_Obj.Length)
            {
                Talk_Number++;
                Talk_Obj[Talk_Number - 1].gameObject.SetActive(true);

                LeanTween.scale(Talk_Obj[Talk_Number - 1].gameObject, Vector3.one, 0.2f);

                LeanTween.moveLocalY(Touch_Img.gameObject, Talk_Obj[Talk_Number - 1].PosY, 0.2f);

                VoicePlay2(Talk_Number);

                if (Talk_Number >= Talk_Obj.Length)
                {
                    NextBtn.interactable = false;
                    //對話完打開結語
                    EndText.gameObject.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Same as VoicePlay2, but silent while auto play is running.
    /// </summary>
    public void VoicePlay(int name)
    {
        if (!isAutoPlay)
        {
            MusicControl.VocalsPlay("Teaching/Teaching_" + MyCode + "/" + name);

            // The previous head is turned gray before the new one turns red, so only the current
            // speaker stays red.
            if (MusicControl.Head_Round != null)
            {
                MusicControl.Head_Round.color = MusicControl.GrayColor;
            }

            MusicControl.Head_Round = Talk_Obj[name - 1].Head_Round;


            MusicControl.Head_Round.color = MusicControl.RedColor;
            MusicControl.TalkShine.transform.SetParent(MusicControl.Head_Round.transform);
            MusicControl.TalkShine.transform.localPosition = Vector3.zero;
        }
    }

    public void VoicePlay2(int name)
    {
        MusicControl.VocalsPlay("Teaching/Teaching_" + MyCode + "/" + name);

        if (MusicControl.Head_Round != null)
        {
            MusicControl.Head_Round.color = MusicControl.GrayColor;
        }

        // name is 1-based, hence name - 1.
        MusicControl.Head_Round = Talk_Obj[name - 1].Head_Round;


        MusicControl.Head_Round.color = MusicControl.RedColor;
        MusicControl.TalkShine.transform.SetParent(MusicControl.Head_Round.transform);
        MusicControl.TalkShine.transform.localPosition = Vector3.zero;
    }


    public void Test_Btn ()  //開啟考題
    {
        print("進行考試，第"+MyCode+"題庫");
        MusicControl.m_TestGo.OpenTest(MyCode);
        MusicControl.SEPlay("Ding");
        MusicControl.voiceCoin[2].Stop();

    }
    public void AutoPlay ()  //連續播放
    {
        // isAutoPlay silences VoicePlay until AutoPlay_ clears it.
        isAutoPlay = true;
        StartCoroutine(AutoPlay_());
        AutoPlay_Btn.interactable = false;
        StopPlay_Btn.interactable = true;
        NextBtn.interactable = false;
    }
    public void Word_Teaching ()
    {
        // Stops auto play first, then tells the detailed canvas which lesson to show.
        StopPlay();
        MusicControl.m_DetailedCanvas.Now_Number = MyCode;
        MusicControl.m_DetailedCanvas.isOpen(true);
    }

    public void StopPlay ()
    {
        // Stops the voice at once; AutoPlay_ sees VoiceStop only after its current wait ends.
        MusicControl.SEPlay("Touch3");
        StopPlay_Btn.interactable = false;
        MusicControl.voiceCoin[2].Stop();
        VoiceStop = true;
    }
    IEnumerator AutoPlay_ ()
    {   
        MusicControl.SEPlay("Touch");
        // Clears any stop request left from an earlier run.
        VoiceStop = false;
        
        // First pass reveals every bubble, 0.05 s apart.
        for (int i = 0;i<Talk_Obj.Length;i++)
        {
            
            Talk_Obj[i].gameObject.SetActive(true);

            LeanTween.scale(Talk_Obj[i].gameObject, Vector3.one, 0.2f);

            yield return new WaitForSeconds(0.05f);
        }
        EndText.gameObject.SetActive(true);
        for (int x = 0; x < Talk_Obj.Length; x++)
        {
            if (MusicControl.GetComponent<_01_GameControl>().CanTouch)
            {
                LeanTween.moveLocalY(Touch_Img.gameObject, Talk_Obj[x].PosY, 0.2f);
                VoicePlay2(x + 1);
                if(x+1>=Talk_Obj.Length)
                {
                    // Set on the last clip, so the check below ends the loop and restores the
                    // buttons.
                    VoiceStop = true;
                }
                // Waits MusicControl.Music[2]'s length plus 0.3 s; a 2.5 s clip gives 2.8 s.
                yield return new WaitForSeconds(MusicControl.Music[2].length + 0.3f);

                // Restores the AutoPlay and StopPlay buttons and clears isAutoPlay.
                if (VoiceStop)
                {
                    VoiceStop = false;
                    AutoPlay_Btn.interactable = true;
                    StopPlay_Btn.interactable = false;
                    isAutoPlay = false;
                    break;
                }
            }
            else
            {
                // Leaving here skips that reset, so isAutoPlay stays true and VoicePlay stays
                // silent.
                break;
            }
        }
    }
}
