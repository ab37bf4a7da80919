/*
 * Drives the settings panel, where two buttons cycle the saved FontSize and FontColor choices.
 * Each change updates the button label and restyles a preview pair: TextBase for the main sample
 * text, and ChinaBase for the translation line.
 */
using UnityEngine;
using UnityEngine.UI;


public class SetUp : MonoBehaviour {

	public Text FontSize_BtnT;
	public Text FontColor_BtnT;

	public GameObject TextBase_Obj;
	public Text TextBase;
	public Text ChinaBase;

	string[] FontSize = new string[]{"文字大小：小","文字大小：中","文字大小：大"};
	string[] FontColor = new string[]{"中譯顏色：紅","中譯顏色：藍","中譯顏色：綠"};

	public Color[] FontColor_color = new Color[3];

	void OnEnable () {
		TextBase.fontSize = 25 + PlayerPrefs.GetInt("FontSize")*2;
		// Subtracting 7 gives 18 plus twice FontSize, the same value the_Font sets.
		ChinaBase.fontSize = TextBase.fontSize-7;
		FontSize_BtnT.GetComponent<Text>().text = ""+FontSize[PlayerPrefs.GetInt("FontSize")];
		FontColor_BtnT.GetComponent<Text>().text = ""+FontColor[PlayerPrefs.GetInt("FontColor")];
		// Passing false leaves the saved settings alone and only refreshes the display and the
		// sample sentence.
		the_Font(false);
		the_Color(false);
	}

	public void the_Font(bool Add)
	{
		TextBase_Obj.gameObject.SetActive(false);
		if(Add)
		{
			// Steps the setting 0 to 1 to 2 and back to 0, one step per press.
			switch(PlayerPrefs.GetInt("FontSize"))
			{
			case 0:
				PlayerPrefs.SetInt("FontSize",1);
				break;
			case 1:
				PlayerPrefs.SetInt("FontSize",2);
				break;
			case 2:
				PlayerPrefs.SetInt("FontSize",0);
				break;
			}
		}
		// For example, FontSize 1 gives 27 for the main text and 20 for the translation.
		TextBase.fontSize = 25 + PlayerPrefs.GetInt("FontSize")*2;
		ChinaBase.fontSize = 18 + PlayerPrefs.GetInt("FontSize")*2;
		FontSize_BtnT.GetComponent<Text>().text = ""+FontSize[PlayerPrefs.GetInt("FontSize")];
		// The sample sentence writes readings in the form [word:reading].
		TextBase.text = "[鄰:となり]の[客:きゃく]はよく[柿:かき][食:く]う[客:きゃく]だ。[桃:もも]もスモモも[桃:もも]のうち。";
		TextBase_Obj.gameObject.SetActive(true);
	}

	public void the_Color(bool Add)
	{
		if(Add)
		{
			switch(PlayerPrefs.GetInt("FontColor"))
			{
			case 0:
				PlayerPrefs.SetInt("FontColor",1);
				break;
			case 1:
				PlayerPrefs.SetInt("FontColor",2);
				break;
			case 2:
				PlayerPrefs.SetInt("FontColor",0);
				break;
			}
		}
		FontColor_BtnT.GetComponent<Text>().text = ""+FontColor[PlayerPrefs.GetInt("FontColor")];
		// The index matches the FontColor label, so the label and the color stay in step.
		ChinaBase.color = FontColor_color[PlayerPrefs.GetInt("FontColor")];
	}

	public void Open_Close(bool isOpen)
	{
		this.gameObject.SetActive(isOpen);
	}

}
