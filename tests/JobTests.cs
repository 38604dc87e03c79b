using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of shared/JOBS.md, then the rules the jobs rest on; each plays the scenes that
// example/Scenes.cs builds, as the program does.
public class JobTests
{
    static void Load(int scene, Action savedBefore = null)
    {
        // A new file name each time: the path setter drops the cached dictionary and a missing
        // file reads as empty, so no test sees another's saved values.
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
        // Runs after the path change so the values land in the new file, and before the scene is
        // built so the scene can read them.
        savedBefore?.Invoke();
        // A fixed seed makes the random choices repeat from run to run.
        UnityEngine.Random.InitState(7);
        Application.hasQuit = false;
        // LoadScene looks the index up among the registered builds and throws for one never added;
        // registering again just overwrites each entry.
        Scenes.Register();
        SceneManager.LoadScene(scene);
        // One frame runs before the test looks; in the run test the start tile has already moved
        // to -0.2 by then.
        Engine.Frame();
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame();
    }

    static T On<T>(string name) => GameObject.Find(name).GetComponent<T>();
    static string Shown(string name) => On<Text>(name).text;
    static bool Shows(string name) => GameObject.Find(name) != null;
    static Game_info_handle Info => On<Game_info_handle>("Game_info");
    static GameObject Player => GameObject.FindGameObjectWithTag("Player");
    static Vector3 StartTile => GameObject.Find("Start_tile(Clone)").transform.position;
    /// <summary>
    /// When the object gives no AudioSource, the null-conditional yields null and the particle
    /// system's isPlaying is read instead.
    /// </summary>
    static bool Plays(string name) => On<AudioSource>(name)?.isPlaying ?? On<ParticleSystem>(name).isPlaying;

    static float Mixer(string name)
    {
        // An unset name reads as 0: TryGetValue leaves the out value at its default, and the
        // returned bool is ignored.
        Scenes.Mixer.GetFloat(name, out float value);
        return value;
    }

    // Steers right out of the starting lane, so the run lives on.
    static void SteerAway()
    {
        // 800 lies right of the 1080-pixel screen's centre at 540.
        Input.Press(800);
        Frames(15);
        // Release only marks every held touch Ended; the extra frame runs with them in that phase.
        Input.Release();
        Frames(1);
    }

    /// <summary>
    /// Runs frames, with no input, until no object tagged Player is left.
    /// </summary>
    static void Die()
    {
        while (Player != null) Engine.Frame();
    }

    [Fact]
    public void Main_menu_shows_the_saved_values_and_loads_the_scenes()
    {
        // Hint 200 is the value that shows the toggle on; the hint test pairs 100 with off.
        Load(0, () => { PlayerPrefs.SetInt("Coins", 12); PlayerPrefs.SetInt("High_score", 30); PlayerPrefs.SetInt("Hint", 200); PlayerPrefs.SetFloat("Set_music", -20); PlayerPrefs.SetFloat("Set_sfx", -5); });
        Assert.Equal(("12", "30"), (Shown("coin_show"), Shown("high_Score_show")));
        Assert.True(On<Toggle>("Helper").isOn);
        Assert.Equal((-20f, -5f), (On<Slider>("music_Vol").value, On<Slider>("SfxVol").value));
        // The menu component is kept and its methods are still called after scene 1 replaces the
        // menu scene.
        var menu = On<MainMenuScript>("Menu");
        menu.OnPlay();
        Assert.Equal(1, SceneManager.loadedIndex);
        Assert.True(Shows("Game_info") && !Shows("Menu"));
        menu.MainMenu();
        Assert.True(SceneManager.loadedIndex == 0 && Shows("Menu"));
        menu.OnQuit();
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void Menu_volume_sliders_save_and_set_the_mixer()
    {
        Load(0);
        var menu = On<MainMenuScript>("Menu");
        // SetMusic and SetSFX read the sliders, so each slider is set first.
        On<Slider>("music_Vol").value = -30;
        menu.SetMusic();
        On<Slider>("SfxVol").value = -12;
        menu.SetSFX();
        Assert.Equal((-30f, -12f), (PlayerPrefs.GetFloat("Set_music"), PlayerPrefs.GetFloat("Set_sfx")));
        Assert.Equal((-30f, -12f), (Mixer("BackMusicVol"), Mixer("SFXVol")));
        On<Slider>("music_Vol").value = 0;
        // Menu_MusicButton puts the saved -30 back on the slider after it was moved to 0.
        menu.Menu_MusicButton();
        Assert.Equal(-30f, On<Slider>("music_Vol").value);
        // SoundScript changes only the mixer; the saved music value stays -30.
        On<SoundScript>("Sound").SetMusic(-7);
        On<SoundScript>("Sound").SetSFX(-8);
        Assert.Equal((-7f, -8f), (Mixer("BackMusicVol"), Mixer("SFXVol")));
        Assert.Equal(-30f, PlayerPrefs.GetFloat("Set_music"));
    }

    [Fact]
    public void Menu_hint_toggle_saves_and_shows_the_saved_setting()
    {
        Load(0, () => PlayerPrefs.SetInt("Hint", 200));
        var menu = On<MainMenuScript>("Menu");
        On<Toggle>("Helper").isOn = false;
        menu.Hint_brother();
        Assert.Equal(100, PlayerPrefs.GetInt("Hint"));
        menu.Hint__();
        Assert.False(On<Toggle>("Helper").isOn);
        On<Toggle>("Helper").isOn = true;
        menu.Hint_brother();
        Assert.Equal(200, PlayerPrefs.GetInt("Hint"));
    }

    [Fact]
    public void Menu_background_moves_back_and_never_runs_out()
    {
        Load(0);
        Frames(49);
        Assert.Equal(-11f, GameObject.Find("Menu_tile").transform.position.z, 2);
        Frames(1500);
        // By now the first tile is gone and two or three Menu_BG tiles remain, each 100 ahead of
        // the last, the farthest past 0.
        var tiles = Object.FindObjectsOfType<Menu_BG>().Select(t => t.transform.position.z).OrderBy(z => z).ToArray();
        Assert.False(Shows("Menu_tile"));
        Assert.InRange(tiles.Length, 2, 3);
        Assert.True(tiles.Zip(tiles.Skip(1), (a, b) => b - a).All(gap => Math.Abs(gap - 100) < 0.01f));
        Assert.True(tiles.Last() > 0);
    }

    [Fact]
    public void The_run_scores_speeds_up_and_lays_tiles_ahead()
    {
        Load(1);
        Assert.Equal(new Vector3(-2.5f, 1.5f, -43.7f), Player.transform.position);
        Assert.Equal(-0.2f, StartTile.z, 3);
        SteerAway();
        // The load frame leaves the tile at -0.2; SteerAway's 16 frames and these 84 make 100
        // more, ending at -20.2, so it moves 0.2 a frame at speed 10.
        Frames(84);
        Assert.Equal(10f, Info.Tile_speed_handler);
        Assert.Equal("7", Shown("ScoreCount"));
        Assert.Equal(-20.2f, StartTile.z, 2);
        // Three hundred frames in, the speed has stepped up to 11.
        Frames(200);
        Assert.Equal(11f, Info.Tile_speed_handler);
        while (Object.FindObjectsOfType<Tile_move>().Length < 2) Engine.Frame();
        Transform next = Object.FindObjectsOfType<Tile_move>()[1].transform;
        // The new tile is laid one tile length, 100, ahead of the start tile, and has reached z 0
        // to 1 once the start tile is gone.
        Assert.Equal(StartTile.z + 100, next.position.z, 2);
        while (GameObject.Find("Start_tile(Clone)") != null) Engine.Frame();
        Assert.InRange(next.position.z, 0, 1);
    }

    [Fact]
    public void Touches_steer_the_player_and_release_eases_it_to_a_stop()
    {
        Load(1);
        Assert.True(Plays("Roll_sound"));
        // 800 is right of the centre at 540; the press at 100 below is left of it.
        Input.Press(800);
        Frames(10);
        Assert.True(Player.transform.position.x > -2);
        Input.Release();
        // Thirty frames let the player ease to a stop; the next ten must not move it.
        Frames(30);
        float stopped = Player.transform.position.x;
        Frames(10);
        Assert.Equal(stopped, Player.transform.position.x);
        Input.Press(100);
        Frames(10);
        Input.Release();
        Frames(1);
        Assert.True(Player.transform.position.x < stopped - 1);
        Assert.Equal(1.5f, Player.transform.position.y);
    }

    [Fact]
    public void A_coin_is_picked_up_for_a_coin_and_its_worth()
    {
        Load(1);
        // The coin at x -2.5 lies in the player's starting lane, so the run reaches it without
        // steering.
        var coin = Object.FindObjectsOfType<Pick_ups>().First(c => c.transform.position.x == -2.5f);
        float lowest = 3, turned = 0;
        int before = 0;
        while (coin != null)
        {
            // Read before each frame, so after the loop these hold the values from just before the
            // frame that took the coin.
            before = Info.score_;
            lowest = Math.Min(lowest, coin.transform.position.y);
            turned = coin.transform.eulerAngles.y;
            Engine.Frame();
        }
        Assert.Equal("1", Shown("CountCoins"));
        // 4 to 8 takes in the worths 4, 5 and 7 of the colour test with one point of room for that
        // frame.
        Assert.InRange(Info.score_ - before, 4, 8);
        Assert.True(Plays("Picker_sound") && Plays("Par"));
        // From a starting 3, the coin must have dipped below 1.4 and turned more than 10 degrees
        // about y.
        Assert.True(lowest < 1.4f && turned > 10);
    }

    [Fact]
    public void Spawn_points_make_their_perk_one_time_in_ten_on_their_tile()
    {
        Load(1);
        // The first tile's first prefab is copied 50 times from z 1000 to 10800, 200 apart; perks
        // beyond z 500 leave out the scene's own tiles.
        var tile = Info.First_inst_obj[0].GetComponent<Tile_move>().Tiles_array[0];
        for (int i = 0; i < 50; i++) Object.Instantiate(tile, new Vector3(0, 0, 1000 + 200 * i), Quaternion.identity);
        Engine.Frame();
        var perks = Object.FindObjectsOfType<Pick_ups>().Select(p => p.transform).Concat(Object.FindObjectsOfType<Mag>().Select(m => m.transform)).Where(p => p.position.z > 500).ToArray();
        Assert.InRange(perks.Length, 4, 20);
        // Each perk is a child of a Tile-tagged tile, and the next frame moves it back 0.2 with
        // its tile.
        Assert.All(perks, p => Assert.Equal("Tile", p.parent.tag));
        float z = perks[0].position.z;
        Engine.Frame();
        Assert.Equal(z - 0.2f, perks[0].position.z, 3);
    }

    [Fact]
    public void A_magnet_pulls_coins_in_for_ten_seconds()
    {
        Load(1);
        var handler = On<Game_info_handler_2>("Game_info");
        // The copied magnet and coin sit at z 1000, far from the player, until the test moves
        // them.
        var another = Object.Instantiate(Object.FindObjectsOfType<Mag>()[0].gameObject, new Vector3(0, 0, 1000), Quaternion.identity);
        var coin = Object.Instantiate(Object.FindObjectsOfType<Pick_ups>()[0].gameObject, new Vector3(0, 0, 1000), Quaternion.identity);
        while (!handler.Mag_) Engine.Frame();
        Assert.True(Plays("Perk_sfx"));
        // Only the far copy is left; the magnet that was taken is gone.
        Assert.Single(Object.FindObjectsOfType<Mag>());
        Frames(10);
        Assert.Equal("2", Shown("CountCoins"));
        // A coin 8 ahead of the player is pulled into the player's x within one frame and taken
        // within ten.
        coin = Object.Instantiate(coin, Player.transform.position + new Vector3(0, 0, 8), Quaternion.identity);
        Frames(1);
        Assert.Equal(Player.transform.position.x, coin.transform.position.x);
        Frames(9);
        Assert.True(coin == null);
        Frames(90);
        // Moving the far magnet onto the player takes it on the next frame, 111 frames after the
        // first.
        another.transform.position = Player.transform.position;
        Frames(1);
        Assert.True(another == null);
        // 495 frames after the second magnet it still holds and 505 after it is off, though the
        // first was taken 606 frames before that check.
        Frames(495);
        Assert.True(handler.Mag_);
        Frames(10);
        Assert.False(handler.Mag_);
    }

    [Fact]
    public void Hitting_an_obstacle_ends_the_run_and_saves()
    {
        Load(1, () => { PlayerPrefs.SetInt("Coins", 5); PlayerPrefs.SetInt("High_score", 3); PlayerPrefs.SetInt("Total_coins__Bag", 5); });
        Vector3 camera = Camera.main.transform.position;
        Die();
        Frames(1);
        // The smoke appears at the player's starting point.
        Assert.Equal(new Vector3(-2.5f, 1.5f, -43.7f), On<ParticleSystem>("Smoke").transform.position);
        Assert.True(Plays("Smoke") && Plays("Col") && !Plays("Roll_sound"));
        Assert.True(Shows("DeadPnl"));
        Frames(25);
        string score = Shown("ScoreCount");
        Assert.NotEqual(camera, Camera.main.transform.position);
        camera = Camera.main.transform.position;
        // Eighty frames on, the next ten change neither score, camera nor start tile.
        Frames(80);
        float tile = StartTile.z;
        Frames(10);
        Assert.Equal((score, camera, tile), (Shown("ScoreCount"), Camera.main.transform.position, StartTile.z));
        // 7 is the 5 saved plus the 2 taken in the run; both coin keys get it, and High_score and
        // "High Score" both get the final score.
        Assert.Equal((7, int.Parse(score)), (PlayerPrefs.GetInt("Coins"), PlayerPrefs.GetInt("High_score")));
        Assert.Equal((7, int.Parse(score)), (PlayerPrefs.GetInt("Total_coins__Bag"), PlayerPrefs.GetInt("High Score")));
    }

    [Fact]
    public void Pause_freezes_the_run_and_pause_again_resumes_it()
    {
        Load(1);
        Frames(50);
        // The finger goes down just before the pause and stays down through it, so steering
        // resumes on unpausing.
        Input.Press(800);
        Info.Pause();
        Frames(100);
        var frozen = (Shown("ScoreCount"), StartTile, Player.transform.position, Info.Tile_movement_);
        var coin = Object.FindObjectsOfType<Pick_ups>()[0].transform;
        Vector3 coinAt = coin.position;
        Frames(50);
        Assert.Equal(frozen, (Shown("ScoreCount"), StartTile, Player.transform.position, false));
        Assert.Equal(coinAt, coin.position);
        Info.Pause();
        Input.Release();
        Frames(20);
        Assert.True(StartTile.z < frozen.Item2.z && Player.transform.position.x > frozen.Item3.x);
        Assert.Equal(10f, Info.Tile_speed_handler);
    }

    [Fact]
    public void Pause_menu_saves_volumes_and_loads_scenes()
    {
        Load(1, () => { PlayerPrefs.SetFloat("Set_sfx", -3); PlayerPrefs.SetFloat("Set_music", -4); });
        var pause = On<PauseScript>("Pause");
        // No Hint is saved here, and the dont_show toggle starts off.
        Assert.False(On<Toggle>("dont_show").isOn);
        Assert.Equal((-3f, -4f), (On<Slider>("sfx_Vol").value, On<Slider>("music_Vol").value));
        On<Slider>("sfx_Vol").value = -9;
        pause.SFXVolum();
        On<Slider>("music_Vol").value = -11;
        pause.SetMusic();
        Assert.Equal((-9f, -11f), (PlayerPrefs.GetFloat("Set_sfx"), PlayerPrefs.GetFloat("Set_music")));
        Assert.Equal((-9f, -11f), (Mixer("SFXVol"), Mixer("BackMusicVol")));
        On<Slider>("sfx_Vol").value = 0;
        // MusicButton puts the saved -9 back on the sfx slider after it was set to 0.
        pause.MusicButton();
        Assert.Equal(-9f, On<Slider>("sfx_Vol").value);
        pause.BackToMenu();
        Assert.Equal(0, SceneManager.loadedIndex);
        // Each load clears the world, so Pause is found again before each call.
        SceneManager.LoadScene(1);
        On<PauseScript>("Pause").OnNewGame();
        Assert.Equal(1, SceneManager.loadedIndex);
        On<PauseScript>("Pause").OnQiut();
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void Panel_buttons_open_and_close_settings()
    {
        Load(1);
        var buttons = On<ButtonScript>("Bs");
        Die();
        Frames(1);
        buttons.MusicButton();
        Frames(1);
        Assert.True(Shows("SettingPnl") && !Shows("DeadPnl"));
        buttons.BackButton();
        Frames(1);
        Assert.True(!Shows("SettingPnl") && Shows("DeadPnl") && !Shows("PausePnl"));
        // Reloading clears the world, so buttons is looked up again.
        Load(1);
        Frames(20);
        Info.Pause();
        buttons = On<ButtonScript>("Bs");
        buttons.MusicButton();
        // No frame runs between the two calls, yet the pause panel must show again at once.
        buttons.BackButton();
        Assert.True(!Shows("SettingPnl") && Shows("PausePnl"));
        // The quit prompt is set up by hand so NO_button can be seen undoing it.
        buttons.pause_button.SetActive(false);
        buttons.Quit_panel.SetActive(true);
        buttons.NO_button();
        Assert.True(Shows("pause_button") && !Shows("Quit_panel"));
    }

    [Fact]
    public void Help_pauses_half_a_second_in_and_saves_its_settings()
    {
        Load(1, () => PlayerPrefs.SetInt("Hint", 200));
        var help = On<Helping>("Help");
        // After the load frame and 20 more the run is not paused; by 31 the help has paused it and
        // shows its image.
        Frames(20);
        Assert.False(Info.Game_pause);
        Frames(10);
        Assert.True(Info.Game_pause && Shows("Image_Help"));
        Frames(20);
        help.DAdoo();
        Assert.True(!Info.Game_pause && !Shows("Image_Help"));
        // With dont_show on, Last_FUNX saves Hint as 100; with THelp on, Hint_brother saves 200
        // again.
        On<Toggle>("dont_show").isOn = true;
        help.Last_FUNX();
        Assert.Equal(100, PlayerPrefs.GetInt("Hint"));
        Frames(1);
        help.Hint__();
        Assert.False(On<Toggle>("THelp").isOn);
        On<Toggle>("THelp").isOn = true;
        help.Hint_brother();
        Assert.Equal(200, PlayerPrefs.GetInt("Hint"));
    }

    [Fact]
    public void Keyboard_axes_set_the_cube_speed()
    {
        Load(2);
        // Axis values stay in Input's static dictionary until set again, so each is put back to 0
        // before the next step and later tests.
        Input.SetAxis("Horizontal", 1);
        Frames(50);
        Input.SetAxis("Horizontal", 0);
        Input.SetAxis("Vertical", -1);
        Frames(50);
        Input.SetAxis("Vertical", 0);
        Vector3 at = GameObject.Find("Cube").transform.position;
        // Fifty frames at Horizontal 1 end at x 10, fifty at Vertical -1 at z -10, within two
        // decimals.
        Assert.Equal(10f, at.x, 2);
        Assert.Equal(-10f, at.z, 2);
    }

    [Fact]
    public void A_second_pause_within_a_fifth_of_a_second_is_ignored()
    {
        Load(1);
        Frames(20);
        // The immediate second call is ignored, and so is a third after 9 frames; after 11, a
        // fourth resumes the run.
        Info.Pause();
        Info.Pause();
        Frames(9);
        Info.Pause();
        Assert.True(Info.Game_pause);
        Frames(2);
        Info.Pause();
        Assert.False(Info.Game_pause);
    }

    [Fact]
    public void Des_tile_leaves_what_is_not_a_tile()
    {
        Load(1);
        var obstacle = Object.FindObjectsOfType<DES>()[0].gameObject;
        // At z -150 the copy, which is not a tile, must survive two frames.
        var copy = Object.Instantiate(obstacle, new Vector3(0, 0, -150), Quaternion.identity);
        Frames(2);
        Assert.True(copy != null);
    }

    [Fact]
    public void A_touch_while_the_player_is_gone_does_nothing()
    {
        Load(1);
        Die();
        // With the player gone, a touch right of centre leaves Trans_values at 0.
        Input.Press(800);
        Frames(10);
        Input.Release();
        Frames(1);
        Assert.Equal(0f, Camera.main.GetComponent<TouchScript>().Trans_values);
    }

    [Fact]
    public void The_magnet_time_does_not_run_while_paused()
    {
        Load(1);
        var handler = On<Game_info_handler_2>("Game_info");
        while (!handler.Mag_) Engine.Frame();
        Info.Pause();
        // Paused while the magnet is on, 600 frames leave it on and Mag_timer unchanged.
        float timer = handler.Mag_timer;
        Frames(600);
        Assert.True(handler.Mag_);
        Assert.Equal(timer, handler.Mag_timer);
    }

    [Fact]
    public void A_coin_is_worth_what_its_colour_says()
    {
        Load(1);
        // While paused the score does not climb, so each gain is one coin's worth alone.
        Frames(20);
        Info.Pause();
        var coin = Object.FindObjectsOfType<Pick_ups>()[0].gameObject;
        var worth = new[] { (Color.red, 4), (Color.grey, 7), (Color.yellow, 5) };
        for (int i = 0; i < 20; i++)
        {
            var copy = Object.Instantiate(coin, Player.transform.position, Quaternion.identity);
            int before = Info.score_;
            Frames(2);
            Assert.True(copy == null);
            // Renderer.material makes one Material per renderer on first use, so the colour is
            // that copy's own and must pair with its worth: red 4, grey 7, yellow 5.
            Assert.Contains((copy.GetComponent<Renderer>().material.color, Info.score_ - before), worth);
        }
    }
}
