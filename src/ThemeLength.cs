/*
 * Slides a set of child panels into view when the scene starts and opens the topic canvas when one
 * is picked, using GameControl.CanTouch as an input lock. Awake squashes each child and pushes it
 * off to one side. StartMove then slides the children in one by one and finally sets CanTouch.
 * Topic_Opne acts only while CanTouch is true and clears it. Topic_Opne_ then reveals the topic
 * canvas and sets CanTouch again after about 1.3 s.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class ThemeLength : MonoBehaviour 
{

    [Header("【BaseCanvas】")]
    public GameObject Base_Canvas;

    [Header("【TopicCanvas】")]
    public _04_MusicControl MusicControl;
    public _01_GameControl GameControl;
    public GameObject Topic_Canvas;
    public isTopic TopicObj;

    [HideInInspector]
    public GameObject[] MyChild = new GameObject[20];

    void Awake()
    {
        bool m_switch = true;
        for (int i = 0; i < transform.childCount; i++)
        {
            // The flag flips before it is tested, so child 0 goes to x = 600, child 1 to x = -600,
            // child 2 to 600 and so on. Each child keeps its own y.
            m_switch = !m_switch;
            MyChild[i] = transform.GetChild(i).gameObject;
            MyChild[i].transform.localScale = new Vector3(1f,0.3f,1f);
            
            if (m_switch)
            {
                MyChild[i].transform.localPosition = new Vector3(-600f,  MyChild[i].transform.localPosition.y, 0f);
            }
            else
            {
                MyChild[i].transform.localPosition = new Vector3(600f,  MyChild[i].transform.localPosition.y, 0f);
            }


            
        }
    }  

    void Start () {
        StartCoroutine("StartMove");
    }

    IEnumerator StartMove()
    {
        MusicControl.SEPlay("Ding"); //篇章面板出現聲
        yield return new WaitForSeconds(0.7f);
        for (int i = 0; i < MyChild.Length; i++)
        {
            if (MyChild[i]  != null)
            {
                LeanTween.moveLocalX(MyChild[i].gameObject, 0f, 0.25f);
                // Waiting between tweens staggers the panels: each one starts 0.1 s after the
                // previous one began its 0.25 s slide, and gets its full scale back as it arrives.
                yield return new WaitForSeconds(0.1f); //篇章的面板切換
                LeanTween.scale(MyChild[i].gameObject, Vector3.one, 0.1f); 
            }
        }
        GameControl.CanTouch = true;
    }
    

    public void Topic_Opne(int x)
    {
        if (GameControl.CanTouch)
        {
            // Values of 1000 or more pick a VIP topic and are shifted down, so 1003 opens page 3.
            // Without VIP_Permission the call does nothing and CanTouch stays true.
            if (x >= 1000)
            {
                if (GameControl.VIP_Permission)
                {
                    GameControl.isVIP = true;
                    x -= 1000;
                    print("進入VIP的教學!");
                    StartCoroutine("Topic_Opne_");
                    GameControl.Switch_Page.SetActive(false); //關閉(首頁+篇章)頁面
                    GameControl.Previous_Page.SetActive(true); //開啟返回
                    GameControl.CanTouch = false;
                    // This runs after the coroutine's first step has already hidden TopicObj, so
                    // the page is set before TopicObj is shown again 0.7 s later.
                    TopicObj.the_Page = x;
                    GameControl.Page = 1; 

                }
   
            }
            else
            {
                 GameControl.isVIP = false;
                 print("進入一般的教學!");
                 StartCoroutine("Topic_Opne_");
                 GameControl.Switch_Page.SetActive(false); //關閉(首頁+篇章)頁面
                 GameControl.Previous_Page.SetActive(true); //開啟返回
                 GameControl.CanTouch = false;
                 TopicObj.the_Page = x;
                 GameControl.Page = 1; 
            }

        }

    }

    IEnumerator Topic_Opne_()
    {
        
        GameControl.BarMove("選擇學習單字：");
        TopicObj.gameObject.SetActive(false);
        Topic_Canvas.gameObject.SetActive(true); //開啟篇章ibject
        MusicControl.SEPlay("Ding"); //篇章面板出現聲
        yield return new WaitForSeconds(0.7f);
        TopicObj.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.6f); //篇章的面板切換
        GameControl.CanTouch = true;
        Base_Canvas.layer = 8;
    }
}
