/*
 * Fills 25 UI Text labels with localized strings from the GoogleFu Sheet1 singleton, which is
 * cached in Start before the first fill. Each label gets a fixed sheet row, read in the column
 * named by the "lang" PlayerPrefs key and upper-cased. SwitchLang is public so it can be called
 * again after the language preference changes. It relies on sheet1 being assigned in Start, so it
 * cannot run before Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class RoadAndModeLanguageSwitcher : MonoBehaviour {

	public Text[] texts;
	GoogleFu.Sheet1 sheet1;

	void Start () {
		sheet1 = GoogleFu.Sheet1.Instance;
		SwitchLang ();
	}

	void Update () {
	
	}

	public void SwitchLang()
	{
		// The same language key is used for every row, so all labels switch together.
		string lang = PlayerPrefs.GetString("lang");

		GoogleFu.Sheet1Row row;
		// Row indices follow no order, and texts[0] and texts[2] both read row 40, so they show
		// the same string. Slot order in the inspector must match this mapping.
		row = sheet1.Rows[40];
		texts[0].text = row.GetStringData(lang).ToUpper();

		row = sheet1.Rows[43];
		texts[1].text = row.GetStringData(lang).ToUpper();
		
		row = sheet1.Rows[40];
		texts[2].text = row.GetStringData(lang).ToUpper();
		
		row = sheet1.Rows[44];
		texts[3].text = row.GetStringData(lang).ToUpper();
		
		row = sheet1.Rows[41];
		texts[4].text = row.GetStringData(lang).ToUpper();
		
		row = sheet1.Rows[42];
		texts[5].text = row.GetStringData(lang).ToUpper();
		
		row = sheet1.Rows[39];
		texts[6].text = row.GetStringData(lang).ToUpper();
		
		row = sheet1.Rows[14];
		texts[7].text = row.GetStringData(lang).ToUpper();
		
		row = sheet1.Rows[30];
		texts[8].text = row.GetStringData(lang).ToUpper();
		
		row = sheet1.Rows[29];
		texts[9].text = row.GetStringData(lang).ToUpper();
		
		row = sheet1.Rows[45];
		texts[10].text = row.GetStringData(lang).ToUpper();
		
		row = sheet1.Rows[46];
		texts[11].text = row.GetStringData(lang).ToUpper();
		
		row = sheet1.Rows[47];
		texts[12].text = row.GetStringData(lang).ToUpper();
		
		row = sheet1.Rows[48];
		texts[13].text = row.GetStringData(lang).ToUpper();
		
		row = sheet1.Rows[27];
		texts[14].text = row.GetStringData(lang).ToUpper();

		row = sheet1.Rows[65];
		texts[15].text = row.GetStringData(lang).ToUpper();
		
		row = sheet1.Rows[66];
		texts[16].text = row.GetStringData(lang).ToUpper();
		
		row = sheet1.Rows[70];
		texts[17].text = row.GetStringData(lang).ToUpper();

		row = sheet1.Rows[35];
		texts[18].text = row.GetStringData(lang).ToUpper();
		
		row = sheet1.Rows[36];
		texts[19].text = row.GetStringData(lang).ToUpper();

		row = sheet1.Rows[3];
		texts[20].text = row.GetStringData(lang).ToUpper();

		row = sheet1.Rows[33];
		texts[21].text = row.GetStringData(lang).ToUpper();
		
		row = sheet1.Rows[34];
		texts[22].text = row.GetStringData(lang).ToUpper();

		row = sheet1.Rows[32];
		texts[23].text = row.GetStringData(lang).ToUpper();

		row = sheet1.Rows[76];
		// This is the highest slot written, so texts needs at least 25 entries.
		texts[24].text = row.GetStringData(lang).ToUpper();
	}

}
