/*
 * Checks the base trigger: each listed enemy tag that touches it is destroyed, costs one "life"
 * and lowers "number" by one. Once "wave" reaches 8 and "number" reaches the map's total, the base
 * shows victory with stars and coins that depend on life, and zero life shows defeat instead. Each
 * test builds the base first, then drives it only through PlayerPrefs keys and enemies spawned on
 * it.
 */
using UnityEngine;
using Xunit;

/// <summary>The base (WallTest): enemies reaching it, defeat and victory.</summary>
public class BaseTests : EngineTest
{
    GameObject defeatPanel, victoryPanel;

    // The base's trigger with its sound, and the two panels it finds by name at its start.
    WallTest BuildBase()
    {
        // The panels must exist before the first step, because the base looks them up by name when
        // it starts.
        defeatPanel = Scenes.Make("Panel_Defeat");
        victoryPanel = Scenes.Make("Panel_Victory");
        WallTest wall = Scenes.Build<WallTest>(Scenes.Tappable("Wall", "Untagged", Vector3.zero, 2), null, 1);
        // Enemies count only through trigger contact, so the base collider is set as a trigger.
        wall.GetComponent<BoxCollider2D>().isTrigger = true;
        // This step runs the base's start, which finds both panels and shows the starting life.
        Engine.Step();
        return wall;
    }

    static GameObject Enemy(string tag)
    {
        // A half-size body at the origin lies inside the size-2 base, so it touches the base on
        // the next step.
        return Scenes.Tappable(tag, tag, Vector3.zero, 0.5f);
    }

    static bool[] Stars(WallTest wall)
    {
        // The three star images, in order; a star counts as shown when its own object is active.
        return new[] { wall.ImageStart1.gameObject.activeSelf, wall.ImageStart2.gameObject.activeSelf, wall.ImageStart3.gameObject.activeSelf };
    }

    [Fact]
    public void F12_AnEnemyOfEachTagReachingTheBaseCostsALifeAndIsRemoved()
    {
        WallTest wall = BuildBase();
        GameObject ally = Enemy("Desant");
        // There are 13 tags, so 13 lives are lost; ending at 7 means life started at 20, and
        // "number" falls from 0 to -13.
        string[] tags = { "EnemyJeep", "tankm", "cyberman", "airship", "soldier", "soldiermap2", "soldier2",
            "moto", "tank", "doctor", "helicopter", "ship", "dron" };
        foreach (string tag in tags)
        {
            GameObject enemy = Enemy(tag);
            Engine.Step();
            Assert.True(enemy == null, tag);
        }
        Assert.Equal(7, PlayerPrefs.GetInt("life"));
        Assert.Equal("7", wall.txtLife.text);
        Assert.Equal(-13, PlayerPrefs.GetInt("number"));
        // An ally tagged "Desant" is neither removed nor counted.
        Assert.True(ally != null);
    }

    [Fact]
    public void F13_Wave8AtTheMapTotalShowsVictoryWithStarsByLifeAndSavesCoins()
    {
        WallTest wall = BuildBase();
        PlayerPrefs.SetInt("paid1", 50); // stage 1 was won and paid before
        // As ManagerWave and the enemies' deaths save them: the last wave is out, 49 of map 1's 50 are gone.
        PlayerPrefs.SetInt("wave", 8);
        PlayerPrefs.SetInt("number", -49);
        Engine.Step();
        Assert.False(victoryPanel.activeSelf);

        Enemy("soldier");
        // The soldier brings "number" to -50; waiting half a second lets the victory appear.
        Engine.Run(0.5f);
        Assert.True(victoryPanel.activeSelf && wall.Image_Victory.gameObject.activeSelf);
        Assert.True(wall.Image_Victory.GetComponent<Animator>().GetBool("isVictoryNormal"));
        Assert.Equal(new[] { true, true, true }, Stars(wall));
        Assert.Equal(150, PlayerPrefs.GetInt("coint1"));
        Assert.Equal("150", wall.txtCoint.text);
        Assert.True(wall.GetComponent<AudioSource>().isPlaying);
        Assert.False(defeatPanel.activeSelf);
        Assert.Equal(1, Time.timeScale);

        PlayerPrefs.SetInt("coin", 1000);
        PlayerPrefs.SetInt("map1", 1); // as Continue saves it; back on the map, this win is paid
        MapTests.LoadMap();
        // Going back to the map adds this stage's 150 coins to "coin": 1000 + 150 = 1150.
        Assert.Equal(1150, PlayerPrefs.GetInt("coin"));
    }

    [Fact]
    public void StarsAndCoinsFollowLifeAndTheCoinKeyFollowsTheMapTotal()
    {
        WallTest wall = BuildBase();
        PlayerPrefs.SetInt("wave", 7);
        PlayerPrefs.SetInt("number", -65);
        Engine.Step();
        // Wave 7 alone does not end the stage, even when "number" is past the total.
        Assert.False(victoryPanel.activeSelf);

        PlayerPrefs.SetInt("wave", 8);
        PlayerPrefs.SetInt("life", 13);
        Engine.Step();
        Assert.True(victoryPanel.activeSelf);
        Assert.Equal(100, PlayerPrefs.GetInt("coint2"));
        // Life 13 gives two stars and 100 coins, and "number" -65 saves them under "coint2".
        Assert.Equal(new[] { true, true, false }, Stars(wall));

        PlayerPrefs.SetInt("number", -172);
        PlayerPrefs.SetInt("life", 4);
        Engine.Step();
        // Life 4 shows only the middle star and saves 50 coins under "coint7" when "number" is
        // -172.
        Assert.Equal(50, PlayerPrefs.GetInt("coint7"));
        Assert.Equal(new[] { false, true, false }, Stars(wall));
    }

    [Fact]
    public void LosingTheLastLifeIsADefeatEvenAtTheVictoryTotal()
    {
        WallTest wall = BuildBase();
        PlayerPrefs.SetInt("wave", 8);
        PlayerPrefs.SetInt("number", -30);
        for (int i = 0; i < 20; i++)
        {
            Enemy("tank");
            Engine.Step();
        }
        // The 20 tanks each cost one life, so life drops from 20 to 0 while "number" goes from -30
        // to -50.
        Assert.Equal(-50, PlayerPrefs.GetInt("number"));
        Engine.Run(0.5f);
        Assert.Equal("0", wall.txtLife.text);
        Assert.True(defeatPanel.activeSelf && wall.Image_Defeat.gameObject.activeSelf);
        Assert.True(wall.Image_Defeat.GetComponent<Animator>().GetBool("isNormal"));
        Assert.False(victoryPanel.activeSelf);
        // No coin key is written on a defeat.
        Assert.False(PlayerPrefs.HasKey("coint1"));
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(0, Time.timeScale);
    }
}
