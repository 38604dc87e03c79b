// Builds the three scenes that the Unity editor would hold, from the game's own scripts with their
// fields wired, and registers them for Application.LoadLevel.
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    // Stands for the project's audio mixer asset, shared by every scene.
    public static readonly AudioMixer Mixer = new AudioMixer();

    public static void Register()
    {
        SceneManager.AddScene(0, Menu);
        SceneManager.AddScene(1, Game);
        SceneManager.AddScene(2, Keyboard);
    }

    static GameObject Make(string name, string tag, GameObject parent, Vector3 at, params Component[] parts)
    {
        var go = new GameObject(name);
        if (tag != null) go.tag = tag;
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.position = at;
        foreach (var part in parts) go.AddComponent(part);
        return go;
    }

    static Collider Box(float x, float y, float z, bool trigger = false) => new Collider { size = new Vector3(x, y, z), isTrigger = trigger };

    static void Menu()
    {
        var coins = new Text();
        var high = new Text();
        var music = new Slider();
        var sfx = new Slider();
        var helper = new Toggle();
        Make("Main Camera", "MainCamera", null, new Vector3(0, 5, -10), new Camera());
        Make("coin_show", null, null, Vector3.zero, coins);
        Make("high_Score_show", null, null, Vector3.zero, high);
        Make("music_Vol", null, null, Vector3.zero, music);
        Make("SfxVol", null, null, Vector3.zero, sfx);
        Make("Helper", null, null, Vector3.zero, helper);
        Make("Menu", null, null, Vector3.zero, new MainMenuScript { MasteVol = Mixer, coin_show = coins, high_Score_show = high, music_Vol = music, SfxVol = sfx, Helper = helper });
        Make("Sound", null, null, Vector3.zero, new SoundScript { masterMixer = Mixer });
        // A tile spawns its successor 100 ahead 5 s after passing Spawn, so one is always ahead.
        Make("Spawn", null, null, new Vector3(0, 0, 50));
        Make("heldes", null, null, new Vector3(0, 0, -100));
        var tiles = new GameObject[10];
        var kinds = new GameObject[3];
        for (int i = 0; i < kinds.Length; i++)
        {
            kinds[i] = Make("Menu_tile_" + i, null, null, Vector3.zero, new Menu_BG { Tiles_array = tiles });
            kinds[i].MakePrefab();
        }
        for (int i = 0; i < tiles.Length; i++) tiles[i] = kinds[i % kinds.Length];
        Make("Menu_tile", null, null, Vector3.zero, new Menu_BG { Tiles_array = tiles });
    }

    static void Game()
    {
        var camera = new Camera();
        var coinCount = new Text();
        var score = new Text();
        // Ticked as the editor left it; PauseScript unticks it on every load.
        var dontShow = new Toggle { isOn = true };
        var help = new Toggle();
        var helpImage = new Image();
        Make("Main Camera", "MainCamera", null, new Vector3(0, 6, -55), camera, new TouchScript());
        Make("CountCoins", null, null, Vector3.zero, coinCount);
        Make("ScoreCount", null, null, Vector3.zero, score);
        Make("dont_show", null, null, Vector3.zero, dontShow);
        Make("THelp", null, null, Vector3.zero, help);
        Make("Image_Help", null, null, Vector3.zero, helpImage).SetActive(false);

        // Prefabs: the coin, the magnet, the player and the tiles.
        GameObject Coin(GameObject tile, Vector3 at) => Make("Coin", null, tile, at, new Pick_ups(), new Renderer(), Box(1, 1, 1, true));
        GameObject Magnet(GameObject tile, Vector3 at) => Make("Magnet", null, tile, at, new Mag(), Box(1, 1, 1, true));
        var coin = Coin(null, Vector3.zero);
        var magnet = Magnet(null, Vector3.zero);
        var player = Make("Player", "Player", null, Vector3.zero, new Rigidbody(), Box(1, 1, 1));
        Transform Side(string name, float x, float y) => Make(name, null, player, new Vector3(x, y, 0)).transform;
        player.AddComponent(new Player { Check_distance_of_ground = 1, up_side = Side("up_side", 0, 0.6f), Down_side = Side("Down_side", 0, -0.6f), Right_side = Side("Right_side", -0.6f, 0), Left_side = Side("Left_side", 0.6f, 0) });
        var next = new GameObject[10];
        GameObject Tile(string name, params (GameObject perk, float x, float z)[] items)
        {
            var tile = Make(name, "Tile", null, Vector3.zero, Box(10, 10, 100, true), new Tile_move { Tiles_array = next });
            Make("Ground", "Ground", tile, Vector3.zero, Box(10, 1, 100));
            foreach (var (perk, x, z) in items)
                if (perk == null) Make("Obstacle", null, tile, new Vector3(x, 1.5f, z), new DES(), new OBS(), new Rigidbody(), Box(1, 1, 1));
                else Make("Spawn_point", null, tile, new Vector3(x, 1.5f, z), new SPAWN_ITEMS { perks = perk });
            return tile;
        }
        var kinds = new[]
        {
            Tile("Tile_a", (null, 0, 0), (coin, -2.5f, 20), (magnet, 2.5f, -20)),
            Tile("Tile_b", (null, 2.5f, 20), (null, -2.5f, -20), (coin, 0, 0)),
            Tile("Tile_c", (null, -2.5f, 30), (coin, 2.5f, -30), (coin, 0, 30)),
        };
        for (int i = 0; i < next.Length; i++) next[i] = kinds[i % kinds.Length];
        // The start tile lays a coin, a magnet and an obstacle in the player's lane, x -2.5, and a
        // coin beside it that the magnet pulls in.
        var start = Tile("Start_tile", (null, -2.5f, 40));
        Coin(start, new Vector3(-2.5f, 1.5f, -30));
        Magnet(start, new Vector3(-2.5f, 1.5f, -10));
        Coin(start, new Vector3(0, 1.5f, 0));
        foreach (var prefab in new[] { coin, magnet, player, start, kinds[0], kinds[1], kinds[2] }) prefab.MakePrefab();

        var deadPanel = Make("DeadPnl", null, null, Vector3.zero);
        var pausePanel = Make("PausePnl", null, null, Vector3.zero);
        var settingPanel = Make("SettingPnl", null, null, Vector3.zero);
        var quitPanel = Make("Quit_panel", null, null, Vector3.zero);
        foreach (var hidden in new[] { deadPanel, pausePanel, settingPanel, quitPanel }) hidden.SetActive(false);
        Make("Game_info", "Game_info", null, Vector3.zero, new Game_info_handle { CountCoins = coinCount, ScoreCount = score, DeadPnl = deadPanel, PausePnl = pausePanel, First_inst_obj = new[] { start }, Selected_player = new[] { player }, cam = camera }, new Game_info_handler_2(), new Data__());
        Make("Bs", "Bs", null, Vector3.zero, new ButtonScript { MusicBttn = Make("MusicBttn", null, null, Vector3.zero), SettingPnl = settingPanel, DeadPnel = deadPanel, PausePnl = pausePanel, pause_button = Make("pause_button", null, null, Vector3.zero), Quit_panel = quitPanel, No_button = Make("No_button", null, null, Vector3.zero) });
        foreach (var sound in new[] { "Col", "Roll_sound", "Perk_sfx", "Picker_sound" }) Make(sound, sound, null, Vector3.zero, new AudioSource());
        foreach (var particles in new[] { "Smoke", "Par" }) Make(particles, particles, null, Vector3.zero, new ParticleSystem());
        Make("Help", null, null, Vector3.zero, new Helping { dont_show__ = dontShow, THelp = help, Image_Help = helpImage });
        var sfx = new Slider();
        var music = new Slider();
        Make("sfx_Vol", null, null, Vector3.zero, sfx);
        Make("music_Vol", null, null, Vector3.zero, music);
        Make("Pause", null, null, Vector3.zero, new PauseScript { dont_show = dontShow, MasterVolum = Mixer, sfx_Vol = sfx, music_Vol = music });
        // Far enough behind the player that a tile reaches it only after the player has left it.
        Make("Des_Tile", null, null, new Vector3(0, 0, -150), new Des_Tile(), Box(100, 100, 1, true));
    }

    static void Keyboard()
    {
        Make("Main Camera", "MainCamera", null, new Vector3(0, 5, -10), new Camera());
        Make("Ground", null, null, new Vector3(0, -0.5f, 0), Box(100, 1, 100));
        Make("Cube", null, null, new Vector3(0, 1, 0), new Rigidbody(), Box(1, 1, 1), new PlayerScript { Speed = 10 });
    }
}
