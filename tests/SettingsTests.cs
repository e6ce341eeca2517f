/*
 * Builds scenes with chosen codes and checks how Start and the menu steps change materials, active
 * objects, render settings, sounds, listener volume and menu toggles. RenderSettings and
 * AudioListener are statics that persist between tests, so a test that reads a preset value sets
 * it first.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game keeps its choices in statics, so the tests run one at a time and set what each reads.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SettingsTests
{
    /// <summary>
    /// This reads the shared slot, so it sees whatever a script stored there, including a
    /// per-renderer copy made by the materials getter.
    /// </summary>
    static Material First(GameObject gameObject) => gameObject.GetComponent<Renderer>().sharedMaterials[0];

    static bool Ticked(GameObject item) => item.GetComponent<Toggle>().isOn;

    [Fact]
    public void StartDressesTheSceneFromTheSavedSelection()
    {
        // The codes are environment 1, weather 3, train 5, cart 3, sound 0 and camera 0. The test
        // expects each code to tick the toggle at the same index, with sound 0 ticking
        // settings[0].
        EnviormentSetting s = new Scene(1, 3, 5, 3, 0, 0).settings;

        GameObject[][] landscape = { s.Road, s.Ground, s.Trees, s.Wood, s.ParkingArea, s.RoadEnd, s.Rocks, s.Homes };
        Assert.All(landscape.SelectMany(pieces => pieces), piece => Assert.StartsWith("Snow", First(piece).name));
        Assert.True(s.Snow.activeSelf && s.INNERSnow.activeSelf);
        Assert.False(s.Rain.activeSelf || s.INNERRain.activeSelf);
        Assert.Same(s.snowy, RenderSettings.skybox);
        Assert.False(RenderSettings.fog);
        Assert.True(s.SteamEngine.activeSelf);
        Assert.False(s.engineTrain.activeSelf);
        Material part = s.steamEnginePart.GetComponent<Renderer>().sharedMaterials[1];
        // Only Material's copy constructor adds "(Instance)", so slot 1 must hold a copy made
        // through Renderer.materials, whose texture should be Default_Steam's.
        Assert.Equal("steamEnginePart 1 (Instance)", part.name);
        Assert.Same(s.Default_Steam.GetTexture("_MainTex"), part.GetTexture("_MainTex"));
        Assert.All(s.engineCabinsLeftMeshes, mesh => Assert.Same(s.cabinBlue, First(mesh)));
        // Sound code 0 is expected to mute the listener.
        Assert.Equal(0, AudioListener.volume);
        Assert.True(Ticked(s.env_subMenu[1]) && Ticked(s.weather_subMenu[3]) && Ticked(s.train_subMenu[5]));
        Assert.True(Ticked(s.tanks_subMenu[3]) && Ticked(s.settings[0]));
        Assert.False(Ticked(s.env_subMenu[0]) || Ticked(s.settings[1]));
    }

    [Fact]
    public void EnvironmentMenuRedressesTheLandscape()
    {
        Scene scene = new Scene(1, 3, 0, 0, 1, 0);
        EnviormentSetting s = scene.settings;

        scene.Step("DesertEnvironment");
        Assert.Same(s.DesertRoad, First(s.Road[1]));
        Assert.Same(s.Desertwood, First(s.Wood[0]));
        // The desert step is expected to leave RoadEnd on its snow material.
        Assert.Same(s.SnowRoadEnd, First(s.RoadEnd[0]));
        Assert.False(s.Snow.activeSelf || s.INNERSnow.activeSelf);

        scene.Step("GreenEnviorment");
        Assert.Same(s.GreenRoadEnd, First(s.RoadEnd[1]));
        Assert.Same(s.GreenHomes, First(s.Homes[0]));
    }

    [Fact]
    public void SnowWeatherNeedsTheSnowEnvironment()
    {
        // Presetting skybox to null and fog to true shows that SnowFalling in environment 0
        // changes neither.
        RenderSettings.skybox = null;
        RenderSettings.fog = true;
        Scene scene = new Scene(0, 3, 0, 0, 1, 0);

        scene.Step("SnowFalling");
        Assert.Null(RenderSettings.skybox);
        Assert.True(RenderSettings.fog);
        Assert.False(scene.settings.Snow.activeSelf);
    }

    [Fact]
    public void WeatherMenuSwitchesFogRainAndTheirSounds()
    {
        Scene scene = new Scene(0, 1, 0, 0, 1, 0);
        EnviormentSetting s = scene.settings;
        Assert.True(s.soundController.Rain.isPlaying && s.soundController.RainFall.isPlaying);
        Assert.Same(s.rainy, RenderSettings.skybox);

        scene.Step("FoggyEnvironment");
        Assert.True(RenderSettings.fog);
        // An exact float comparison, so the script must set exactly 0.015.
        Assert.Equal(0.015f, RenderSettings.fogDensity);
        Assert.False(s.soundController.Rain.isPlaying || s.soundController.RainFall.isPlaying);
        Assert.False(s.Rain.activeSelf);

        scene.Step("RainFalling");
        Assert.False(RenderSettings.fog);
        Assert.True(s.Rain.activeSelf && s.soundController.RainFall.isPlaying);

        // With Rain unassigned, SunnyEnvironment is still expected to set the sunny skybox and
        // stop RainFall.
        s.soundController.Rain = null;
        scene.Step("SunnyEnvironment");
        Assert.Same(s.sunny, RenderSettings.skybox);
        Assert.False(s.soundController.RainFall.isPlaying);
    }

    [Fact]
    public void TrainMenuSwapsTheDbObjectsOnlyInCameraViewFour()
    {
        // Camera 4 with train code 2 is expected to show the blue engine and only db_blue.
        Scene scene = new Scene(0, 2, 2, 0, 1, 4);
        EnviormentSetting s = scene.settings;
        Assert.Same(s.EngineBlue, First(s.engineTrain));
        Assert.True(s.db_blue.activeSelf);
        Assert.False(s.db_brown.activeSelf || s.db_defaultSteam.activeSelf);

        scene.Step("RedTrain");
        Assert.Same(s.EngineRed, First(s.engineTrain));
        Assert.True(s.db_brown.activeSelf);
        Assert.False(s.db_blue.activeSelf);

        // Outside camera 4, the steam step changes the engine but leaves the db objects as they
        // were.
        GameManager.currentCam = 1;
        scene.Step("RustIronSteamEngine");
        Assert.True(s.SteamEngine.activeSelf);
        Assert.False(s.engineTrain.activeSelf);
        Assert.Same(s.RustIron_Steam.GetTexture("_MainTex"), s.steamEnginePart.GetComponent<Renderer>().materials[1].GetTexture("_MainTex"));
        Assert.True(s.db_brown.activeSelf);
        Assert.False(s.db_defaultSteam.activeSelf);

        GameManager.currentCam = 4;
        scene.Step("RustIronSteamEngine");
        Assert.True(s.db_steam.activeSelf);
        Assert.False(s.db_defaultSteam.activeSelf || s.db_brown.activeSelf);
    }

    [Fact]
    public void CabinMenuColoursEveryCabinAndIgnoresUnknownCodes()
    {
        Scene scene = new Scene(0, 2, 0, 3, 1, 0);
        EnviormentSetting s = scene.settings;

        scene.Step("GreenCabins");
        Assert.All(s.engineCabinsLeftMeshes, mesh => Assert.Same(s.cabinGreen, First(mesh)));

        // Cart code 9 matches no cabin colour, so changeTankers should leave the cabins green.
        SelectionManager.SELECTED_CART = 9;
        scene.Step("changeTankers");
        Assert.All(s.engineCabinsLeftMeshes, mesh => Assert.Same(s.cabinGreen, First(mesh)));
    }

    [Fact]
    public void SoundSettingSetsTheListenerVolume()
    {
        // Presetting the volume to 0 shows that Start raises it to 1 for sound code 1.
        AudioListener.volume = 0;
        Scene scene = new Scene(0, 2, 0, 0, 1, 0);
        Assert.Equal(1, AudioListener.volume);
        Assert.True(Ticked(scene.settings.settings[1]));

        scene.Step("SoundOff");
        Assert.Equal(0, AudioListener.volume);
    }
}
