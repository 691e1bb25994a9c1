using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void SplashLoadsTheMainMenuAfterTwoSeconds()
    {
        Load("splash", "wait 1.9");
        Assert.Equal("splash", Scene);
        Run("wait 0.2");
        Assert.Equal("Mainmenu", Scene);
    }

    [Fact]
    public void PlayOpensLevelSelection()
    {
        Load("Mainmenu", "wait 0.1", "call MainMenuScript.playbtn", "wait 0.02");
        Assert.Equal("levelselection", Scene);
    }
}
