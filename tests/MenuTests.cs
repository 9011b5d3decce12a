/*
 * Drives the main-menu button handlers in the loaded MainMenu scene and checks the sounds recorded
 * in Engine.Sounds, the scene changes and the quit requests. Each delay is checked by running just
 * short of its expected time and then just past it: 0.9 and 1.1 seconds around one second, 25.9
 * and 26.1 for the credits, and 35.9 and 36.1 for the intro.
 */
using UnityEngine;
using UnityEngine.Audio;
using Xunit;

public class MenuTests : GameTest
{
    static MenuFunctions Menu()
    {
        // Each call reloads MainMenu, which is how the test below starts over from a clean menu.
        Engine.LoadScene("MainMenu");
        Engine.Run(0);
        return Scenes.Menu.GetComponent<MenuFunctions>();
    }

    [Fact]
    public void JogarPlaysAGullAndLoadsTheIntroASecondLater()
    {
        Menu().PlayJogarGaivota();
        // Assert.Single requires exactly one recorded sound, and that sound must carry the variant
        // suffix 0.
        Assert.Equal("gaivotinhaJogar0", Assert.Single(Engine.Sounds));
        Engine.Run(.9f);
        Assert.Equal("MainMenu", Scene);
        Engine.Run(.2f);
        Assert.Equal("Intro", Scene);
    }

    [Fact]
    public void SairPlaysItsSoundAndQuitsASecondLater()
    {
        Menu().PlaySairGaivota();
        Assert.Equal("gaivotinhaSair0", Assert.Single(Engine.Sounds));
        Engine.Run(.9f);
        Assert.False(Engine.QuitRequested);
        Engine.Run(.2f);
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void FaseLoadsItsLevelAndAnIndexOutsideOneToNineLoadsNothing()
    {
        var menu = Menu();
        // Ten is outside 1 to 9, so no level should load. Together with the random gull call, the
        // menu should record exactly two gull sounds and stay on MainMenu.
        menu.ButtonFase(10);
        menu.PlayRandomGaivota();
        Engine.Run(1.1f);
        Assert.Equal("MainMenu", Scene);
        Assert.All(Engine.Sounds, s => Assert.StartsWith("gaivotinha", s));
        Assert.Equal(2, Engine.Sounds.Count);

        Menu().ButtonFase(9);
        Engine.Run(1.1f);
        // Level indices map to zero-padded scene names, so 9 loads "Fase_09".
        Assert.Equal("Fase_09", Scene);
    }

    [Fact]
    public void CreditosLoadsTheCreditsWhichReturnToTheMenuAfter26Seconds()
    {
        Menu();
        Scenes.Menu.GetComponent<CreditButton>().LoadCredits();
        Engine.Run(0);
        Assert.Equal("Credits", Scene);
        Engine.Run(25.9f);
        Assert.Equal("Credits", Scene);
        Engine.Run(.2f);
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void SlidersSetTheirMixerParameters()
    {
        Menu();
        var settings = Scenes.Menu.GetComponent<SettingsMenu>();
        // These values reach the mixers unchanged. The music slider writes the exposed parameter
        // named MasterVolume on musicMixer, and the effects slider writes VFXVolume on vfxMixer.
        settings.SetMusicVolume(-20);
        settings.SetVFXVolume(-5);
        Assert.True(settings.musicMixer.GetFloat("MasterVolume", out var music));
        Assert.True(settings.vfxMixer.GetFloat("VFXVolume", out var effects));
        Assert.Equal((-20f, -5f), (music, effects));
    }

    [Fact]
    public void TheIntroLoadsTheTutorialAfter36Seconds()
    {
        Engine.LoadScene("Intro");
        Engine.Run(35.9f);
        Assert.Equal("Intro", Scene);
        Engine.Run(.2f);
        Assert.Equal("Tutorial", Scene);
    }
}
