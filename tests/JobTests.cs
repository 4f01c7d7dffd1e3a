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
    public void CarSelectOpensOnTheSavedCarInTheSavedLanguage()
    {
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
}
