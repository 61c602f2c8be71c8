/*
 * Xunit facts that load scenes by build index, press the scene buttons on LoadSceneManager,
 * GamePause and Gameplay, then step frames and read the active build index. They check what a load
 * resets, such as time scale and audio, what each button shows while it waits, and which index it
 * opens after the wait. Pool counts on ObjectPoolManager show that opening scene 2 registers pools
 * and that ClearLoad empties them.
 */
using DragonBones;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Loading screen and scene buttons.</summary>
public class ScenesTests : GameTest
{
    /// <summary>
    /// Build index of the active scene, read fresh on each access.
    /// </summary>
    static int Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex;

    [Fact]
    public void LoadingScreenFillsTheBarAndOpensTheMenuAfterASecond()
    {
        // Time is stopped and the audio muted and paused before loading scene 0, so the load can
        // be seen to restore scale 1, volume 1 and unpaused audio.
        Time.timeScale = 0f;
        AudioListener.volume = 0f;
        AudioListener.pause = true;
        Load(0);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1f, AudioListener.volume);
        Assert.False(AudioListener.pause);
        var bar = Get<Image>("ProgressBar");
        Assert.NotNull(GameObject.Find("LoadingText"));
        // The menu opens between frames 55 and 65: still scene 0 after 55 frames, scene 1 after
        // 65, with the bar full.
        Engine.Frames(55);
        Assert.Equal(0, Scene);
        Engine.Frames(10);
        Assert.Equal(1, Scene);
        Assert.Equal(1f, bar.fillAmount);
    }

    [Fact]
    public void LoadSceneAndClearLoadSwitchScenes()
    {
        Load(1);
        Act("click LoadSceneManager.LoadScene 2");
        Assert.Equal(2, Scene);
        Engine.Frame();
        // Scene 2 registers 10 pools after one frame; ClearLoad 1 empties them and sets the time
        // scale back to 1 from the 0 set here.
        Assert.Equal(10, ObjectPoolManager.Instance.objectsPool.Count);
        Time.timeScale = 0f;
        Act("click LoadSceneManager.ClearLoad 1");
        Assert.Equal(1, Scene);
        Assert.Empty(ObjectPoolManager.Instance.objectsPool);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void MainMenuButtonsShowLoadingThenOpenTheMenu()
    {
        Load(3);
        var loader = Get<LoadSceneManager>("GameplayManager");
        Act("click LoadSceneManager.LoadMMainMenu");
        // The button swaps the start text for the loading text at once and reaches scene 1 within
        // 70 frames; the pause path uses the second pair of texts.
        Assert.False(loader.startText.activeSelf);
        Assert.True(loader.loadingText.activeSelf);
        Engine.Frames(70);
        Assert.Equal(1, Scene);

        Load(3);
        Act("click GamePause.gamePause");
        // The loader is fetched again because Load(3) gave a new scene.
        loader = Get<LoadSceneManager>("GameplayManager");
        Act("click LoadSceneManager.LoadMainMenuPause");
        Assert.False(loader.startText2.activeSelf);
        Assert.True(loader.loadingText2.activeSelf);
        Engine.Frames(70);
        Assert.Equal(1, Scene);
    }

    [Fact]
    public void LoadMovieStopsTheArmatureAndShowsSkip()
    {
        Load(4);
        var armature = Get<UnityArmatureComponent>("Armature");
        Act("click LoadSceneManager.LoadMovie");
        // LoadMovie stops the armature animation, shows the skip button and reaches scene 1 within
        // 70 frames.
        Assert.False(armature.animation.isPlaying);
        Assert.NotNull(GameObject.Find("SkipButton"));
        Engine.Frames(70);
        Assert.Equal(1, Scene);
    }

    [Fact]
    public void GenTrackSetsTheTrackFlag()
    {
        // The flag is cleared first so that the click is what sets it.
        TrackGenerator.isTrack = false;
        Load(1);
        Act("click LoadSceneManager.GenTrack");
        Assert.True(TrackGenerator.isTrack);
    }

    [Fact]
    public void ReloadWithLoadoutOpensTheSelectedLevel()
    {
        // The opened index is the selected level plus 2: level 0 opens scene 2 and level 1 opens
        // scene 3.
        Store("selectedLevel", 0);
        Load(3);
        Act("click Gameplay.ReloadWithLoadout");
        Assert.NotNull(GameObject.Find("ReloadText"));
        Engine.Frames(70);
        Assert.Equal(2, Scene);

        Store("selectedLevel", 1);
        Act("click Gameplay.ReloadWithLoadout");
        Engine.Frames(70);
        Assert.Equal(3, Scene);
    }
}
