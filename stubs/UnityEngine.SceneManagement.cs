// 替身：Unity 的場景載入（UnityEngine.SceneManagement），不是 Unity 本身。
// 場景由 example/ 以名字登記的建構函式在程式碼裡建出。
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> m_Scenes = new Dictionary<string, Action>();

        public static void Register(string sceneName, Action build) { m_Scenes[sceneName] = build; }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation op = new AsyncOperation();
            Engine.Start(null, Load(sceneName, op));
            return op;
        }

        /// 幾個影格的進度（到 0.9 為止），然後卸下舊場景、建出新場景
        static IEnumerator Load(string sceneName, AsyncOperation op)
        {
            while (op.progress < 0.9f)
            {
                yield return null;
                op.progress = Math.Min(0.9f, op.progress + 0.3f);
            }
            yield return null;
            Engine.Unload();
            Engine.Building = true;
            // An unregistered name throws KeyNotFoundException here; Unity instead logs an error,
            // returning null from LoadSceneAsync.
            m_Scenes[sceneName]();
            Engine.Awaken();
            op.progress = 1f;
            op.isDone = true;
        }
    }
}
