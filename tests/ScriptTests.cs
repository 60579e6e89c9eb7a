// Tests of the scripts of src/, joined as the example joins them.
using System.Linq;
using UnityEngine;
using Xunit;

// PlayerPrefs, the scene, Input, Application, Time and the scripts' statics are shared.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptTests
{
    /// <summary>
    /// Build gives the button a pixelInset of 0..100 by 0..50, so HitTest at (500, 500) is false
    /// and a touch ending here is off the button.
    /// </summary>
    static readonly Vector2 offButton = new Vector2(500, 500);

    /// <summary>
    /// Looked up by name on every use because each scene makes a new "admob" object, so the count
    /// read is for the latest scene only.
    /// </summary>
    static AdmobStandIn Admob { get { return GameObject.Find("admob").GetComponent<AdmobStandIn>(); } }

    static AdsStandIn Ads { get { return GameObject.Find("Ads").GetComponent<AdsStandIn>(); } }

    /// <summary>
    /// xUnit makes a new instance for each test, so this runs before every test.
    /// </summary>
    public ScriptTests()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
    }

    [Fact]
    public void Splash_loads_the_main_menu()
    {
        Program.Press("splash", false);
        Assert.Equal("mainmenu", Application.loadedLevelName);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void Main_menu_start_requests_an_ad_and_writes_the_defaults_only_on_the_first_run(bool saved)
    {
        // A saved flag_player_no makes Start treat this as a later run; the value 5 is one that no
        // default writes.
        if (saved)
            PlayerPrefs.SetInt("flag_player_no", 5);
        // Set to true first so the check below shows that Start clears it.
        mainmenu.is_btn_press = true;
        // ":none" stops Press after Awake, Start and Update, so nothing is clicked.
        Program.Press("mainmenu:none", false);
        Assert.Equal(1, Admob.requested);
        Assert.Equal(1, PlayerPrefs.GetInt("is_match_start"));
        Assert.False(mainmenu.is_btn_press);
        Assert.Equal(saved ? 5 : 0, PlayerPrefs.GetInt("flag_player_no"));
        // First run: the defaults 2 and 1 are written. Saved run: these keys were never written,
        // so GetInt reads 0.
        Assert.Equal(saved ? 0 : 2, PlayerPrefs.GetInt("flag_oplayer_no"));
        Assert.Equal(saved ? 0 : 1, PlayerPrefs.GetInt("sound"));
    }

    [Fact]
    public void Quick_match_shows_an_ad_animates_the_menu_out_and_loads_quickplay()
    {
        mainmenu menu = (mainmenu)Program.Press("mainmenu.Quick_Match", false);
        Assert.Equal(1, Ads.shown);
        // The expected names follow the order of Program's menuButtons and are spelled as the
        // script plays them.
        Assert.Equal(new[] { "out_quickplay", "out_tournametn", "out_setting", "out_help", "out_more" },
            new[] { "QuickPlay", "tournament", "setting", "hellp", "more" }.Select(b => GameObject.Find("mainmenu/abtn_" + b).animation.lastPlayed));
        Assert.Equal(1, PlayerPrefs.GetInt("is_Quickmatch"));
        Assert.True(menu.Loaing_window.active);
        Assert.Equal("Quickplay", Application.loadedLevelName);
    }

    [Fact]
    public void Play_quick_match_shows_an_interstitial_and_loads_the_match()
    {
        mainmenu menu = (mainmenu)Program.Press("mainmenu.Play_quick_match:none", false);
        // Start has already written is_match_start = 1, so it is set to 0 here to show the click
        // writes 1 again.
        PlayerPrefs.SetInt("is_match_start", 0);
        menu.gameObject.SendMessage("OnMouseUp");
        Assert.Equal(1, Admob.shown);
        Assert.True(menu.Loaing_window.active);
        Assert.Equal("LoadingScene5", Application.loadedLevelName);
        Assert.Equal(1, PlayerPrefs.GetInt("is_match_start"));
        Assert.Equal(1, PlayerPrefs.GetInt("is_Quickmatch"));
    }

    [Theory]
    [InlineData("Tournament", 0, "tounament_1")]
    [InlineData("Tournament", 1, "tounament_2")]
    [InlineData("Play_tounament", 0, "tounament_1")]
    [InlineData("Play_tounament", 1, "tounament_2")]
    public void Tournament_buttons_load_the_draw_until_the_teams_are_set(string button, int teamSet, string level)
    {
        // Preset to 1 so that reading 0 afterwards proves the button cleared it.
        PlayerPrefs.SetInt("is_Quickmatch", 1);
        // teamSet 0 leads to the draw scene tounament_1 and teamSet 1 to tounament_2.
        PlayerPrefs.SetInt("is_tounament_team_set", teamSet);
        mainmenu menu = (mainmenu)Program.Press("mainmenu." + button, false);
        Assert.Equal(level, Application.loadedLevelName);
        Assert.Equal(0, PlayerPrefs.GetInt("is_Quickmatch"));
        Assert.True(menu.Loaing_window.active);
    }

    [Theory]
    [InlineData("Back", "mainmenu")]
    [InlineData("New_tounament", "shop_football")]
    [InlineData("Setting", "setting")]
    public void Menu_buttons_load_their_scene(string button, string level)
    {
        mainmenu menu = (mainmenu)Program.Press("mainmenu." + button, false);
        Assert.Equal(level, Application.loadedLevelName);
        Assert.True(menu.Loaing_window.active);
    }

    [Theory]
    [InlineData("Rating")]
    [InlineData("MoreGames")]
    [InlineData("ROADRash")]
    [InlineData("SniperShot")]
    public void Store_buttons_open_their_page_and_stay_clickable(string button)
    {
        Program.Press("mainmenu." + button, false);
        Assert.StartsWith("https://play.google.com/store/apps/", Application.openedURL);
        // Build resets loadedLevelName to null, so null here means no scene was loaded.
        Assert.Null(Application.loadedLevelName);
        Assert.False(mainmenu.is_btn_press);
    }

    [Fact]
    public void Helps_shows_the_help_window()
    {
        mainmenu menu = (mainmenu)Program.Press("mainmenu.Helps", false);
        Assert.True(menu.Help_window.active);
    }

    [Fact]
    public void Escape_on_the_rating_button_loads_quit()
    {
        // ":escape" sends one more Update with Escape in Input.keysDown after Start.
        Program.Press("mainmenu.Rating:escape", false);
        Assert.Equal("Quit", Application.loadedLevelName);
    }

    [Theory]
    [InlineData("mainmenu", 1)]
    [InlineData("mainmenu", 0)]
    [InlineData("play_Match", 1)]
    [InlineData("play_Match", 0)]
    [InlineData("pause", 1)]
    [InlineData("pause", 0)]
    [InlineData("quit", 1)]
    [InlineData("quit", 0)]
    public void Buttons_highlight_and_click_on_hover_and_touch(string script, int sound)
    {
        PlayerPrefs.SetInt("flag_player_no", 0);
        PlayerPrefs.SetInt("sound", sound);
        // ":none" leaves hover and touch to be driven by hand below.
        MonoBehaviour button = Program.Press(script + ":none", false);
        button.gameObject.SendMessage("OnMouseEnter");
        Assert.Equal("selectr_texture", button.guiTexture.texture.name);
        // The cast uses Object's implicit bool: true only if some clip was played, which should
        // happen only when sound is 1.
        Assert.Equal(sound == 1, (bool)button.audio.lastPlayed);
        button.gameObject.SendMessage("OnMouseExit");
        Assert.Equal("normal_texture", button.guiTexture.texture.name);
        // Cleared so the check after the touch sees only a clip played by the touch, not the one
        // from the hover.
        button.audio.lastPlayed = null;
        // Frame does not change the platform itself; the scripts read touches only on Android.
        Application.platform = RuntimePlatform.Android;
        Program.Frame(button.gameObject, TouchPhase.Began, Program.onButton);
        Assert.Equal("selectr_texture", button.guiTexture.texture.name);
        Assert.Equal(sound == 1, (bool)button.audio.lastPlayed);
        // The touch ends off the button, so it only restores the texture and nothing is loaded.
        Program.Frame(button.gameObject, TouchPhase.Ended, offButton);
        Assert.Equal("normal_texture", button.guiTexture.texture.name);
    }

    [Fact]
    public void Press_lock_ignores_mouse_clicks_until_reset_but_not_touches()
    {
        mainmenu menu = (mainmenu)Program.Press("mainmenu.Quick_Match", false);
        // Press already clicked once (Ads.shown 1); this second mouse click hits the press lock
        // and shows nothing.
        menu.gameObject.SendMessage("OnMouseUp");
        Assert.Equal(1, Ads.shown);
        // Tap switches the platform to Android, and the touch path ignores the lock: Ads.shown
        // becomes 2.
        Program.Tap(menu.gameObject, Program.onButton);
        Assert.Equal(2, Ads.shown);
        Application.platform = RuntimePlatform.LinuxPlayer;
        // StartCoroutine runs reset to its end at once, since WaitForSeconds does not wait, so the
        // lock is lifted before the next click, which makes 3.
        menu.StartCoroutine(menu.reset());
        menu.gameObject.SendMessage("OnMouseUp");
        Assert.Equal(3, Ads.shown);
    }

    [Theory]
    [InlineData(true, "Quickplay", 1)]
    [InlineData(false, null, 0)]
    public void Phone_taps_act_once_and_only_when_they_end_over_the_button(bool endsOnButton, string level, int adsShown)
    {
        mainmenu menu = (mainmenu)Program.Press("mainmenu.Quick_Match:none", false);
        // With offButton the Ended touch fails HitTest, so nothing loads and no ad is shown.
        Program.Tap(menu.gameObject, endsOnButton ? Program.onButton : offButton);
        Assert.Equal(level, Application.loadedLevelName);
        Assert.Equal(adsShown, Ads.shown);
    }

    [Fact]
    public void Group_draw_picks_four_different_opponents_never_the_players_team()
    {
        int groupsWithTeam0 = 0;
        for (int draw = 0; draw < 40; draw++)
        {
            // draw % 8 cycles the player through teams 0 to 7, five times each over 40 draws.
            int player = draw % 8;
            PlayerPrefs.SetInt("flag_player_no", player);
            // Status 3 is preset so that reading 0 afterwards proves the draw reset it.
            PlayerPrefs.SetInt("tounament_status", 3);
            Program.Press("play_Match.Play_Status", false);
            int[] group = Enumerable.Range(0, 4).Select(i => PlayerPrefs.GetInt("group_t_" + i)).ToArray();
            Assert.Equal(4, group.Distinct().Count());
            Assert.All(group, team => Assert.InRange(team, 0, 7));
            Assert.DoesNotContain(player, group);
            if (group.Contains(0))
                groupsWithTeam0++;
            Assert.Equal(1, PlayerPrefs.GetInt("is_tounament_team_set"));
            Assert.Equal(0, PlayerPrefs.GetInt("tounament_status"));
            Assert.Equal("tounament_2", Application.loadedLevelName);
        }
        // Team 0 is drawn like any other, not into every group it may join (35 of the 40).
        Assert.True(groupsWithTeam0 < 35);
    }

    [Theory]
    [InlineData("Play_quick_match", "LoadingScene5", "is_match_start", 1)]
    [InlineData("Play_Tmatch", "LoadingScene5", "is_tournament", 2)]
    [InlineData("Play_Qmatch", "LoadingScene5", "is_tournament", 0)]
    [InlineData("Back", "mainmenu", "is_tournament", 9)]
    [InlineData("New_tounament", "tounament_1", "is_tounament_team_set", 0)]
    public void Match_buttons_load_their_scene_and_save_their_setting(string button, string level, string key, int value)
    {
        // Both keys are preset to 9, so a value other than 9 proves a write; Back leaves
        // is_tournament at 9, and only New_tounament resets tounament_status.
        PlayerPrefs.SetInt(key, 9);
        PlayerPrefs.SetInt("tounament_status", 9);
        Program.Press("play_Match." + button, false);
        Assert.Equal(level, Application.loadedLevelName);
        Assert.Equal(value, PlayerPrefs.GetInt(key));
        Assert.Equal(button == "New_tounament" ? 0 : 9, PlayerPrefs.GetInt("tounament_status"));
    }

    [Theory]
    [InlineData("Play_quick_match", true)]
    [InlineData("Play_Tmatch", false)]
    public void Escape_quits_only_on_the_quick_match_button(string button, bool quits)
    {
        Program.Press("play_Match." + button + ":escape", false);
        Assert.Equal(quits, Application.quitRequested);
    }

    [Fact]
    public void Pause_shows_an_ad_every_other_time_and_resume_restores_time()
    {
        pause pausing = (pause)Program.Press("pause.Pause", false);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(pausing.window_owned.active);
        pausing.gameObject.SendMessage("OnMouseUp");
        // After Press's click and one more, Ads.shown is 1; one more click makes it 2.
        Assert.Equal(1, Ads.shown);
        pausing.gameObject.SendMessage("OnMouseUp");
        Assert.Equal(2, Ads.shown);
        // open = true builds window_owned shown, so Resume hiding it can be seen.
        pause resuming = (pause)Program.Press("pause.Resume", true);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(resuming.window_owned.active);
    }

    [Fact]
    public void Pause_after_game_over_neither_freezes_nor_shows_the_window()
    {
        PlayerPrefs.SetInt("is_game_over", 1);
        pause pausing = (pause)Program.Press("pause.Pause", false);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(pausing.window_owned.active);
    }

    [Theory]
    [InlineData("Mainmenu", 0, "mainmenu")]
    [InlineData("Next", 0, "tounament_2")]
    [InlineData("Next_half", 0, "LoadingScene5")]
    [InlineData("Replay", 1, "LoadingScene5")]
    [InlineData("Replay", 0, "tounament_1")]
    public void Pause_window_buttons_restore_time_and_leave_the_match(string button, int quickMatch, string level)
    {
        PlayerPrefs.SetInt("is_Quickmatch", quickMatch);
        PlayerPrefs.SetInt("is_game_over", 1);
        PlayerPrefs.SetInt("is_match_start", 9);
        // Game over, match start 9 and a frozen clock are preset so the asserts show what each
        // button restores: Next_half writes 0 to both keys, the rest write 1.
        Time.timeScale = 0;
        Program.Press("pause." + button, false);
        Assert.Equal(level, Application.loadedLevelName);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1, Admob.shown);
        Assert.Equal(button == "Next_half" ? 0 : 1, PlayerPrefs.GetInt("is_match_start"));
        Assert.Equal(button == "Next_half" ? 0 : 1, PlayerPrefs.GetInt("is_game_over"));
    }

    [Theory]
    [InlineData("Yes", true, null, 0)]
    [InlineData("No", false, "mainmenu", 1)]
    [InlineData("Exit", false, "mainmenu", 0)]
    public void Quit_dialog_buttons_quit_or_return_and_only_no_shows_an_ad(string button, bool quits, string level, int adsShown)
    {
        Program.Press("quit." + button, false);
        Assert.Equal(quits, Application.quitRequested);
        Assert.Equal(level, Application.loadedLevelName);
        Assert.Equal(adsShown, Ads.shown);
    }

    [Theory]
    [InlineData("quit.No", "mainmenu", 1f)]
    [InlineData("mainmenu.Quick_Match", "Quickplay", 1f)]
    [InlineData("pause.Pause", null, 0f)]
    public void Ad_buttons_still_act_when_no_Ads_object_was_found(string token, string level, float timeScale)
    {
        string[] names = token.Split('.');
        // Build alone sends no message, so Start, Update and the click are sent by hand after the
        // rename.
        GameObject button = Program.Build(names[0], names[1], false).gameObject;
        // Renamed before Start so the script's lookup of "Ads" finds nothing; from here the Ads
        // property would also fail, so it is not read.
        GameObject.Find("Ads").name = "not Ads";
        button.SendMessage("Start");
        button.SendMessage("Update");
        button.SendMessage("OnMouseUp");
        Assert.Equal(level, Application.loadedLevelName);
        Assert.Equal(timeScale, Time.timeScale);
    }

    [Theory]
    [InlineData("cancel")]
    [InlineData("cancel:escape")]
    public void Cancel_hides_its_object_on_click_or_escape(string token)
    {
        // open = true builds obj shown, so the assert proves the click or Escape hid it.
        Program.Press(token, true);
        Assert.False(GameObject.Find("obj").active);
    }

    [Fact]
    public void Deactivate1_steps_count_and_shows_the_second_popup_at_0_and_the_first_at_2()
    {
        // The do-while presses at least once and stops when count is back at 0, so the loop below
        // starts a full cycle from 0.
        do
            Program.Press("deactivate1", false);
        while (PlayerPrefs.GetInt("count") != 0);
        // Each Press steps count by one and wraps after 3: 0 to 1, 2, 3, then 0.
        foreach (int count in new[] { 1, 2, 3, 0 })
        {
            Program.Press("deactivate1", false);
            Assert.Equal(count, PlayerPrefs.GetInt("count"));
            Assert.Equal(count == 2, GameObject.Find("downloadobj").active);
            Assert.Equal(count == 0, GameObject.Find("downloadobj1").active);
        }
    }

    [Theory]
    [InlineData("download", "com.games.sniper.oops.modern")]
    [InlineData("download1", "com.mitatra.jungle.sniper.hunting")]
    public void Download_popups_step_count_and_a_click_opens_the_store_and_hides_them(string script, string app)
    {
        // Preset to 4: the opened popup steps it to 5.
        PlayerPrefs.SetInt("count", 4);
        Program.Press(script, true);
        Assert.Equal(5, PlayerPrefs.GetInt("count"));
        Assert.EndsWith("?id=" + app, Application.openedURL);
        Assert.False(GameObject.Find("downloadobj").active);
        // A second scene with no click brings count from 5 back to 0.
        Program.Press(script + ":none", false);
        Assert.Equal(0, PlayerPrefs.GetInt("count"));
    }

    [Fact]
    public void Tounament_set_does_nothing()
    {
        Program.Press("tounament_set", false);
        Assert.Null(Application.loadedLevelName);
        // The constructor cleared PlayerPrefs, so an empty store means the script wrote nothing.
        Assert.Empty(PlayerPrefs.saved);
        Assert.Equal(0, Admob.requested + Ads.shown);
    }
}
