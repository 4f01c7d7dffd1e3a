/*
 * Fills a fixed set of UI labels with uppercased strings from the shared Sheet1 table, reading the
 * column named by the "lang" player preference. Start caches the table and runs SwitchLang once,
 * and SwitchLang can be called again after the preference changes to refresh every label.
 */
using UnityEngine;
using GoogleFu;

public class CarSelectLanguageSwitcher : MonoBehaviour {

    /// <summary>
    /// Set in Start, so SwitchLang must not run before Start.
    /// </summary>
    Sheet1 sheet1;
    /// <summary>
    /// Needs at least 24 entries in the order SwitchLang fills them, because each index is tied to
    /// a fixed sheet row.
    /// </summary>
    public UnityEngine.UI.Text[] texts;

    // Use this for initialization
    void Start()
    {
        sheet1 = Sheet1.Instance;
        SwitchLang();
    }

    public void SwitchLang()
    {
        // The saved language code picks which column of each row is read.
        string language = PlayerPrefs.GetString("lang");
        texts[0].text = sheet1.Rows[0].GetStringData(language).ToUpper();
        texts[1].text = sheet1.Rows[14].GetStringData(language).ToUpper();
        texts[2].text = sheet1.Rows[52].GetStringData(language).ToUpper();
        texts[3].text = sheet1.Rows[63].GetStringData(language).ToUpper();
        texts[4].text = sheet1.Rows[64].GetStringData(language).ToUpper();
        texts[5].text = sheet1.Rows[28].GetStringData(language).ToUpper();
        texts[6].text = sheet1.Rows[9].GetStringData(language).ToUpper();
        texts[7].text = sheet1.Rows[8].GetStringData(language).ToUpper();
        // Rows 28 and 9 appear again below with a colon appended, and row 14 fills both texts[1]
        // and texts[19], so one string can serve two labels.
        texts[8].text = sheet1.Rows[31].GetStringData(language).ToUpper()+":";
        texts[9].text = sheet1.Rows[28].GetStringData(language).ToUpper() + ":";
        texts[10].text = sheet1.Rows[9].GetStringData(language).ToUpper() + ":";
        texts[11].text = sheet1.Rows[30].GetStringData(language).ToUpper();
        texts[12].text = sheet1.Rows[29].GetStringData(language).ToUpper();
        texts[13].text = sheet1.Rows[32].GetStringData(language).ToUpper();
        texts[14].text = sheet1.Rows[35].GetStringData(language).ToUpper();
        texts[15].text = sheet1.Rows[33].GetStringData(language).ToUpper();
        texts[16].text = sheet1.Rows[36].GetStringData(language).ToUpper();
        texts[17].text = sheet1.Rows[34].GetStringData(language).ToUpper();
        texts[18].text = sheet1.Rows[3].GetStringData(language).ToUpper();
        texts[19].text = sheet1.Rows[14].GetStringData(language).ToUpper();
        texts[20].text = sheet1.Rows[7].GetStringData(language).ToUpper();
        texts[21].text = sheet1.Rows[65].GetStringData(language).ToUpper();
        texts[22].text = sheet1.Rows[66].GetStringData(language).ToUpper();
        texts[23].text = sheet1.Rows[70].GetStringData(language).ToUpper();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
