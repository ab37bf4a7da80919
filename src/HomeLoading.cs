/*
 * Drives the start screen. Awake shows one of two avatars at random and shows Thank_Obj only when
 * the stored VIP value is 999. Start runs isDing, which enables Ding_FX after 0.8 seconds and
 * shows VIP_Obj one second later when VIP is nonzero. Home_Loading hides the exit and setup
 * buttons and runs Enter. Enter waits half a second, loads scene "01" asynchronously, and updates
 * the percentage text and ring fill each frame until loading finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HomeLoading : MonoBehaviour
{
    [Header("【Ding的音效】")]
    public GameObject Ding_FX;
    public GameObject VIP_Obj;

    [Header("【Touch的物件】")]
    public Sprite Torletec_Head;        //大頭貼
    public Sprite Yan_Head;
    public Image Touch_Head;

    [Header("【Loading的物件】")]
    public GameObject Exit_APP;     //結束按鈕
    public GameObject SetUp_APP;    //設定按鈕

    bool CanTouch;                  //避免重複按
    int loading;                    //%數

    public Image Loading_img;       //圖 （圈圈）
    public Text Loading_Text;       //字 （百分比）

    [Header("【感謝購買】")]
    public GameObject Thank_Obj;    

    private void Awake()
    {
        CanTouch = false;

        //每次進去都會隨機出現其中一張大頭貼
        int Rnd_Head = Random.Range(0, 2);
        // Random.Range with int arguments excludes its upper bound, so Rnd_Head is 0 or 1 with
        // equal odds.
        if (Rnd_Head == 0) { Touch_Head.sprite = Torletec_Head; }
        else { Touch_Head.sprite = Yan_Head; }

        //確認是否有買…
        Thank_Obj.gameObject.SetActive(PlayerPrefs.GetInt("VIP") == 999);
    }

    void Start()
    {
        StartCoroutine("isDing");
    }

    /// 直接進入主場景
    public void Home_Loading()
    {
        // CanTouch is never reset here, so only the first tap starts loading and later taps do
        // nothing.
        if (CanTouch == false)
        {
            CanTouch = true;
            Exit_APP.gameObject.SetActive(false);
            SetUp_APP.gameObject.SetActive(false);
            StartCoroutine("Enter");
        }
    }

    /// 讀取"01"主場景  ！

    IEnumerator Enter()
    {
        Loading_img.gameObject.SetActive(true);

        yield return new WaitForSeconds(0.5F);

        AsyncOperation async = SceneManager.LoadSceneAsync("01");
        // Runs before the loop updates loading, so the first frame shows 0, with the same prefix.
        Loading_Text.text = "Loading..." + loading.ToString() + "%";
        Loading_img.fillAmount = async.progress + 0.1f;

        while (!async.isDone)
        {
            // Both readouts are shifted up by 10%. A progress of 0.45 shows 55%, 0.9 shows 100%,
            // and Min keeps the text from going past 100.
            loading = Mathf.Min((int)(async.progress * 100) + 10, 100);
            Loading_Text.text = "Loading..." + loading.ToString() + "%";
            Loading_img.fillAmount = async.progress + 0.1f;
            yield return null;
        }
    }

    IEnumerator isDing()
    {
        yield return new WaitForSeconds(0.8F);

        Ding_FX.gameObject.SetActive(true);

        yield return new WaitForSeconds(1.0F);
        VIP_Obj.gameObject.SetActive(PlayerPrefs.GetInt("VIP") != 0);
    }

    /// Exit
    public void Exit()
    {
        // Ends the app in a built player. In the editor this call has no effect.
        Application.Quit();
    }
}
