// The start: plays a frame for each input line and prints the state.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// Reads lines until the end of input, plays each line as a frame and prints one status line with
// the first wheel's motor, the sprite name and four prefs, where a missing pref shows as 0.
GameObject player = Level.Load();
string line;
while ((line = Console.ReadLine()) != null) {
    GameObject other = Level.Frame(player, line);
    WheelJoint2D wheel = player.GetComponents<WheelJoint2D>()[0];
    Console.Write($"sprite {player.GetComponents<SpriteRenderer>()[0].sprite?.name}, motor {(wheel.useMotor ? "on " + wheel.motor.motorSpeed : "off")}");
    foreach (string key in new[] { "score", "TotalScore", "CurLevel", "TopLevel" }) {
        Console.Write($", {key} {PlayerPrefs.GetInt(key)}");
    }
    Console.WriteLine(other.destroyed ? $", {other.name} gone" : "");
    // A scene load replaces the player, while the prefs, being static, carry over.
    if (SceneManager.loadedScene != null) {
        Console.WriteLine($"scene {SceneManager.loadedScene} loaded");
        player = Level.Load();
    }
}
