/*
 * Holds inspector-set scoring data: a score, a comment text, win and lose objects, five answer
 * buttons and texts, three comment strings.
 */
using UnityEngine.UI;
using UnityEngine;

public class Settlement : MonoBehaviour
{
    
    public int m_Score; //分數

    public Text Yan_Talk; //艷艷評語
    public GameObject LoseChar; //艷艷失敗角色
    public GameObject WinChar; //艷艷勝利角色
    public Button[] Ans_Btn = new Button[5]; //答案按鈕
    public Text[] Ans_Text = new Text[5]; //答案文字

    public string[] thisisComment = 
    { //評語
        "すごいね！\nさすが！","惜しいね！\nもうちょっとだよ！", "残念！\nもっと頑張ってね！"
    };
}
