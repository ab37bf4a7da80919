/*
 * Drives the lesson menu's navigation between three levels, tracked in Page, and its sliding VIP
 * chapter panel. Start reads saved PlayerPrefs flags to set VIP access and to show the tutorial
 * once. Return steps back one level by swapping canvases, while ChangeVIP_Page and its coroutine
 * slide Theme_Obj. CanTouch is a shared input lock that other scripts, such as isTopic, also read
 * and clear.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;

public struct ruby_data
{
    public int num1;
    public int num2;
    public string txt;
};
public struct ruby2_data
{
    public int num1;
    public int num2;
    public string txt;
};



public class _01_GameControl : MonoBehaviour {


    public _04_MusicControl MusicControl;
    public GameObject Novice_Obj;
    /// <summary>
    /// 0 is chapter selection, 1 the topic list and 2 a talk; isTopic sets 2, and Return steps back
    /// one level.
    /// </summary>
    public int Page;//代表目前走到第幾層
    /// <summary>
    /// Cleared while a transition runs and set again by the coroutine that ends it, so taps made
    /// during an animation are ignored.
    /// </summary>
    public bool CanTouch;//代表目前可否觸碰按鈕

    public GameObject Previous_Page;//新增前個頁面 
    public GameObject Switch_Page;//新增換頁 
    public GameObject Topic_Canvas;
    public GameObject Talk_Canvas;
    public GameObject Base_Canvas;
    public GameObject Detailed_Black;

    [Header("【Bar】")]
    public GameObject Bar_Img;
    public Text Bar_Text;

    [Header("【教學】")]
    public GameObject Theme_Obj;
    public GameObject Novice_Canvas;
    public GameObject Auto_Play;

    public bool isVIP;
    public bool VIP_Page;
    public bool VIP_Permission;
    public GameObject VIP_ask;

    [Header("【內購按鈕】")]
    public Button Buy_Btn;



	void Start ()
    {
        VIP_Page = false;       
        // 999 is the value Purchaser saves after the VIP purchase, and an absent key reads as 0.
        if (PlayerPrefs.GetInt("VIP") == 999)
        {
            Buy_Btn.interactable = false;
            VIP_Permission = true;
        }
        else
        {
            Buy_Btn.interactable = true;
            VIP_Permission = false;
        }

        //判斷是否有第一次開始教學的項目
        if (PlayerPrefs.GetInt("First") == 0)
        {
            Novice_Canvas.gameObject.SetActive(true);
            PlayerPrefs.SetInt("First",999);
        }
        else
        {
            Novice_Canvas.gameObject.SetActive(false);
        }
    }

  
    public void Return()
    {
        
        // Any other Page value, including 0, leaves everything unchanged.
        switch (Page)
        {
            
            case 1: //從第一頁回去主頁囉
                BarMove("選擇" + "學習篇章：");
                Base_Canvas.layer = 0;
                Previous_Page.gameObject.SetActive(false);//關閉返回頁面。
                Topic_Canvas.gameObject.SetActive(false);//關閉主頁
                Switch_Page.gameObject.SetActive(true);//開啟主頁
                MusicControl.SEPlay("Touch3");
                Page = 0;
                break;
            case 2: //從第二頁回去第一頁囉
                BarMove("選擇" + "學習單字：");
                Topic_Canvas.layer = 0;
                Talk_Canvas.gameObject.SetActive(false);//開啟第一頁
                Auto_Play.gameObject.SetActive(false);
                Detailed_Black.gameObject.SetActive(false);
                MusicControl.voiceCoin[2].Stop();
                MusicControl.SEPlay("Touch3");
                Page = 1;
                break;
        }
    }

    public void BarMove(string Name)
    {
        // Turning Bar_Img off before setting the text and on again makes its components go through
        // disable and enable once more.
        Bar_Img.gameObject.SetActive(false);
        Bar_Text.text = string.Empty + Name;
        Bar_Img.gameObject.SetActive(true);
    }
    
    /// <summary>
    /// 回首頁再跳一次光光
    /// </summary>
    public void ReHome()
    {
        SceneManager.LoadSceneAsync("Home");
    }

    public void Open_Novice()
    {
        Novice_Obj.gameObject.SetActive(true);
    }

    public void ChangeVIP_Page()
    {
        if (CanTouch)
        {
            CanTouch = false;

            if (!VIP_Page)
            {
                if (VIP_Permission)
                {
                    VIP_Page = true;
                    StartCoroutine("ChangeVIP_Page_");
                    print("切換到VIP!!");
                }
                else
                {
                    // No coroutine runs on this branch, so the lock is released here; otherwise
                    // input would stay blocked.
                    VIP_ask_obj(true);
                    CanTouch = true;
                    print("是否看廣告?");
                }
            }
            else
            {
                VIP_Page = false;
                StartCoroutine("ChangeVIP_Page_");
            }
           
        }
    }

    IEnumerator ChangeVIP_Page_()
    {
        MusicControl.SEPlay("Page");//點擊聲
        if (VIP_Page)
        {
            LeanTween.moveLocalX(Theme_Obj.gameObject, -600f, 0.2f);
           
        }
        else
        {
            LeanTween.moveLocalX(Theme_Obj.gameObject, 0f, 0.2f);
          
        }
        // The wait is twice the 0.2 s tween, so CanTouch comes back only after the slide has
        // finished.
        yield return new WaitForSeconds(0.4f);//換頁速度

        CanTouch = true;
    }
    public void VIP_ask_obj(bool Open)
    {
        VIP_ask.gameObject.SetActive(Open);
        MusicControl.SEPlay("Touch3");//點擊聲 
    }
}
