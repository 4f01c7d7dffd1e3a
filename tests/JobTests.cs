/*
 * Plays the example's screens the way a player would, then checks what each job leaves in
 * PlayerPrefs, the scene index and the shown objects. Most tests open a scene with Open, feed
 * commands through Run and read results back through the Game helpers. The last few build objects
 * straight with new GameObject and call their methods without loading any scene. The Game
 * constructor clears PlayerPrefs, so any saved value a test relies on is set before Open, and a
 * key it never sets reads back as 0 or an empty string.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job of the start screen, the car select screen, the race scenes and the public calls.
/// </summary>
public class JobTests : Game
{
    [Fact]
    public void StartScreenOpensWithSavedSettingsAndEnglishLabels()
    {
        // Saved before Open so the volume sliders can read them back while the screen is built.
        PlayerPrefs.SetFloat("musicVal", 0.25f);
        PlayerPrefs.SetFloat("soundVal", 0.75f);
        // Debug.Log writes to the console, which Open captures, so messages printed while the
        // scene is built end up in output.
        string output = Open(0);
        Assert.Contains("StartApp: AUTOMATIC banner added at TOP", output);
        Assert.Contains("Heyzap: started", output);
        // Nothing was saved under lang, so GetString would give an empty string; opening the
        // screen stored en.
        Assert.Equal("en", PlayerPrefs.GetString("lang"));
        Assert.All(At("Canvas").GetComponent<StartScreenLanguageSwitcher>().texts, text => Assert.NotEqual("", text.text));
        Assert.Equal(Color.red, At("EN/Text").GetComponent<Text>().color);
        Assert.Equal(0.25f, Value("MusicSlider"));
        Assert.Equal(0.75f, Value("SoundSlider"));
    }

    [Fact]
    public void LanguageButtonSavesItsCodeAndRelabels()
    {
        Open(0);
        // SettingsBtn comes first because EventSystem.Click ignores a button that is not active in
        // the hierarchy.
        Run("click SettingsBtn", "click DE");
        Assert.Equal("de", PlayerPrefs.GetString("lang"));
        Assert.Equal("SPIELEN", TextOf("PlayBtn/Text"));
        Assert.Equal(Color.red, At("DE/Text").GetComponent<Text>().color);
        // The Color32 converts implicitly to Color by dividing each byte by 255, e.g. 89 gives
        // about 0.349, so Assert.Equal compares two Colors field by field.
        Assert.Equal(new Color32(89, 107, 55, 255), At("EN/Text").GetComponent<Text>().color);
    }

    [Fact]
    public void SettingsPanelSetsQualityAndSavesVolumes()
    {
        Open(0);
        Run("click SettingsBtn", "click Quality3", "slide MusicSlider 0.4", "slide SoundSlider 0.6");
        // Quality3 gives level 2 here and Quality4 gives level 3 in the race scene, so each
        // button's number is one above the quality index.
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("musicVal"));
        Assert.Equal(0.6f, PlayerPrefs.GetFloat("soundVal"));
        Run("click BackBtn");
        Assert.False(Shown("SettingsPanel"));
    }

    [Fact]
    public void StartButtonLoadsCarSelect()
    {
        Open(0);
        Run("click PlayBtn");
        Assert.Equal(1, Scene);
    }

    [Fact]
    public void AnimatedStartSpinsWheelsAndLoadsAfterTheCarAnimation()
    {
        Open(0);
        // Wheel1's localRotation starts at Quaternion.identity, so any turn of the wheel makes it
        // differ.
        Assert.Contains("StartApp: banner removed at TOP", Run("click StartBtn", "wait 10"));
        Assert.Equal(0, Scene);
        Assert.NotEqual(Quaternion.identity, At("Wheel1").transform.localRotation);
        Run("wait 10");
        Assert.Equal(1, Scene);
    }

    [Fact]
    public void TestStartScreenPrintsProgressAndLoadsAfterTheCarAnimation()
    {
        Open(0);
        Assert.Contains("0.9", Run("click TestBtn", "wait 10"));
        Assert.Equal(0, Scene);
        Run("wait 10");
        Assert.Equal(1, Scene);
    }

    [Fact]
    public void EscapeQuitsWhenNoAdTakesIt()
    {
        Assert.Contains("StartApp: ad loaded", Open(0));
        // One frame runs first to show that frames alone do not quit. GetKeyUp is true only in the
        // frame after ReleaseKey, because Engine.Frame clears keysUp after Update.
        Run("wait 1");
        Assert.False(Engine.quit);
        Run("key escape");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void CarSelectOpensOnTheSavedCarInTheSavedLanguage()
    {
        // Owned marks car 3 bought and sets both selectedCar and currentCar to 3.
        Owned(3);
        PlayerPrefs.SetString("lang", "fr");
        Open(1);
        Assert.True(Shown("Car3"));
        Assert.False(Shown("Car0"));
        Assert.All(At("Canvas").GetComponent<CarSelectLanguageSwitcher>().texts, text => Assert.NotEqual("", text.text));
        Assert.Equal("JOUER", TextOf("PlayBtn/Text"));
        Assert.Equal("VERROUILLÉ", TextOf("RoadAndMode/Label0"));
        Assert.True(Shown("ColorsPage"));
        Assert.Equal(95f, Value("SpeedSlider"));
    }

    [Fact]
    public void BrowsingSelectsUnlockedCarsAndLocksOthers()
    {
        Open(1);
        Run("click Right");
        Assert.True(Shown("Car1"));
        Assert.False(Shown("Car0"));
        // The cleared prefs made car 0 the start. Moving right onto the unlocked car 1 saves 1.
        Assert.Equal(1, PlayerPrefs.GetInt("selectedCar"));
        Run("click Right");
        // Car 2 has no saved price of 0, so it counts as locked. Its price shows, the tabs hide,
        // PlayBtn is turned off and selectedCar stays 1.
        Assert.Equal("500", TextOf("PricePanel/Image/Text"));
        Assert.False(Shown("TiresTab"));
        Assert.False(On("PlayBtn"));
        Assert.Equal(1, PlayerPrefs.GetInt("selectedCar"));
        Run("click Left");
        Assert.False(Shown("PricePanel"));
        Assert.True(Shown("TiresTab"));
        Assert.True(On("PlayBtn"));
    }

    [Fact]
    public void BuyingUnlocksTheCarForGood()
    {
        PlayerPrefs.SetInt("totalMoney", 1000);
        Open(1);
        // With 1000 saved and a price of 500, buying leaves 1000 - 500 = 500.
        Run("click Right", "click Right", "click BuyBtn");
        Assert.Equal("DO YOU WANT TO UNLOCK THIS CAR FOR 500?", TextOf("BuyPanel/Image/Text"));
        Run("click NoBtn");
        Assert.True(Shown("PricePanel"));
        Run("click BuyBtn", "click YesBtn");
        Assert.Equal(500, PlayerPrefs.GetInt("totalMoney"));
        Assert.Equal(2, PlayerPrefs.GetInt("selectedCar"));
        Assert.Equal("CONGRATULATIONS, YOU UNLOCKED THE CAR.", TextOf("WinPanel/Image/Text"));
        // Opening the screen again builds it anew, but PlayerPrefs still hold the purchase.
        // Stepping away and back therefore lands on car 2 with no price panel.
        Open(1);
        Run("click Left", "click Right");
        Assert.False(Shown("PricePanel"));
        Assert.Equal(2, PlayerPrefs.GetInt("selectedCar"));
    }

    [Fact]
    public void SponsoredVideoPays250UntilTheCarCanBeBought()
    {
        // The cleared prefs leave totalMoney at 0, which is below the price of 500, so pressing
        // Yes on the purchase offers the video instead.
        Open(1);
        Run("click Right", "click Right", "click BuyBtn", "click YesBtn");
        Assert.Contains("SPONSORED VIDEO", TextOf("BuyPanel/Image/Text"));
        Run("click YesBtn");
        Assert.Equal(250, PlayerPrefs.GetInt("totalMoney"));
        Assert.Equal("250", TextOf("TotalMoney"));
        Assert.Equal("CONGRATULATIONS, YOU WON 250 MONEY.", TextOf("WinPanel/Image/Text"));
        Run("click WinPanel/YesBtn");
        Assert.True(Shown("PricePanel"));
        Assert.False(Shown("WinPanel"));
        // Trace: 250 is still below 500, so Buy then Yes offers the video again. Yes pays 250
        // more, giving 500. The win panel is closed, and Buy then Yes pays 500 - 500 = 0 and saves
        // the car's price as 0.
        Run("click BuyBtn", "click YesBtn", "click YesBtn", "click WinPanel/YesBtn", "click BuyBtn", "click YesBtn");
        Assert.Equal(0, PlayerPrefs.GetInt("Car2Price"));
        Assert.Equal(0, PlayerPrefs.GetInt("totalMoney"));
    }

    [Fact]
    public void TabsSwitchPagesAndSaveThePage()
    {
        Open(1);
        Run("click TiresTab");
        // Pages are saved per car under "Car" + index + "Page": colours 0, tires 1, upgrades 2.
        Assert.Equal(1, PlayerPrefs.GetInt("Car0Page"));
        Assert.Equal(Vehicle.CarPage.onWheelPage, Car(0).CarPg);
        Assert.True(Shown("TiresPage"));
        Assert.False(Shown("ColorsPage"));
        Run("click UpgradesTab");
        Assert.Equal(2, PlayerPrefs.GetInt("Car0Page"));
        Run("click ColorsTab");
        Assert.Equal(0, PlayerPrefs.GetInt("Car0Page"));
        Assert.Equal(Vehicle.CarPage.onColorPage, Car(0).CarPg);
    }

    [Fact]
    public void CarColourHoldsTheBorderAndTintsTheBody()
    {
        Owned(3);
        Open(1);
        Assert.NotNull(At("Blue/Border"));
        // The button for the colour the car already wears is turned off, while the other colours
        // stay pressable.
        Assert.False(On("Blue"));
        Assert.True(On("Red"));
        Assert.Equal(new Color(0f, 0f, 1f, 1f), Material("Car3/Body", 0).GetColor("_Color"));
    }

    [Fact]
    public void CarWheelHoldsTheBorderAndTexturesTheTires()
    {
        Owned(3);
        Open(1);
        Run("click TiresTab");
        Assert.False(On("Classic"));
        Assert.True(On("Sport"));
        Assert.Equal("ClassicTire", Material("Car3/Tire", 1).GetTexture("_DiffuseMap").name);
    }

    [Fact]
    public void UpgradesShowTheirPriceForTheShownCar()
    {
        // A saved upgrade price is shown as it is. A missing one is shown as 500 and written back,
        // as car 0's speed and car 1's steer prices show.
        PlayerPrefs.SetInt("Car0PriceForUpgrade1AndSteer", 750);
        Open(1);
        Run("click UpgradesTab");
        Assert.Equal("500", TextOf("SpeedUpgrade/Blue/Text"));
        Assert.Equal(500, PlayerPrefs.GetInt("Car0PriceForUpgrade0AndSpeed"));
        Assert.Equal("750", TextOf("SteerUpgrade/Blue/Text"));
        Run("click Right");
        Assert.Equal("500", TextOf("SteerUpgrade/Blue/Text"));
        Assert.Equal(500, PlayerPrefs.GetInt("Car1PriceForUpgrade1AndSteer"));
    }

    [Fact]
    public void PlayLoadsARaceWithTheShownCar()
    {
        Open(1);
        Run("click Right", "click PlayBtn");
        // A race is one of build indexes 2 to 11, and InRange includes both ends.
        Assert.InRange(Scene, 2, 11);
        Assert.Equal(1, PlayerPrefs.GetInt("selectedCar"));
    }

    [Fact]
    public void RaceSpawnsTheSelectedCar()
    {
        // Open(5) loads a race scene directly, and it spawns whichever car selectedCar names.
        PlayerPrefs.SetInt("selectedCar", 2);
        Open(5);
        Assert.True(Shown("Car2"));
        Assert.False(Shown("Car0"));
        Assert.Equal("Car2", At("Camera").GetComponent<EVP.VehicleCameraController>().target.gameObject.name);
        Assert.Equal("Car2", At("VehicleMenu").GetComponent<EVP.VehicleMenu1>().newVehicle.name);
    }

    [Fact]
    public void RaceSettingsSetQualityAndMusicVolume()
    {
        Open(4);
        Run("click SettingsBtn", "click Quality4", "slide MusicSlider 0.3", "slide SoundSlider 0.7");
        Assert.Equal(3, QualitySettings.GetQualityLevel());
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("musicVal"));
        Assert.Equal(0.3f, At("GameMusicBox").GetComponent<GameMusicBox>().audioMaxVol);
        Assert.Equal(0.3f, At("GameMusicBox").GetComponent<AudioSource>().volume);
        Assert.Equal(0.7f, PlayerPrefs.GetFloat("soundVal"));
        Run("click BackBtn");
        Assert.False(Shown("SettingsPanel"));
    }

    [Fact]
    public void DownstateButtonActsEveryFrameWhileHeld()
    {
        Open(4);
        // Console.WriteLine ends lines with Environment.NewLine, so each piece is trimmed to drop
        // a trailing carriage return before counting. Three held frames give three prints, and
        // after release none follow.
        Assert.Equal(3, Run("hold Gas 3").Split('\n').Count(line => line.Trim() == "asdf"));
        Assert.DoesNotContain("asdf", Run("wait 2"));
    }

    [Fact]
    public void ExplodeOffsetPosesBetweenInitialAndFinalClamped()
    {
        ExplodePart part = new GameObject("Part").AddComponent<ExplodePart>();
        part.InitialTransform = new ExplodePart.TransformParams { Position = new Vector3(0f, 0f, 0f), Rotation = Quaternion.identity, Scale = new Vector3(1f, 1f, 1f) };
        part.FinalTransform = new ExplodePart.TransformParams { Position = new Vector3(4f, 2f, 0f), Rotation = new Quaternion(0f, 1f, 0f, 0f), Scale = new Vector3(3f, 3f, 3f) };
        // Position and scale go halfway: (2,1,0) and (2,2,2). For the rotation the dot product of
        // identity and (0,1,0,0) is 0, so Slerp takes angle acos 0 = π/2 and weights sin(π/4)/1 ≈
        // 0.7071 for each, making y ≈ 0.7071.
        part.ApplyExplodeOffset(0.5f);
        Assert.Equal(new Vector3(2f, 1f, 0f), part.transform.localPosition);
        Assert.Equal(0.7071f, part.transform.localRotation.y, 3);
        Assert.Equal(new Vector3(2f, 2f, 2f), part.transform.localScale);
        // An offset above 1 lands on the final position, matching Vector3.Lerp, which clamps t to
        // 1.
        part.ApplyExplodeOffset(3f);
        Assert.Equal(new Vector3(4f, 2f, 0f), part.transform.localPosition);
    }

    [Fact]
    public void PieceTurnsInvisibleWhenTheEngineSaysSo()
    {
        PieceScript piece = new GameObject("Piece").AddComponent<PieceScript>();
        Assert.True(piece.isVisible);
        // Engine.Send finds a parameterless instance method by name, public or private, so a
        // non-public OnBecameInvisible is still called.
        piece.gameObject.SendMessage("OnBecameInvisible");
        Assert.False(piece.isVisible);
    }

    [Fact]
    public void SetCarInfoCopiesAndAppliesAnotherCar()
    {
        Open(1);
        // Car 3 is changed by hand first, so the copy can be seen to carry page and state across,
        // not just colour and wheel.
        Car(3).CarPg = Vehicle.CarPage.onUpgradePage;
        Car(3).CarSt = Vehicle.CarState.Selected;
        Car(0).SetCarInfo(Car(3));
        Assert.Equal(1, Car(0).Colors.colorId);
        Assert.Equal(Vehicle.CarPage.onUpgradePage, Car(0).CarPg);
        Assert.Equal(Vehicle.CarState.Selected, Car(0).CarSt);
        Assert.Equal(new Color(0f, 0f, 1f, 1f), Material("Car0/Body", 0).GetColor("_Color"));
        Assert.Equal("ClassicTire", Material("Car0/Tire", 1).GetTexture("_DiffuseMap").name);
    }
}
