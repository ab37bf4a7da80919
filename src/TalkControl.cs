/*
 * Loads one lesson script from a flat string array into up to eight bubbles, then reveals them one
 * at a time. Each bubble is stacked under the previous bubble's EndCoordinate. Loading_Talk must
 * run first: it resets TalkChild_Open and sets TalkChild_Length. Open_TalkChild and
 * AutoOpen_TalkChild compare against these counts to attach the end text after the last bubble.
 * Touch_Img's local Y is tweened to follow the newest or chosen bubble, never below 355.
 * LookingForNearby, used after a drag, snaps Touch_Img to an open bubble chosen by depth.
 */
using UnityEngine;
using UnityEngine.UI;

public class TalkControl : MonoBehaviour
{
    [Header("音樂")]
    public _04_MusicControl MusicControl;  //音樂控制
    public DialogueScript the_D; //對話控制
    public DialogueScriptVIP the_D_VIP; //對話控制
    public Text StartText; //引言
    public GameObject EndText; //結語
    public GameObject TalkShine; //對話倒數
    public Sprite[] Head_Sprite = new Sprite[10];  //圓頭照片

    public TalkChild[] TalkChild = new TalkChild[8];    //對話框
    public RectTransform Touch_Img;  //觸控板
    [HideInInspector] public int TalkChild_Length;        //對話數量
    [HideInInspector] public int TalkChild_Open;        //目前打開對話數量

    public void Loading_Talk(int x , bool theVIP)
    {
        TalkChild_Open = TalkChild_Length = 0;
        // Each lesson takes 25 entries: its start text, then eight triples of head number, dialog
        // text and Chinese text. Lesson 1 starts at index 0, lesson 3 at 50.
        int the_Y = (x - 1) * 25; //代表第幾個腳本
        StartText.transform.localPosition = new Vector3(0, -45, 0);

        if(theVIP)
        {
            StartText.text = "" + the_D_VIP.m_DialogueScript[the_Y];
            for (int i = 0; i < 8; i++)
            {
                // Bubble i's triple begins at the_X + 1; for lesson 3 and i = 2 it reads indices
                // 57, 58 and 59.
                int the_X = the_Y + i * 3;  //代表是第幾個人物
                if (TalkChild[i] != null)
                {
                    // A head number of "0" marks an unused slot and is not counted. Open_TalkChild
                    // opens slots by index up to TalkChild_Length, so used slots need to come
                    // first.
                    if (the_D_VIP.m_DialogueScript[the_X + 1] != "0")
                    {
                        TalkChild_Length++;
                        // Head numbers are 1-based into Head_Sprite; int.Parse throws on a
                        // non-numeric entry.
                        TalkChild[i].Head_Img.sprite = Head_Sprite[int.Parse(the_D_VIP.m_DialogueScript[the_X + 1]) - 1];
                        TalkChild[i].Dialog_Text1.text = "" + the_D_VIP.m_DialogueScript[the_X + 2];
                        TalkChild[i].Chinese_Text.text = "" + the_D_VIP.m_DialogueScript[the_X + 3];
                    }
                }
            }
        }
        else
        {
            // PlayerPrefs returns 0 for a missing key, so only a stored 1 adds the star prefix to
            // the start text.
            if(PlayerPrefs.GetInt("lesson_" + x) == 1)
            {
                StartText.text = "★" + the_D.m_DialogueScript[the_Y];
            }
            else
            {
                StartText.text = "" + the_D.m_DialogueScript[the_Y];
            }
            
            for (int i = 0; i < 8; i++)
            {
                int the_X = the_Y + i * 3;  //代表是第幾個人物
                if (TalkChild[i] != null)
                {
                    if (the_D.m_DialogueScript[the_X + 1] != "0")
                    {
                        TalkChild_Length++;
                        TalkChild[i].Head_Img.sprite = Head_Sprite[int.Parse(the_D.m_DialogueScript[the_X + 1]) - 1];
                        TalkChild[i].Dialog_Text1.text = "" + the_D.m_DialogueScript[the_X + 2];
                        TalkChild[i].Chinese_Text.text = "" + the_D.m_DialogueScript[the_X + 3];
                    }
                }
            }
        }

        
    }

    public void Open_TalkChild ()  //打開左右對話
    {
        // The first bubble goes to a fixed anchored position, and Touch_Img resets to 355.
        if (TalkChild_Open == 0)
        {
            StartText.gameObject.SetActive(true);
            TalkChild[TalkChild_Open].GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, -120, 0);
            Touch_Img.transform.localPosition = new Vector3(0, 355, 0);
            TalkChild[TalkChild_Open].gameObject.SetActive(true);

        }
        else
        {
            // Sets this bubble's world Y one unit below the previous bubble's EndCoordinate,
            // keeping its own X and Z.
            TalkChild[TalkChild_Open].transform.position = new Vector3(TalkChild[TalkChild_Open].transform.position.x, TalkChild[TalkChild_Open - 1].EndCoordinate.transform.position.y - 1, TalkChild[TalkChild_Open].transform.position.z);
            TalkChild[TalkChild_Open].gameObject.SetActive(true);
            // Touch_Img moves to the bubble's depth plus 70, but never below 355. A local Y of
            // -400 gives 470; -200 gives 355.
            LeanTween.moveLocalY(Touch_Img.gameObject, Mathf.Max(Mathf.Abs(TalkChild[TalkChild_Open].transform.localPosition.y) + 70, 355), 0.2f);
        }

        TalkChild_Open++;

        // After the last bubble, the end text is reparented under that bubble's EndCoordinate and
        // placed 40 units below it.
        if(TalkChild_Open == TalkChild_Length)
        {
            EndText.gameObject.transform.SetParent(TalkChild[TalkChild_Open - 1].EndCoordinate.transform);
            EndText.gameObject.transform.localPosition = new Vector3(0, -40, 0);
            EndText.gameObject.SetActive(true);
            Resources.UnloadUnusedAssets();
        }
       
    }

    public void TalkShine_In (GameObject Obj)
    {
        // Reparents TalkShine under the given head and centres it there.
        TalkShine.gameObject.transform.SetParent(Obj.transform);
        TalkShine.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Picks the highest open index whose absolute local Y is less than PosY, or 0 if none
    /// qualifies. With depths 0, 300 and 600 and PosY 450, it picks index 1 and tweens Touch_Img to
    /// 370.
    /// </summary>
    public void LookingForNearby (float PosY)
    {
        int thePos = 0;
        for (int i = 0; i < TalkChild_Open; i++)
        {
            if (Mathf.Abs(TalkChild[i].transform.localPosition.y) < PosY)
            {
                thePos = i;
            }
        }
        LeanTween.moveLocalY(Touch_Img.gameObject, Mathf.Max(Mathf.Abs(TalkChild[thePos].transform.localPosition.y) + 70, 355) , 0.15f);
    }

    /// <summary>
    /// Index-based variant with a 0-based x. It opens bubble x only if it is inactive and never
    /// changes TalkChild_Open.
    /// </summary>
    public void AutoOpen_TalkChild (int x) //打開左右對話
    {
        
        if (x == 0)
        {
            Touch_Img.transform.localPosition = new Vector3(0, 355, 0);

        }
        else
        {
            if(!TalkChild[x].gameObject.activeInHierarchy)
            {
                TalkChild[x].transform.position = new Vector3(TalkChild[x].transform.position.x, TalkChild[x - 1].EndCoordinate.transform.position.y - 1, TalkChild[x].transform.position.z);
                TalkChild[x].gameObject.SetActive(true);
            }
           
            LeanTween.moveLocalY(Touch_Img.gameObject, Mathf.Max(Mathf.Abs(TalkChild[x].transform.localPosition.y) + 70, 355), 0.2f);
        }

        // The activeInHierarchy check keeps the end text from being reattached once it is showing.
        if (x + 1 == TalkChild_Length && !EndText.gameObject.activeInHierarchy)
        {
            EndText.gameObject.transform.SetParent(TalkChild[x].EndCoordinate.transform);
            EndText.gameObject.transform.localPosition = new Vector3(0, -40, 0);
            EndText.gameObject.SetActive(true);
        }
    }
}
