/*
 * Per-bubble data: Japanese and Chinese views, the head image, and Touch_Img's target Y.
 */
using UnityEngine;
using UnityEngine.UI;

public class _02_Talk : MonoBehaviour
{
    public GameObject Japanese_Obj;
    public GameObject Chinese_Obj;
    public Image Head_Round;  //頭貼

    public int PosY; 
}
