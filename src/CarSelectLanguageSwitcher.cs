using UnityEngine;
using GoogleFu;

/// <summary>
/// Fills labels by position: each texts slot gets a fixed sheet row, so the array order in the
/// scene must match the row numbers below, and it needs at least 24 entries.
/// </summary>
public class CarSelectLanguageSwitcher : MonoBehaviour {

    Sheet1 sheet1;
    public UnityEngine.UI.Text[] texts;

    // Use this for initialization
    void Start()
    {
        // Assigned in Start, so SwitchLang called before Start would find sheet1 null.
        sheet1 = Sheet1.Instance;
        SwitchLang();
    }

    public void SwitchLang()
    {
        // Read on every call, so calling SwitchLang again after saving a new language relabels the
        // screen.
        string language = PlayerPrefs.GetString("lang");
        Sheet1Row lvl = sheet1.Rows[0];
        texts[0].text = lvl.GetStringData(language).ToUpper();
        Sheet1Row mode = sheet1.Rows[14];
        texts[1].text = mode.GetStringData(language).ToUpper();
        Sheet1Row pause = sheet1.Rows[52];
        texts[2].text = pause.GetStringData(language).ToUpper();
        Sheet1Row txt = sheet1.Rows[63];
        texts[3].text = txt.GetStringData(language).ToUpper();
        txt = sheet1.Rows[64];
        texts[4].text = txt.GetStringData(language).ToUpper();
        txt = sheet1.Rows[28];
        texts[5].text = txt.GetStringData(language).ToUpper();
        Sheet1Row range = sheet1.Rows[9];
        texts[6].text = range.GetStringData(language).ToUpper();
        Sheet1Row power = sheet1.Rows[8];
        texts[7].text = power.GetStringData(language).ToUpper();
        Sheet1Row tractionPower = sheet1.Rows[31];
        // Labels 8 to 10 reuse rows 31, 28 and 9 with a trailing colon; rows 28 and 9 also appear
        // without one at slots 5 and 6.
        texts[8].text = tractionPower.GetStringData(language).ToUpper()+":";
        Sheet1Row units = sheet1.Rows[28];
        texts[9].text = units.GetStringData(language).ToUpper() + ":";
        units = sheet1.Rows[9];
        texts[10].text = units.GetStringData(language).ToUpper() + ":";
        Sheet1Row tractionUnit = sheet1.Rows[30];
        texts[11].text = tractionUnit.GetStringData(language).ToUpper();
        Sheet1Row tractionTop = sheet1.Rows[29];
        texts[12].text = tractionTop.GetStringData(language).ToUpper();
        Sheet1Row tractionControl = sheet1.Rows[32];
        texts[13].text = tractionControl.GetStringData(language).ToUpper();
        Sheet1Row upgLvl = sheet1.Rows[35];
        texts[14].text = upgLvl.GetStringData(language).ToUpper();
        Sheet1Row gears = sheet1.Rows[33];
        texts[15].text = gears.GetStringData(language).ToUpper();
        Sheet1Row topSpd = sheet1.Rows[36];
        texts[16].text = topSpd.GetStringData(language).ToUpper();
        Sheet1Row raceType = sheet1.Rows[34];
        texts[17].text = raceType.GetStringData(language).ToUpper();
        Sheet1Row buy = sheet1.Rows[3];
        texts[18].text = buy.GetStringData(language).ToUpper();
        Sheet1Row rewards = sheet1.Rows[14];
        texts[19].text = rewards.GetStringData(language).ToUpper();
        Sheet1Row free = sheet1.Rows[7];
        texts[20].text = free.GetStringData(language).ToUpper();
        Sheet1Row level = sheet1.Rows[65];
        texts[21].text = level.GetStringData(language).ToUpper();
        Sheet1Row xp = sheet1.Rows[66];
        texts[22].text = xp.GetStringData(language).ToUpper();
        Sheet1Row request = sheet1.Rows[70];
        texts[23].text = request.GetStringData(language).ToUpper();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
