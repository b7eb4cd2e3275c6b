using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class ShellTests
{
    [Fact]
    public void SplashPulsesFadesAndLoadsMenu()
    {
        Engine.Start(Scenes.Default);
        Run("wait 0.5");
        Assert.NotEqual(1f, Get<Text>("loadingText").rectTransform.localScale.x);
        Run("wait 3.5");
        Assert.InRange(Get<Image>("background").color.a, 0.1f, 0.9f);
        Assert.Equal(Get<Image>("background").color.a, Get<Text>("loadingText").color.a);
        Run("wait 2");
        Assert.Equal(1, Engine.scene);
    }

    [Fact]
    public void MenuMusicVolumeIsSavedAndThePlayerKept()
    {
        Engine.Start(Scenes.Default, 1);
        Run("wait 0.1");
        var player = Get<AudioSource>("musicPlayer");
        Assert.Equal(0.33f, player.volume);
        Run("slide musicLevel 0.5");
        Assert.Equal(0.5f, player.volume);
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("MusicVolume"));
        Run("press start");
        Assert.Same(player, Get<AudioSource>("musicPlayer"));
        UnityEngine.SceneManagement.SceneManager.LoadScene(1);
        Run("wait 0.1");
        Assert.Equal(2, PlayerPrefs.GetInt("StartsCount"));
        Assert.Equal(0.5f, Get<Slider>("musicLevel").value);
    }

    [Fact]
    public void OptionsSlideInAndOutAndCloseOnAClickOutside()
    {
        Engine.Start(Scenes.Default, 1);
        var menu = Get<Menu_1>("menu");
        var panel = Get<RectTransform>("optionPanel");
        Run("press options", "wait 1");
        Assert.True(menu.optionsEnabled);
        Assert.True(panel.anchoredPosition.x <= -panel.sizeDelta.x / 2);
        Run("press options", "wait 1");
        Assert.False(menu.optionsEnabled);
        Assert.True(panel.anchoredPosition.x >= panel.sizeDelta.x / 2);
        Run("press options", "wait 1", "press optionPanel", "wait 1");
        Assert.True(menu.optionsEnabled);
        Run("press logo", "wait 1");
        Assert.False(menu.optionsEnabled);
    }

    [Fact]
    public void ScreenResizeLaysOutSplashMenuAndLoading()
    {
        Engine.Start(Scenes.Default);
        Run("wait 0.1", "screen 1000 500");
        Assert.Equal(new Vector2(250, 62), Get<Text>("loadingText").rectTransform.sizeDelta);
        Run("wait 6", "screen 800 600");
        Assert.Equal(new Vector2(200, 300), Get<Image>("logo").rectTransform.sizeDelta);
        Run("press start", "wait 0.1", "screen 1000 500");
        Assert.Equal(new Vector2(800, 50), Get<RectTransform>("loadBar").sizeDelta);
    }

    [Fact]
    public void StartLoadsTheLoadingSceneAndQuitEndsTheProgram()
    {
        Engine.Start(Scenes.Default, 1);
        Run("press start");
        Assert.Equal(2, Engine.scene);
        Console.SetIn(new StringReader("wait 6\npress quit\nshow\n"));
        var output = Output(() => Program.Main(new string[0]));
        Assert.True(Engine.Quit);
        Assert.DoesNotContain("scene 1", output);
    }

    [Fact]
    public void LoadingPlaysTheClipFillsTheBarAndLoadsTheLevel()
    {
        Engine.Start(Scenes.Default, 1);
        Run("press start", "wait 0.1");
        var music = Get<AudioSource>("musicPlayer");
        Assert.Equal("gameMusic", music.clip.name);
        Assert.True(music.isPlaying);
        Assert.Null(Find("checkConnection"));
        Run("wait 4.5");
        Assert.Equal(5, Get<Slider>("loadBar").value);
        Run("wait 2");
        Assert.Equal(3, Engine.scene);

        Engine.Start(Scenes.Default, 1);
        PlayerPrefs.SetInt("StartsCount", 1);
        Run("press start", "wait 1");
        Assert.InRange(Get<Slider>("loadBar").value, 1, 99);
        Run("wait 40");
        Assert.Equal(3, Engine.scene);
    }

    [Fact]
    public void SplashReachesTheAdsAndAnalyticsSdks()
    {
        var output = Output(() =>
        {
            Engine.Start(Scenes.Default);
            Run("wait 6.5");
        });
        Assert.Contains("ru.system7a.sdk.MobileAdsSdk.init", output);
        Assert.Contains("com.flurry.android.FlurryAgent.Builder(YOUR_FLURRY_API_KEY)", output);
        Assert.NotNull(Find("ads"));
    }

    [Fact]
    public void UnknownNamesAndBadNumbersAreReported()
    {
        Engine.Start(Scenes.Default, 1);
        var output = Output(() => Run("press nothing", "slide logo 1", "wait x", "fly"));
        Assert.Contains("nothing named nothing on screen", output);
        Assert.Contains("no slider named logo", output);
        Assert.Contains("usage:", output);
        Assert.Contains("unknown command: fly", output);
    }
}
