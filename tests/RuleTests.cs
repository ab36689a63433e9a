/*
 * Checks the edge rules beneath the jobs with the same host commands: sound off, no relocking,
 * what the checkpoint ignores, entries missing from tables, the run button's stamina threshold and
 * how often round-end ads fire. Out-of-table values are expected to leave earlier values in place.
 */
using ControlFreak2;
using Heyzap;
using Stubs;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules and branches the jobs rest on.
/// </summary>
public class RuleTests : HostTest
{
    [Fact]
    public void Level_select_is_silent_with_sound_off_and_never_relocks()
    {
        // The load never lowers lockNumb 6 to LevelNumber 2, so Level5 stays open, and SoundOnOff
        // 1 keeps the click silent.
        Run("pref lockNumb 6", "pref LevelNumber 2", "pref SoundOnOff 1", "load PlayScreen", "click LevelSetting.Level2");
        Assert.False(Get<AudioSource>("button").isPlaying);
        Assert.Equal(6, Pref("lockNumb"));
        Assert.True(Get<Button>("LevelSetting.Level5").interactable);
    }

    [Fact]
    public void Checkpoint_counts_only_cars_and_the_player()
    {
        // LIGHT is not a racer, so five car hits remove no car and the player's hit ends the race.
        Run("load Game", "enter LIGHT CheckKnock");
        foreach (string car in new[] { "car1", "car2", "car3", "car4", "car5" }) Run("enter " + car + " CheckKnock");
        Assert.True(Obj("car5").activeSelf);
        Run("enter player CheckKnock");
        Assert.True(Obj("WinorFail").activeSelf);
    }

    [Fact]
    public void Catches_need_the_attack_and_targets_need_the_table()
    {
        // Neither env 1 level 11 nor env 3 has a table entry, so the stored killing 9 stays.
        // Without Fire1, the zebra is not caught.
        Run("pref killing 9", "pref env 1", "pref LevelNumber 11", "load Game4");
        Assert.Equal("9", Get<Text>("valus").text);
        Run("pref env 3", "pref LevelNumber 1", "load Game4");
        Assert.Equal("9", Get<Text>("valus").text);
        Run("enter zebra croc");
        Assert.True(Obj("zebra_parent").activeSelf);
        Assert.False(Obj("picture_zebra").activeSelf);
    }

    [Fact]
    public void Run_button_stays_off_from_empty_until_stamina_passes_0_4()
    {
        // 5.2 s of running empties the bar and turns the run binding off. 3.5 s of refill leaves
        // it under 0.4 and still off, and 0.6 s more takes it past 0.4.
        Run("load Game4", "input Vertical 0.8", "input Run 1", "wait 5.2");
        Slider stamina = Get<Slider>("mainSlider");
        DigitalBinding run = Get<TouchButton>("kj").pressBinding;
        Assert.False(run.enabled);
        Run("wait 3.5");
        Assert.InRange(stamina.value, 0.3f, 0.4f);
        Assert.False(run.enabled);
        Run("wait 0.6");
        Assert.True(run.enabled);
    }

    [Fact]
    public void Values_outside_the_tables_change_no_icon_or_panel()
    {
        Run("pref LevelNumber 13", "pref winorretry 2", "load Game");
        Assert.Null(Get<Image>("kltimage").sprite);
        foreach (string shown in new[] { "tryBtn", "nextBtn", "imageFailed", "imageComplete" }) Assert.False(Obj(shown).activeSelf);
    }

    [Fact]
    public void Round_end_ads_show_once_and_only_on_even_levels()
    {
        Advertisement.ready = true;
        Run("pref env 1", "pref LevelNumber 3", "pref LevelNumber1 1", "load Game4");
        Engine.ads.Clear();
        // Two continwin calls show the Unity Ads interstitial once but request a banner each time.
        GamePoint.game.pause.continwin();
        GamePoint.game.pause.continwin();
        Assert.Equal(new[] { "Unity Ads", "AdMob banner MediumRectangle TOP_LEFT", "AdMob banner MediumRectangle TOP_LEFT" }, Engine.ads);
        // A loss reads the levels as they are: LevelNumber 3 is odd.
        Run("load Game4");
        Engine.ads.Clear();
        GamePoint.game.EndCan();
        Assert.Empty(Engine.ads);
    }
}
