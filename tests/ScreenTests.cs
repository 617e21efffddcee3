/*
 * Drives game scenes through Host with scripted waits, clicks, key and controller presses, then
 * checks the loaded level, the text Host.Screen reports and PlayerData. PlayerData.Instance is a
 * single shared object, so the tests that depend on saved values call ClearData before starting a
 * scene. The last two tests exercise PlayerData and the SELREVEX helpers directly, without a
 * scene.
 */
using GarreLio;
using GarreLio.MathHelper;
using UnityEngine;
using Xunit;

/// <summary>
/// The screens around the game, the saved player data and the helpers.
/// </summary>
public class ScreenTests
{
    [Fact]
    public void TheSplashLoadsTheGameAfterItsDelay()
    {
        Host.Start("splash");
        // Nine waits leave the splash loaded and the tenth reaches "scene", which pins the delay
        // between those two points.
        Host.Run("wait 9");
        Assert.Equal("splash", Application.loadedLevelName);

        Host.Run("wait 1");
        Assert.Equal("scene", Application.loadedLevelName);
    }

    [Fact]
    public void TheXPScreenFillsLevelsUpAndUnlocksHats()
    {
        PlayerData.Instance.ClearData();
        // With 150 XP the screen shows level 2 with goal 200, and the bar value 0.50 matches
        // Scale(150, 100, 200, 0, 1) in the helper test below.
        PlayerData.Instance.XP = 150;
        Host.Start("XPTester");
        // These checks run before any wait, so they describe the hat objects right after the scene
        // starts.
        Assert.Null(GameObject.Find("HAT_03"));
        Assert.NotNull(GameObject.Find("HAT_02"));

        Host.Run("wait 6");
        string screen = Host.Screen();
        Assert.Equal(2, PlayerData.Instance.Level);
        Assert.Contains("Level: Level 2", screen);
        Assert.Contains("Goal: 200", screen);
        Assert.Contains("XP: 150", screen);
        Assert.Contains("XPBar: 0.50", screen);
        Assert.Contains("HAT_04: [Hat4]", screen);
        Assert.DoesNotContain("HAT_05", screen);
        Assert.NotNull(GameObject.Find("XPParticle(Clone)"));

        // Clearing resets XP to 0 and Level to 1 at once, without waiting for the screen.
        Host.Run("click ClearData");
        Assert.Equal(0, PlayerData.Instance.XP);
        Assert.Equal(1, PlayerData.Instance.Level);

        Host.Run("Return");
        Assert.Equal("HatSelection", Application.loadedLevelName);
    }

    [Fact]
    public void HatsGoIntoTheNextSlotOnceEach()
    {
        PlayerData.Instance.ClearData();
        Host.Start("HatSelection");

        Host.Run("click HAT_01");
        Host.Run("click HAT_02");
        Assert.Contains("HAT_SLOT_01 Next: [Next]", Host.Screen());
        // Clicking HAT_02 a second time leaves it only in slot 02, so slot 03 keeps its empty
        // HatSlot image.
        Host.Run("click HAT_02");

        string screen = Host.Screen();
        Assert.Equal(HatType.HAT_01, PlayerData.Instance.HatSlot01);
        Assert.Equal(HatType.HAT_02, PlayerData.Instance.HatSlot02);
        Assert.Contains("HAT_SLOT_01: [Hat1]", screen);
        Assert.Contains("HAT_SLOT_02: [Hat2]", screen);
        Assert.Contains("HAT_SLOT_03: [HatSlot]", screen);

        Host.Run("RightArrow");
        PanelManagement panels = GameObject.Find("PanelManagement").GetComponent<PanelManagement>();
        Assert.True(panels.filterHats.ActivePanel);
        // After RightArrow the filter panel sits at x 0 and myHats has moved to x 1.
        Assert.Equal(0f, panels.filterHats.transform.localPosition.x);
        Assert.Equal(1f, panels.myHats.transform.localPosition.x);
        Host.Run("LeftArrow");
        Assert.True(panels.allHats.ActivePanel);

        Host.Run("Return");
        Assert.Equal("scene", Application.loadedLevelName);
    }

    [Fact]
    public void TheDpadDemoCountsPresses()
    {
        Host.Start("dpaddemo");

        Host.Run("ouya DPU");
        Host.Run("ouya DPL");

        Assert.Contains("Counter: 2", Host.Screen());
        Assert.Contains("Button: Left player1", Host.Screen());
    }

    [Fact]
    public void PlayerDataIsSavedAndCleared()
    {
        PlayerData data = PlayerData.Instance;
        data.ClearData();
        Assert.Equal(1, data.Level);
        // After ClearData, Level is 1, slot 03 is DEFAULT and OwnedItems is null rather than an
        // empty array.
        Assert.Equal(HatType.DEFAULT, data.HatSlot03);
        Assert.Null(data.OwnedItems);

        data.XP = 30;
        data.HatSlot03 = HatType.HAT_05;
        data.OwnedItems = new[] { "HAT_05" };
        // Setting XP is written to PlayerPrefs under "XP" straight away.
        Assert.Equal(30, PlayerPrefs.GetInt("XP", 0));
        Assert.Equal(HatType.HAT_05, data.HatSlot03);
        Assert.Equal(new[] { "HAT_05" }, data.OwnedItems);
        data.OwnedItems = new[] { "HAT_05", "HAT_06" };
        Assert.Equal(new[] { "HAT_05", "HAT_06" }, data.OwnedItems);

        data.ClearData();
        Assert.Equal(0, data.XP);
    }

    [Fact]
    public void HelpersScaleAndConvert()
    {
        Assert.Equal(50f, SELREVEXMathHelper.Scale(5, 0, 10, 0, 100));
        Assert.Equal(0.5f, SELREVEXMathHelper.Scale(150, 100, 200, 0, 1));
        // A zero-width source range gives 0, and negative ranges map like positive ones.
        Assert.Equal(0f, SELREVEXMathHelper.Scale(5, 0, 0, 0, 1));
        Assert.Equal(0.5f, SELREVEXMathHelper.Scale(-5, -10, 0, 0, 1));

        Assert.Equal("a;b", new[] { "a", "b" }.SELREVEXToDelimitedString(';'));
        Assert.Equal(new[] { "a", "b" }, "a,b".SELREVEXToStringArray());
        Assert.Equal(new[] { "a" }, "a".SELREVEXToStringArray());
        // An empty string gives null, not an empty array.
        Assert.Null(string.Empty.SELREVEXToStringArray());
    }
}
