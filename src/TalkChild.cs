/*
 * Holds the UI parts of one dialogue bubble; EndCoordinate marks where the next bubble or the end
 * text goes.
 */
using UnityEngine;
using UnityEngine.UI;

public class TalkChild : MonoBehaviour
{
    
    public Image Head_Color;//頭部內部
    public Image Head_Img;//頭圖片
    public Text Dialog_Text1;
    public Text Chinese_Text;
    public GameObject EndCoordinate;
  
}
