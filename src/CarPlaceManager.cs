/*
 * Runs a car-selection garage screen. Left and right buttons step an index through the children of
 * the scene object named "Cylinder", showing one car model at a time, and store that index in
 * PlayerPrefs as "currentCar". The last owned car is kept separately as "selectedCar". A car whose
 * vehicle entry has a positive Price shows a price panel whose Buy button opens a confirm panel.
 * Yes there either pays from "totalMoney" or, if the money is short, offers a rewarded video worth
 * 250. Owned cars get colors, wheels and upgrades tabs, and many methods index carManager.vehicles
 * through the "currentCar" pref, so that pref must be written before they run.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarPlaceManager : MonoBehaviour
{
    /// <summary>
    /// Found by name in Start; child index n is the model for carManager.vehicles[n].
    /// </summary>
    private GameObject cars;
    public GameObject carPricePanel, buyPanel, winPanel;
    /// <summary>
    /// currentCar mirrors the "currentCar" pref in memory; prevCarId is the child that is showing
    /// now, so the next step can hide it.
    /// </summary>
    private int currentCar, prevCarId;
    public float rotationSpeed = 2.0f;
    public GameObject left, right;
    public Transform colors;
    /// <summary>
    /// Scratch entry set by SetDefaultColors to the color item that matches the car's stored
    /// colorId.
    /// </summary>
    private Transform tempCol;
    public Transform wheels;
    /// <summary>
    /// Scratch entry set by SetDefaultWheels to the wheel item that matches the car's stored
    /// wheelId.
    /// </summary>
    private Transform tempTire;
    public Transform upgrades;
    public VehicleManager carManager;
    public CarStatsManager carStatsManager;
    /// <summary>
    /// Only a successful BuyCar sets this to true, and each left or right step resets it; CancelBuy
    /// and ActivatePricePanel read it to decide whether the price panel comes back.
    /// </summary>
    private bool carBought;
    /// <summary>
    /// Passed to AdColony.ShowVideoAd when the rewarded video is requested.
    /// </summary>
    private string zoneId = "YOUR_ZONE_ID";

    void Awake()
    {
        // On first run both keys start at car 0.
        if (!PlayerPrefs.HasKey("currentCar"))
        {
            PlayerPrefs.SetInt("currentCar", 0);
            PlayerPrefs.SetInt("selectedCar", 0);
        }
        // Both indices start from the last owned selection, and "currentCar" is overwritten with
        // it, so a car that was browsed but not bought is not shown on return.
        prevCarId = PlayerPrefs.GetInt("selectedCar");
        currentCar = PlayerPrefs.GetInt("selectedCar");
        PlayerPrefs.SetInt("currentCar", currentCar);
    }

    /// <summary>
    /// Callback from the ad library; when ad_shown is false nothing changes.
    /// </summary>
    private void OnVideoFinished(bool ad_shown)
    {
        if (ad_shown)
        {
            PlayerPrefs.SetInt("totalMoney", PlayerPrefs.GetInt("totalMoney") + 250);
            // CancelBuy refreshes the money label to the new total, closes the confirm panel and
            // brings back the price panel, because carBought is still false here.
            CancelBuy();
            switch (PlayerPrefs.GetString("lang"))
            {
                case "tr":
                    ShowWinPanel("TEBRİKLER, 250 PARA KAZANDINIZ.");
                    break;
                default:
                    ShowWinPanel("CONGRATULATIONS, YOU WON 250 MONEY.");
                    break;
            }
        }
    }

    /// <summary>
    /// Awake has already set currentCar, so the vehicle lookups here use the selected car.
    /// </summary>
    void Start()
    {
        OpenColorsPage();
        cars = GameObject.Find("Cylinder");
        // Only the selected model is activated here; prevCarId already points at it, so the first
        // step hides it.
        cars.transform.GetChild(PlayerPrefs.GetInt("selectedCar")).gameObject.SetActive(true);
        // Textured cars have no color choice: the upgrades page opens instead, and the color list
        // and color tab are disabled.
        if (!carManager.vehicles[currentCar].Textured)
        {
            SetDefaultColors();
        }
        else
        {
            OpenUpgradesPage();
            colors.parent.gameObject.SetActive(false);
            colors.parent.parent.gameObject.GetComponent<Button>().interactable = false;
        }
        SetDefaultWheels();
        carStatsManager.SetSliderSettings();
    }

    void Update()
    {
        // Polled every frame: index 0 disables only Left, the last child index disables only
        // Right, and any other index enables both.
        if (PlayerPrefs.GetInt("currentCar") == 0)
        {
            left.GetComponent<Button>().interactable = false;
        }
        else if (PlayerPrefs.GetInt("currentCar") == cars.transform.childCount - 1)
        {
            right.GetComponent<Button>().interactable = false;
        }
        else
        {
            left.GetComponent<Button>().interactable = true;
            right.GetComponent<Button>().interactable = true;
        }
    }

    public void OnRightClick()
    {
        // The index is not clamped here; Update disables Right once the last child is reached.
        currentCar++;
        carBought = false;
        // Each step adds a new Buy listener, so clearing the old ones first keeps one click to one
        // PromptToBuyCar.
        carPricePanel.transform.Find("BuyBtn").GetComponent<Button>().onClick.RemoveAllListeners();
        PlayerPrefs.SetInt("currentCar", currentCar);
        cars.transform.GetChild(prevCarId).gameObject.SetActive(false);
        cars.transform.GetChild(PlayerPrefs.GetInt("currentCar")).gameObject.SetActive(true);
        prevCarId = currentCar;
        carStatsManager.SetSliderSettings();
        // A positive Price means locked, and BuyCar sets it to 0. A locked car shows its price,
        // hides the customization tabs and disables Play, and "selectedCar" stays on the last
        // owned car.
        if (carManager.vehicles[PlayerPrefs.GetInt("currentCar")].Price > 0)
        {
            carPricePanel.transform.Find("Image/Text").GetComponent<Text>().text = carManager.vehicles[PlayerPrefs.GetInt("currentCar")].Price.ToString();
            carPricePanel.SetActive(true);
            switch (PlayerPrefs.GetString("lang"))
            {
                case "tr":
                    // The lambda reads the pref when clicked, so the message uses the price of the
                    // car shown at that moment.
                    carPricePanel.transform.Find("BuyBtn").GetComponent<Button>().onClick.AddListener(() => PromptToBuyCar("BU ARACI " + carManager.vehicles[PlayerPrefs.GetInt("currentCar")].Price + " PARAYA AÇMAK İSTİYOR MUSUNUZ?"));
                    break;
                default:
                    carPricePanel.transform.Find("BuyBtn").GetComponent<Button>().onClick.AddListener(() => PromptToBuyCar("DO YOU WANT TO UNLOCK THIS CAR FOR " + carManager.vehicles[PlayerPrefs.GetInt("currentCar")].Price + "?"));
                    break;
            }
            colors.parent.parent.gameObject.SetActive(false);
            wheels.parent.parent.gameObject.SetActive(false);
            upgrades.parent.parent.gameObject.SetActive(false);
            GameObject.FindGameObjectWithTag("PlayBtn").GetComponent<Button>().interactable = false;
        }
        else
        {
            // An unlocked car becomes the selection as soon as it is shown.
            PlayerPrefs.SetInt("selectedCar", currentCar);
            carPricePanel.SetActive(false);
            colors.parent.parent.gameObject.SetActive(true);
            wheels.parent.parent.gameObject.SetActive(true);
            upgrades.parent.parent.gameObject.SetActive(true);
            GameObject.FindGameObjectWithTag("PlayBtn").GetComponent<Button>().interactable = true;
            SetDefaultWheels();
            SetDefaultUpgrades();
            if (!carManager.vehicles[currentCar].Textured)
            {
                colors.parent.parent.gameObject.GetComponent<Button>().interactable = true;
                SetDefaultColors();
            }
            else
            {
                colors.parent.gameObject.SetActive(false);
                colors.parent.parent.gameObject.GetComponent<Button>().interactable = false;
            }
        }
    }

    /// <summary>
    /// Mirrors OnRightClick with a decrement; Update disables Left at index 0.
    /// </summary>
    public void OnLeftClick()
    {
        carBought = false;
        currentCar--;
        carPricePanel.transform.Find("BuyBtn").GetComponent<Button>().onClick.RemoveAllListeners();
        PlayerPrefs.SetInt("currentCar", currentCar);
        cars.transform.GetChild(prevCarId).gameObject.SetActive(false);
        cars.transform.GetChild(PlayerPrefs.GetInt("currentCar")).gameObject.SetActive(true);
        prevCarId = currentCar;
        carStatsManager.SetSliderSettings();
        if (carManager.vehicles[PlayerPrefs.GetInt("currentCar")].Price > 0)
        {
            carPricePanel.transform.Find("Image/Text").GetComponent<Text>().text = carManager.vehicles[PlayerPrefs.GetInt("currentCar")].Price.ToString();
            carPricePanel.SetActive(true);
            switch (PlayerPrefs.GetString("lang"))
            {
                case "tr":
                    carPricePanel.transform.Find("BuyBtn").GetComponent<Button>().onClick.AddListener(() => PromptToBuyCar("BU ARACI " + carManager.vehicles[PlayerPrefs.GetInt("currentCar")].Price + " PARAYA AÇMAK İSTİYOR MUSUNUZ?"));
                    break;
                default:
                    carPricePanel.transform.Find("BuyBtn").GetComponent<Button>().onClick.AddListener(() => PromptToBuyCar("DO YOU WANT TO UNLOCK THIS CAR FOR " + carManager.vehicles[PlayerPrefs.GetInt("currentCar")].Price + "?"));
                    break;
            }
            colors.parent.parent.gameObject.SetActive(false);
            wheels.parent.parent.gameObject.SetActive(false);
            upgrades.parent.parent.gameObject.SetActive(false);
            GameObject.FindGameObjectWithTag("PlayBtn").GetComponent<Button>().interactable = false;
        }
        else
        {
            PlayerPrefs.SetInt("selectedCar", currentCar);
            carPricePanel.SetActive(false);
            colors.parent.parent.gameObject.SetActive(true);
            wheels.parent.parent.gameObject.SetActive(true);
            upgrades.parent.parent.gameObject.SetActive(true);
            GameObject.FindGameObjectWithTag("PlayBtn").GetComponent<Button>().interactable = true;
            SetDefaultWheels();
            SetDefaultUpgrades();
            if (!carManager.vehicles[currentCar].Textured)
            {
                colors.parent.parent.gameObject.GetComponent<Button>().interactable = true;
                SetDefaultColors();
            }
            else
            {
                colors.parent.gameObject.SetActive(false);
                colors.parent.parent.gameObject.GetComponent<Button>().interactable = false;
            }
        }
    }

    /// <summary>
    /// CancelBuy clears only the Yes listeners, so the No listeners are removed here before the
    /// new one is added.
    /// </summary>
    private void PromptToBuyCar(string text)
    {
        // The price panel is hidden while the confirm panel is up; CancelBuy or ActivatePricePanel
        // later decides whether it returns.
        carPricePanel.SetActive(false);
        buyPanel.SetActive(true);
        buyPanel.transform.Find("Image/Text").GetComponent<Text>().text = text;
        buyPanel.transform.Find("YesBtn").GetComponent<Button>().onClick.AddListener(() => BuyCar());
        buyPanel.transform.Find("NoBtn").GetComponent<Button>().onClick.RemoveAllListeners();
        buyPanel.transform.Find("NoBtn").GetComponent<Button>().onClick.AddListener(() => CancelBuy());
    }

    /// <summary>
    /// Example: Price 500 and totalMoney 600 gives a new total of 100 and Price 0. Price 500 and
    /// totalMoney 400 leads to the video offer instead.
    /// </summary>
    private void BuyCar()
    {
        if (carManager.vehicles[PlayerPrefs.GetInt("currentCar")].Price <= PlayerPrefs.GetInt("totalMoney"))
        {
            // The "Car{n}Price" pref set to 0 stores the unlock, and zeroing the in-memory Price
            // makes later steps treat this car as owned.
            PlayerPrefs.SetInt("Car" + PlayerPrefs.GetInt("currentCar") + "Price", 0);
            PlayerPrefs.SetInt("totalMoney", PlayerPrefs.GetInt("totalMoney") - carManager.vehicles[PlayerPrefs.GetInt("currentCar")].Price);
            carManager.vehicles[PlayerPrefs.GetInt("currentCar")].Price = 0; PlayerPrefs.SetInt("selectedCar", currentCar);
            
            colors.parent.parent.gameObject.SetActive(true);
            wheels.parent.parent.gameObject.SetActive(true);
            upgrades.parent.parent.gameObject.SetActive(true);
            GameObject.FindGameObjectWithTag("PlayBtn").GetComponent<Button>().interactable = true;
            SetDefaultWheels();
            SetDefaultUpgrades();
            if (!carManager.vehicles[currentCar].Textured)
            {
                colors.parent.parent.gameObject.GetComponent<Button>().interactable = true;
                SetDefaultColors();
            }
            else
            {
                colors.parent.gameObject.SetActive(false);
                colors.parent.parent.gameObject.GetComponent<Button>().interactable = false;
            }
            // carBought must be true before CancelBuy, so that CancelBuy hides the price panel
            // instead of showing it again.
            carBought = true;
            CancelBuy();
            switch (PlayerPrefs.GetString("lang"))
            {
                case "tr":
                    ShowWinPanel("TEBRİKLER, ARABAYI AÇTINIZ.");
                    break;
                default:
                    ShowWinPanel("CONGRATULATIONS, YOU UNLOCKED THE CAR.");
                    break;
            }
        }
        else
        {
            switch (PlayerPrefs.GetString("lang"))
            {
                case "tr":
                    PromptToAdClick("BU ARACI AÇTIRMAK İÇİN YETERLİ MİKTARDA PARA YOK. SPONSOR VİDEOYU İZLEYEREK 250 PARA KAZANMAK İSTER MİSİNİZ?");
                    break;
                default:
                    PromptToAdClick("YOU DO NOT HAVE ENOUGH MONEY TO UNLOCK THIS CAR. WOULD YOU LIKE TO WATCH A SPONSORED VIDEO AND WIN 250 MONEY?");
                    break;
            }
        }
    }

    /// <summary>
    /// The confirm panel stays open with a new message; only the Yes action changes to the video,
    /// and No still runs CancelBuy.
    /// </summary>
    private void PromptToAdClick(string text)
    {
        buyPanel.transform.Find("YesBtn").GetComponent<Button>().onClick.RemoveAllListeners();
        buyPanel.transform.Find("Image/Text").GetComponent<Text>().text = text;
        buyPanel.transform.Find("YesBtn").GetComponent<Button>().onClick.AddListener(() => ShowVideoAds());
    }

    void ShowVideoAds()
    {
        // The callback is assigned again before each show, so the reward reaches OnVideoFinished
        // on this instance.
        AdColony.OnVideoFinished = OnVideoFinished;
        AdColony.ShowVideoAd(zoneId);
    }

    /// <summary>
    /// Shared close path for the No button, for a completed purchase and for the video reward.
    /// </summary>
    private void CancelBuy()
    {
        RefreshTotalMoney();
        buyPanel.transform.Find("YesBtn").GetComponent<Button>().onClick.RemoveAllListeners();
        buyPanel.SetActive(false);
        if (!carBought)
        {
            carPricePanel.SetActive(true);
        }
        else
        {
            carPricePanel.SetActive(false);
        }
    }

    /// <summary>
    /// The old YesBtn listener is removed first, so one click runs ActivatePricePanel once.
    /// </summary>
    void ShowWinPanel(string text)
    {
        winPanel.transform.Find("Image/Text").GetComponent<Text>().text = text;
        winPanel.SetActive(true);
        winPanel.transform.Find("YesBtn").GetComponent<Button>().onClick.RemoveAllListeners();
        winPanel.transform.Find("YesBtn").GetComponent<Button>().onClick.AddListener(() => ActivatePricePanel());
    }

    /// <summary>
    /// Closes the win panel and shows the price panel again only when the current car is still
    /// locked.
    /// </summary>
    void ActivatePricePanel()
    {
        if (!carBought)
        {
            carPricePanel.SetActive(true);
        }
        else
        {
            carPricePanel.SetActive(false);
        }
        winPanel.SetActive(false);
    }

    void RefreshTotalMoney()
    {
        // The label is looked up by object name on each call.
        GameObject.Find("TotalMoney").GetComponent<Text>().text = PlayerPrefs.GetInt("totalMoney").ToString();
    }


    /// <summary>
    /// Works only when an active object tagged "ColorBorder" exists. It moves the border under the
    /// first color entry whose colorId matches the car's stored Colors, applies that color to the
    /// car and refreshes every entry. If no entry matches, tempCol keeps whatever entry an earlier
    /// call left.
    /// </summary>
    public void SetDefaultColors()
    {
        if (GameObject.FindGameObjectWithTag("ColorBorder") != null)
        {
            foreach (Transform child in colors)
            {
                if (child.gameObject.GetComponent<ColorPick>().colorId == carManager.vehicles[PlayerPrefs.GetInt("currentCar")].Colors.colorId)
                {
                    tempCol = child;
                    break;
                }
            }
            GameObject.FindGameObjectWithTag("ColorBorder").transform.parent = tempCol;
            // After reparenting, the border object is found as the child named "Border", and a
            // zero local position centers it on the chosen entry.
            tempCol.Find("Border").localPosition = new Vector3(0f, 0f, 0f);
            carManager.vehicles[PlayerPrefs.GetInt("currentCar")].Colors = tempCol.GetComponent<ColorPick>();
            carManager.vehicles[PlayerPrefs.GetInt("currentCar")].SetCarColor(tempCol.GetComponent<ColorPick>());

            foreach (Transform child in colors)
            {
                child.gameObject.GetComponent<ColorPick>().RefreshColor();
            }
        }
    }

    /// <summary>
    /// Same steps as SetDefaultColors, but for the "WheelBorder" tag, wheelId and the wheel list.
    /// </summary>
    void SetDefaultWheels()
    {
        if (GameObject.FindGameObjectWithTag("WheelBorder") != null)
        {
            foreach (Transform child in wheels)
            {
                if (child.gameObject.GetComponent<wheel>().wheelId == carManager.vehicles[PlayerPrefs.GetInt("currentCar")].Wheels.wheelId)
                {
                    tempTire = child;
                    break;
                }
            }
            GameObject.FindGameObjectWithTag("WheelBorder").transform.parent = tempTire;
            tempTire.Find("Border").localPosition = new Vector3(0f, 0f, 0f);
            carManager.vehicles[PlayerPrefs.GetInt("currentCar")].Wheels = tempTire.GetComponent<wheel>();
            carManager.vehicles[PlayerPrefs.GetInt("currentCar")].SetCarWheel(tempTire.GetComponent<wheel>());

            foreach (Transform child in wheels)
            {
                child.gameObject.GetComponent<wheel>().RefresWheel();
            }
        }
    }

    void SetDefaultUpgrades()
    {
        // Each upgrade entry redraws itself; no border or stored choice is involved.
        foreach (Transform child in upgrades)
        {
            child.gameObject.GetComponent<Upgrade>().RefreshUpgrades();
        }
    }

    public void OnStartClick()
    {
        PlayerPrefs.SetInt("selectedCar", currentCar);
        // The integer Random.Range excludes its upper bound, so this loads a scene with a build
        // index from 2 to 11.
        Application.LoadLevel(Random.Range(2, 12));
    }

    public void OnTiresClick()
    {
        // Each car remembers its last tab in "Car{n}Page": 0 for colors, 1 for wheels, 2 for
        // upgrades. The same choice is also set on the vehicle's CarPg.
        PlayerPrefs.SetInt("Car" + PlayerPrefs.GetInt("currentCar") + "Page", 1);
        OpenTiresPage();
        carManager.vehicles[PlayerPrefs.GetInt("currentCar")].CarPg = Vehicle.CarPage.onWheelPage;
        SetDefaultWheels();
        carStatsManager.SetSliderSettings();
    }

    public void OnColorsClick()
    {
        PlayerPrefs.SetInt("Car" + PlayerPrefs.GetInt("currentCar") + "Page", 0);
        OpenColorsPage();
        carManager.vehicles[PlayerPrefs.GetInt("currentCar")].CarPg = Vehicle.CarPage.onColorPage;
        SetDefaultColors();
        carStatsManager.SetSliderSettings();
    }

    public void OnUpgradesClick()
    {
        PlayerPrefs.SetInt("Car" + PlayerPrefs.GetInt("currentCar") + "Page", 2);
        OpenUpgradesPage();
        carManager.vehicles[PlayerPrefs.GetInt("currentCar")].CarPg = Vehicle.CarPage.onUpgradePage;
        print("Current car is " + PlayerPrefs.GetInt("currentCar"));
        SetDefaultUpgrades();
        carStatsManager.SetSliderSettings();
    }

    void OpenTiresPage()
    {
        wheels.parent.gameObject.SetActive(true);
        colors.parent.gameObject.SetActive(false);
        upgrades.parent.gameObject.SetActive(false);
        wheels.parent.parent.GetComponent<Button>().interactable = false;
        // The color tab is enabled again only for non-textured cars, so a textured car's color tab
        // stays disabled.
        if (!carManager.vehicles[currentCar].Textured)
        {
            colors.parent.parent.GetComponent<Button>().interactable = true;
        }
        upgrades.parent.parent.GetComponent<Button>().interactable = true;
    }

    void OpenColorsPage()
    {
        // Textured is not checked here; Start calls this first and then switches to the upgrades
        // page for textured cars.
        wheels.parent.gameObject.SetActive(false);
        colors.parent.gameObject.SetActive(true);
        upgrades.parent.gameObject.SetActive(false);
        wheels.parent.parent.GetComponent<Button>().interactable = true;
        colors.parent.parent.GetComponent<Button>().interactable = false;
        upgrades.parent.parent.GetComponent<Button>().interactable = true;
    }

    void OpenUpgradesPage()
    {
        wheels.parent.gameObject.SetActive(false);
        colors.parent.gameObject.SetActive(false);
        upgrades.parent.gameObject.SetActive(true);
        wheels.parent.parent.GetComponent<Button>().interactable = true;
        // Same guard as in OpenTiresPage: leaving the upgrades page never enables the color tab
        // for a textured car.
        if (!carManager.vehicles[currentCar].Textured)
        {
            colors.parent.parent.GetComponent<Button>().interactable = true;
        }
        upgrades.parent.parent.GetComponent<Button>().interactable = false;
    }
}
