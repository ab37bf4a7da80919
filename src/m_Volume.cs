/*
 * Toggles a saved mute flag: Volume 0 sets voiceCoin[0] to 0.3 with the first icon, and 1 sets it
 * to 0 with the second icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class m_Volume : MonoBehaviour {

	public Image VolumeIcon;
	public _04_MusicControl MusicControl;
	public Sprite[] Volume_img = new Sprite[2];

	void Awake () {
		// Awake only restores the icon and does not set voiceCoin[0].volume.
		VolumeIcon.sprite = Volume_img[PlayerPrefs.GetInt("Volume")];
	}

	public void ChangeVolume()
	{
		if(PlayerPrefs.GetInt("Volume") == 0)
		{
			PlayerPrefs.SetInt("Volume",1);
			MusicControl.voiceCoin[0].volume = 0;
		}
		else
		{
			PlayerPrefs.SetInt("Volume",0);
			MusicControl.voiceCoin[0].volume = 0.3f;
		}
		VolumeIcon.sprite = Volume_img[PlayerPrefs.GetInt("Volume")];
		 MusicControl.SEPlay("Touch");
	}


}
