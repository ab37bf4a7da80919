/*
 * Adds a press effect to a UI Button. Pointer down tweens the object to 85% of its original scale
 * over 0.1 seconds, and pointer up tweens it back. Both happen only while the Button is
 * interactable.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ButtonMove : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    //原本的縮放比例
    private Vector3 m_origScale = Vector3.one;
    //動畫時間
    private float m_animTime = 0.1f;

    private void Awake()
    {
        // Fixed to Vector3.one, so release restores unit scale rather than any scale set in the
        // scene.
        m_origScale = Vector3.one;
    }

    //按鈕按下時呼叫
    public void OnPointerDown(PointerEventData eventData)
    {
        //判斷是否可以按
        if (gameObject.GetComponent<Button>().interactable)
            LeanTween.scale(gameObject, m_origScale * 0.85f, m_animTime);
    }

    //按鈕放開時呼叫  
    public void OnPointerUp(PointerEventData eventData)
    {
        if (gameObject.GetComponent<Button>().interactable)
            LeanTween.scale(gameObject, m_origScale, m_animTime);
    }  
}
