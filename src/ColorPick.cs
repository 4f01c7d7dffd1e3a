using UnityEngine;
using UnityEngine.UI;

public class ColorPick : MonoBehaviour
{
    public int colorId;
    public Color colorCode;

    /// <summary>
    /// The swatch that holds the "Border" is the car's colour, so its button is disabled, as a tab
    /// button is for its own page.
    /// </summary>
    public void RefreshColor()
    {
        GetComponent<Button>().interactable = transform.Find("Border") == null;
    }
}
