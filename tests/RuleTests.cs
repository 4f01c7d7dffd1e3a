/*
 * Xunit facts that drive the car select screen through the Game base helpers and check what it
 * shows and stores. The first five call Open(1), issue named clicks through Run, then read control
 * state, label text, PlayerPrefs values or the loaded Scene. PlayerPrefs keys totalMoney and lang
 * steer balance and language. The last fact reads the Sheet1 label table directly.
 */
using System.Collections.Generic;
using GoogleFu;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the car select jobs rest on, and the label table.
/// </summary>
public class RuleTests : Game
{
    [Fact]
    public void ArrowsAreDisabledAtEitherEnd()
    {
        Open(1);
        Assert.False(On("Left"));
        Assert.True(On("Right"));
        // Three Right clicks reach the last car, whose price label must read 1000.
        Run("click Right", "click Right", "click Right");
        Assert.False(On("Right"));
        Assert.Equal("1000", TextOf("PricePanel/Image/Text"));
        Run("click Left");
        Assert.True(On("Left"));
        Assert.True(On("Right"));
    }

    [Fact]
    public void AnExactBalanceBuys()
    {
        PlayerPrefs.SetInt("totalMoney", 500);
        Open(1);
        // Two Right clicks reach the car priced 500, so a balance of exactly 500 must still buy it
        // and leave 0.
        Run("click Right", "click Right", "click BuyBtn", "click YesBtn");
        Assert.Equal(0, PlayerPrefs.GetInt("totalMoney"));
        Assert.Equal(0, Car(2).Price);
        Assert.True(On("PlayBtn"));
    }

    [Fact]
    public void BuyPromptAndWinPanelSpeakTurkish()
    {
        PlayerPrefs.SetString("lang", "tr");
        Open(1);
        Run("click Right", "click Right", "click BuyBtn");
        Assert.Equal("BU ARACI 500 PARAYA AÇMAK İSTİYOR MUSUNUZ?", TextOf("BuyPanel/Image/Text"));
        Run("click YesBtn", "click YesBtn");
        Assert.Equal("TEBRİKLER, 250 PARA KAZANDINIZ.", TextOf("WinPanel/Image/Text"));
        // Refilling the balance lets the second purchase reach its own win message.
        PlayerPrefs.SetInt("totalMoney", 500);
        Run("click WinPanel/YesBtn", "click BuyBtn", "click YesBtn");
        Assert.Equal("TEBRİKLER, ARABAYI AÇTINIZ.", TextOf("WinPanel/Image/Text"));
    }

    [Fact]
    public void TexturedCarHasNoColoursPage()
    {
        Owned(1);
        Open(1);
        Assert.True(Shown("UpgradesPage"));
        Assert.False(Shown("ColorsPage"));
        Assert.False(On("ColorsTab"));
        // Leaving and returning to the car must not bring the colours page back.
        Run("click Left", "click Right");
        Assert.False(Shown("ColorsPage"));
        Assert.False(On("ColorsTab"));
    }

    [Fact]
    public void RacesAreScenesTwoToEleven()
    {
        HashSet<int> scenes = new HashSet<int>();
        // With 200 plays every race scene is very likely hit, and the exact set rules out any
        // scene outside 2 to 11.
        for (int i = 0; i < 200; i++)
        {
            Open(1);
            Run("click PlayBtn");
            scenes.Add(Scene);
        }
        Assert.Equal(new HashSet<int> { 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 }, scenes);
    }

    [Fact]
    public void LabelTableHasEightLanguagesAndEmptyRows()
    {
        Sheet1Row play = Sheet1.Instance.Rows[0];
        Assert.Equal("OYNA", play.GetStringData("tr"));
        Assert.Equal("JOGAR", play.GetStringData("pt"));
        // An unknown language code yields an empty string, and row 1 holds no text.
        Assert.Equal("", play.GetStringData("xx"));
        Assert.Equal("", Sheet1.Instance.Rows[1].GetStringData("en"));
        Assert.Equal(77, Sheet1.Instance.Rows.Count);
    }
}
