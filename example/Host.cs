/*
 * Drives the simulated Unity scenes from typed commands. Start clears the Engine, registers two
 * scenes, loads Home and runs frames. Execute parses each line and hands it to Tap, Click, Drag,
 * Show or a timed wait. Find and Seen decide which object a name means and whether it counts as on
 * screen. Every action ends with Engine.Run, so Start, Update, coroutines and tweens respond
 * before the next command.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part for the console: registers and loads the scenes, runs the frames and turns
/// typed commands into presses, clicks and drags. Everything it answers goes through Engine.Say.
/// </summary>
public static class Host
{
    /// <summary>
    /// With Engine.Step at 0.02 s, Engine.Run(Short) rounds to 5 frames.
    /// </summary>
    public const float Short = 0.1f;    //每個指令之後跑的秒數

    /// 像重新開啟 App：登記場景、載入 "Home"
    public static void Start()
    {
        Engine.Reset();
        SceneManager.Register("Home", Scenes.Home);
        SceneManager.Register("01", Scenes.Main01);
        SceneManager.LoadSceneAsync("Home");
        Engine.Run(Short);
    }

    /// 看得到：作用中、不在第 8 層的 Canvas 裡（相機不畫那層）、在畫面寬度內
    public static bool Seen(GameObject go)
    {
        // An object counts as off screen once its world x reaches ±360, so x = 359 is seen and x =
        // 360 or −400 is not. The layer walk covers every ancestor, so a child under a layer-8
        // parent is hidden too.
        if (!go.activeInHierarchy || Math.Abs(go.transform.position.x) >= 360) return false;
        for (Transform t = go.transform; t != null; t = t.parent)
            if (t.gameObject.layer == 8) return false;
        return true;
    }

    /// 同名時先取看得到的那個
    public static GameObject Find(string name)
    {
        // Returns the first visible match in Engine.Objects order, else the first hidden one, else
        // null. Engine.Asset removes assets from that list, so they are never found.
        GameObject found = null;
        foreach (GameObject go in Engine.Objects)
            if (go.name == name)
            {
                if (Seen(go)) return go;
                found = found ?? go;
            }
        return found;
    }

    static Vector3 Screen(GameObject go)
    {
        // Adds (360, 640), so the world origin maps to the centre of a 720x1280 screen.
        return go.transform.position + new Vector3(360, 640, 0);
    }

    /// 按下（這個影格滑鼠按下、OnPointerDown）、0.1 秒、放開（OnPointerUp，然後 onClick）
    public static void Tap(string name)
    {
        GameObject go = Find(name);
        Button button = go?.GetComponent<Button>();
        if (button == null) { Engine.Say("no button " + name); return; }
        if (!Seen(go)) { Engine.Say(name + " is not shown"); return; }
        if (!button.interactable) { Engine.Say(name + " takes no taps"); return; }
        PointerEventData data = new PointerEventData { position = Screen(go) };
        // Engine.Frame clears the press at the end of each frame, so only the first of the coming
        // frames sees the mouse down.
        Input.Press(Screen(go));
        go.GetComponent<IPointerDownHandler>()?.OnPointerDown(data);
        Engine.Run(Short);
        // Reports any scale still applied after 0.1 s; a scale of 0.9 prints "pressed to 0.9", and
        // 1 prints nothing.
        if (go.transform.localScale.x != 1f) Engine.Say(name + " pressed to " + go.transform.localScale.x.ToString("0.##", CultureInfo.InvariantCulture));
        go.GetComponent<IPointerUpHandler>()?.OnPointerUp(data);
        // Visibility and interactable are checked again because the press and its frames may have
        // hidden or disabled the button; if so, onClick does not fire.
        if (Seen(go) && button.interactable) button.onClick.Invoke();
        Engine.Run(Short);
    }

    public static void Click(float x, float y)
    {
        // Raises no pointer events, so only code polling Input.GetMouseButtonDown and
        // mousePosition sees it.
        Input.Press(new Vector3(x, y, 0));
        Engine.Run(Short);
    }

    public static void Drag(string name, float dy)
    {
        GameObject go = Find(name);
        IBeginDragHandler begin = go?.GetComponent<IBeginDragHandler>();
        if (begin == null) { Engine.Say("nothing to drag named " + name); return; }
        if (!Seen(go)) { Engine.Say(name + " is not shown"); return; }
        PointerEventData data = new PointerEventData { position = Screen(go) };
        begin.OnBeginDrag(data);
        go.transform.localPosition.y += dy;
        go.GetComponent<IEndDragHandler>()?.OnEndDrag(data);
        Engine.Run(Short);
    }

    /// 看得到的文字、按鈕、圖與音源，各一行
    public static void Show()
    {
        string white = new Color(1f, 1f, 1f).ToString();
        foreach (GameObject go in Engine.Objects)
        {
            if (!Seen(go)) continue;
            Text text = go.GetComponent<Text>();
            Button button = go.GetComponent<Button>();
            Image image = go.GetComponent<Image>();
            AudioSource audio = go.GetComponent<AudioSource>();
            if (text != null)
            {
                // The suffix appears only when size or colour differs from 14 and white. Colours
                // are compared as three-decimal text, so white at alpha 0.5 counts as different.
                string look = text.fontSize != 14 || text.color.ToString() != white ? "  (size " + text.fontSize + ", " + text.color + ")" : "";
                Engine.Say(go.name + ": " + text.text + look);
            }
            else if (button != null) Engine.Say(go.name + (button.interactable ? " [button]" : " [button, takes no taps]"));
            else if (image != null && image.sprite != null) Engine.Say(go.name + " <" + image.sprite.name + ">" + (image.color.ToString() != white ? "  (" + image.color + ")" : ""));
            else if (audio != null) Engine.Say(go.name + " (volume " + audio.volume.ToString(CultureInfo.InvariantCulture) + ")");
        }
    }

    /// 一行指令；quit 時傳回 false
    public static bool Execute(string line)
    {
        string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return true;
        // With two or more words, n is the last word read as a number, else 0. For example, "drag
        // List -200" gives −200, while "wait soon" gives 0 and runs no frames.
        float n = w.Length > 1 && float.TryParse(w[w.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : 0;
        // The key joins the verb with the word count, so "tap A" becomes "tap/2", and "tap" alone
        // falls through to the help text.
        switch (w[0] + "/" + w.Length)
        {
            case "tap/2": Tap(w[1]); break;
            case "click/3": Click(float.Parse(w[1], CultureInfo.InvariantCulture), n); break;
            case "drag/3": Drag(w[1], n); break;
            case "wait/2": Engine.Run(n); break;
            case "show/1": Show(); break;
            case "track/2":
                GameObject go = Find(w[1]);
                if (go == null) Engine.Say("no object " + w[1]);
                else { go.AddComponent<Tallmepos>(); Engine.Run(Short); }
                break;
            case "quit/1": return false;
            default: Engine.Say("commands: tap NAME, click X Y, drag NAME DY, wait SECONDS, show, track NAME, quit"); break;
        }
        // Also returns false once scene code has called Application.Quit, which sets Engine.Quit.
        return !Engine.Quit;
    }
}
