/*
 * Xunit facts for the moving world: obstacles switched by trigger contacts with the Activator
 * collider, and track tiles that move, are laid end to end from ObjectPoolManager pools, and go
 * again past the end. They also check pieces whose dressing, bend, weather and armature display
 * change what is shown. Facts mix Engine.TriggerEnter and TriggerExit on the Activator with named
 * hits and clicks, then step frames and compare positions, animator states, enabled flags and
 * material values. The Laid helper gathers the z of every cloned BlockScript in order, which is
 * how the pool facts see tiles appear and move.
 */
using System.Linq;
using DragonBones;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Obstacles in motion, track pieces and pools, dressing, look, armature display.</summary>
public class TrackTests : RunTest
{
    /// <summary>
    /// Collider on the Activator object, fetched anew on each read.
    /// </summary>
    static Collider Activator => Get<Collider>("Activator");

    [Fact]
    public void HayStartsMovingWhileTheActivatorOverlapsIt()
    {
        StartRun();
        var hay = GameObject.Find("Village_Obstacle_Hay");
        float z = hay.transform.position.z;
        // While the Activator overlaps the hay, it plays its moving animation and travels 2 to 5.1
        // units in 30 frames; after the leave it is idle and does not move.
        Act("hit Village_Obstacle_Hay");
        Assert.Equal("Village_Obstacle_Hay_Animations", hay.GetComponent<Animator>().currentState);
        Engine.Frames(30);
        Assert.InRange(hay.transform.position.z - z, 2f, 5.1f);
        Act("leave Village_Obstacle_Hay");
        Assert.Equal("Village_Obstacle_Hay_Idle_Animations", hay.GetComponent<Animator>().currentState);
        z = hay.transform.position.z;
        Engine.Frames(30);
        Assert.Equal(z, hay.transform.position.z);

        // A train switch hit starts the train horn.
        Act("hit TrainSwitchX");
        Assert.True(Get<AudioSource>("TrainHorn").isPlaying);
    }

    [Fact]
    public void BaseShooterFiresWhileTheActivatorPasses()
    {
        StartRun(2);
        var shooter = GameObject.Find("SciFi_Obstacle_BaseShooter");
        // Entering starts both blasts and the shot sound; leaving stops the first blast and the
        // sound.
        Engine.TriggerEnter(Activator, shooter.GetComponent<Collider>());
        Assert.Equal("BaseShooterShoot1", shooter.GetComponent<Animator>().currentState);
        var blast = Get<ParticleSystem>("Blast1");
        Assert.True(blast.isPlaying && Get<ParticleSystem>("Blast2").isPlaying);
        Assert.True(Get<AudioSource>("Shoot").isPlaying);
        Engine.TriggerExit(Activator, shooter.GetComponent<Collider>());
        Assert.Equal("BaseShooterIdle", shooter.GetComponent<Animator>().currentState);
        Assert.False(blast.isPlaying);
        Assert.False(Get<AudioSource>("Shoot").isPlaying);
    }

    [Fact]
    public void SlidingUnderGaneshaSwitchesItsColliderOff()
    {
        StartRun();
        var ganesha = Get<Collider>("Obstacles_Village_Ganesha");
        // Entering the slide zone leaves the Ganesha collider on; only a slide inside it turns the
        // collider off, so the hit is no game over, and leaving the zone turns it back on so the
        // next hit ends the game.
        Act("hit GaneshSlide");
        Assert.True(ganesha.enabled);
        Act("DownArrow");
        Engine.Frames(3);
        Assert.False(ganesha.enabled);
        Act("hit Obstacles_Village_Ganesha");
        Assert.False(ObstacleDetection.isGameOver);
        Act("leave GaneshSlide");
        Assert.True(ganesha.enabled);
        Assert.False(Animationevent.isSliding);
        Act("hit Obstacles_Village_Ganesha");
        Assert.True(ObstacleDetection.isGameOver);
    }

    [Fact]
    public void PassedObstaclesAndCoveredCoinsAreHidden()
    {
        StartRun();
        var coin = Get<Collider>("Coin3");
        // A coin the Activator reaches is off two frames later, and an obstacle it leaves is no
        // longer found.
        Engine.TriggerEnter(Activator, coin);
        Engine.Frames(2);
        Assert.False(coin.gameObject.activeSelf);
        Engine.TriggerExit(Activator, Get<Collider>("SciFi_Obstacle_BaseShooter"));
        Assert.Null(GameObject.Find("SciFi_Obstacle_BaseShooter"));
    }

    [Fact]
    public void PathCutSwitchesTheCutColliders()
    {
        StartRun();
        // With the cut collider off, a hit does not start the fall; turned on again, a hit sets
        // isRajiniFall.
        Act("click PathCut.PathCutDisable");
        Assert.False(Get<BoxCollider>("PathCutCollider").enabled);
        Act("hit PathCutCollider");
        Assert.False(SaveMeScript.isRajiniFall);
        Act("click PathCut.PathCutEnable");
        Assert.True(Get<BoxCollider>("PathCutCollider").enabled);
        Act("hit PathCutCollider");
        Assert.True(SaveMeScript.isRajiniFall);
    }

    [Fact]
    public void SceneOnlyObjectsHideThemselves()
    {
        StartRun(2);
        // Scene 2 shows the sci-fi-only objects and hides the village ones; scene 3 does the
        // reverse.
        Assert.NotNull(GameObject.Find("SiFiOnly"));
        Assert.Null(GameObject.Find("VillageOnly"));
        // With 5 gems stored, the train trigger collider is off after the game over and on again
        // one frame after the save-me action.
        Store("totalGemsScore", 5);
        Act("hit Obstacles_Barrier_Avoid");
        Engine.Frame();
        Assert.False(Get<Collider>("TrainTrigger").enabled);
        Act("click SaveMeScript.SaveMeAction");
        Engine.Frame();
        Assert.True(Get<Collider>("TrainTrigger").enabled);
        StartRun(3);
        Assert.Null(GameObject.Find("SiFiOnly"));
        Assert.NotNull(GameObject.Find("VillageOnly"));
    }

    [Fact]
    public void TrackMovesAndReturnsToItsPoolPastTheEnd()
    {
        Load(3);
        var pools = ObjectPoolManager.Instance.objectsPool;
        Assert.Equal(10, pools.Count);
        // Spawning VillageTile4 hands out an active object named with (Clone).
        var spawned = ObjectPoolManager.Instance.Spawn(PoolType.VillageTile4, new Vector3(0, 0, 300));
        Assert.Equal("VillageTile4(Clone)", spawned.name);
        Assert.True(spawned.activeSelf);
        var tile = GameObject.Find("TrackTile").transform;
        // The tile stays at z 0 before the start; 9 frames after it, it is at -2. One vehicle-mode
        // frame moves it 0.8 to -2.8, and with targetFrameRate 30 one frame moves it 1.6 to -4.4,
        // twice the step.
        Engine.Frames(10);
        Assert.Equal(0f, tile.position.z);
        Act("click GameplayUIManager.StartGame");
        Engine.Frames(9);
        Assert.Equal(-2f, tile.position.z, 3);
        CollectableItems.isVehicleMode = true;
        Engine.Frame();
        Assert.Equal(-2.8f, tile.position.z, 3);
        Application.targetFrameRate = 30;
        Engine.Frame();
        Assert.Equal(-4.4f, tile.position.z, 3);
        // Placed just short of -600, the tile is no longer found as an active object after one
        // more frame.
        tile.position = new Vector3(0, 0, -599.9f);
        Engine.Frame();
        Assert.Null(GameObject.Find("TrackTile"));
    }

    /// <summary>
    /// Sorted z of the BlockScript clones laid from the pools; scene objects without (Clone) in
    /// their names are left out.
    /// </summary>
    static float[] Laid() => Object.FindObjectsOfType<BlockScript>().Where(b => b.name.EndsWith("(Clone)"))
        .Select(b => b.transform.position.z).OrderBy(z => z).ToArray();

    [Fact]
    public void TilesComeOutOfThePoolsEndToEndDuringARunAndAfterPlayAgain()
    {
        Load(3);
        Engine.Frames(10);
        Assert.Empty(Laid());
        Act("click GameplayUIManager.StartGame");
        // Starting lays four tiles 100 apart, from 100 to 400; after 505 frames they have moved
        // back 101, and a fifth sits at 399, 100 past the last.
        Assert.Equal(new[] { 100f, 200f, 300f, 400f }, Laid());
        Engine.Frames(505);
        Assert.Equal(new[] { -1f, 99f, 199f, 299f, 399f }, Laid().Select(z => (float)System.Math.Round(z)));

        // After ReloadWithLoadout and a second start there are four tiles again, not the earlier
        // ones with four more added.
        Act("click Gameplay.ReloadWithLoadout");
        Engine.Frames(70);
        Act("click GameplayUIManager.StartGame");
        Assert.Equal(4, Laid().Length);

        // A scene button that leaves the pools registered: the new scene's pools take their place.
        Act("click LoadSceneManager.LoadScene 3");
        Engine.Frame();
        Act("click GameplayUIManager.StartGame");
        Assert.Equal(4, Laid().Length);
    }

    [Fact]
    public void EnvironmentGeneratorPoolsItsPiecesAndTheRaycasterFindsTheGround()
    {
        Load(3);
        var generator = GameObject.Find("EnvironmentGenerator");
        // The generator holds two pieces; finalgameobj, named Piece, hangs under the second child,
        // and after one frame the raycaster's current object is the track tile.
        Assert.Equal(2, generator.transform.childCount);
        Assert.Equal(2, generator.GetComponent<EnvironmentGenerator>().CurrentPrefabs.Count);
        Assert.Equal("Piece", EnvironmentGenerator.finalgameobj.name);
        Assert.Same(generator.transform.GetChild(1), EnvironmentGenerator.finalgameobj.transform.parent);
        Engine.Frame();
        Assert.Equal("TrackTile", Get<Raycaster>("Raycaster").currentobj.name);
    }

    [Fact]
    public void DressingShufflesEachTimeThePieceIsEnabled()
    {
        StartRun();
        var piece = GameObject.Find("TrackDressing");
        // Finds a direct child of the dressing by name; First throws if none matches.
        GameObject In(string name) => Enumerable.Range(0, piece.transform.childCount)
            .Select(i => piece.transform.GetChild(i).gameObject).First(g => g.name == name);
        for (int round = 0; round < 5; round++)
        {
            // Disabling and enabling the piece gives a new shuffle each round; the collider and
            // coin switched off at the end of each round check that the next enable restores them.
            piece.SetActive(false);
            piece.SetActive(true);
            int Active(string name) => Enumerable.Range(0, In(name).transform.childCount)
                .Count(i => In(name).transform.GetChild(i).gameObject.activeSelf);
            Assert.Equal(1, Active("Bridges"));
            Assert.Equal(1, Active("BridgeSet"));
            Assert.InRange(Active("Enemies"), 1, 4);
            Assert.Equal(1, Active("Lasers"));
            Assert.Equal(3, Active("CoinLine"));
            Assert.Equal(1, Active("CartSlot"));
            Assert.InRange(Active("ObstacleSlot"), 1, 3);
            Assert.Contains(Active("Pair"), new[] { 0, 2 });
            // The cart sits at either -2 or 2, and the fruit stall's x is on the side opposite its
            // flip: a negative x scale gives 3, otherwise -3.
            Assert.Contains(In("Cart").transform.localPosition.x, new[] { -2f, 2f });
            Assert.Equal(new Vector3(0, 1, 5), In("CoinRow").transform.localPosition);
            Assert.Equal(25f, In("Truck").transform.localPosition.z);
            Assert.True(In("Obstacles_TruckSandCol").GetComponent<BoxCollider>().enabled);
            var stall = In("FruitStall").transform;
            Assert.Equal(stall.localScale.x < 0 ? 3f : -3f, stall.localPosition.x);
            In("Obstacles_TruckSandCol").GetComponent<BoxCollider>().enabled = false;
            In("CoinLine").transform.GetChild(0).gameObject.SetActive(false);
        }
        // GetRandomInt(0, 4) gives a value from 0 to 3.
        Assert.InRange(Rand.GetRandomInt(0, 4), 0, 3);
    }

    [Fact]
    public void ACoinTakenIsBackWhenTheNextTileIsLaidOutsideTheMagnet()
    {
        StartRun();
        var coin = GameObject.Find("Coin1");
        // After 500 frames the collected coin is back, on a newly laid tile at local z 20, and can
        // be collected again, taking the run score to 2; with the magnet on, it is still off 500
        // frames later.
        Act("hit Coin1");
        Engine.Frames(500);
        Assert.True(coin.activeSelf);
        Assert.Equal(20f, coin.transform.parent.localPosition.z);
        Engine.TriggerEnter(Get<Collider>("Modi"), coin.GetComponent<Collider>());
        Assert.False(coin.activeSelf);
        Assert.Equal(2, CoinDetection.currentCoinsScore);

        MagnetizedCoin.isMagnetizedCoin = true;
        Engine.Frames(500);
        Assert.False(coin.activeSelf);
    }

    [Fact]
    public void EnvironmentBendsTheWayItsRollChose()
    {
        StartRun();
        var bender = Get<EnvironmentBender>("EnvironmentBender");
        Engine.Frames(120);
        // Reads a private bool of the bender by reflection; the sign of the alpha materials'
        // shared offset must match the chosen bend (left -1, right 1, uphill 1, downhill -1, none
        // 0), while the plain environment material keeps x at 0.
        bool Flag(string name) => (bool)typeof(EnvironmentBender).GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(bender);
        var offset = bender.environmentAlphaMaterials[0].GetVector("_QOffset");
        Assert.Equal(offset.x, bender.environmentAlphaMaterials[1].GetVector("_QOffset").x);
        Assert.Equal(Flag("startBendLeft") ? -1 : Flag("startBendRight") ? 1 : 0, System.Math.Sign(offset.x));
        Assert.Equal(Flag("startUpHill") ? 1 : Flag("startDownHill") ? -1 : 0, System.Math.Sign(offset.y));
        Assert.Equal(0f, bender.environmentMaterials[0].GetVector("_QOffset").x);
    }

    [Fact]
    public void RainDarkensTheSkyAndNoRainClearsIt()
    {
        Load(3);
        var weather = Get<DynamicWeather>("DynamicWeather");
        // Before any weather call, the cloud tint alpha is 0.5 and the fog is fogColor1; Rain sets
        // exposure 0.4, the gray tint, the rain object and fogColor5, and NoRain brings back
        // exposure 1 and fogColor1.
        Assert.Equal(0.5f, weather.cloud.GetColor("_TintColor").a);
        Assert.Equal(weather.fogColor1, RenderSettings.fogColor);
        Act("click DynamicWeather.Rain");
        Assert.True(Get<AudioSource>("RainSound").isPlaying);
        Assert.Equal(0.4f, RenderSettings.skybox.GetFloat("_Exposure"));
        Assert.Equal(weather.gray, weather.cloud.GetColor("_TintColor"));
        Assert.NotNull(GameObject.Find("Rain"));
        Assert.Equal(weather.fogColor5, RenderSettings.fogColor);
        Act("click DynamicWeather.NoRain");
        Assert.False(Get<AudioSource>("RainSound").isPlaying);
        Assert.Equal(1f, RenderSettings.skybox.GetFloat("_Exposure"));
        Assert.Null(GameObject.Find("Rain"));
        Assert.Equal(weather.fogColor1, RenderSettings.fogColor);
    }

    [Fact]
    public void ArmatureDisplayShowsItsMeshAndTexture()
    {
        Load(4);
        var display = Get<UnityUGUIDisplay>("ArmatureDisplay");
        // The canvas renderer shows the shared mesh; once the texture is cleared it falls back to
        // the material's main texture after one frame, and the new shared mesh is shown then too.
        Assert.Same(display.sharedMesh, display.canvasRenderer.mesh);
        Assert.Equal("ArmatureAtlas", display.canvasRenderer.texture.name);
        display.material.mainTexture = new Texture2D { name = "MaterialTexture" };
        display.texture = null;
        display.sharedMesh = new Mesh { name = "Next" };
        Engine.Frame();
        Assert.Equal("MaterialTexture", display.canvasRenderer.texture.name);
        Assert.Equal("Next", display.canvasRenderer.mesh.name);
    }
}
