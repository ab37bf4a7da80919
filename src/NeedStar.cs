/*
 * Shows a lesson group's saved progress as five filled or hollow stars and enables its parent
 * Button once the group is unlocked; otherwise it shows how many stars are missing and disables
 * the button. Awake fills the references that Computing_Stars uses.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class NeedStar : MonoBehaviour
{
    [Header("【需要多少星星解鎖】")] public int Need_Star;
    Button Can_Enter;
    [Header("【第幾號課程開始】")] public int m_Lesson;
    [Header("【星星文字】")] public Text Star_Text;

	void Awake () 
    {
        Star_Text = gameObject.GetComponent<Text>();
        Can_Enter = gameObject.transform.parent.gameObject.GetComponent<Button>();
	}
    /// <summary>
    /// 計算星星是否解鎖.
    /// </summary>
    public void Computing_Stars()
    {
        // A saved VIP value of 999 unlocks the group whatever the star total is.
        if ((PlayerPrefs.GetInt("All_Star") >= Need_Star)
         || (PlayerPrefs.GetInt("VIP") == 999))
         {
             Star_Text.text = string.Empty;
             for (int m_i = 1; m_i < 6; m_i++)
             {
                 // Checks lessons m_Lesson+1 to m_Lesson+5, and a saved value of 1 means finished.
                 // For example, m_Lesson 10 reads lesson_11 through lesson_15.
                 if (PlayerPrefs.GetInt("lesson_" + (m_Lesson + m_i)) == 1)
                 {
                     Star_Text.text = Star_Text.text + "★";
                 }
                 else
                 {
                     Star_Text.text = Star_Text.text + "☆";
                 }
             }
             Can_Enter.interactable = true;
         }
         else
         {
             Star_Text.text = "再" + (Need_Star - PlayerPrefs.GetInt("All_Star")) + "顆星解鎖";
             Can_Enter.interactable = false;
         }
    }
}
