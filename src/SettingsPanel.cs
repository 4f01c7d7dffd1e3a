/*
 * Wires five buttons to quality levels 0 through 4 and restores both sliders from PlayerPrefs.
 * Slider callbacks write the values back. A music change also updates the GameMusicBox object
 * found by name.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsPanel : MonoBehaviour {

	public Button btn1;
	public Button btn2;
	public Button btn3;
	public Button btn4;
	public Button btn5;
	public Slider musicSlider;
	public Slider soundSlider;
	public GameObject settingsPan;

	void Start () {

		// Each lambda passes a fixed level: btn1 gives 0 and btn5 gives 4.
		btn1.onClick.AddListener(() => {SetQuality(0);});
		btn2.onClick.AddListener(() => {SetQuality(1);});
		btn3.onClick.AddListener(() => {SetQuality(2);});
		btn4.onClick.AddListener(() => {SetQuality(3);});
		btn5.onClick.AddListener(() => {SetQuality(4);});
		musicSlider.value = PlayerPrefs.GetFloat("musicVal");
		soundSlider.value = PlayerPrefs.GetFloat("soundVal");
	}

	void Update () {
	
	}

	public void BackBtnClick()
	{
		settingsPan.SetActive(false);
	}

	public void OnMusicValChanged()
	{
		PlayerPrefs.SetFloat("musicVal", musicSlider.value);
		// Both the stored maximum and the live player volume are set, so the change is heard at
		// once.
		GameObject.Find("GameMusicBox").GetComponent<GameMusicBox>().audioMaxVol = musicSlider.value;
		GameObject.Find("GameMusicBox").GetComponent<GameMusicBox>().player.volume = musicSlider.value;
	}

	public void OnSoundValChanged()
	{
		PlayerPrefs.SetFloat("soundVal", soundSlider.value);
	}

	public void SetQuality(int level)
	{
		QualitySettings.SetQualityLevel(level);
	}

}
