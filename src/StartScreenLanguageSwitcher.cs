/*
 * Shows the start screen's labels in a language saved in PlayerPrefs under "lang", defaulting to
 * "en". Start highlights that language's button, takes the sheet instance, fills the labels and
 * then wires eight buttons. Each click handler highlights its button, saves its code and refills
 * the labels. SwitchLang needs sheet1 assigned, so Start sets it first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StartScreenLanguageSwitcher : MonoBehaviour
{ 
    GoogleFu.Sheet1 sheet1;
    public Text[] texts;
    public Button[] langButtons;

    private void Start()
    {
        if (!PlayerPrefs.HasKey("lang"))
        {
            PlayerPrefs.SetString("lang", "en");
        }

        // A saved code outside these eight matches no case, so no button is highlighted, but
        // SwitchLang still looks up the labels with that code.
        switch (PlayerPrefs.GetString("lang"))
        {
            case "tr":
                SetButCol(0);
                break;
            case "en":
                SetButCol(1);
                break;
            case "fr":
                SetButCol(2);
                break;
            case "de":
                SetButCol(3);
                break;
            case "es":
                SetButCol(4);
                break;
            case "it":
                SetButCol(5);
                break;
            case "ru":
                SetButCol(6);
                break;
            case "pt":
                SetButCol(7);
                break;
        }

        // SwitchLang reads sheet1, so this assignment has to come before the call below.
        sheet1 = GoogleFu.Sheet1.Instance;
        SwitchLang();
        // Button slots follow the same order as the switch and SetButCol: tr 0, en 1, fr 2, de 3,
        // es 4, it 5, ru 6, pt 7. The array needs at least eight entries.
        langButtons[0].onClick.AddListener(() => OnTrClick());
        langButtons[1].onClick.AddListener(() => OnEnClick());
        langButtons[2].onClick.AddListener(() => OnFrClick());
        langButtons[3].onClick.AddListener(() => OnDeClick());
        langButtons[4].onClick.AddListener(() => OnEsClick());
        langButtons[5].onClick.AddListener(() => OnItClick());
        langButtons[6].onClick.AddListener(() => OnRuClick());
        langButtons[7].onClick.AddListener(() => OnPtClick());
    }

    public void SwitchLang()
    {
        var language = PlayerPrefs.GetString("lang");
        // Each label slot is tied to one fixed sheet row, and the saved code picks the column. The
        // rows are not in order, so the texts-to-row pairing must be kept as written. This needs
        // 15 text slots and at least 63 rows.
        texts[0].text = sheet1.Rows[0].GetStringData(language).ToUpper();
        texts[1].text = sheet1.Rows[6].GetStringData(language).ToUpper();
        texts[2].text = sheet1.Rows[27].GetStringData(language).ToUpper();
        // Slots 3, 4, 5 and 7 get a trailing colon after the uppercased text.
        texts[3].text = sheet1.Rows[53].GetStringData(language).ToUpper() + ":";
        texts[4].text = sheet1.Rows[54].GetStringData(language).ToUpper() + ":";
        texts[5].text = sheet1.Rows[58].GetStringData(language).ToUpper() + ":";
        texts[6].text = sheet1.Rows[4].GetStringData(language).ToUpper();
        texts[7].text = sheet1.Rows[55].GetStringData(language).ToUpper() + ":";
        texts[8].text = sheet1.Rows[56].GetStringData(language).ToUpper();
        texts[9].text = sheet1.Rows[57].GetStringData(language).ToUpper();
        texts[10].text = sheet1.Rows[59].GetStringData(language).ToUpper();
        texts[11].text = sheet1.Rows[60].GetStringData(language).ToUpper();
        texts[12].text = sheet1.Rows[61].GetStringData(language).ToUpper();
        texts[13].text = sheet1.Rows[14].GetStringData(language).ToUpper();
        texts[14].text = sheet1.Rows[62].GetStringData(language).ToUpper();
    }

    /// <summary>
    /// The code is saved before SwitchLang runs because SwitchLang reads the language back from
    /// PlayerPrefs.
    /// </summary>
    public void OnTrClick()
    {
        SetButCol(0);
        PlayerPrefs.SetString("lang", "tr");
        SwitchLang();
    }

    /// <summary>
    /// Resets every button label to the same olive color, then paints only the chosen one red. For
    /// example, index 2 leaves French red and the others olive.
    /// </summary>
    public void SetButCol(int index)
    {
        foreach (var langb in langButtons)
        {
            // Each button needs a child object named "Text" with a Text component on it.
            langb.transform.Find("Text").GetComponent<Text>().color = new Color32(89, 107, 55, 255);
        }
        langButtons[index].transform.Find("Text").GetComponent<Text>().color = Color.red;
    }

    public void OnEnClick()
    {
        SetButCol(1);
        PlayerPrefs.SetString("lang", "en");
        SwitchLang();
    }

    public void OnFrClick()
    {
        SetButCol(2);
        PlayerPrefs.SetString("lang", "fr");
        SwitchLang();
    }
    public void OnDeClick()
    {
        SetButCol(3);
        PlayerPrefs.SetString("lang", "de");
        SwitchLang();
    }
    public void OnEsClick()
    {
        SetButCol(4);
        PlayerPrefs.SetString("lang", "es");
        SwitchLang();
    }
    public void OnItClick()
    {
        SetButCol(5);
        PlayerPrefs.SetString("lang", "it");
        SwitchLang();
    }
    public void OnRuClick()
    {
        SetButCol(6);
        PlayerPrefs.SetString("lang", "ru");
        SwitchLang();
    }
    public void OnPtClick()
    {
        SetButCol(7);
        PlayerPrefs.SetString("lang", "pt");
        SwitchLang();
    }

    private void Update()
    {
        
    }

}
