/*
 * Each upgrade button reads its price from PlayerPrefs under a key built from the current car, its
 * upgradeId and its type. The first time, it stores 500, then shows the price in its child
 * "Blue/Text".
 */
using UnityEngine;
using UnityEngine.UI;

public class Upgrade : MonoBehaviour {

	public int upgradeId;
    public int price;
	public UpgradeType type;
    void Start()
    {
        RefreshUpgrades();
    }
    void Update()
    {

    }
    public void RefreshUpgrades()
    {
        // The enum adds its name, so car 2, upgradeId 1 and Brake give
        // "Car2PriceForUpgrade1AndBrake".
        string key = "Car" + PlayerPrefs.GetInt("currentCar") + "PriceForUpgrade" + upgradeId + "And" + type;
        print(key);

        if (PlayerPrefs.HasKey(key) == false)
        {
            PlayerPrefs.SetInt(key, 500);
        }
       
        price = PlayerPrefs.GetInt(key);
        transform.Find("Blue/Text").GetComponent<Text>().text = price.ToString();
        
    }
    
    public enum UpgradeType
    {
        Speed, Steer, Brake
    }
}
