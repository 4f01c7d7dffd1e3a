using UnityEngine;
using UnityEngine.UI;

public class wheel : MonoBehaviour
{
    public int wheelId;
    public Texture texture;

    /// <summary>
    /// Same as ColorPick.RefreshColor: the wheel that holds the "Border" is disabled.
    /// </summary>
    public void RefresWheel()
    {
        GetComponent<Button>().interactable = transform.Find("Border") == null;
    }
}
