/*
 * Fills a page of five topic buttons from isTopicSubject, choosing the VIP or the regular table by
 * GameControl.isVIP, and opens the selected talk. Open_Talk takes the shared CanTouch lock and
 * sets Page to 2. Its coroutine configures TalkCanvas and DetailedCanvas and hides, then restores,
 * the base image and UI in stages. Only after that does it release the lock and call Next_Talk.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class isTopic : MonoBehaviour {
    
    public _01_GameControl GameControl;
    public _04_MusicControl MusicControl;
    public TalkCanvas Talk_Canvas;
    public GameObject Base_img;
    public GameObject Base_UI;
    public isTopicSubject TopicSubject;
    public DetailedCanvas Detailed_Canvas;

    [HideInInspector]
    public int the_Page;
    [Header("篇章的Canvas")]
    public GameObject Topic_Canvas;
    [Header("按鈕")]
    public Button[] Topic_Btn = new Button[5];
    [Header("標題")]
    public Text[] Topic_Text = new Text[5];
  
    
    void OnEnable()
    {
        if (GameControl.isVIP)
        {
            // Slot i shows entry the_Page*5+i. For example, page 2, slot 3 reads index 13, which
            // is empty in the regular table, so that button is disabled.
            for (int i = 0; i < Topic_Text.Length; i++)
            {
                Topic_Text[i].text = TopicSubject.m_Subject_VIP[the_Page * 5 + i];
                if (Topic_Text[i].text == string.Empty)
                { Topic_Btn[i].interactable = false;
                }
                else
                { Topic_Btn[i].interactable = true;
                }
            }
        }
        else
        {
            for (int i = 0; i < Topic_Text.Length; i++)
            {
                Topic_Text[i].text = TopicSubject.m_Subject[the_Page * 5 + i];
                if (Topic_Text[i].text == string.Empty)
                { Topic_Btn[i].interactable = false;
                }
                else
                { Topic_Btn[i].interactable = true;
                }
            }
            
        }
        
    }



    public void Open_Talk(int x)
    {
        if (GameControl.CanTouch)
        {
            StartCoroutine(Open_Talk_(x, GameControl.isVIP));
            GameControl.CanTouch = false;
            GameControl.Page = 2;
        }
    }

    IEnumerator Open_Talk_(int x, bool isVIP)
    {
        // Gives a one-based lesson number: page 2, button 3 gives 14, one above the array index
        // whose title that button shows.
        Talk_Canvas.MyCode = the_Page * 5 + x + 1; //進入第幾數課文
        Talk_Canvas.theVIP = isVIP;
        Detailed_Canvas.Now_Number = Talk_Canvas.MyCode;
        if (GameControl.isVIP)
        {
            Talk_Canvas.isTest_Btn.interactable = false;
        }
        else
        {
            Talk_Canvas.isTest_Btn.interactable = true;
        }
        GameControl.Bar_Img.gameObject.SetActive(false);
        Base_img.gameObject.SetActive(false);
        Base_UI.gameObject.SetActive(false);
        
        Talk_Canvas.Loading_Talk();
        Talk_Canvas.gameObject.SetActive(true);
        MusicControl.SEPlay("Ding");
        // The image returns after 0.7 s and the UI after 1.4 s, and only then is input unlocked
        // and the talk advanced.
        yield return new WaitForSeconds(0.7f); //篇章的面板切換
        Base_img.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.7f); //按鈕的面板切換
        Base_UI.gameObject.SetActive(true);
        GameControl.CanTouch = true;
        Topic_Canvas.layer = 8;
        Talk_Canvas.Next_Talk();
        

    }



}
