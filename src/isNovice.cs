/*
 * Shows a six-page tutorial: enabling resets it to the first page, each mouse click advances one
 * page, and a click past the sixth page hides the object.
 */
using UnityEngine;
using UnityEngine.UI;

public class isNovice : MonoBehaviour {

	public _04_MusicControl MusicControl;
	public Image A_img;
	public Text A_article;
	public Text A_Page;
	int the_Page;

	public Sprite[] Page_Img = new Sprite[6] ;

	//文章
	string[] m_Article = new string[]{"畫面右上角會顯示當前收集的星星數，星星紀錄著你的學習成果！",
		"每個單字對話頁上，都有測驗的按鈕，如果你已經學習完畢，可以藉由挑戰測驗題來取得星星。",
		"每個單字內的測驗，會出五個有關的選擇題，當你首次全部答對時，就能獲得星星囉！",
		"取得的星星越多，就能解鎖更多的主題單字！",
		"若是APP有任何Bug想回報，可以連繫晨光軟體社！",
		"若是關於日語學習的問題，則可以到晨曦日語的粉絲頁聯繫我們哦！"};

	string[] m_Page = new string[]{"●○○○○○",
		"○●○○○○",
		"○○●○○○",
		"○○○●○○",
		"○○○○●○",
		"○○○○○●"};


	void OnEnable () {
		the_Page = 0;
		rePage_ABCDE();
	}

	public void rePage_ABCDE()
	{
		MusicControl.SEPlay("Touch");
		// Pages 0 to 5 index the image, text and dot-indicator arrays together; page 6 closes the
		// tutorial.
		if(the_Page <= 5)
		{
			A_img.sprite = Page_Img[the_Page];
			A_article.text = m_Article[the_Page];
			A_Page.text = m_Page[the_Page];
		}
		else this.gameObject.SetActive(false);
	}

	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			the_Page++;
			rePage_ABCDE();
		}
	}
}
