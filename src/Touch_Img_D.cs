/*
 * When a drag on this object ends, asks TalkControl to snap Touch_Img using the scroll object's
 * local Y.
 */
using UnityEngine.EventSystems;
using UnityEngine;

public class Touch_Img_D : MonoBehaviour ,IBeginDragHandler,IEndDragHandler
{
    public TalkControl m_TalkControl; //對話開啟控制

    public GameObject scrollRect;
    /// <summary>
    /// Set at drag start and cleared at drag end, so an unmatched end is ignored.
    /// </summary>
    bool the_Enter;
    public void OnBeginDrag(PointerEventData eventData)
    {
        the_Enter = true;
    }
    public void OnEndDrag(PointerEventData eventData)
    {
        if(the_Enter)
        {
            m_TalkControl.LookingForNearby(scrollRect.gameObject.transform.localPosition.y);

            the_Enter = false;
        }
    }
}
