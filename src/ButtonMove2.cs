/*
 * Adds a gentler press effect to a UI Button. It shrinks the object to 95% of its original scale
 * on pointer down and restores it on pointer up, only while the Button is interactable.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ButtonMove2 : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    //原本的縮放比例
    private Vector3 m_origScale = Vector3.one;
    //動畫時間
    private float m_animTime = 0.1f;

    private void Awake()
    {
        // Always Vector3.one, so release returns to unit scale whatever scale the object started
        // with.
        m_origScale = Vector3.one;
    }

    //按鈕按下時呼叫
    public void OnPointerDown(PointerEventData eventData)
    {
        //判斷是否可以按
        if (gameObject.GetComponent<Button>().interactable)
            LeanTween.scale(gameObject, m_origScale * 0.95f, m_animTime);
    }

    //按鈕放開時呼叫  
    public void OnPointerUp(PointerEventData eventData)
    {
        if (gameObject.GetComponent<Button>().interactable)
            LeanTween.scale(gameObject, m_origScale, m_animTime);
    }  
}
