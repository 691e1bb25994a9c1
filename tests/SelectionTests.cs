/*
 * Covers level selection, the store where the truck colour is picked, the loading scene and the
 * unlock and purchase flows, with the same Load and Run step scripts as the menu tests.
 * Preferences written with Set mark what has been unlocked or bought, and each test checks lock
 * images, panels and buttons, the scene reached and the ordered names in Calls. Several tests are
 * split into parts with Fresh, which also empties Calls, as the Shipin-only assertion after one
 * shows.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SelectionTests : GameTest
{
    [Fact]
    public void LevelSelectionOpensTheStoreForOpenLevelsAndLocksTheOthers()
    {
        // With only level 3 unlocked, lock image 0 stays shown and lock image 1 is hidden, and
        // picking locked level 2 shows lockpanel in place of the scroll view.
        Set("level3 unlock", 1);
        Load("levelselection", "wait 0.1", "call levelselection.levelselect 2");
        Assert.True(Get<levelselection>().lockimges[0].activeSelf);
        Assert.False(Get<levelselection>().lockimges[1].activeSelf);
        Assert.True(Shown("lockpanel"));
        Assert.False(Shown("scrolling"));
        // The lock panel goes away on its own within 1.1 seconds and the scroll view returns.
        Run("wait 1.1");
        Assert.False(Shown("lockpanel"));
        Assert.True(Shown("scrolling"));
        // An open level goes to the store, saves its number in levels and sets its own cars flag,
        // here level3 cars, leaving level1 cars at 0.
        Run("call levelselection.levelselect 3", "wait 0.02");
        Assert.Equal("store", Scene);
        Assert.Equal(3, Pref("levels"));
        Assert.Equal(1, Pref("level3 cars"));
        Assert.Equal(0, Pref("level1 cars"));
        Load("levelselection", "wait 0.1", "call levelselection.backtomenu", "wait 0.02");
        Assert.Equal("Mainmenu", Scene);
        // Across the whole test ShowAD is the single recorded call; the trip to the store adds
        // none.
        Assert.Equal(new[] { "ShowAD" }, Calls);
    }

    [Fact]
    public void LevelSelectionBranches()
    {
        // With isHeiBao set, picking locked level 4 records UnLockLevel instead of showing
        // lockpanel, and level 1 still opens the store.
        Set("isHeiBao", 1);
        Load("levelselection", "wait 0.1", "call levelselection.levelselect 4", "call levelselection.Chaping");
        Assert.False(Shown("lockpanel"));
        Assert.Equal(new[] { "UnLockLevel", "Chaping" }, Calls);
        Run("call levelselection.levelselect 1", "wait 0.02");
        Assert.Equal("store", Scene);
        Fresh();
        // The two clicks and the gift button call record only Shipin, and GuankaYes ends up shown.
        Load("levelselection", "wait 0.1", "click levelselection.SP", "click levelselection.nextButton", "call levelselection.Gift_Buy_obj_btn");
        Assert.Equal(new[] { "Shipin" }, Calls);
        Assert.True(Shown("GuankaYes"));
        Obj("levelselection").SendMessage("Gift_Buy_CallBack", "1");
        Assert.False(Shown("Gift_Buy_obj"));
        // The lower-case gift_buy_CallBack is a separate message; answered with "0" it unlocks
        // level 8.
        Obj("levelselection").SendMessage("gift_buy_CallBack", "0");
        Assert.Equal(1, Pref("level8 unlock"));
        // Guanka set while the scene runs is picked up within 0.02 seconds: Aaaaa and every lock
        // image hide, and VIPYes stays shown until Yes is set as well.
        Set("Guanka", 1);
        Run("wait 0.02");
        Assert.False(Shown("Aaaaa"));
        Assert.DoesNotContain(Get<levelselection>().lockimges, g => g.activeInHierarchy);
        Assert.True(Shown("VIPYes"));
        Set("Yes", 1);
        Run("wait 0.02");
        Assert.False(Shown("VIPYes"));
        Run("key Escape", "wait 0.02");
        Assert.Equal("Mainmenu", Scene);
        Fresh();
        // With both switches assigned before loading, gift_buy_obj shows and BuyBtn stays hidden.
        loadingbar.Hei = "2";
        loadingbar.Shang = "1";
        Load("levelselection", "wait 0.1");
        Assert.True(Shown("gift_buy_obj"));
        Assert.False(Shown("BuyBtn"));
        Fresh();
        // With Guanka set and level 6 completed, winning pauses time by the 1.1 second mark, and
        // nextlevel must restore timeScale to 1 as it returns to level selection.
        Set("Guanka", 1);
        Set("levels", 6);
        Set("level6 is completed", 1);
        Load("level", "wait 0.1", "call LevelManager.steering", "call missioncomplete.wingame", "wait 1.1");
        Assert.Equal(0, Time.timeScale);
        Run("call missioncomplete.nextlevel", "wait 0.04");
        Assert.Equal("levelselection", Scene);
        Assert.Equal(1, Time.timeScale);
        // Level 7 leads to the store, where after 4.6 seconds both Nextbtn and Selectbtn are up.
        Run("call levelselection.levelselect 7", "wait 4.6");
        Assert.True(Shown("Nextbtn") && Shown("Selectbtn"));
    }

    [Fact]
    public void StorePaintsTheTruckAndSelectLoadsTheLevel()
    {
        // At 4.4 seconds Nextbtn is still hidden and by 4.6 it is shown, so it appears between
        // those two times.
        Load("store", "wait 4.4");
        Assert.False(Shown("Nextbtn"));
        Run("wait 0.2", "call StoreControl.Nextbuttonpressed", "wait 0.02");
        Assert.True(Shown("Nextbtn"));
        // One press paints every material of Truck green and stops Truck2's animator, while
        // Selectbtn stays hidden until SelectColor_CallBack arrives.
        Assert.False(Obj("Truck2").GetComponent<Animator>().enabled);
        Assert.All(Obj("Truck").GetComponent<Renderer>().materials, m => Assert.Equal(Color.green, m.color));
        Assert.False(Shown("Selectbtn"));
        Obj("StoreControl").SendMessage("SelectColor_CallBack");
        Assert.True(Shown("Selectbtn"));
        Assert.False(Shown("LockButton") || Shown("VideoADButton"));
        // select saves colour 1 and the greentruck flag, then the store stays up past 1.4 seconds
        // and the level is loaded by 1.6.
        Run("call StoreControl.select", "wait 1.4");
        Assert.Equal(1, Pref("truckcolor"));
        Assert.Equal(1, Pref("greentruck"));
        Assert.Equal("store", Scene);
        Run("wait 0.2");
        Assert.Equal("level", Scene);
    }

    [Fact]
    public void SelectIsHiddenOnColoursOneToThreeUntilTheSkinIsBought()
    {
        Color[] colours = { Color.green, Color.yellow, Color.blue, Color.red };
        Load("store", "wait 4.6");
        // Eight presses cycle green, yellow, blue, red twice, with Cheshenpifu set before the
        // fifth press. Selectbtn is hidden on presses 0 to 2 and shown from press 3, red, onward,
        // so press >= 3 gives the expected state for all eight.
        for (int press = 0; press < 8; press++)
        {
            if (press == 4)
                Set("Cheshenpifu", 1);
            Run("call StoreControl.Nextbuttonpressed", "wait 0.02");
            Assert.Equal(colours[press % 4], Obj("Truck").GetComponent<Renderer>().materials[0].color);
            Assert.Equal(press >= 3, Shown("Selectbtn"));
        }
        Fresh();
        // select while Selectbtn is hidden saves nothing, so truckcolor stays absent; Yes at 1
        // then shows Selectbtn on the next press.
        Load("store", "wait 4.6", "call StoreControl.Nextbuttonpressed", "wait 0.02", "call StoreControl.select");
        Assert.False(PlayerPrefs.HasKey("truckcolor"));
        Set("Yes", 1);
        Run("call StoreControl.Nextbuttonpressed", "wait 0.02");
        Assert.True(Shown("Selectbtn"));
    }

    [Fact]
    public void StoreReturnsByBackAndEscapeAndHidesBuyingWithShang()
    {
        // Shang at "1" hides all three buying buttons; Escape and Backbtn both lead to
        // levelselection, and each records one ShowAD.
        loadingbar.Shang = "1";
        Load("store", "wait 0.1");
        Assert.False(Shown("LockButton") || Shown("VideoADButton") || Shown("BuyColorButton"));
        Run("key Escape", "wait 0.02");
        Assert.Equal("levelselection", Scene);
        Load("store", "wait 0.1", "call StoreControl.Backbtn", "wait 0.02");
        Assert.Equal("levelselection", Scene);
        Assert.Equal(new[] { "ShowAD", "ShowAD" }, Calls);
    }

    [Fact]
    public void LoadingMovesOnToTheLevel()
    {
        Load("Loading", "wait 0.02");
        Assert.Equal("level", Scene);
    }

    [Fact]
    public void UnlockBoardsHideOnceBoughtElseShowTheirCloseAfterThreeSeconds()
    {
        // Without Guanka the level board shows and its close button appears only after 3 seconds;
        // with Guanka, Cheshenpifu or ChangCamera set, the board in the matching scene stays
        // hidden. Each ClickButton records its own unlock call, in the order checked at the end.
        Load("levelselection", "wait 0.1");
        Assert.True(Shown("Board"));
        Assert.False(Shown("close"));
        Run("wait 3", "call ADLevel.ClickButton");
        Assert.True(Shown("close"));
        Set("Guanka", 1);
        Load("levelselection", "wait 0.1");
        Assert.False(Shown("Board"));
        Set("Cheshenpifu", 1);
        Load("store", "wait 0.1", "call ADSkin.ClickButton");
        Assert.False(Shown("Board"));
        Set("levels", 1);
        Load("level", "wait 0.1", "call ADCamera.ClickButton");
        Assert.True(Shown("Board"));
        Set("ChangCamera", 1);
        Load("level", "wait 0.1");
        Assert.False(Shown("Board"));
        Assert.Equal(new[] { "UnLockLevel", "UnLockSkin", "UnLockCamera" }, Calls);
    }

    [Fact]
    public void PurchasesGoToTheActivityWhichAnswersUnpaidAndTheBridgesStaySingle()
    {
        // Buy buttons on three scenes record their request names in order, and the answers must
        // leave Yes, Guanka and Cheshenpifu unsaved.
        Load("Mainmenu", "wait 0.1", "click xinchuang.button");
        Admanager ads = Get<Admanager>();
        VIPbuy bridge = Get<VIPbuy>();
        Run("call MainMenuScript.playbtn", "wait 0.1", "click xinchuang1.button", "call guanka.Guanka");
        xinchuang1 buyLevels = Get<xinchuang1>();
        Run("call levelselection.levelselect 1", "wait 0.1", "click xianchuang2.button", "call StoreControl.Backbtn", "wait 0.1", "click xinchuang1.button");
        Assert.Equal(new[] { "Yes", "GuankaYes", "VIP", "CheshenpifuYes", "ShowAD", "GuankaYes" }, Calls);
        // Searching inactive objects too, each of the three components found earlier must be the
        // only instance after the later scene changes.
        Assert.Same(ads, Object.FindObjectsOfType<Admanager>(true).Single());
        Assert.Same(bridge, Object.FindObjectsOfType<VIPbuy>(true).Single());
        Assert.Same(buyLevels, Object.FindObjectsOfType<xinchuang1>(true).Single());
        Assert.DoesNotContain(new[] { "Yes", "Guanka", "Cheshenpifu" }, PlayerPrefs.HasKey);
    }
}
