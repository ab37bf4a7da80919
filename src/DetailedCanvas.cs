/*
 * Shows a word's explanation panel and plays that word's voice clip. Text and audio come from the
 * normal or the VIP set, chosen by isVIP on the _01_GameControl next to MusicControl.
 */
using UnityEngine;
using UnityEngine.UI;


public class DetailedCanvas : MonoBehaviour
{
    [Header("單字詳解")]
    public Text Detailed;           //內容
    public GameObject this_Black;   //this物件

    public _04_MusicControl MusicControl;

    public DetailedDataBase isDetailedDataBase;     //單字-資料庫
    public DetailedDataBaseVIP isDetailedDataBaseVIP;

    public int Now_Number;

    //關閉打開
    public void isOpen(bool Open)
    {
        if (Open)
        {
            if (MusicControl.GetComponent<_01_GameControl>().isVIP == false)
            {
                // Now_Number is 1-based. A value of 3 reads m_Subject[2], and 0 or a value past
                // the array length throws.
                Detailed.text = isDetailedDataBase.m_Subject[Now_Number - 1];
            }
            else
            {
                Detailed.text = isDetailedDataBaseVIP.m_Subject[Now_Number - 1];
            }
           

            Word_Play();
        }

        //this
        this_Black.gameObject.SetActive(Open);
    }

    //播放單字
    public void Word_Play()
    {
        // Stops whatever is still sounding on voiceCoin[2] before the next word is requested.
        MusicControl.voiceCoin[2].Stop();


        if (MusicControl.GetComponent<_01_GameControl>().isVIP == false)
        {
            MusicControl.VocalsPlay("Teaching/Teaching_" + Now_Number + "/word");
        }
        else
        {
            // VIP clips live under folders offset by 1000. Now_Number 5 loads
            // "Teaching/Teaching_1005/word".
            MusicControl.VocalsPlay("Teaching/Teaching_" + (Now_Number + 1000) + "/word");
        }
    }
}
