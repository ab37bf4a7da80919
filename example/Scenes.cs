/*
 * Creates the objects of the two scenes directly in code and wires them together: each component's
 * links to its siblings, its sprites and texts, and the handlers of its buttons. A few small
 * builders at the top do the creating. Home and Main01 call them top-down, so every child is
 * parented under an object made just before it. A local is kept for any component that a later
 * field or lambda must reach. Objects created inactive stay hidden until game code or a button
 * handler turns them on.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scenes "Home" and "01" in code, as the Unity scenes would hold them: objects,
/// components and public fields are set before any Awake. Art is blank named sprites.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// One palette shared by SetUp.FontColor_color and every ChineseShowColor; both arrays are
    /// built in the order red, blue, green, so an index picks the same color in each.
    /// </summary>
    static readonly Color Red = new Color(1f, 0.24f, 0.24f), Blue = new Color(0.2f, 0.4f, 1f), Green = new Color(0.2f, 0.8f, 0.3f);

    /// <summary>
    /// Parents first, then sets localPosition, so x and y are offsets from the parent, or from the
    /// world origin when parent is null; the active flag is applied last, after placement.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        go.transform.localPosition = new Vector3(x, y, 0);
        go.SetActive(active);
        return go;
    }

    static Text Txt(string name, GameObject parent, string text = "", bool active = true)
    {
        // Every text object sits at its parent's origin, since Obj gets no x or y here.
        Text t = Obj(name, parent, active).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static Image Img(string name, GameObject parent, string sprite, bool active = true)
    {
        Image i = Obj(name, parent, active).AddComponent<Image>();
        // A null name leaves the image without a sprite; otherwise each call makes a new Sprite,
        // so two images given the same name never share one Sprite object.
        i.sprite = sprite == null ? null : new Sprite(sprite);
        return i;
    }

    /// <summary>
    /// The listener is attached at build time; every button made this way also carries an Image and
    /// a ButtonMove, which is why the test's answer slots below are built by hand with ButtonMove2
    /// instead.
    /// </summary>
    static Button Btn(string name, GameObject parent, Action click, bool active = true)
    {
        GameObject go = Obj(name, parent, active);
        go.AddComponent<Image>();
        Button b = go.AddComponent<Button>();
        b.onClick.AddListener(click);
        go.AddComponent<ButtonMove>();
        return b;
    }

    static Sprite[] Sprites(string name, int count)
    {
        Sprite[] s = new Sprite[count];
        // Names start at 1: Sprites("Novice", 6) gives Novice_1 to Novice_6, and the guide test
        // expects Novice_1 on the first page.
        for (int i = 0; i < count; i++) s[i] = new Sprite(name + "_" + (i + 1));
        return s;
    }

    /// 首頁
    public static void Home()
    {
        GameObject canvas = Obj("Home_Canvas");
        // HomeLoading lives on its own root object, apart from the canvas whose images and texts
        // it is handed.
        HomeLoading home = Obj("HomeLoading").AddComponent<HomeLoading>();
        home.Torletec_Head = new Sprite("Torletec_Head");
        home.Yan_Head = new Sprite("Yan_Head");
        home.Touch_Head = Img("Touch_Head", canvas, null);
        home.Ding_FX = Img("Ding_FX", canvas, "Ding", false).gameObject;
        home.VIP_Obj = Img("VIP_Obj", canvas, "VIP", false).gameObject;
        home.Thank_Obj = Txt("Thank_Obj", canvas, "感謝購買！", false).gameObject;
        home.Loading_img = Img("Loading_img", canvas, "Loading_Ring", false);
        home.Loading_Text = Txt("Loading_Text", home.Loading_img.gameObject);
        Btn("Enter_Btn", canvas, home.Home_Loading);
        home.Exit_APP = Btn("Exit_Btn", canvas, home.Exit).gameObject;

        // The settings panel starts hidden; SetUp_Btn, on the canvas outside it, opens it, and
        // SetUp_Close_Btn inside it closes it. The lambdas capture setUp, which is created first.
        GameObject panel = Obj("SetUp", canvas, false);
        SetUp setUp = panel.AddComponent<SetUp>();
        home.SetUp_APP = Btn("SetUp_Btn", canvas, () => setUp.Open_Close(true)).gameObject;
        // Each settings label is a Text child of its button and is stored in SetUp.
        setUp.FontSize_BtnT = Txt("FontSize_BtnT", Btn("FontSize_Btn", panel, () => setUp.the_Font(true)).gameObject);
        setUp.FontColor_BtnT = Txt("FontColor_BtnT", Btn("FontColor_Btn", panel, () => setUp.the_Color(true)).gameObject);
        setUp.TextBase_Obj = Obj("TextBase_Obj", panel);
        setUp.TextBase = Txt("TextBase", setUp.TextBase_Obj);
        setUp.ChinaBase = Txt("ChinaBase", setUp.TextBase_Obj, "隔壁的客人是常吃柿子的客人。桃子和李子都是桃子的一種。");
        setUp.FontColor_color = new Color[] { Red, Blue, Green };
        Btn("SetUp_Close_Btn", panel, () => setUp.Open_Close(false));

        Obj("AdmobBar").AddComponent<AdmobBar>();
    }

    /// 主場景
    public static void Main01()
    {
        // 音樂與遊戲控制在同一個物件上（DetailedCanvas 與 _01_Teaching 都這樣找）
        GameObject musicObj = Obj("MusicControl");
        _04_MusicControl music = musicObj.AddComponent<_04_MusicControl>();
        _01_GameControl game = musicObj.AddComponent<_01_GameControl>();
        game.MusicControl = music;
        music.GrayColor = new Color(0.5f, 0.5f, 0.5f);
        music.RedColor = Red;
        // Three sources in the order BGM, SE, Voice, each a child of the music object.
        music.voiceCoin = new AudioSource[] { Obj("BGM", musicObj).AddComponent<AudioSource>(), Obj("SE", musicObj).AddComponent<AudioSource>(), Obj("Voice", musicObj).AddComponent<AudioSource>() };

        _01_ClickSakura sakura = Obj("GameControl").AddComponent<_01_ClickSakura>();
        // The petal is made with new GameObject, not Obj, so it gets no parent or position here;
        // it reaches sakura only through Engine.Asset.
        GameObject petal = new GameObject("Sakura");
        petal.AddComponent<Image>().sprite = new Sprite("Sakura");
        petal.AddComponent<_02_Sakura>().recoveryTime = 1f;
        sakura.Sakura = Engine.Asset(petal);

        GameObject admob = Obj("Admob");
        AdmobI interstitial = admob.AddComponent<AdmobI>();
        // Both ad components share one object; only the rewarded one is linked to the game
        // control.
        AdmobGet rewarded = admob.AddComponent<AdmobGet>();
        rewarded.GameControl = game;
        Purchaser purchaser = Obj("Purchaser").AddComponent<Purchaser>();

        // 主頁（篇章）
        GameObject baseCanvas = Obj("Base_Canvas");
        game.Base_Canvas = baseCanvas;
        music.StarText = Txt("StarText", baseCanvas);
        GameObject switchPage = Obj("Switch_Page", baseCanvas);
        game.Switch_Page = switchPage;
        // ThemeLength 不在 Switch_Page 裡：Topic_Opne 關掉 Switch_Page 時，它的協程還要跑完
        game.Theme_Obj = Obj("Theme_Obj", baseCanvas);
        GameObject themeObj = Obj("Theme", game.Theme_Obj);
        ThemeLength theme = themeObj.AddComponent<ThemeLength>();
        theme.Base_Canvas = baseCanvas;
        theme.MusicControl = music;
        theme.GameControl = game;
        // A separate script instance read only in this method, for chapter titles and the old
        // lesson's lines; the talk view and the test read the DialogueScript component added to
        // Talk_Canvas.
        DialogueScript script = new DialogueScript();
        music.Need_Star = new NeedStar[10];
        for (int i = 0; i < 10; i++)
        {
            // Copies the loop counter: a C# for variable is shared by all iterations, so a lambda
            // capturing i directly would see 10 after the loop and every chapter would open page
            // 10.
            int page = i;
            Button chapter = Btn("Chapter_" + i, themeObj, () => theme.Topic_Opne(page));
            // Rows step 90 down from y 400: chapter 0 at 400, chapter 9 at -410.
            chapter.transform.localPosition = new Vector3(0, 400 - i * 90, 0);
            // Each chapter is five lessons of 25 script entries, so chapter i's first entry is
            // index i * 125; chapter 2 reads entry 250.
            string head = script.m_DialogueScript[i * 5 * 25];
            // The title is the text between '【' and " - ": for "-----【食物編 - 流口水】-----" the start
            // is 5 and " - " is at 9, giving length 3, "食物編". Without " - " the length goes
            // negative and Substring throws.
            Txt("Chapter_" + i + "_Title", chapter.gameObject, head.Substring(head.IndexOf('【') + 1, head.IndexOf(" - ") - head.IndexOf('【') - 1));
            NeedStar need = Txt("Chapter_" + i + "_Star", chapter.gameObject).gameObject.AddComponent<NeedStar>();
            // Chapter i unlocks at 3i stars and its star row starts at lesson index 5i: in the
            // test, three stars leave chapter 2 (need 6) showing 再3顆星解鎖, and lesson_6 lights one
            // star in chapter 1's row.
            need.Need_Star = i * 3;
            need.m_Lesson = i * 5;
            music.Need_Star[i] = need;
        }
        // The VIP page sits 600 to the right inside Theme_Obj; the test sees Theme_Obj slide to
        // -600, which brings it to 0.
        GameObject vipTheme = Obj("VIP_Theme", game.Theme_Obj, true, 600);
        for (int i = 0; i < 2; i++)
        {
            // VIP chapters use page numbers from 1000, so Topic_Opne receives 1000 and 1001; both
            // titles are the fixed 食物編.
            int page = 1000 + i;
            Txt("VIP_Chapter_" + i + "_Title", Btn("VIP_Chapter_" + i, vipTheme, () => theme.Topic_Opne(page)).gameObject, "食物編");
        }
        Btn("VIP_Page_Btn", switchPage, game.ChangeVIP_Page);
        Btn("Home_Btn", switchPage, game.ReHome);
        m_Volume volume = Obj("Volume", switchPage).AddComponent<m_Volume>();
        volume.MusicControl = music;
        // Index 0 is the on icon, 1 the off icon; the icon image is a child of a button inside the
        // Volume object and starts without a sprite.
        volume.Volume_img = new Sprite[] { new Sprite("Volume_On"), new Sprite("Volume_Off") };
        volume.VolumeIcon = Img("Volume_Icon", Btn("Volume_Btn", volume.gameObject, volume.ChangeVolume).gameObject, null);

        // 標題列與返回
        game.Bar_Img = Img("Bar_Img", null, "Bar").gameObject;
        game.Bar_Text = Txt("Bar_Text", game.Bar_Img, "選擇學習篇章：");
        // The title bar and this back button are root objects, not under Base_Canvas; the back
        // button starts hidden, and a tap runs Return before the interstitial ad.
        game.Previous_Page = Btn("Back_Btn", null, () => { game.Return(); interstitial.ShowAd(); }, false).gameObject;

        // 課文（對話）
        GameObject talkObj = Obj("Talk_Canvas", null, false);
        // The talk view's controller, canvas handler and both script components share this
        // inactive object.
        game.Talk_Canvas = talkObj;
        TalkCanvas talk = talkObj.AddComponent<TalkCanvas>();
        TalkControl control = talkObj.AddComponent<TalkControl>();
        control.the_D = talkObj.AddComponent<DialogueScript>();
        control.the_D_VIP = talkObj.AddComponent<DialogueScriptVIP>();
        talk.MusicControl = control.MusicControl = music;
        talk.m_TalkControl = control;
        GameObject talkBase = Obj("Talk_Base", talkObj);
        // The drag surface sits at y 355, the same start the old lesson uses for its lines.
        GameObject touch = Obj("Touch_Img", talkBase, true, 0, 355);
        Touch_Img_D drag = touch.AddComponent<Touch_Img_D>();
        drag.m_TalkControl = control;
        drag.scrollRect = touch;
        control.Touch_Img = (RectTransform)touch.transform;
        control.StartText = Txt("StartText", touch, "", false);
        control.Head_Sprite = Sprites("Head", 10);
        // Eight reusable rows, one per speaker slot; TestGo also scans eight slots, three entries
        // apart, in each 25-entry lesson.
        for (int i = 0; i < 8; i++)
        {
            TalkChild child = Obj("Talk_" + i, touch, false).AddComponent<TalkChild>();
            child.Head_Color = Img("Head_Color_" + i, child.gameObject, "Head_Round");
            child.Head_Img = Img("Head_" + i, child.gameObject, null);
            child.Dialog_Text1 = Txt("Japanese_" + i, child.gameObject);
            child.Chinese_Text = Txt("Chinese_" + i, child.gameObject);
            child.Chinese_Text.gameObject.AddComponent<ChineseShowColor>().FontColor_color = new Color[] { Red, Blue, Green };
            // Each row's end marker lies 150 below it.
            child.EndCoordinate = Obj("End_" + i, child.gameObject, true, 0, -150);
            control.TalkChild[i] = child;
        }
        control.EndText = Txt("EndText", touch, "～ 對話結束 ～", false).gameObject;
        music.TalkShine = control.TalkShine = Img("TalkShine", talkBase, "TalkShine").gameObject;
        GameObject talkUI = Obj("Talk_UI", talkObj);
        talk.NextBtn = Btn("Next_Btn", talkUI, talk.Next_Talk);
        // The auto-play object starts hidden and holds its own stop button, while the start button
        // stays in Talk_UI.
        Auto_Play auto = Obj("Auto_Play", talkObj, false).AddComponent<Auto_Play>();
        auto.m_TalkCanvas = talk;
        game.Auto_Play = auto.gameObject;
        Btn("Auto_Stop_Btn", auto.gameObject, () => auto.AutoPlay(false));
        talk.AutoPlay_Btn = Btn("Auto_Btn", talkUI, () => auto.AutoPlay(true));
        talk.isTest_Btn = Btn("Test_Btn", talkUI, talk.Test_Btn);
        Btn("Word_Btn", talkUI, talk.Word_Teaching);

        // 單字詳解
        GameObject black = Obj("Detailed_Black", null, false);
        game.Detailed_Black = black;
        DetailedCanvas detailed = black.AddComponent<DetailedCanvas>();
        // this_Black is the very object the component sits on.
        detailed.this_Black = black;
        detailed.MusicControl = music;
        detailed.isDetailedDataBase = black.AddComponent<DetailedDataBase>();
        detailed.isDetailedDataBaseVIP = black.AddComponent<DetailedDataBaseVIP>();
        detailed.Detailed = Txt("Detailed", black);
        Btn("Word_Play_Btn", black, detailed.Word_Play);
        Btn("Detailed_Close_Btn", black, () => detailed.isOpen(false));
        music.m_DetailedCanvas = detailed;

        // 篇章的標題
        GameObject topicCanvas = Obj("Topic_Canvas", null, false);
        // One topic canvas object is shared by the game control, the theme list and the topic
        // view.
        game.Topic_Canvas = theme.Topic_Canvas = topicCanvas;
        GameObject topicObj = Obj("Topic", topicCanvas);
        isTopic topic = topicObj.AddComponent<isTopic>();
        theme.TopicObj = topic;
        topic.GameControl = game;
        topic.MusicControl = music;
        topic.Talk_Canvas = talk;
        topic.Base_img = talkBase;
        topic.Base_UI = talkUI;
        topic.TopicSubject = topicObj.AddComponent<isTopicSubject>();
        topic.Detailed_Canvas = detailed;
        topic.Topic_Canvas = topicCanvas;
        for (int i = 0; i < 5; i++)
        {
            // Copied for the same closure reason as page above; the five topic buttons match the
            // five lessons per chapter.
            int x = i;
            topic.Topic_Btn[i] = Btn("Topic_" + i, topicObj, () => topic.Open_Talk(x));
            topic.Topic_Text[i] = Txt("Topic_Text_" + i, topic.Topic_Btn[i].gameObject);
        }

        // 考試
        GameObject testObj = Obj("Test_Canvas", null, false);
        TestGo test = testObj.AddComponent<TestGo>();
        Settlement settlement = testObj.AddComponent<Settlement>();
        test.MusicControl = music;
        test.GameControl = game;
        test.the_D = control.the_D;
        test.m_Settlement = settlement;
        test.Question_Text = Txt("Question_Text", testObj);
        // Answer slots are built without Btn, so they get ButtonMove2 instead of ButtonMove; slot
        // x sends Answer(x), which TestGo compares with the slot holding the right translation.
        for (int i = 0; i < 5; i++)
        {
            int x = i;
            GameObject ans = Obj("Ans_" + i, testObj);
            ans.AddComponent<Image>();
            settlement.Ans_Btn[i] = ans.AddComponent<Button>();
            settlement.Ans_Btn[i].onClick.AddListener(() => test.Answer(x));
            ans.AddComponent<ButtonMove2>();
            settlement.Ans_Text[i] = Txt("Ans_Text_" + i, ans);
        }
        settlement.Yan_Talk = Txt("Yan_Talk", testObj);
        // Both result pictures start hidden; TestGo shows exactly one after the fifth answer.
        settlement.WinChar = Img("WinChar", testObj, "Yan_Win", false).gameObject;
        settlement.LoseChar = Img("LoseChar", testObj, "Yan_Lose", false).gameObject;
        Btn("Test_Close_Btn", testObj, test.Close_Test);
        music.m_TestGo = test;

        // 新手教學
        GameObject novice = Obj("Novice", null, false);
        isNovice guide = novice.AddComponent<isNovice>();
        guide.MusicControl = music;
        guide.A_img = Img("A_img", novice, null);
        guide.A_article = Txt("A_article", novice);
        guide.A_Page = Txt("A_Page", novice);
        guide.Page_Img = Sprites("Novice", 6);
        // Novice_Obj and Novice_Canvas are the same object; the six page sprites match the six
        // dots the guide test reads.
        game.Novice_Obj = game.Novice_Canvas = novice;
        Btn("Novice_Btn", switchPage, game.Open_Novice);

        // 選單與遊戲列表
        _01_Menu menu = Obj("Menu_Control").AddComponent<_01_Menu>();
        menu.MusicControl = music;
        // Menu and game list are hidden root objects, each with its own close button.
        menu.Menu_Obj = Obj("Menu", null, false);
        menu.Game_Obj = Obj("Games", null, false);
        Btn("Menu_Btn", switchPage, () => menu.Menu_Open(true));
        Btn("Menu_Close_Btn", menu.Menu_Obj, () => menu.Menu_Open(false));
        Btn("Handsome_FB_Btn", menu.Menu_Obj, menu.Handsome_FB);
        Btn("Handsome_IG_Btn", menu.Menu_Obj, menu.Handsome_IG);
        Btn("Games_Btn", menu.Menu_Obj, () => menu.Open_Game(true));
        Btn("Quit_Btn", menu.Menu_Obj, menu.isByeBye);
        GameObject circle = Obj("Circle", menu.Game_Obj);
        circle.AddComponent<SimpleCircleLayoutGroup>();
        Btn("Nihomgo_Game_Btn", circle, menu.Nihomgo_Game);
        Btn("Gojyuon_Game_Btn", circle, menu.Gojyuon_Game);
        Btn("Kanji_Game_Btn", circle, menu.Kanji_Game);
        Btn("Cola_Game_Btn", circle, menu.Cola_Game);
        Btn("Lanrotra_FB_Btn", circle, menu.Lanrotra_FB);
        Btn("Lanrotra_IG_Btn", circle, menu.Lanrotra_IG);
        Btn("Games_Close_Btn", circle, () => menu.Open_Game(false));

        // VIP：看廣告或購買
        GameObject ask = Obj("VIP_ask", null, false);
        game.VIP_ask = ask;
        Txt("VIP_Ask_Text", ask, "看一段廣告，解鎖VIP課程？");
        Btn("Watch_Ad_Btn", ask, rewarded.UserOptToWatchAd);
        // Buy_Btn's object is handed to both the game control and the purchaser; the thanks text
        // starts hidden in the same dialog.
        game.Buy_Btn = Btn("Buy_Btn", ask, purchaser.BuyNonConsumable);
        purchaser.Buy_Obj = game.Buy_Btn.gameObject;
        purchaser.Thanks_Obj = Txt("Thanks_Text", ask, "感謝購買！", false).gameObject;
        Btn("Restore_Btn", ask, purchaser.RestorePurchases);
        Btn("VIP_Close_Btn", ask, () => game.VIP_ask_obj(false));

        // 舊版的課文：物件名稱就是課文代碼
        GameObject old = Obj("1", null, false);
        _01_Teaching teaching = old.AddComponent<_01_Teaching>();
        teaching.Touch_Img = Obj("Old_Touch", old, true, 0, 355);
        teaching.Talk_Obj = new _02_Talk[5];
        for (int i = 0; i < 5; i++)
        {
            // Old line i sits at y -120 - 150i (-120 down to -720) with PosY 355 + 150i; its texts
            // come from lesson 1's entries i*3+1 to i*3+3, the speaker, Japanese and Chinese
            // offsets TestGo also uses.
            _02_Talk line = Obj("Old_Talk_" + i, teaching.Touch_Img, false, 0, -120 - i * 150).AddComponent<_02_Talk>();
            line.Japanese_Obj = Txt("Old_Japanese_" + i, line.gameObject, script.m_DialogueScript[i * 3 + 2]).gameObject;
            line.Chinese_Obj = Txt("Old_Chinese_" + i, line.gameObject, script.m_DialogueScript[i * 3 + 3]).gameObject;
            line.Head_Round = Img("Old_Head_" + i, line.gameObject, "Head_" + script.m_DialogueScript[i * 3 + 1]);
            line.PosY = 355 + i * 150;
            teaching.Talk_Obj[i] = line;
        }
        teaching.EndText = Txt("Old_EndText", teaching.Touch_Img, "～ 對話結束 ～", false).gameObject;
        Btn("Old_Change_Btn", old, teaching.Change_Text);
        teaching.NextBtn = Btn("Old_Next_Btn", old, teaching.Next_Talk);
        teaching.AutoPlay_Btn = Btn("Old_Auto_Btn", old, teaching.AutoPlay);
        teaching.StopPlay_Btn = Btn("Old_Stop_Btn", old, teaching.StopPlay);
        Btn("Old_Test_Btn", old, teaching.Test_Btn);
        Btn("Old_Word_Btn", old, teaching.Word_Teaching);
        // The old lesson opens from Switch_Page and closes by deactivating its own object.
        Btn("Old_Close_Btn", old, () => old.SetActive(false));
        Btn("Old_Lesson_Btn", switchPage, () => old.SetActive(true));
    }
}
