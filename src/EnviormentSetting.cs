/*
 * Applies the player's saved choices of environment, weather, locomotive, cart colour and sound to
 * the scene when it loads, and exposes the same switches as public methods. Start reads the
 * indexes held statically in SelectionManager and SocailManager, swaps renderer materials on the
 * scenery and train, toggles the rain and snow effect objects, and sets the skybox, fog and rain
 * sounds through RenderSettings and soundController. It then ticks the matching menu Toggles so
 * the UI agrees with the scene. The environment has to be applied before the weather, because the
 * snow weather only takes effect once the snowy environment has set isSnowyEnvironment.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnviormentSetting : MonoBehaviour
{
    //In-out Train Scene,lights
    public GameObject db_blue;
    public GameObject db_brown;
    public GameObject db_steam;
    public GameObject db_defaultSteam;
    public GameObject CanvasMain;
    
    public GameObject[] weather_subMenu;
    public GameObject[] env_subMenu;
    public GameObject[] train_subMenu;
    public GameObject[] tanks_subMenu;
    public GameObject[] settings;
    public SoundController soundController;

    public Material EngineBlue;
    public Material EngineBrown;
    public Material EngineGreen;
    public Material EngineRed;
    public Material RustIron_Steam;
    public Material Default_Steam;

    public Material cabinBrown;
    public Material cabinBlue;
    public Material cabinGreen;
    public Material cabinRedGreen;
    public Material cabinYellowBlue;

    //Assembled
    public GameObject engineTrain;
    public GameObject SteamEngine;
    public GameObject steamEnginePart;
    public GameObject[] engineCabinsLeftMeshes;

    public Material SnowRoad;
    public Material SnowGround;
    public Material SnowTrees;
    public Material SnowRocks;
    public Material SnowHomes;
    public Material SnowWood;
    public Material SnowParkingArea;
    public Material SnowRoadEnd;

    public Material GreenRoad;
    public Material GreenGround;
    public Material GreenTrees;
    public Material GreenRocks;
    public Material GreenHomes;
    public Material GreenWood;
    public Material GreenParkingArea;
    public Material GreenRoadEnd;

    public Material DesertRoad;
    public Material DesertGround;
    public Material DesertTrees;
    public Material DesertRocks;
    public Material DesertHomes;
    public Material Desertwood;
    public Material DesertParkingArea;

    public GameObject[] Road;
    public GameObject[] Ground;
    public GameObject[] Trees;
    public GameObject[] Wood;
    public GameObject[] ParkingArea;
    public GameObject[] RoadEnd;
    public GameObject[] Rocks;
    public GameObject[] Homes;
    public GameObject Snow;
    public GameObject INNERSnow;
    public GameObject BlackOut;
    public GameObject Rain;
    public GameObject INNERRain;
    public Material sunny;
    public Material fogy;
    public Material rainy;
    public Material snowy;
    public static bool isGreenEnviorment;

    /// <summary>
    /// Set to true by the snowy environment and reset to false only in Start, so SnowFalling does
    /// nothing until a snowy environment has been applied.
    /// </summary>
    private bool isSnowyEnvironment;
    void Start()
    {
        // Starts from a clean state: snow hidden and the snow flag cleared, so only the steps
        // below decide what is shown.
        isSnowyEnvironment = false;
        Snow.SetActive(false);
        INNERSnow.SetActive(false);
        // Runs before ChangeWeather because SnowFalling depends on the flag this call sets for
        // environment 1. The weather call also runs last on the shared Snow and Rain objects, so
        // it decides what stays visible; for example snow environment plus weather 1 ends with
        // rain shown and snow hidden.
        ChangeEnviorment();
        ChangeWeather();
        ChangeTrain();
        changeTankers();
        // The Selected* calls come after the scene is built and only tick menu Toggles; each
        // indexes its array with a stored selection, so an index beyond an array's length throws.
        SelectedWeather();
        SelectedEnv();
        SelectedTanks();
        SelectedTrain();
        SoundSettings();
        SelectedSettings();

    }
    void Update()
    {
      
    }

    void SoundSettings()
    {
        // Only 0 (mute) and 1 (full volume) are handled; any other value leaves the global volume
        // unchanged.
        if (SocailManager.SOUND == 0)
        {
            SoundOff();

        }
        else if (SocailManager.SOUND == 1)
        {
            SoundOn();
        }

    }
    void SelectedWeather()
    {
        weather_subMenu[SelectionManager.SELECTED_WEATHER].transform.GetComponent<Toggle>().isOn = true;


    }
    void SelectedEnv()
    {
        env_subMenu[SelectionManager.SELECTED_ENVIRNMENT].transform.GetComponent<Toggle>().isOn = true;

    }

    void SelectedTrain()
    {
        train_subMenu[SelectionManager.SELECTED_TRAIN].transform.GetComponent<Toggle>().isOn = true;

    }

    void SelectedTanks()
    {
        tanks_subMenu[SelectionManager.SELECTED_CART].transform.GetComponent<Toggle>().isOn = true;

    }

    void SelectedSettings()
    {
        // SOUND is also used as an index here, so the settings array must hold one Toggle per
        // sound state, in the order off, on.
        settings[SocailManager.SOUND].transform.GetComponent<Toggle>().isOn = true;

    }


    /// <summary>
    /// Maps the stored cart index to a cabin colour: 0 yellow-blue, 1 brown, 2 red-green, 3 blue, 4
    /// green. Any other value leaves the cabins as they are.
    /// </summary>
    public void changeTankers()
    {
        //cabin changer

        if (SelectionManager.SELECTED_CART == 0)
        {
            yellowBlueCabins();
        }

        if (SelectionManager.SELECTED_CART == 1)
        {
            BrownCabins();
        }

        if (SelectionManager.SELECTED_CART == 2)
        {
            RedGreenCabins();
        }

        if (SelectionManager.SELECTED_CART == 3)
        {
            BlueCabins();
        }

        if (SelectionManager.SELECTED_CART == 4)
        {
            GreenCabins();
        }
    }

    /// <summary>
    /// Maps the stored train index to a locomotive: 0 brown, 1 red, 2 blue, 3 green, 4 rust-iron
    /// steam, 5 default steam. Any other value changes nothing.
    /// </summary>
    public void ChangeTrain()
    {
        if (SelectionManager.SELECTED_TRAIN == 0)
        {
            BrownTrain();
        }


        if (SelectionManager.SELECTED_TRAIN == 1)
        {
            RedTrain();
        }

        if (SelectionManager.SELECTED_TRAIN == 2)
        {
            BlueTrain();
        }

        if (SelectionManager.SELECTED_TRAIN == 3)
        {
            GreenTrain();
        }

        if (SelectionManager.SELECTED_TRAIN == 4)
        {
            RustIronSteamEngine();
        }

        if (SelectionManager.SELECTED_TRAIN == 5)
        {
            DeaultSteamEngine();
        }


    }

    /// <summary>
    /// Shows the steam engine model and hides the diesel one without changing any texture.
    /// </summary>
    public void SteamEngineSelected(){


        SteamEngine.SetActive(true);
        engineTrain.SetActive(false);
    }


    /// <summary>
    /// Makes the steam model the visible engine, then copies only the main texture from
    /// Default_Steam onto its second material slot. The rest of that material is kept, and the
    /// renderer must have at least two materials.
    /// </summary>
    public void DeaultSteamEngine(){

        SteamEngine.SetActive(true);
        engineTrain.SetActive(false);

        steamEnginePart.GetComponent<Renderer>().materials[1].SetTexture("_MainTex", Default_Steam.GetTexture("_MainTex"));

        // The db_ objects are only switched while camera 4 is active; with any other camera they
        // keep their previous state. Exactly one of the four is left active.
        if (GameManager.currentCam == 4)
        {
            Debug.Log("TrainChange");
            db_brown.SetActive(false);
            db_blue.SetActive(false);
            db_defaultSteam.SetActive(true);
            db_steam.SetActive(false);
        }
    }

    public void RustIronSteamEngine()
    {

        SteamEngine.SetActive(true);
        engineTrain.SetActive(false);

        // Same texture swap as the default steam engine, but using the rust-iron texture and
        // turning on db_steam instead of db_defaultSteam.
        steamEnginePart.GetComponent<Renderer>().materials[1].SetTexture("_MainTex", RustIron_Steam.GetTexture("_MainTex"));

        if(GameManager.currentCam == 4)
        {
            Debug.Log("TrainChange");
            db_brown.SetActive(false);
            db_blue.SetActive(false);
            db_defaultSteam.SetActive(false);
            db_steam.SetActive(true);
        }
    }

    /// <summary>
    /// The four diesel colours share one model: each shows engineTrain, hides the steam engine and
    /// replaces its main material. Only blue turns on db_blue under camera 4; brown, red and green
    /// all use db_brown.
    /// </summary>
    public void BlueTrain()
    {
        Debug.Log("What is current Cam Value: " + GameManager.currentCam);
        engineTrain.SetActive(true);
        SteamEngine.SetActive(false);
        // Assigning material replaces the first material of the renderer.
        engineTrain.GetComponent<Renderer>().material = EngineBlue;
        if(GameManager.currentCam == 4)
        {
            Debug.Log("TrainChange");
            db_brown.SetActive(false);
            db_blue.SetActive(true);
            db_defaultSteam.SetActive(false);
            db_steam.SetActive(false);
        }
    }

    public void BrownTrain()
    {
        engineTrain.SetActive(true);
        SteamEngine.SetActive(false);
        engineTrain.GetComponent<Renderer>().material = EngineBrown;
        if(GameManager.currentCam == 4)
        {
            Debug.Log("TrainChange");
            db_brown.SetActive(true);
            db_blue.SetActive(false);
            db_defaultSteam.SetActive(false);
            db_steam.SetActive(false);
        }
    }

    public void RedTrain()
    {
        engineTrain.SetActive(true);
        SteamEngine.SetActive(false);
        engineTrain.GetComponent<Renderer>().material = EngineRed;
        if(GameManager.currentCam==4)
        {
            Debug.Log("TrainChange");
            db_brown.SetActive(true);
            db_blue.SetActive(false);
            db_defaultSteam.SetActive(false);
            db_steam.SetActive(false);
        }
    }

    public void GreenTrain()
    {
        engineTrain.SetActive(true);
        SteamEngine.SetActive(false);
        engineTrain.GetComponent<Renderer>().material = EngineGreen;

        if (GameManager.currentCam == 4)
        {
            Debug.Log("TrainChange");
            db_brown.SetActive(true);
            db_blue.SetActive(false);
            db_defaultSteam.SetActive(false);
            db_steam.SetActive(false);
        }
    }

    /// <summary>
    /// The cabin colour methods differ only in the material used. Every entry of
    /// engineCabinsLeftMeshes needs a Renderer, and an empty array makes the call do nothing.
    /// </summary>
    public void BlueCabins()
    {
        for (int i = 0; i < engineCabinsLeftMeshes.Length; i++)
        {
            engineCabinsLeftMeshes[i].GetComponent<Renderer>().material = cabinBlue;
        }
    }

    public void BrownCabins()
    {
        for (int i = 0; i < engineCabinsLeftMeshes.Length; i++)
        {
            engineCabinsLeftMeshes[i].GetComponent<Renderer>().material = cabinBrown;
        }
    }

    public void GreenCabins()
    {
        for (int i = 0; i < engineCabinsLeftMeshes.Length; i++)
        {
            engineCabinsLeftMeshes[i].GetComponent<Renderer>().material = cabinGreen;
        }
    }

    public void yellowBlueCabins()
    {
        for (int i = 0; i < engineCabinsLeftMeshes.Length; i++)
        {
            engineCabinsLeftMeshes[i].GetComponent<Renderer>().material = cabinYellowBlue;
        }
    }

    public void RedGreenCabins()
    {
        for (int i = 0; i < engineCabinsLeftMeshes.Length; i++)
        {
            engineCabinsLeftMeshes[i].GetComponent<Renderer>().material = cabinRedGreen;
        }
    }

    /// <summary>
    /// Weather index 0 is fog, 1 rain and 2 sun. Index 3 is snow, but only when the environment
    /// index is 1; with any other environment, weather 3 applies no weather at all and leaves
    /// whatever the environment set.
    /// </summary>
    public void ChangeWeather()
    {
        if (SelectionManager.SELECTED_WEATHER==0)
        {
            FoggyEnvironment();
        }


        if (SelectionManager.SELECTED_WEATHER == 1)
        {
            RainFalling();
        }

        if (SelectionManager.SELECTED_WEATHER == 2)
        {
            SunnyEnvironment();
        }

        if (SelectionManager.SELECTED_WEATHER == 3 && SelectionManager.SELECTED_ENVIRNMENT == 1)
        {
            SnowFalling();
        }
    }

    /// <summary>
    /// Environment index 0 is green, 1 snow and 2 desert. The snow objects are set again after each
    /// branch, so they match the environment even though the branch methods set them as well.
    /// </summary>
    public void ChangeEnviorment()
    {
        if (SelectionManager.SELECTED_ENVIRNMENT == 0)
        {
            GreenEnviorment();
            Snow.SetActive(false);
            INNERSnow.SetActive(false);
        }

        if (SelectionManager.SELECTED_ENVIRNMENT == 1)
        {
            SnowEnviorment();
            Snow.SetActive(true);
            INNERSnow.SetActive(true);
            isSnowyEnvironment = true;
        }

        if (SelectionManager.SELECTED_ENVIRNMENT == 2)
        {
            DesertEnvironment();
            Snow.SetActive(false);
            INNERSnow.SetActive(false);
        }

    }

    //environment change
    public void DesertEnvironment()
    {
        Snow.SetActive(false);
        INNERSnow.SetActive(false);
        for (int i = 0; i < Road.Length; i++)
        {
            Road[i].GetComponent<Renderer>().material = DesertRoad;
        }

        for (int i = 0; i < Ground.Length; i++)
        {
            Ground[i].GetComponent<Renderer>().material = DesertGround;
        }
        for (int i = 0; i < Trees.Length; i++)
        {
            Trees[i].GetComponent<Renderer>().material = DesertTrees;
        }
        for (int i = 0; i < Wood.Length; i++)
        {
            Wood[i].GetComponent<Renderer>().material = Desertwood;
        }
        for (int i = 0; i < ParkingArea.Length; i++)
        {
            ParkingArea[i].GetComponent<Renderer>().material = DesertParkingArea;
        }
        for (int i = 0; i < Rocks.Length; i++)
        {
            Rocks[i].GetComponent<Renderer>().material = DesertRocks;
        }
        for (int i = 0; i < Homes.Length; i++)
        {
            Homes[i].GetComponent<Renderer>().material = DesertHomes;
        }

    }

    /// <summary>
    /// Like the desert version, but it also recolours RoadEnd. It turns off the snow particles and
    /// leaves the rain objects and the snow flag as they were.
    /// </summary>
    public void GreenEnviorment()
    {
        Snow.SetActive(false);
        INNERSnow.SetActive(false);
        for (int i = 0; i < Road.Length; i++)
        {
            Road[i].GetComponent<Renderer>().material = GreenRoad;
        }

        for (int i = 0; i < Ground.Length; i++)
        {
            Ground[i].GetComponent<Renderer>().material = GreenGround;
        }

        for (int i = 0; i < Trees.Length; i++)
        {
            Trees[i].GetComponent<Renderer>().material = GreenTrees;
        }
        for (int i = 0; i < Wood.Length; i++)
        {
            Wood[i].GetComponent<Renderer>().material = GreenWood;
        }
        for (int i = 0; i < ParkingArea.Length; i++)
        {
            ParkingArea[i].GetComponent<Renderer>().material = GreenParkingArea;
        }
        for (int i = 0; i < RoadEnd.Length; i++)
        {
            RoadEnd[i].GetComponent<Renderer>().material = GreenRoadEnd;
        }


        for (int i = 0; i < Rocks.Length; i++)
        {
            Rocks[i].GetComponent<Renderer>().material = GreenRocks;
        }


        for (int i = 0; i < Homes.Length; i++)
        {
            Homes[i].GetComponent<Renderer>().material = GreenHomes;
        }
    }

    /// <summary>
    /// Besides the snow materials, it turns off rain and turns on snow straight away, so the snow
    /// is visible even when the weather chosen afterwards does not call SnowFalling.
    /// </summary>
    public void SnowEnviorment()
    {
        isSnowyEnvironment = true;
        Rain.SetActive(false);
        INNERRain.SetActive(false);

        Snow.SetActive(true);
        INNERSnow.SetActive(true);

        for (int i = 0; i < Ground.Length; i++)
        {
            Ground[i].GetComponent<Renderer>().material = SnowGround;
        }
        for (int i = 0; i < Road.Length; i++)
        {
            Road[i].GetComponent<Renderer>().material = SnowRoad;
        }
        for (int i = 0; i < Ground.Length; i++)
        {
            Ground[i].GetComponent<Renderer>().material = SnowGround;
        }

        for (int i = 0; i < Trees.Length; i++)
        {
            Trees[i].GetComponent<Renderer>().material = SnowTrees;
        }
        for (int i = 0; i < Wood.Length; i++)
        {
            Wood[i].GetComponent<Renderer>().material = SnowWood;
        }
        for (int i = 0; i < ParkingArea.Length; i++)
        {
            ParkingArea[i].GetComponent<Renderer>().material = SnowParkingArea;
        }
        for (int i = 0; i < RoadEnd.Length; i++)
        {
            RoadEnd[i].GetComponent<Renderer>().material = SnowRoadEnd;
        }

        for (int i = 0; i < Rocks.Length; i++)
        {
            Rocks[i].GetComponent<Renderer>().material = SnowRocks;
        }
        for (int i = 0; i < Homes.Length; i++)
        {
            Homes[i].GetComponent<Renderer>().material = SnowHomes;
        }
    }

    /// <summary>
    /// Has an effect only after SnowEnviorment has run. It then sets the snowy skybox, swaps rain
    /// for snow, stops both rain sounds and turns fog off.
    /// </summary>
    public void SnowFalling()
    {
        if(isSnowyEnvironment)
        {
            RenderSettings.skybox = snowy;
            Snow.SetActive(true);
            INNERSnow.SetActive(true);
            Rain.SetActive(false);
            INNERRain.SetActive(false);
            // The Unity object truth test skips a rain source that is unassigned or destroyed, so
            // a missing sound does not stop the weather change.
            if (soundController.Rain)
            {
                soundController.Rain.Stop();
            }
            if (soundController.RainFall)
            {
                soundController.RainFall.Stop();
            }
            RenderSettings.fog = false;
        } 
        
    }

    /// <summary>
    /// Starts both rain sounds, shows rain, hides snow, uses the rainy skybox and turns fog off.
    /// Snow is hidden even in a snowy environment, although the snow materials stay.
    /// </summary>
    public void RainFalling()
    {
        if (soundController.Rain)
        {
            soundController.Rain.Play();
        }
        if (soundController.RainFall)
        {
            soundController.RainFall.Play();
        }
        Rain.SetActive(true);
        INNERRain.SetActive(true);
        RenderSettings.skybox = rainy;
        Snow.SetActive(false);
        INNERSnow.SetActive(false);
        RenderSettings.fog = false;
    }


    //Weather


    public void FoggyEnvironment()
    {
        Debug.Log("Inside foggy enviornement");
        RenderSettings.fog = true;
        // A fixed density of 0.015 is used each time fog is chosen; the other weather methods only
        // turn fog off and never change this value.
        RenderSettings.fogDensity = 0.015f;
        RenderSettings.skybox = fogy;
        if (soundController.Rain)
        {
            soundController.Rain.Stop();
        }
        if (soundController.RainFall)
        {
            soundController.RainFall.Stop();
        }
        Rain.SetActive(false);
        INNERRain.SetActive(false);
        Snow.SetActive(false);
        INNERSnow.SetActive(false);
    }

    /// <summary>
    /// Clears every weather effect: sunny skybox, no fog, rain and snow hidden, rain sounds
    /// stopped.
    /// </summary>
    public void SunnyEnvironment()
    {
        Debug.Log("Inside SunnyEnviorment");
        RenderSettings.skybox = sunny;
        RenderSettings.fog = false;
        Rain.SetActive(false);
        INNERRain.SetActive(false);
        if (soundController.Rain)
        {
            soundController.Rain.Stop();
        }
        if (soundController.RainFall)
        {
            soundController.RainFall.Stop();
        }
        Snow.SetActive(false);
        INNERSnow.SetActive(false);
    }


    public void SoundOff()
    {
        // AudioListener.volume is global, so this mutes every audio source in the scene, not only
        // the ones on soundController.
        AudioListener.volume = 0;
    }


    public void SoundOn()
    {
        AudioListener.volume = 1;
    
    }

}
