/*
 * Once enabled, plays a touch sound, then for each talk child plays voice x+1 and opens child x,
 * waiting the length of Music[2] plus 0.3 seconds, and finally turns itself off.
 */
using UnityEngine;
using System.Collections;

public class Auto_Play : MonoBehaviour {
	public TalkCanvas m_TalkCanvas;
	TalkControl m_TalkControl;

	public void AutoPlay(bool Open)
	{
		this.gameObject.SetActive(Open);
		// Turning off also stops voiceCoin[2]; turning on only activates the object, and OnEnable
		// then starts the sequence.
		if(!Open)m_TalkCanvas.MusicControl.voiceCoin[2].Stop();
	}

	void OnEnable()
	{
		m_TalkControl = m_TalkCanvas.m_TalkControl;
		StartCoroutine(StartAuto_());
	}

	IEnumerator StartAuto_()
	{
		m_TalkCanvas.MusicControl.SEPlay("Touch");
		for(int x = 0 ; x < m_TalkControl.TalkChild_Length;x++)
		{
			m_TalkCanvas.VoicePlay(x+1);
			m_TalkControl.AutoOpen_TalkChild(x);
			yield return new WaitForSeconds(m_TalkCanvas.MusicControl.Music[2].length + 0.3f);
		}
		AutoPlay(false);
	}

}
