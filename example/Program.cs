/*
 * Runs the game as a text console: it registers the scene builders, loads MainMenu, then reads one
 * command a line until input ends or Engine.QuitRequested is set. Key words and wait pass their
 * number to Engine.Run, and menu words call the menu scripts directly. After each accepted
 * command, Screen prints the active scene, its visible texts and the mixer levels, and in a level
 * also the player, gulls, tables, cart and bar.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays the engine's part: loads the scenes, runs frames at 30 a second of game time and takes
/// one command a line from standard input; see README.md.
/// </summary>
public static class Program
{
    /// <summary>
    /// The first word of a line is looked up here; a hit sends that key to Engine.Run.
    /// </summary>
    static readonly Dictionary<string, KeyCode> Keys = new Dictionary<string, KeyCode>
    {
        ["left"] = KeyCode.LeftArrow, ["right"] = KeyCode.RightArrow, ["e"] = KeyCode.E,
        ["space"] = KeyCode.Space, ["q"] = KeyCode.Q, ["esc"] = KeyCode.Escape,
    };

    public static void Main()
    {
        Scenes.Register();
        Engine.LoadScene("MainMenu");
        Screen();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            // The number is always the last word, and a failed parse leaves 0, so "space" alone
            // gets 0 while "left 1.5" gets 1.5.
            float.TryParse(words[^1], NumberStyles.Float, CultureInfo.InvariantCulture, out var number);
            var scene = SceneManager.GetActiveScene().name;
            if (Keys.TryGetValue(words[0], out var key))
            {
                Engine.Run(number, key);
                Engine.Run(0);
            }
            else if (words[0] == "wait") Engine.Run(number);
            else if (!Menu(words, number))
            {
                Console.WriteLine("? " + line);
                // An unknown command is echoed after a question mark, and no screen is printed for
                // it.
                continue;
            }
            // As in the engine, a scene that has just loaded is shown after its first frame.
            if (SceneManager.GetActiveScene().name != scene) Engine.Run(0);
            Screen();
        }
    }

    /// <summary>What the menu's buttons and sliders call.</summary>
    static bool Menu(string[] words, float number)
    {
        // Menu commands work only in MainMenu; anywhere else false makes Main report the line as
        // unknown.
        if (SceneManager.GetActiveScene().name != "MainMenu") return false;
        var menu = Scenes.Menu.GetComponent<MenuFunctions>();
        var settings = Scenes.Menu.GetComponent<SettingsMenu>();
        // The first two words pick the case: "click Fase 3" matches "click Fase" and passes 3,
        // while "music 0.5" matches no case and reaches default, which goes by the first word
        // alone.
        switch (string.Join(" ", words.Take(2)))
        {
            case "click Jogar": menu.PlayJogarGaivota(); break;
            case "click Sair": menu.PlaySairGaivota(); break;
            case "click Fase": menu.ButtonFase((int)number); break;
            case "click Creditos": Scenes.Menu.GetComponent<CreditButton>().LoadCredits(); break;
            // Only a bare "hover" matches; "hover x" joins to two words and falls through default
            // as unknown.
            case "hover": menu.PlayRandomGaivota(); break;
            default:
                if (words[0] == "music") settings.SetMusicVolume(number);
                else if (words[0] == "effects") settings.SetVFXVolume(number);
                else return false;
                break;
        }
        Engine.Run(0);
        return true;
    }

    static void Screen()
    {
        var live = Engine.Live.Where(g => g.activeInHierarchy).ToList();
        int Count(params string[] tags) => live.Count(g => tags.Contains(g.tag));
        Console.WriteLine($"== {SceneManager.GetActiveScene().name}  t={Time.time:0.0}");
        var texts = live.Select(g => g.GetComponent<TextMeshProUGUI>()).Where(t => t != null && !string.IsNullOrEmpty(t.text));
        if (texts.Any()) Console.WriteLine("   " + string.Join(" | ", texts.Select(t => t.name + ": " + t.text)));
        var settings = Scenes.Menu == null ? null : Scenes.Menu.GetComponent<SettingsMenu>();
        // The single | runs both GetFloat calls, so both out values are assigned, and the line
        // prints when either mixer has its parameter; && binds looser, so a null settings skips
        // both calls.
        if (settings != null && settings.musicMixer.GetFloat("MasterVolume", out var music) | settings.vfxMixer.GetFloat("VFXVolume", out var effects))
            Console.WriteLine($"   MasterVolume {music}  VFXVolume {effects}");
        var player = GameObject.FindGameObjectWithTag("Player");
        // Only level scenes have a Player-tagged object, and the lines below read the tables, cart
        // and bar that Scenes.Level builds.
        if (player == null) return;
        var powerUp = live.FirstOrDefault(g => g.CompareTag("PowerUP"));
        Console.WriteLine($"   player x={player.transform.position.x:0.0}  gulls {Count("Gaivota", "GaivotaKamikaze")}  droppings {Count("Coco")}  potatoes {Count("Tiro", "TiroUltimate")}"
            + (powerUp == null ? "" : $"  power-up x={powerUp.transform.position.x:0.0}"));
        var tables = GameObject.FindGameObjectsWithTag("Mesa").Select(m => m.GetComponent<GuardaSol>())
            .Select(m => m.name + " " + m.batatas.GetComponent<SpriteRenderer>().sprite?.name + (m.guardaSolChildren.GetComponent<SpriteRenderer>().enabled ? " +guarda-sol" : ""));
        var cart = GameObject.FindGameObjectWithTag("Carrinho").GetComponentInChildren<SpriteRenderer>().sprite;
        var bar = live.Select(g => g.GetComponent<UltimateBar>()).First(b => b != null);
        // A full bar shows its animated child, reported as barraCheia; otherwise the normal
        // child's current sprite name is printed, empty while it has none.
        var barSprite = bar.spriteAnimada.activeSelf ? "barraCheia" : bar.spriteNormal.GetComponent<SpriteRenderer>().sprite?.name;
        Console.WriteLine($"   {string.Join(", ", tables)}  carrinho: {cart?.name ?? "vazio"}  barra: {barSprite}");
    }
}
