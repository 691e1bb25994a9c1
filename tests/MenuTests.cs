/*
 * Drives the menu-side scenes through scripted steps, then checks the scene reached, which objects
 * are shown, saved PlayerPrefs values and the names recorded in Calls. Each test starts a scene
 * with Load, whose extra arguments are steps such as waits, key presses, clicks and method calls,
 * and continues in the same session with Run. The loadingbar switches Hei and Shang are assigned
 * before the scene or call that reads them, and Set writes a preference before the following Load
 * so the scene sees it from the start.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void SplashLoadsTheMainMenuAfterTwoSeconds()
    {
        // 1.9 seconds is just under the two-second delay, so the scene must still be splash; the
        // next 0.2 seconds bring the total to 2.1, past it.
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

    [Fact]
    public void SettingsPanelOpensAndClosesAndShowsTheGiftOnlyWithTheAdSwitches()
    {
        // quitbtn runs first, so the assertion below also shows that opening settings hides the
        // quit dialog that quitbtn opened.
        Load("Mainmenu", "wait 0.1", "call MainMenuScript.quitbtn", "call MainMenuScript.setting");
        Assert.True(Shown("settingpanel"));
        Assert.False(Shown("menupanel") || Shown("quitdialog") || Shown("Gift_Begin_obj"));
        Run("call MainMenuScript.settingpanelclosebtn");
        Assert.False(Shown("settingpanel"));
        Assert.True(Shown("menupanel"));
        // With these two switch values the next setting call shows Gift_Begin_obj, which the first
        // call, made before they were assigned in this test, did not.
        loadingbar.Hei = "2";
        loadingbar.Shang = "1";
        Run("call MainMenuScript.setting");
        Assert.True(Shown("Gift_Begin_obj"));
    }

    [Fact]
    public void SoundToggleIsSavedAndHonouredByTheMenuAndTheLevel()
    {
        // One click turns sound off: the preference and the listener volume both become 0 while
        // the menu's own AudioSource keeps playing, so muting goes through the global volume
        // rather than stopping the clip.
        Load("Mainmenu", "wait 0.1", "click MainMenuScript.soundOnOffToggle");
        Assert.Equal(0, Pref("soundOnOff"));
        Assert.Equal(0, AudioListener.volume);
        Assert.True(Get<MainMenuScript>().GetComponent<AudioSource>().isPlaying);
        Run("click MainMenuScript.soundOnOffToggle");
        Assert.Equal(1, Pref("soundOnOff"));
        Assert.Equal(1, AudioListener.volume);
        // A third click leaves the saved value at 0, and the volume is forced back to 1, so the
        // reload below can only show 0 if the scene applies the saved preference itself.
        Run("click MainMenuScript.soundOnOffToggle");
        AudioListener.volume = 1;
        Load("Mainmenu", "wait 0.1");
        Assert.Equal(0, AudioListener.volume);
        Assert.False(Get<Toggle>().isOn);
        AudioListener.volume = 1;
        // The level scene is loaded with a chosen level and must apply the same saved value on
        // load.
        Set("levels", 1);
        Load("level", "wait 0.1");
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void QuitDialogOpensAndClosesByEscapeAndButtonsAndQuitEndsTheGame()
    {
        // Escape toggles the dialog: the first press opens it and hides the menu panel, the second
        // closes it and brings the panel back.
        Load("Mainmenu", "wait 0.1", "key Escape", "wait 0.02");
        Assert.True(Shown("quitdialog"));
        Assert.False(Shown("menupanel"));
        Run("key Escape", "wait 0.02");
        Assert.False(Shown("quitdialog"));
        Assert.True(Shown("menupanel"));
        Run("call MainMenuScript.quitbtn", "call MainMenuScript.noquit");
        Assert.False(Shown("quitdialog"));
        Run("call MainMenuScript.quit");
        // Quitting is checked through the EngineHost.quit flag becoming true.
        Assert.True(EngineHost.quit);
    }

    [Fact]
    public void ShareMoreGamesAndExitReachTheirServices()
    {
        Load("Mainmenu", "wait 0.1", "call MainMenuScript.shareURL", "call MainMenuScript.MoreGame", "call MainMenuScript.ExitGame");
        Assert.Equal(new[] { "https://play.google.com/store/apps/details?id=com.example.truckgame" }, SocialNetworks.shared);
        // Only the two native calls are recorded, in call order; the share shows up in
        // SocialNetworks.shared instead.
        Assert.Equal(new[] { "MoreGame", "U3DToAndroidExit" }, Calls);
    }

    [Fact]
    public void EachPromotionCallbackLoadsTheNextImage()
    {
        // Two files in a fresh folder hold one byte each, 0 and 1, so the raw data of the loaded
        // texture tells which file was shown.
        string folder = Directory.CreateTempSubdirectory().FullName;
        string[] images = Enumerable.Range(0, 2).Select(i => Path.Combine(folder, i + ".png")).ToArray();
        for (int i = 0; i < images.Length; i++)
            File.WriteAllBytes(images[i], new byte[] { (byte)i });
        Load("Mainmenu", "wait 0.1");
        // Each callback gets both paths joined by '|' and should load the next one in turn,
        // wrapping from the last back to the first: 0, then 1, then 0.
        foreach (int expected in new[] { 0, 1, 0 })
        {
            Obj("MainMenuScript").SendMessage("NeiTui_CallBack", string.Join("|", images));
            Run("wait 0.02");
            Assert.Equal(new[] { (byte)expected }, ((Texture2D)Get<RawImage>().texture).GetRawTextureData());
        }
        // A single image, and a callback before the last download ended: the next callback still loads it.
        Obj("MainMenuScript").SendMessage("NeiTui_CallBack", images[0]);
        Obj("MainMenuScript").SendMessage("NeiTui_CallBack", images[0]);
        Run("wait 0.02");
        // The texture from the completed load is kept, so the third callback must replace it with
        // a new object even though the path is the same.
        Texture shown = Get<RawImage>().texture;
        Obj("MainMenuScript").SendMessage("NeiTui_CallBack", images[0]);
        Run("wait 0.02");
        Assert.NotSame(shown, Get<RawImage>().texture);
    }

    [Fact]
    public void MenuHidesVipOnceBoughtShowsThreePanelAndGiftCallbacks()
    {
        // Yes at 1 before loading makes the menu hide VIPButton and VVVV, and the two switches
        // make setting show ThreePanel.
        loadingbar.Hei = "2";
        loadingbar.Shang = "1";
        Set("Yes", 1);
        Load("Mainmenu", "wait 0.1", "call MainMenuScript.setting");
        Assert.True(Shown("ThreePanel"));
        Assert.False(Shown("VIPButton") || Shown("VVVV"));
        // An answer of "1" closes the gift without unlocking anything, checked on level5; the
        // answer "0" below closes it and unlocks levels 1 to 8.
        Obj("MainMenuScript").SendMessage("Gift_Begin_CallBack", "1");
        Assert.False(Shown("Gift_Begin_obj"));
        Assert.Equal(0, Pref("level5 unlock"));
        Run("call MainMenuScript.setting");
        Obj("MainMenuScript").SendMessage("Gift_Begin_CallBack", "0");
        Assert.False(Shown("Gift_Begin_obj"));
        Assert.All(Enumerable.Range(1, 8), n => Assert.Equal(1, Pref("level" + n + " unlock")));
        // Gift_Begin_Close is the third way tested to hide the panel after setting reopens it.
        Run("call MainMenuScript.setting", "call MainMenuScript.Gift_Begin_Close");
        Assert.False(Shown("Gift_Begin_obj"));
    }

    [Fact]
    public void SmallButtonsShowAndHideByTheAdSwitches()
    {
        // With no preferences set, HeiBaoHide is shown and BaiBaoHide hidden; isHeiBao at 1 swaps
        // the two.
        Load("Mainmenu", "wait 0.1");
        Assert.False(Shown("BaiBaoHide"));
        Assert.True(Shown("HeiBaoHide"));
        loadingbar.Hei = "2";
        loadingbar.Shang = "1";
        Run("call OnClick.OnBtnClick");
        Assert.True(Shown("Gift_Begin_obj"));
        // After Hei becomes "0", another OnBtnClick followed by CloseClick must leave both the
        // gift object and CloseBtn hidden.
        loadingbar.Hei = "0";
        Run("call OnClick.OnBtnClick", "call CloseBtn.CloseClick");
        Assert.False(Shown("Gift_Begin_obj") || Shown("CloseBtn"));
        // Fresh resets the session so the second half starts without the earlier state.
        Fresh();
        Set("isHeiBao", 1);
        Load("Mainmenu", "wait 0.1");
        Assert.True(Shown("BaiBaoHide"));
        Assert.False(Shown("HeiBaoHide"));
    }

    [Fact]
    public void ScoreBoardOpensOnceOnFirstEnterAndShowsTheVideoScore()
    {
        // FirstEnter at 1 opens the board on the first load; the second load in the same session
        // must keep it closed.
        Set("FirstEnter", 1);
        Load("Mainmenu", "wait 0.1");
        Assert.True(Shown("Board"));
        Assert.Equal("0 分", Obj("score").GetComponent<Text>().text);
        Load("Mainmenu", "wait 0.1");
        Assert.False(Shown("Board"));
        Set("PlayVideoScore", 1);
        // With PlayVideoScore at 1 the click records GetScore and the score text changes from the
        // value shown before.
        Load("Mainmenu", "wait 0.1", "call ADScore.ClickButton");
        Assert.Equal("200 分", Obj("score").GetComponent<Text>().text);
        Assert.Equal(new[] { "GetScore" }, Calls);
    }
}
