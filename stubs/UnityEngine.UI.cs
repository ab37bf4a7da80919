// 替身：Unity 的 UI 元件（UnityEngine.UI），不是 Unity 本身；只有 src/ 用到的成員。
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Text : UIBehaviour
    {
        public string text = "";
        public int fontSize = 14;
        public Color color = new Color(1f, 1f, 1f);
    }

    public class Image : UIBehaviour
    {
        public Sprite sprite;
        public Color color = new Color(1f, 1f, 1f);
        public float fillAmount = 1f;
    }

    public class Button : UIBehaviour
    {
        /// <summary>
        /// A plain field here; Unity's interactable property also updates the button's visual
        /// transition state.
        /// </summary>
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        /// 由 example/ 接上處理函式，放開時觸發
        public class ButtonClickedEvent
        {
            readonly List<Action> m_Calls = new List<Action>();
            public void AddListener(Action call) { m_Calls.Add(call); }
            public void Invoke() { foreach (Action call in m_Calls) Engine.Guard(call); }
        }
    }

    public interface ILayoutController
    {
        void SetLayoutHorizontal();
        void SetLayoutVertical();
    }

    public interface ILayoutGroup : ILayoutController { }
}
