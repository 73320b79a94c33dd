/*
 * xUnit makes a new PlayerTests for each test, so each test starts from a fresh Level.Load player
 * with the scene reset; each test plays lines as frames and checks the motor speeds, prefs and
 * scene loads the player is expected to produce.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// PlayerPrefs is static: each test sets the keys it reads.
public class PlayerTests {
    private GameObject player = Level.Load();

    private GameObject Play(string line) { return Level.Frame(player, line); }

    private void AssertMotors(float speed) { // 0: off
        // Checks both wheels that Level.Load adds, not just the first.
        Assert.All(player.GetComponents<WheelJoint2D>(), wheel => Assert.Equal(speed, wheel.useMotor ? wheel.motor.motorSpeed : 0));
    }

    private static void AssertPref(string key, int value) { Assert.Equal(value, PlayerPrefs.GetInt(key)); }

    [Fact]
    public void Colour() {
        // Frame writes the pref before it sends Update, so this same frame's Update can use it.
        Play("pref playerColor 1");
        Assert.Same(Level.textures[1], player.GetComponents<SpriteRenderer>()[0].sprite);
        player = Level.Load();
        Play("pref playerColor 2");
        Play("tap");
        Assert.Null(player.GetComponents<SpriteRenderer>()[0].sprite);
        AssertMotors(-2000);
    }

    [Fact]
    public void Drive() {
        Play("hit Level");
        Play("hit Level");
        Play("leave Level");
        Play("tap");
        AssertMotors(-2000);
        Assert.Equal(8000, player.GetComponents<WheelJoint2D>()[1].motor.maxMotorTorque);
        Play("leave Level");
        Play("tap");
        AssertMotors(-2000);
        Play("hit Level");
        Play("tap");
        AssertMotors(-3000);
        // From -3000, six more steps of 1000 would reach -9000, yet -8000 is expected.
        for (int tap = 0; tap < 6; tap++) {
            Play("tap");
        }
        AssertMotors(-8000);
    }

    [Fact]
    public void Coast() {
        Play("tap");
        // The sleep passes in real time between the tap's Update and this frame's Update.
        Play("wait 350");
        AssertMotors(0);
        Play("tap");
        AssertMotors(-2000);
    }

    [Fact]
    public void Coins() {
        Play("pref score 2");
        Play("pref TotalScore 5");
        Assert.True(Play("touch Coin").destroyed);
        AssertPref("score", 3);
        AssertPref("TotalScore", 5);
        Play("pref score 5");
        // At score 5 the coin is expected to raise TotalScore from 5 to 6; at score 2 it left
        // TotalScore at 5.
        Play("touch Coin");
        AssertPref("TotalScore", 6);
    }

    [Fact]
    public void Hazard() {
        Play("pref score 4");
        Play("hit LevelKiller");
        AssertPref("score", 0);
        // 1 is the index that Level.Load gives the active scene.
        Assert.Equal(1, SceneManager.loadedScene);
    }

    [Fact]
    public void Flag() {
        Play("pref CurLevel 2");
        Play("pref TopLevel 2");
        Play("touch flag");
        AssertPref("CurLevel", 3);
        AssertPref("TopLevel", 3);
        Assert.Equal(1, SceneManager.loadedScene);
        Play("pref CurLevel 1");
        // The same player plays on after the scene load, and TopLevel is expected to stay 3 when
        // CurLevel only rises from 1 to 2.
        Play("touch flag");
        AssertPref("CurLevel", 2);
        AssertPref("TopLevel", 3);
    }
}
