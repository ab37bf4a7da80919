/*
 * Handles the main menu screen. It opens and closes the Menu_Obj and Game_Obj panels with sound
 * effects played through MusicControl. It opens external pages in the system browser and can quit
 * the app. Only opening the menu panel also asks Unity to unload unused assets.
 */
using UnityEngine;

public class _01_Menu : MonoBehaviour
{
    //音樂控制
    public _04_MusicControl MusicControl;

    //目錄
    public GameObject Menu_Obj;

    //選單
    public GameObject Game_Obj;

    private void Awake()
    {
    }

    //關閉選單
    public void Menu_Open(bool Open)
    {
        //目錄啟動
        Menu_Obj.gameObject.SetActive(Open);
        // Closing plays "Touch3". Opening plays "BtnChg" and first calls
        // Resources.UnloadUnusedAssets, which frees assets that nothing references anymore.
        if (Open == false) { MusicControl.SEPlay("Touch3"); }

        else
        {
            //清除記憶體
            Resources.UnloadUnusedAssets();

            MusicControl.SEPlay("BtnChg");
        }
    }

    //開發者FB
    public void Handsome_FB()
    {
        // Each link method hands a hardcoded address to Application.OpenURL, which leaves the
        // app's screen for the browser or the matching store app.
        Application.OpenURL("https://www.facebook.com/example.developer/");
    }

    //開發者IG
    public void Handsome_IG()
    {
        Application.OpenURL("https://www.instagram.com/example_developer/");
    }

    //合作頻道FB
    public void Lanrotra_FB()
    {
        Application.OpenURL("https://www.facebook.com/example.partner/");
    }

    //合作頻道IG
    public void Lanrotra_IG()
    {
        Application.OpenURL("https://www.instagram.com/example_partner/");
    }

    // 開發者遊戲集合
    public void Nihomgo_Game()
    {
        // Opens the developer's store listing page.
        Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
    }

    // ４個你老大遊戲
    public void Gojyuon_Game()
    {
        Application.OpenURL("https://goo.gl/EXAMPLE1");
    }

    //ハマるかんじ-N2
    public void Kanji_Game()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.kanjiquiz");
    }

    // 開發者的遊戲集合
    public void Cola_Game()
    {
        Application.OpenURL("https://goo.gl/EXAMPLE2");
    }

    ///====================================
    /// 關閉選單
    public void Open_Game(bool Open)
    {
        //目錄啟動
        Game_Obj.gameObject.SetActive(Open);
        // Same pattern as Menu_Open but with no asset unloading: "Touch3" on close, "BtnChg" on
        // open.
        if (Open == false) { MusicControl.SEPlay("Touch3"); }
        else
        {
            MusicControl.SEPlay("BtnChg");
        }
    }


    ///====================================
    /// 結束

    public void isByeBye()
    {
        // Quits the app in a built player. The editor ignores this call.
        Application.Quit();
    }


}
