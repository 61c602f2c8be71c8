/*
 * Checks menu behaviour in scene 1 and the intro movie scene 4: the eased settings bar, muting
 * that carries into later scenes, the back button's closing order, sharing and store links, the
 * intro's timed cuts, the looping music and its repeated voice, one loadout sound at a time, the
 * FPS label and billboards. Timings are counted in frames at 60 per second.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Settings and sound, back button, share, intro movie, music, FPS, billboards.</summary>
public class MenuTests : GameTest
{
    [Fact]
    public void SettingsBarEasesDownAndBackUp()
    {
        Load(1);
        var bar = GameObject.Find("SettingBar").transform;
        Act("click MainMenu.SettingPopShow");
        Engine.Frames(60);
        // 60 frames after SettingPopShow the bar sits near y −100, and 60 frames after hiding it
        // is back near 0, so each ease ends within a second.
        Assert.InRange(bar.position.y, -100.5f, -99f);
        Act("click MainMenu.SettingPopHide");
        Engine.Frames(60);
        Assert.InRange(bar.position.y, -0.5f, 0.5f);
    }

    [Fact]
    public void MutedSoundAndMusicSilenceTheSourcesOfTheNextScene()
    {
        Load(1);
        // Defaults are 0.3 for the click, music and voice sources and 0.1 for coins; once muted,
        // scene 1 and run scene 3 both load the listed sources at 0.
        Assert.Equal(0.3f, Get<AudioSource>("ClickButton").volume);
        Assert.Equal(0.3f, Get<AudioSource>("BGM").volume);
        Assert.Equal(0.1f, Get<AudioSource>("CoinSound").volume);
        Assert.Equal(0.3f, Get<AudioSource>("SelfSound").volume);
        Act("click MainMenu.MuteSound");
        Act("click MainMenu.MuteMusic");
        Assert.NotNull(GameObject.Find("UnMuteBtn"));
        Assert.Null(GameObject.Find("MuteBtnMusic"));
        Load(1);
        Assert.Null(GameObject.Find("MuteBtn"));
        Assert.Equal(0f, Get<AudioSource>("ClickButton").volume);
        Assert.Equal(0f, Get<AudioSource>("BGM").volume);
        Assert.Equal(0f, Get<AudioSource>("CoinSound").volume);
        Assert.Equal(0f, Get<AudioSource>("SelfSound").volume);
        Load(3);
        Assert.Equal(0f, Get<AudioSource>("RunSound").volume);
        Assert.Equal(0f, Get<AudioSource>("SlideSound").volume);
        Assert.Equal(0f, Get<AudioSource>("BGM").volume);
        Load(1);
        Act("click MainMenu.UnMuteSound");
        Act("click MainMenu.UnMuteMusic");
        Assert.True(MainMenu.isSound && MainMenu.isMusic && MainMenu.isCoinSound);
        Assert.NotNull(GameObject.Find("MuteBtn"));
    }

    [Fact]
    public void MovieMusicPlaysAtATenth()
    {
        Load(4);
        Assert.Equal(0.1f, Get<AudioSource>("MovieMusic").volume);
    }

    [Fact]
    public void BackButtonClosesPopupsThenToastsThenQuits()
    {
        // Back closes the help popup first, restoring the animator and music, then the missions
        // panel, then shows a toast, and only the next press quits; the 3 gems must still be
        // stored afterwards.
        Load(1);
        Store("totalGemsScore", 3);
        Act("click HardawareButton.HelpPop");
        Assert.NotNull(GameObject.Find("HelpPopup"));
        Assert.False(Get<Animator>("ModiLoadOut").enabled);
        Assert.False(Get<AudioSource>("BGM").isPlaying);
        Act("Escape");
        Assert.Null(GameObject.Find("HelpPopup"));
        Assert.True(Get<Animator>("ModiLoadOut").enabled);
        Assert.True(Get<AudioSource>("BGM").isPlaying);

        Act("click MissionLoadout.ShowMissionScreen");
        Act("click HardawareButton.MissionPop");
        Act("Escape");
        Assert.Equal(Vector3.zero, GameObject.Find("MissionsLoadout").transform.localScale);

        Act("Escape");
        Assert.Contains("Press Back Again to Exit", log.ToString());
        Assert.False(Engine.QuitRequested);
        Act("Escape");
        Assert.True(Engine.QuitRequested);
        Engine.Reset();
        Assert.Equal(3, Stored("totalGemsScore"));
    }

    [Fact]
    public void BackFromTheShopReloadsTheMenu()
    {
        Load(1);
        // The first Escape shows the toast; back from the shop reloads the menu instead of adding
        // a second toast, and the reload resets browsing to Modi.
        Act("Escape");
        Act("click Loadout.NextCharacter");
        Act("click HardawareButton.ShopPop");
        Act("Escape");
        Engine.Frame();
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(log.ToString(), "Press Back"));
        Assert.Equal("Modi", TextOf("CharName"));
    }

    [Fact]
    public void ShareTakesAScreenshotAndSharesTheBestRun()
    {
        Load(1);
        // The best run of 321 appears in the shared text; the screenshot lands in the persistent
        // folder, the icon object is hidden, and the last setType call asks for PNG.
        CryptograpicEncryption.SetFloat("highRun", 321f);
        Act("click NativeShare.ShareScreenshotWithText Beat this");
        Engine.Frames(5);
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "screenshot.png")));
        Assert.False(GameObject.Find("NativeShare").GetComponent<NativeShare>().includeIcon.activeSelf);
        Assert.Contains("done highscore: 321 ", log.ToString());
        Assert.EndsWith("(\"image/png\")", log.ToString().Split('\n').Last(l => l.Contains("setType")).TrimEnd());
        Assert.Contains("startActivity", log.ToString());
        // Rate and more-games each open a store page, which the log is checked for.
        Act("click NativeShare.RateUs");
        Act("click NativeShare.MoreGames");
        Assert.Contains("OpenURL https://itunes.apple.com/us/app", log.ToString());
        Assert.Contains("OpenURL https://itunes.apple.com/in/developer", log.ToString());
    }

    [Fact]
    public void IntroMovieCutsLightsAndSleeps()
    {
        Load(4);
        Assert.NotNull(GameObject.Find("Dust"));
        // −1 is SleepTimeout.NeverSleep, so the screen stays on through the movie while cut
        // objects appear and go at fixed frame counts.
        Assert.Equal(-1, Screen.sleepTimeout);
        Engine.Frames(75);
        Assert.NotNull(GameObject.Find("PaperCutL"));
        Engine.Frames(30);
        Assert.Null(GameObject.Find("Light"));
        Engine.Frames(120);
        Assert.Null(GameObject.Find("PaperCutL"));
        Assert.NotNull(GameObject.Find("PaperCutR1"));
        Engine.Frames(710);
        Assert.NotNull(GameObject.Find("Sleep"));
        Engine.Frames(210);
        Assert.Null(GameObject.Find("Sleep"));
    }

    [Fact]
    public void MenuMusicLoopsAfterTheIntroAndRepeatsTheVoice()
    {
        Load(1);
        var music = Get<AudioSource>("BGM");
        Assert.Equal("Intro", music.clip.name);
        // After 245 frames the intro clip has given way to the looping one; the voice, a private
        // source read by reflection, plays within the next 960 frames, and not in 1200 while music
        // is off.
        Engine.Frames(245);
        Assert.Equal("Loop", music.clip.name);
        Assert.True(music.loop && music.isPlaying);
        var voice = (AudioSource)typeof(LoopBGM).GetField("audioSource", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .GetValue(Get<LoopBGM>("BGM"));
        Assert.False(voice.isPlaying);
        Engine.Frames(960);
        Assert.True(voice.isPlaying);

        voice.Stop();
        MainMenu.isMusic = false;
        Engine.Frames(1200);
        Assert.False(voice.isPlaying);
    }

    [Fact]
    public void LoadoutSoundPlaysOneAtATime()
    {
        Store("Robo1", 1);
        Load(1);
        Act("click Loadout.NextCharacter");
        // Going back stops the flip-coin sound before the walk sound plays; playSound swaps the
        // clip, plays it and clears loop.
        Engine.Frames(40);
        Assert.True(Get<AudioSource>("FlipCoin").isPlaying);
        Act("click Loadout.PreviousCharacter");
        Engine.Frames(10);
        Assert.False(Get<AudioSource>("FlipCoin").isPlaying);
        Assert.True(Get<AudioSource>("WalkRajini").isPlaying);
        var source = Get<AudioSource>("ClickButton");
        source.loop = true;
        RajiniUtils.playSound(new AudioClip { name = "Tick" }, source);
        Assert.Equal("Tick", source.clip.name);
        Assert.True(source.isPlaying && !source.loop);
    }

    [Fact]
    public void FpsCounterShowsFramesPerSecond()
    {
        Load(1);
        // At a fixed 60 frames per second, 31 frames give a reading of 60 fps.
        Engine.Frames(31);
        Assert.Equal("60 fps", TextOf("FPSText"));
    }

    [Fact]
    public void BillboardsPickASpriteAndAMesh()
    {
        Load(1);
        // Only the name prefixes are checked, so any sprite or mesh named this way passes.
        Assert.StartsWith("Ad", Get<Image>("AdBoard").sprite.name);
        Assert.StartsWith("Board", Get<MeshFilter>("Billboard").mesh.name);
    }
}
