/*
 * Sets the background volume from the saved Volume setting, totals stars from saved lesson flags,
 * and plays effects and voice clips loaded from Resources.
 */
using UnityEngine;
using UnityEngine.UI;

public class _04_MusicControl : MonoBehaviour {

    [Header("對話的頭像光圈")]
    public Image Head_Round;
    public Color GrayColor;
    public Color RedColor;

    public GameObject TalkShine;

    [Header("考試")]
    public TestGo m_TestGo;

    [Header("星星")]
    public Text StarText;
    public NeedStar[] Need_Star;

    [Header("單字教學")]
    public DetailedCanvas m_DetailedCanvas;

    [Header("主要使用的音樂")]
    public AudioSource[] voiceCoin = new AudioSource[3];
    public AudioClip[] Music = new AudioClip[3];

    void Awake()
    {
        // GetInt returns 0 for an unset key, so background music plays at 0.3 by default. Any
        // other stored value mutes it.
        if (PlayerPrefs.GetInt("Volume") == 0)
        {
            voiceCoin[0].volume = 0.3f; //背景音樂的音量
        }
        else
        {
            voiceCoin[0].volume = 0f; //背景音樂的音量
        }
    }


    void Start()
    {
        ReStar();
    }

    public void ReStar()
    {
        PlayerPrefs.SetInt("All_Star",0);
        // All_Star is reset and then counts lessons 1 to 99 whose flag is 1. For example, flags on
        // lessons 1 and 4 give 2, shown as "★ x 2" over 38 in rich text.
        for (int m_i = 1; m_i < 100; m_i++)
        {
            if (PlayerPrefs.GetInt("lesson_" + m_i) == 1)
            {
                PlayerPrefs.SetInt("All_Star",PlayerPrefs.GetInt("All_Star") + 1);
            }
        }
        StarText.text = "★ x " + PlayerPrefs.GetInt("All_Star") + "<size=18>/38</size>";

        for (int m_i = 0; m_i < Need_Star.Length; m_i++)
        {
            // Each Need_Star recomputes only after the new All_Star total has been saved.
            Need_Star[m_i].Computing_Stars();
        }
    }


  

    /// <summary>
    /// 音樂播放.
    /// <param name="x">0=背景音樂/1=SE/2=Vocal</param>
    /// </summary>
    public void MusicPlay(int x, float m_wait)
    {
    }

    public void SEPlay(string SE_Name)
    {
        // The clip is loaded again from the SE folder on every call. PlayOneShot lets effects
        // overlap.
        Music[1] = Resources.Load("SE/" + SE_Name) as AudioClip;
        voiceCoin[1].PlayOneShot(Music[1]);
    }

    public void VocalsPlay(string Vocals_Path)
    {
        if (Head_Round != null)
        {
            Head_Round.color = GrayColor;
        }

        // Stopping first cuts off any voice line still playing before the new one starts.
        voiceCoin[2].Stop();
        Music[2] = Resources.Load(Vocals_Path) as AudioClip;
        voiceCoin[2].PlayOneShot(Music[2]);
    }
}
