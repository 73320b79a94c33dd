// The engine's part: it loads the level and plays its frames.
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Builds the player object and turns each input line into one frame: the first word picks an
/// engine message or a pref write, the second word names the other object, and every frame ends
/// with Update.
/// </summary>
public static class Level {
    public static Sprite[] textures = { new Sprite { name = "red" }, new Sprite { name = "blue" } }; // blank placeholders

    public static GameObject Load() {
        SceneManager.activeScene.buildIndex = 1; // scene 0 is the menu
        // SceneManager is static, so this clears a load left by the previous player; the caller
        // watches it to know when to rebuild.
        SceneManager.loadedScene = null;
        GameObject player = new GameObject { name = "Player" };
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<WheelJoint2D>();
        player.AddComponent<WheelJoint2D>();
        player.AddComponent<Player>().textures = textures;
        return player;
    }

    // Plays an input line's frame; returns the object it names.
    public static GameObject Frame(GameObject player, string line) {
        string[] words = line.Split(' ');
        GameObject other = new GameObject { name = words.Length > 1 ? words[1] : "" };
        // Reset on every frame, so a tap lasts for one Update only.
        Input.tapped = words[0] == "tap";
        switch (words[0]) {
            // Sleeps in real time before Update; wait and pref throw if their number word is
            // missing or is not an integer.
            case "wait": Thread.Sleep(int.Parse(words[1])); break;
            case "hit": player.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = other }); break;
            case "leave": player.SendMessage("OnCollisionExit2D", new Collision2D { gameObject = other }); break;
            case "touch": player.SendMessage("OnTriggerEnter2D", other.AddComponent<Collider2D>()); break;
            case "pref": PlayerPrefs.SetInt(words[1], int.Parse(words[2])); break;
        }
        player.SendMessage("Update", null);
        return other;
    }
}
