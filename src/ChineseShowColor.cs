/*
 * On load, sets this Text's size to 18 plus twice the saved FontSize and its color from the saved
 * FontColor index.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChineseShowColor : MonoBehaviour {
	public Color[] FontColor_color = new Color[3];

	void Awake () {
		GetComponent<Text>().fontSize = 18 + PlayerPrefs.GetInt("FontSize")*2;
		GetComponent<Text>().color = FontColor_color[PlayerPrefs.GetInt("FontColor")];
	}
}
