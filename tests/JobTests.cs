/*
 * Drives the game through the host, one job per test. Each test starts from the fresh game that
 * HostTest's constructor sets up, sends command strings that write prefs, load scenes, click
 * buttons, fire trigger enters and exits, move objects, hold inputs and advance time, and then
 * reads back objects, components, prefs, the active scene and the ordered Engine.ads record.
 * Static game fields and the ad stubs' ready flags are set directly before the commands that read
 * them. Timed rules are pinned by waits placed just either side of a threshold.
 */
using System.Linq;
using ControlFreak2;
using Heyzap;
using Stubs;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each job of JOBS.md, run the way the host runs it.
/// </summary>
public class JobTests : HostTest
{
    [Fact]
    public void Level_unlock_opens_buttons_below_the_stored_level()
    {
        // The prefs are written before the load so the scene can read them on start. The load
        // raises lockNumb from 2 to the stored level 4 and clears winning.
        Run("pref LevelNumber 4", "pref lockNumb 2", "pref winning 1", "load PlayScreen");
        Assert.Equal(4, Pref("lockNumb"));
        for (int i = 0; i < 12; i++)
        {
            // Buttons open strictly below lockNumb 4: i 0 to 2 are Level1 to Level3, while lock4
            // to lock12 stay shown.
            Assert.Equal(i < 3, Get<Button>("LevelSetting.Level" + (i + 1)).interactable);
            Assert.Equal(i >= 3, Obj("lock" + (i + 1)).activeSelf);
        }
        Assert.Equal(0, Pref("winning"));
    }

    [Fact]
    public void Car_name_follows_BusNumber()
    {
        string[] names = { "Mercedes", "Shubert", "Jafeerson", "Lassiter", "SmithCoupe" };
        Run("load PlayScreen");
        for (int bus = 0; bus < 5; bus++)
        {
            // The 0.02 s wait lets the scene run before the text is read, so the name is expected
            // only after time passes.
            Run("pref BusNumber " + bus, "wait 0.02");
            Assert.Equal(names[bus], Get<Text>("carname").text);
        }
    }

    [Fact]
    public void Picking_a_level_stores_it_and_fills_the_instructions()
    {
        // Level5 is in the second group of three, which the racer count 6 and the elimination
        // description confirm.
        Run("load PlayScreen", "click LevelSetting.Level5");
        Assert.True(Obj("instr").activeSelf);
        Assert.True(Get<AudioSource>("button").isPlaying);
        Assert.Equal("6", Get<Text>("racernum").text);
        Assert.StartsWith("In Elimination mode", Get<Text>("Descr").text);
        string[] modes = { "clasmode", "knockmode", "timemode", "onemode" }, laps = { "laps", "knocks", "time", "laps" }, counts = { "1", "5", "01:30", "1" };
        for (int level = 1; level <= 12; level++)
        {
            Run("click LevelSetting.Level" + level);
            // Each group of three levels shares a mode, and the track cycles from 1 to 3. Level 7
            // gives group 6 / 3 = 2 (time, 01:30) and track 6 % 3 + 1 = 1. Level 10 gives group 3,
            // the only group with 2 racers.
            int group = (level - 1) / 3, track = (level - 1) % 3 + 1;
            Assert.Equal(level, Pref("LevelNumber"));
            Assert.Equal(track, Pref("TrackNumber"));
            Assert.Equal("map" + track, Get<Image>("maps").sprite.name);
            Assert.Equal(modes[group], Get<Image>("mode").sprite.name);
            Assert.Equal(laps[group], Get<Image>("lap").sprite.name);
            Assert.Equal(counts[group], Get<Text>("lapknocktime").text);
            Assert.Equal(group == 3 ? "2" : "6", Get<Text>("racernum").text);
        }
    }

    [Fact]
    public void Back_closes_the_panel_and_race_loads_the_game()
    {
        Run("load PlayScreen", "click LevelSetting.Level3", "click LevelSetting.back");
        Assert.False(Obj("instr").activeSelf);
        Assert.Equal(3, Pref("LevelNumber"));
        // The canvas is looked up before the race click, so the same object can still be checked
        // after the scene switches to Game.
        Canvas loading = Get<Canvas>("loading");
        Run("click LevelSetting.race");
        Assert.True(loading.enabled);
        Assert.Equal("Game", Scene);
    }

    [Fact]
    public void Mode_icon_follows_the_level_group()
    {
        string[] icons = { "lap", "knock", "time", "lap" };
        for (int level = 1; level <= 12; level++)
        {
            Run("pref LevelNumber " + level, "load Game");
            // Levels map to icons in groups of three: 1–3 lap, 4–6 knock, 7–9 time and 10–12 lap
            // again.
            Assert.Equal(icons[(level - 1) / 3], Get<Image>("kltimage").sprite.name);
        }
    }

    [Fact]
    public void Elimination_checkpoint_removes_the_last_car_then_ends_for_the_player()
    {
        Run("pref PlayerPos 2", "load Game");
        // With five cars and the player racing, the sixth hit of the round is car1's second pass,
        // so car1 is removed and car5 stays.
        foreach (string car in new[] { "car1", "car2", "car3", "car4", "car5", "car1" }) Run("enter " + car + " CheckKnock");
        Assert.False(Obj("car1").activeSelf);
        Assert.True(Obj("car5").activeSelf);
        // Four cars are left, so the fifth hit of the next round counts.
        foreach (string car in new[] { "car2", "car3", "car4", "car5" }) Run("enter " + car + " CheckKnock");
        Assert.False(Obj("WinorFail").activeSelf);
        // The player's hit is the fifth of the round, the count that now eliminates, so the panel
        // opens and shows PlayerPos 2.
        Run("enter player CheckKnock");
        Assert.True(Obj("WinorFail").activeSelf);
        Assert.Equal("2  Position", Get<Text>("WFText").text);
        // The return to PlayScreen falls between 2.96 s and 2.98 s after the player's hit, and it
        // sets winning to 1.
        Run("wait 2.96");
        Assert.Equal("Game", Scene);
        Run("wait 0.02");
        Assert.Equal("PlayScreen", Scene);
        Assert.Equal(1, Pref("winning"));
    }

    [Fact]
    public void Ending_screen_shows_retry_or_next()
    {
        Run("pref winorretry 0", "load Game");
        Assert.True(Obj("tryBtn").activeSelf && Obj("imageFailed").activeSelf);
        Assert.False(Obj("nextBtn").activeSelf || Obj("imageComplete").activeSelf);
        Run("pref winorretry 1", "load Game");
        Assert.True(Obj("nextBtn").activeSelf && Obj("imageComplete").activeSelf);
        Assert.False(Obj("tryBtn").activeSelf || Obj("imageFailed").activeSelf);
    }

    [Fact]
    public void Nos_off_empties_the_slider_and_frees_the_player()
    {
        Run("load Game", "hit player NosOff");
        Assert.Equal(0.01f, Get<Slider>("sld").value);
        Assert.Equal(RigidbodyConstraints.None, Get<Rigidbody>("player").constraints);
    }

    [Fact]
    public void Light_faces_the_player_after_it_moves()
    {
        Run("load Game");
        Assert.Equal("(0, -0.89, 0.45)", Obj("LIGHT").transform.forward.ToString());
        Run("move player 10 10 0");
        Assert.Equal("(1, 0, 0)", Obj("LIGHT").transform.forward.ToString());
    }

    [Fact]
    public void Path_gizmos_join_consecutive_waypoints()
    {
        Run("load Game");
        // Four waypoints give three segments, each from one point to the next. No segment runs
        // from the last point back to the first.
        Assert.Equal("line (1, 0, 10) -> (0, 0, 20)\nline (0, 0, 20) -> (1, 0, 30)\nline (1, 0, 30) -> (0, 0, 40)\n", Host.Run("gizmos"));
    }

    [Fact]
    public void Colour_flashes_every_half_second()
    {
        Run("load Game");
        Image image = Get<Image>("imga");
        Color before = image.color;
        for (int flash = 0; flash < 3; flash++)
        {
            Run("wait 0.5");
            Color now = image.color;
            Assert.NotEqual(before, now);
            // Each flash leaves one channel at 0 and the strongest channel between 0.5 and 1, and
            // the colour must differ from the one half a second earlier.
            Assert.InRange(new[] { now.r, now.g, now.b }.Max(), 0.5f, 1f);
            Assert.Equal(0f, new[] { now.r, now.g, now.b }.Min(), 3);
            before = now;
        }
    }

    [Fact]
    public void Character_walks_idles_and_pushes()
    {
        Run("load Game4", "click movs.walk", "click movs.push");
        Animator animator = Get<Animator>("movs");
        Assert.True(animator.GetBool("walk") && animator.GetBool("push"));
        Assert.True(Get<AudioSource>("v1").isPlaying);
        Run("click movs.idle", "click movs.pushstop");
        Assert.False(animator.GetBool("walk") || animator.GetBool("push"));
        Assert.False(Get<AudioSource>("v1").isPlaying);
    }

    [Fact]
    public void Prey_flees_away_from_the_player()
    {
        Run("load Game4", "enter croc hiphop");
        Assert.True(Get<Animator>("hiphop").GetBool("run"));
        Assert.True(Get<agent_script>("hiphop").enabled);
        NavMeshAgent agent = Get<NavMeshAgent>("hiphop");
        Assert.True(agent.enabled);
        Assert.Equal("(20, 0, 20)", agent.destination.ToString());
        // The destination changes when the croc moves, so the flee point is recomputed from the
        // croc's position rather than fixed on entry.
        Run("move croc 20 0 10");
        Assert.Equal("(0, 0, 10)", agent.destination.ToString());
    }

    [Fact]
    public void Croc_level_choice_stores_env_and_level()
    {
        // The static flag is cleared first, so the assertion shows that the env2 choice sets it.
        // The trailing 4 is the level passed with the click.
        thirdpe.win1 = false;
        Run("load PlayScreen1", "click Bus_Selection.env2 4");
        Assert.Equal(2, Pref("env"));
        Assert.Equal(4, Pref("LevelNumber1"));
        Assert.True(thirdpe.win1);
        Assert.Equal("Game4", Scene);
    }

    [Fact]
    public void Catch_target_comes_from_the_env_level_table()
    {
        // env 1 reads its level from LevelNumber and env 2 from LevelNumber1. Env 1 level 5 gives
        // a target of 8.
        Run("pref env 1", "pref LevelNumber 5", "load Game4");
        Assert.Equal("8", Get<Text>("valus").text);
        Run("pref env 2", "pref LevelNumber1 10", "load Game4");
        // The table's target is also stored as the killing pref.
        Assert.Equal(25, Pref("killing"));
        Assert.Equal("25", Get<Text>("valus").text);
    }

    [Fact]
    public void Three_catches_win_env1_level1()
    {
        // Fire1 is held so the croc is attacking, which a catch needs. Stamina starts at 0.3 so
        // the refill can be measured.
        Run("load PlayScreen1", "click Bus_Selection.env1 1", "input Fire1 1");
        Slider stamina = Get<Slider>("mainSlider");
        stamina.value = 0.3f;
        Run("enter civil1 croc");
        Assert.False(Obj("civil1_parent").activeSelf);
        Assert.True(Obj("picture_civil1").activeSelf);
        Assert.True(Get<Animator>("croc").GetBool("bite"));
        Assert.False(Get<Canvas>("mobile").enabled);
        Run("wait 3");
        Assert.False(Obj("picture_civil1").activeSelf);
        // The remaining count drops from the level's target of 3 to 2.
        Assert.Equal("2", Get<Text>("valus").text);
        // 3.02 s of refill at 0.1/s, and 0.1 for the catch.
        Assert.InRange(stamina.value, 0.69f, 0.71f);
        Run("enter civil2 croc", "wait 3", "enter sheep croc", "wait 3");
        // The third catch wins: LevelNumber goes to 2, loading shows, and 2 s later the result
        // scene opens with its win panel.
        Assert.Equal(2, Pref("LevelNumber"));
        Assert.True(Obj("loading").activeSelf);
        Run("wait 2");
        Assert.Equal("GAME5", Scene);
        Assert.True(Obj("winpanel").activeSelf);
    }

    [Fact]
    public void Swimming_mutes_the_walk_sounds_until_the_croc_leaves_the_water()
    {
        Run("load Game4", "input Vertical 1", "wait 0.02");
        Assert.True(Get<AudioSource>("walk1").isPlaying);
        // Entering water stops both walk sounds even though Vertical is still held.
        Run("enter croc water");
        Assert.True(Obj("swim3").activeSelf);
        Assert.True(Get<AudioSource>("swim1").isPlaying);
        Assert.False(Get<AudioSource>("walk1").isPlaying || Get<AudioSource>("walk2").isPlaying);
        Run("exit croc water", "wait 0.02");
        Assert.False(Obj("swim3").activeSelf || Get<AudioSource>("swim1").isPlaying);
        Assert.True(Get<AudioSource>("walk1").isPlaying);
    }

    [Fact]
    public void Running_drains_stamina_and_walking_refills_it()
    {
        Run("load Game4", "input Vertical 0.8", "input Run 1", "wait 1");
        Slider stamina = Get<Slider>("mainSlider");
        // One second of running at Vertical 0.8 brings the bar near 0.8. One second of walking
        // then adds about 0.08 to 0.1, close to the 0.1/s refill.
        Assert.InRange(stamina.value, 0.79f, 0.81f);
        Run("input Run 0", "wait 1");
        Assert.InRange(stamina.value, 0.88f, 0.9f);
    }

    [Fact]
    public void The_round_is_lost_when_the_machine_leaves()
    {
        // Leaving the CRANLVL trigger loses the round: LevelNumber1 is reset to 0, and the lose
        // panel appears 2 s later.
        Run("pref env 1", "pref LevelNumber1 5", "load Game4", "exit machine CRANLVL");
        Assert.Equal(0, Pref("LevelNumber1"));
        Assert.True(Obj("loading").activeSelf);
        Run("wait 2");
        Assert.Equal("GAME5", Scene);
        Assert.True(Obj("losepanel").activeSelf);
    }

    [Fact]
    public void Pause_resume_and_settings()
    {
        Run("load Game4", "click PauseSetting.pause");
        Assert.True(Get<Canvas>("pauseCanvas").enabled);
        // Pausing shows the canvas at once but slows time only after 0.5 s, to 0.000001 rather
        // than 0, and requests two AdMob banners.
        Assert.Equal(1f, Time.timeScale);
        Run("wait 0.5");
        Assert.Equal(0.000001f, Time.timeScale);
        Assert.Equal(new[] { "AdMob banner Banner TOP_LEFT", "AdMob banner MediumRectangle TOP_RIGHT" }, Engine.ads);
        Run("click PauseSetting.Resume");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Get<Canvas>("pauseCanvas").enabled);
        // Resuming within 0.1 s cancels the pending slowdown, so time is still at full speed past
        // the 0.5 s mark.
        Run("click PauseSetting.pause", "wait 0.1", "click PauseSetting.Resume", "wait 0.5");
        Assert.Equal(1f, Time.timeScale);
        Run("click PauseSetting.setting");
        Assert.True(Obj("settin").activeSelf && Obj("settin2").activeSelf);
        Run("click PauseSetting.setting");
        Assert.False(Obj("settin").activeSelf || Obj("settin2").activeSelf);
        Run("click PauseSetting.setting", "click PauseSetting.settingback");
        Assert.False(Obj("settin").activeSelf);
        Engine.ads.Clear();
        // Ads are cleared first so the empty check covers only this load. SoundOnOff 1 pauses the
        // listener, and ADSUNLOCK 1 stops every ad request.
        Run("pref SoundOnOff 1", "pref ADSUNLOCK 1", "load Game4");
        Assert.True(AudioListener.pause);
        Assert.Empty(Engine.ads);
    }

    [Fact]
    public void Restart_reloads_the_level_and_Restart1_steps_back()
    {
        Run("pref LevelNumber 5", "load Game4");
        GameObject croc = Obj("croc");
        Run("click PauseSetting.Restart");
        Assert.Equal("Game4", Scene);
        // NotSame shows that Restart reloaded the scene instead of keeping the old croc.
        Assert.NotSame(croc, Obj("croc"));
        // Restart1 steps LevelNumber back by one, from 5 to 4, and finalscene.Restart1 does so
        // again, from 4 to 3.
        Run("click PauseSetting.Restart1");
        Assert.Equal(4, Pref("LevelNumber"));
        Run("load GAME5", "click finalscene.Restart");
        Assert.Equal("Game4", Scene);
        Run("load GAME5", "click finalscene.Restart1");
        Assert.Equal("Game4", Scene);
        Assert.Equal(3, Pref("LevelNumber"));
    }

    [Fact]
    public void Next_menu_yes_and_no()
    {
        // Both statics are cleared so that the next asserts show the NextButton click sets them.
        Bus_Selection.win = PauseSetting.levelbool = false;
        Run("load Game4", "click PauseSetting.NextButton");
        Assert.Equal("PlayScreen1", Scene);
        Assert.True(Bus_Selection.win && PauseSetting.levelbool);
        Assert.Equal(1, Pref("DestroyBackground"));
        Run("load Game4", "click PauseSetting.MainMenu");
        Assert.Equal("Loading", Scene);
        Run("load Game4", "click PauseSetting.pause", "wait 0.5", "click PauseSetting.NoBtn");
        Assert.Equal(1f, Time.timeScale);
        Run("click PauseSetting.YesBtn");
        Assert.Equal("PlayScreen1", Scene);
        Bus_Selection.win = false;
        Run("load GAME5", "click finalscene.NextButton");
        Assert.Equal("PlayScreen1", Scene);
        Assert.True(Bus_Selection.win);
        Run("load GAME5", "click finalscene.MainMenu");
        Assert.Equal("Loading", Scene);
    }

    [Fact]
    public void Result_scene_shows_the_panel_of_the_last_round()
    {
        PauseSetting.winsc = true;
        Run("load GAME5");
        Assert.True(Obj("winpanel").activeSelf);
        Assert.False(Obj("losepanel").activeSelf);
        PauseSetting.winsc = false;
        Run("load GAME5");
        Assert.False(Obj("winpanel").activeSelf);
        Assert.True(Obj("losepanel").activeSelf);
    }

    [Fact]
    public void Win_and_loss_try_the_ad_networks_in_their_own_order()
    {
        // A win tries Unity Ads, then Heyzap, then AdMob. A loss tries Heyzap, then Unity Ads,
        // then AdMob. For example, a loss with only Unity Ads ready shows Unity Ads.
        Assert.Equal("Unity Ads", FirstAd(true, true, true));
        Assert.Equal("Heyzap fetch", FirstAd(true, false, true));
        Assert.Equal("AdMob interstitial", FirstAd(true, false, false));
        Assert.Equal("Heyzap fetch", FirstAd(false, true, true));
        Assert.Equal("Unity Ads", FirstAd(false, true, false));
        Assert.Equal("AdMob interstitial", FirstAd(false, false, false));
    }

    // Ends an env 1 round on an even-level rule with AdMob ready, and returns the first ad shown.
    static string FirstAd(bool win, bool unityReady, bool heyzapReady)
    {
        // LevelNumber 2 for a win and 4 for a loss keep the level even, so the round-end rule lets
        // an ad through.
        Run("pref env 1", "pref LevelNumber " + (win ? 2 : 4), "pref LevelNumber1 1", "load Game4");
        Advertisement.ready = unityReady;
        HZInterstitialAd.available = heyzapReady;
        // Loading the interstitial makes AdMob the ready fallback when neither other network is
        // ready.
        admob.Admob.Instance().loadInterstitial();
        // Cleared after the load so that only requests from the round's end are recorded.
        Engine.ads.Clear();
        if (win) GamePoint.game.EndCanWin(); else GamePoint.game.EndCan();
        // Only the first request is returned, so later fallbacks go unchecked.
        return Engine.ads[0];
    }
}
