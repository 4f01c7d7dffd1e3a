/*
 * Drives the start menu. Start shows a top banner ad, starts the Heyzap SDK, wires five quality
 * buttons and restores the music and sound sliders from PlayerPrefs. AsyncLoad loads the CarSelect
 * scene in the background with activation held back, plays the button panel, loading text and car
 * animations, and sets started. From then on, Update spins the four wheels each frame while the
 * car animation plays, and lets the scene activate once it stops. The slider handlers write back
 * under the same keys Start reads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class StartSceneManager : MonoBehaviour {

    public GameObject settingsPan;
    public GameObject car;
    public GameObject butPan;
    public GameObject wheel1, wheel2, wheel3, wheel4;
    public GameObject animTextLoading;
    public Button btn1,btn2,btn3,btn4,btn5;
    public Slider musicSlider, soundSlider;

    AsyncOperation async, asyn;

    public Slider slider;

    bool start;
    bool started;
    
    public GameObject loadingPan;
    
    void Start()
    {
        StartApp.StartAppWrapper.addBanner(
StartApp.StartAppWrapper.BannerType.AUTOMATIC,
StartApp.StartAppWrapper.BannerPosition.TOP);
        HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID",HeyzapAds.FLAG_NO_OPTIONS);
        // Each lambda captures a constant, so the buttons map to quality levels 0 to 4 in order;
        // btn3, for example, always selects level 2.
        btn1.onClick.AddListener(() => { SetQuality(0); });
        btn2.onClick.AddListener(() => { SetQuality(1); });
        btn3.onClick.AddListener(() => { SetQuality(2); });
        btn4.onClick.AddListener(() => { SetQuality(3); });
        btn5.onClick.AddListener(() => { SetQuality(4); });
        // GetFloat returns 0 for a key never saved, so on first launch both sliders start at 0.
        musicSlider.value = PlayerPrefs.GetFloat("musicVal");
        soundSlider.value = PlayerPrefs.GetFloat("soundVal");
    }
   

    void Update()
    {
        if (started)
        {

            // The car animation's length decides when the scene switches; Unity holds the load at
            // 0.9 progress until allowSceneActivation becomes true.
            if (!car.GetComponent<Animation>().isPlaying)
            {
                asyn.allowSceneActivation = true;
            }
            else
            {
                // Turns 400 degrees per second about the local x axis; at 60 fps that is about 6.7
                // degrees per frame.
                wheel1.transform.Rotate(Vector3.right * Time.deltaTime * 400);
                wheel2.transform.Rotate(Vector3.right * Time.deltaTime * 400);
                wheel3.transform.Rotate(Vector3.right * Time.deltaTime * 400);
                wheel4.transform.Rotate(Vector3.right * Time.deltaTime * 400);
            }
        }
    }
    public void AsyncLoad()
    {
        butPan.GetComponent<Animation>().Play();
        asyn = Application.LoadLevelAsync("CarSelect");
        // Set right after the call, so the scene cannot appear before Update releases it.
        asyn.allowSceneActivation = false;
        animTextLoading.GetComponent<Animation>().Play();
        car.GetComponent<Animation>().Play();
        started = true;
        // Removes the banner that Start added at the top.
        StartApp.StartAppWrapper.removeBanner(StartApp.StartAppWrapper.BannerPosition.TOP);
    }
    public void StartBtnClick()
    {
        // Unlike AsyncLoad, activation is not held back here, so the scene switches as soon as it
        // finishes loading.
        loadingPan.SetActive(true);
        LoadALevel("CarSelect");
        start = true;
    }
    public void SettingsBtnClick()
    {
        settingsPan.SetActive(true);
    }
    public void BackBtnClick()
    {
        settingsPan.SetActive(false);
    }
    public void OnMusicValChanged()
    {
        // These keys must match the ones read in Start.
        PlayerPrefs.SetFloat("musicVal", musicSlider.value);
    }
    public void OnSoundValChanged()
    {
        PlayerPrefs.SetFloat("soundVal", soundSlider.value);
    }
    void LoadALevel(string levelName)
    {
        async = Application.LoadLevelAsync(levelName);
        Load();
    }
    IEnumerator Load()
    {
        yield return async;
    }
    /// <summary>
    /// The level indexes the project's quality list; the buttons pass 0 to 4.
    /// </summary>
    public void SetQuality(int level)
    {
        QualitySettings.SetQualityLevel(level);
    }
}
