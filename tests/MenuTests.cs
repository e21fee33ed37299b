// What the menu scene does for a player, each driven with the player's typed commands as a person would,
// and the rules they rest on.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MenuTests
{
    /// <summary>
    /// Reads one saved preference as an integer from Play.Prefs(), split into key=value lines;
    /// matching on key plus "=" keeps key "4" from picking up a "40=" line. A key with no line
    /// reads as 0, so a missing key and a stored zero look the same, and a value that is not an
    /// integer makes int.Parse throw.
    /// </summary>
    static int Pref(string key)
    {
        string line = Play.Prefs().Split('\n').FirstOrDefault(l => l.StartsWith(key + "="));
        return line == null ? 0 : int.Parse(line.Substring(key.Length + 1));
    }

    /// <summary>Lit lamps of each ring row (leader, fighter, supply, attack, defence): the lamps active on screen.</summary>
    static int[] Lamps()
    {
        // For each of the five ring rows, counts how many of its five lamp objects GameObject.Find
        // returns. Find only returns active objects, so an inactive or destroyed lamp counts as
        // unlit, and each entry is 0 to 5.
        return Enumerable.Range(0, 5).Select(ring => Enumerable.Range(0, 5).Count(lamp => GameObject.Find("lamp_" + ring + "_" + lamp) != null)).ToArray();
    }

    /// <summary>What the battle scene leaves when it goes back to the menu after a won battle.</summary>
    static void ReturnFromBattle(int experience)
    {
        // These static fields are set before LoadScene so the newly loaded menu finds a won battle
        // with this experience waiting; the one Frame lets the scene start before the test looks
        // at it.
        game_manager.gamegod_start_mode = 2;
        game_manager.gamegod_current_battle_result = 1;
        game_manager.gamegod_current_battle_experience = experience;
        EngineHost.LoadScene("game_control_0");
        EngineHost.Frame();
    }

    [Fact]
    public void First_start_is_a_new_game_and_saves_it()
    {
        Play.Start();
        Assert.Contains("Text_life_point: 1000\nText_ability_point: 0\nText_experience_point: 0\n", Play.Do("show"));
        // A new game owns one lamp each on leader, fighter and attack, and none on supply or
        // defence.
        Assert.Equal(new[] { 1, 1, 0, 1, 0 }, Lamps());
        // Stage 1 is open (its cover moved away), stage 2 still covered.
        Assert.Equal(10000, Find<Image>("Image_button_cover1").rectTransform.localPosition.x);
        Assert.Equal(0, Find<Image>("Image_button_cover2").rectTransform.localPosition.x);
        // Both keys go through Pref, so a key the first start failed to write would count as 0 and
        // change this sum.
        Assert.Equal(11033, Pref("0") + Pref("99"));
        Assert.Equal(0, EngineHost.ScriptErrors);
    }

    [Fact]
    public void Restart_loads_and_shows_the_saved_progress()
    {
        Play.Start();
        // Leader and attack each go from 1 to 3 with two clicks, then Button1 starts a battle.
        Play.Do(DebugMode);
        Play.Do("click debug_leader", "click debug_leader", "click debug_attack", "click debug_attack", "click Button1"); // a battle saves the progress

        // Restarting with Play.Prefs() makes the second start read what the first one saved.
        Play.Start(Play.Prefs());
        // Life reads 1000 per leader level: 3000 at level 3, just as level 2 gives 2000 in the
        // debug test.
        Assert.Contains("Text_life_point: 3000\n", Play.Do("show"));
        Assert.Equal(new[] { 3, 1, 0, 3, 0 }, Lamps());
        Assert.Contains("Total Battle  1     0", Play.Do("click Button_description", "show"));
        // A restored save still loads the menu without debug mode, so debug mode has to be entered
        // again after each start.
        Assert.Null(GameObject.Find("debug_leader")); // debug mode is not saved
    }

    [Fact]
    public void Stage_buttons_start_a_battle_or_offer_the_retry_panel()
    {
        // A new game: stage 2 is covered until stage 1 is won.
        Play.Start();
        // A covered button answers with this message and does nothing, so the scene stays in the
        // menu.
        Assert.Equal("button Button2 is hidden or covered: no click\n", Play.Do("click Button2"));
        game_manager.gamegod_next_stage = 1; // as a won first battle leaves it
        ReturnFromBattle(1000);
        // Button_enter closes the experience page left by the battle. The stages are counted from
        // zero, so Button2 starts stage 1.
        Play.Do("click Button_enter", "click Button2");
        Assert.Equal("battle_scene_0", EngineHost.ActiveScene);
        Assert.Equal(1, game_manager.gamegod_current_stage);

        // A new Play.Start with no save throws away the progress above.
        Play.Start();
        Play.Do("click Button1");
        Assert.Equal("battle_scene_0", EngineHost.ActiveScene);
        Assert.Equal(1, game_manager.gamegod_number_of_battle_stage0);
        // The first battle of stage 0 on a new game goes straight to the battle scene and saves
        // the count 1 under key "40".
        Assert.Equal(1, Pref("40"));

        Play.Start(Play.Save("40=1"));
        string screen = Play.Do("click Button1", "show");
        // With a count of 1 saved, Button1 opens the retry panel instead, which shows the saved
        // count plus one: 1 + 1 = 2.
        Assert.Contains("Text_next_stage_ads_detail: Next Battle Stage: 1 / The Number of Battle in this stage: 2\n", screen);
        Assert.Equal("game_control_0", EngineHost.ActiveScene);
        Assert.False(Find<Image>("Image_no_thanks_cover").enabled);
        Play.Do("click Button_no_thanks_ads");
        Assert.Equal("battle_scene_0", EngineHost.ActiveScene);
        // Declining the ad leaves the battle enhancement at 1.0.
        Assert.Equal(1.0f, game_manager.gamegod_ads_nextstage_enhance);

        Play.Start(Play.Save("40=1"));
        Play.Do("click Button1");
        // The text is found before the click, because accepting loads the battle scene straight
        // away.
        Text result = Find<Text>("Text_next_stage_ads_result");
        Play.Do("click Button_accept_ads");
        Assert.Equal("SUCCEEDED! \n Fight with Privileges!", result.text);
        Assert.Equal(1.7f, game_manager.gamegod_ads_nextstage_enhance);
        Assert.Equal("battle_scene_0", EngineHost.ActiveScene);
        // Accepting raises the saved count from 1 to 2 and sets the enhancement to 1.7.
        Assert.Equal(2, Pref("40"));

        Play.Start(Play.Save("40=20"));
        Assert.Contains("The Number of Battle in this stage: 21\n", Play.Do("click Button1", "show"));
        // With 20 saved, the no-thanks cover is on, so the player cannot decline the ad there as
        // they could at 1.
        Assert.True(Find<Image>("Image_no_thanks_cover").enabled);
    }

    [Fact]
    public void Battle_experience_is_shared_among_the_selected_rings()
    {
        Play.Start();
        // 3000 is shared over the three owned rings: 3000 / 3 = 1000 each for leader, fighter and
        // attack, while supply, which is not owned, gets 0.
        ReturnFromBattle(3000);
        string screen = Play.Do("show");
        Assert.Contains("Text_current_battle_experience: 3000\n", screen);
        foreach (string ring in new[] { "leader", "fighter", "attack" })
            Assert.Contains("Text_current_" + ring + "_exp: 1000\n", screen);
        Assert.Contains("Text_current_supply_exp: 0\n", screen);
        Assert.Contains("Text_nextlevel_leader_exp: 1000\n", screen);
        Assert.Contains("Text_nextlevel_attack_exp: 3000\n", screen);

        Assert.Equal("button Button_share_supply is hidden or covered: no click\n", Play.Do("click Button_share_supply")); // not owned
        // Deselecting fighter sets its share to 0 and splits 3000 over two rings, 1500 each, and
        // the button's sprite shows the change.
        screen = Play.Do("click Button_share_fighter", "show");
        Assert.Contains("Text_current_fighter_exp: 0\n", screen);
        Assert.Contains("Text_current_leader_exp: 1500\n", screen);
        Assert.Equal("not_selected", Find<Image>("Button_share_fighter").sprite.name);

        // Enter commits the shares to game_manager and hides the page by moving it to x = -10000.
        screen = Play.Do("click Button_enter", "show");
        Assert.Equal(new[] { 2, 1, 0, 1, 0 }, Lamps()); // leader 1500 >= 1000; attack 1500 < 1000 + 2000
        Assert.Equal(new[] { 1500, 0, 1500 }, new[] { game_manager.gamegod_leader_experience, game_manager.gamegod_fighter_experience, game_manager.gamegod_attack_experience });
        // The experience total shows all 3000, whatever the split.
        Assert.Contains("Text_experience_point: 3000\n", screen);
        Assert.Equal(-10000, GameObject.Find("ui_experience_panel").transform.localPosition.x);
    }

    [Fact]
    public void Uneven_split_loses_the_remainder()
    {
        Play.Start();
        ReturnFromBattle(1000);
        Play.Do("click Button_enter");
        // Integer division gives 1000 / 3 = 333 per ring, so 999 is handed out and 1 is lost,
        // while the player's own total keeps the full 1000.
        Assert.Equal(333 * 3, game_manager.gamegod_leader_experience + game_manager.gamegod_fighter_experience + game_manager.gamegod_attack_experience);
        Assert.Equal(1000, game_manager.gamegod_my_experience);
    }

    [Fact]
    public void A_ring_rises_one_level_per_confirmation_and_stops_at_5()
    {
        Play.Start();
        // The first 15000 gives leader 5000 but only one level. Each later 3 gives leader 1 more,
        // and every confirmation raises one more level until it stops at 5.
        int[] levels = new[] { 15000, 3, 3, 3, 3 }.Select(experience =>
        {
            ReturnFromBattle(experience);
            Play.Do("click Button_enter");
            return game_manager.gamegod_my_ring_leader;
        }).ToArray();
        Assert.Equal(new[] { 2, 3, 4, 5, 5 }, levels);
    }

    [Fact]
    public void Ads_panel_grants_each_bonus_once()
    {
        Play.Start(Play.Save("40=1"));
        // Before any video is watched, the first bonus reads as available, and opening the panel
        // moves it to the origin.
        Assert.Contains("Text_rescue_status1: You can get this Function\n", Play.Do("click Button_Ads", "show"));
        Assert.Equal(Vector3.zero, GameObject.Find("Ads_help_Panel").transform.localPosition);
        // The two arrays are matched by index because button names and cover names are spelled
        // differently.
        string[] buttons = { "double_experience", "time_extention", "ability_extention", "life_extention" };
        string[] covers = { "double_exp", "time_ext", "ability_ext", "life_ext" };
        for (int i = 0; i < 4; i++)
        {
            // Each watched video grants its bonus, changes the status text and covers the button
            // so it cannot be granted again.
            Assert.Contains("Text_rescue_status" + (i + 1) + ": You already have this Function\n", Play.Do("click Button_" + buttons[i], "show"));
            Assert.True(Find<Image>("Image_" + covers[i] + "_cover").enabled);
        }
        Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { game_manager.gamegod_double_exp_rescue, game_manager.gamegod_time_rescue_enable, game_manager.gamegod_ability_rescue_enable, game_manager.gamegod_life_rescue_enable });
        Assert.Equal("rescue_disabled", Find<Image>("Image_rescue_small1").sprite.name); // the main screen follows on closing
        Play.Do("click Button_back_to_battle_ads");
        Assert.All(Enumerable.Range(1, 4), i => Assert.Equal("rescue_enabled", Find<Image>("Image_rescue_small" + i).sprite.name));
        // Closing moves the panel off to x = 10000.
        Assert.Equal(10000, GameObject.Find("Ads_help_Panel").transform.localPosition.x);
        Play.Do("click Button1"); // the watched video's reply is not taken as the retry panel's
        // With "40=1" saved, Button1 opens the retry panel and stays in the menu, as the retry
        // test shows.
        Assert.Equal("game_control_0", EngineHost.ActiveScene);

        Play.Start();
        // With false as the first argument, the ad service is not ready. The finally block puts
        // back true, because this answer is static and later tests would otherwise inherit it.
        Advertisement.SetStandInAnswer(false, ShowResult.Finished);
        try
        {
            Assert.Contains("Text_ads_wait_message: Ads Function is not Ready.", Play.Do("click Button_Ads", "click Button_time_extention", "show"));
            Assert.True(Find<Image>("Image_ads_cover").enabled);
            // A refused video grants nothing and leaves the flag at 0.
            Assert.Equal(0, game_manager.gamegod_time_rescue_enable);
        }
        finally
        {
            Advertisement.SetStandInAnswer(true, ShowResult.Finished);
        }
    }

    [Fact]
    public void Purchase_panel_reaches_the_store_which_answers_unpaid()
    {
        Play.Start();
        Play.Do("click Button_Purchase");
        Assert.Equal(Vector3.zero, GameObject.Find("Purchase_Panel").transform.localPosition);
        // On a new game only attack is owned, so it is the only ring whose purchase button is
        // covered.
        Assert.Equal(new[] { false, true, false }, new[] { "supply", "attack", "defense" }.Select(ring => Find<Image>("Image_purchase_" + ring + "_cover").enabled));
        // Console.Error is redirected so the store's failure lines can be read, and restored in
        // finally even if an assertion fails.
        TextWriter stderr = Console.Error;
        var log = new StringWriter();
        Console.SetError(log);
        try
        {
            // The owned attack ring's cover takes its press.
            Assert.Equal("button Button_Purchase4 is hidden or covered: no click\n", Play.Do(Enumerable.Range(1, 5).Select(i => "click Button_Purchase" + i).ToArray()));
        }
        finally
        {
            Console.SetError(stderr);
        }
        // Each of the four uncovered buttons reached the store and got a declined payment.
        foreach (string product in new[] { "EXPERIENCE1000", "EXPERIENCE6000", "RING_SUPPLY", "RING_DEFENSE" })
            Assert.Contains("OnPurchaseFailed: FAIL. Product: '" + product + "', PurchaseFailureReason: PaymentDeclined", log.ToString());
        Assert.Equal(0, game_manager.gamegod_purchase_experience);
        Assert.Equal(0, game_manager.gamegod_my_ring_supply);
        Play.Do("click Button_back_to_battle");
        Assert.Equal(10000, GameObject.Find("Purchase_Panel").transform.localPosition.x);
        // With nothing bought, closing the shop leaves the experience page hidden.
        Assert.Equal(-10000, GameObject.Find("ui_experience_panel").transform.localPosition.x);

        // Paid through the test's own call: experience opens the distribution page, a ring is owned.
        Play.Do("click Button_Purchase");
        // These calls pay outside the buttons, and the purchases are granted together: 1000 + 6000
        // = 7000 experience and the defence ring.
        UnityPurchasing.PayForStandIn("EXPERIENCE1000");
        UnityPurchasing.PayForStandIn("EXPERIENCE6000");
        UnityPurchasing.PayForStandIn("RING_DEFENSE");
        // The short wait lets the scene take in the purchases before the screen is read.
        Assert.Contains("ui_text_purchase_exp: Purchase Experience = 7000\n", Play.Do("wait 0.1", "show"));
        Assert.True(Find<Image>("Image_purchase_defense_cover").enabled);
        // Closing the shop now opens the experience page with 7000 shared over four owned rings:
        // 7000 / 4 = 1750 each.
        string screen = Play.Do("click Button_back_to_battle", "show");
        Assert.Contains("Text_current_battle_experience: 7000\n", screen);
        Assert.Contains("Text_current_deffence_exp: 1750\n", screen); // shared with the new ring too
        Assert.Equal(Vector3.zero, GameObject.Find("ui_experience_panel").transform.localPosition);
        Assert.Equal(new[] { 1, 1, 0, 1, 1 }, Lamps());
    }

    [Fact]
    public void Story_page_shows_statistics_and_manual_and_takes_the_debug_password()
    {
        // The saved counters fill the statistics table: the total row and the HornBow row both
        // read 3 and 2.
        Play.Start(Play.Save("35=3 36=2 41=3 51=2"));
        string screen = Play.Do("click Button_description", "show");
        Assert.Contains("Total Battle  3     2", screen);
        Assert.Contains("2: HornBow:       3     2", screen);
        Play.Do("click Button_manual");
        // Here the manual shows the English image; the Japanese test checks the other one.
        Assert.True(Find<Image>("Image_manual_english").enabled);
        Assert.False(Find<Image>("Image_manual_japanese").enabled);

        // Text other than the debug password just closes the story panel, and no debug buttons
        // appear.
        Play.Do("type story_InputField hello", "click Button_story_return");
        Assert.Equal(-10000, GameObject.Find("story_panel").transform.localPosition.x);
        Assert.Null(GameObject.Find("Button_story_return"));
        Assert.Null(GameObject.Find("exit"));

        Play.Do(DebugMode);
        // Debug mode sets game_mode to 5 and shows the exit, clear and per-ring buttons.
        Assert.Equal(5, game_manager.gamegod_game_mode);
        Assert.All("exit parameter_clear debug_leader debug_fighter debug_supply debug_attack debug_deffence".Split(' '), name => Assert.NotNull(GameObject.Find(name)));
    }

    [Fact]
    public void Debug_buttons_cycle_rings_clear_and_exit()
    {
        Play.Start();
        Play.Do(DebugMode);
        // Leader level 2 gives 2000 life and 2000 ability.
        Assert.Contains("Text_life_point: 2000\nText_ability_point: 2000\n", Play.Do("click debug_leader", "show"));
        Play.Do("click debug_fighter", "click debug_supply", "click debug_attack", "click debug_deffence");
        // Each debug button raises its ring by one level from where it started: 1→2 or 0→1.
        Assert.Equal(new[] { 2, 2, 1, 2, 1 }, Lamps());
        Assert.Contains("Text_life_point: 1000\n", Play.Do("click debug_leader", "click debug_leader", "click debug_leader", "click debug_leader", "show"));
        Assert.Equal(1, game_manager.gamegod_my_ring_leader); // 2, 3, 4, 5, then back to 1

        Play.Do("click exit");
        Assert.True(EngineHost.QuitRequested);
        // Exit asks to quit and writes the save first, so these keys can be read back from Prefs.
        Assert.Equal(new[] { 2, 11031, 2 }, new[] { Pref("0"), Pref("99"), Pref("11") });

        Play.Start(Play.Prefs());
        Play.Do(DebugMode);
        // parameter_clear wipes the save, so the next start shows the new-game lamps again.
        Play.Do("click parameter_clear");
        Play.Start(Play.Prefs());
        Assert.Equal(new[] { 1, 1, 0, 1, 0 }, Lamps());
    }

    [Fact]
    public void Japanese_os_gives_the_japanese_labels()
    {
        CultureInfo culture = CultureInfo.CurrentUICulture;
        // The UI culture is changed for this thread and put back in finally, so other tests keep
        // their labels.
        CultureInfo.CurrentUICulture = new CultureInfo("ja-JP");
        try
        {
            Play.Start();
            string screen = Play.Do("show");
            foreach (string label in new[] { "Text_life_title: ライフ値", "Text_leader_title: 指揮指輪", "Text_purchase_title1: 購入ショップ",
                                             "Text_back_ads: メインメニューへ戻る", "Text: 購入", "Text_exp_distribution_page_title: 獲得経験値配分決定" })
                Assert.Contains(label + "\n", screen);
            Play.Do("click Button_manual");
            Assert.True(Find<Image>("Image_manual_japanese").enabled);
        }
        finally
        {
            CultureInfo.CurrentUICulture = culture;
        }
    }

    [Fact]
    public void Background_turns_and_the_character_roams()
    {
        Play.Start();
        Transform panel = GameObject.Find("back_panel").transform, character = GameObject.Find("boss_character").transform;
        float heading = character.eulerAngles.y;
        Play.Do("wait 3");
        // 3 seconds at 2 degrees a second is 6 degrees; the range leaves room for frame steps.
        Assert.InRange(panel.eulerAngles.y, 5.9f, 6.2f); // 2 degrees a second
        Assert.True(character.position.magnitude > 1);
        Assert.NotEqual(heading, character.eulerAngles.y); // turning toward its target
        // The character roams on the ground plane, so its height stays at 0.
        Assert.Equal(0, character.position.y);
    }

    [Fact]
    public void Stage_frame_sits_on_the_next_stage()
    {
        Play.Start(Play.Save("2=7 5=7"));
        // These saved values put the frame at this fixed spot on the stage map.
        Assert.Equal(new Vector3(1022, 316, 0), Find<Image>("stage_select_rect").rectTransform.localPosition);
    }

    [Fact]
    public void Tampered_save_header_falls_back_to_the_defaults()
    {
        // The save loads as a whole new game, with default points and lamps, instead of taking
        // these values.
        Play.Start(Play.Save("99=11000 10=4 3=5000 30=4000"));
        Assert.Contains("Text_life_point: 1000\nText_ability_point: 0\nText_experience_point: 0\n", Play.Do("show"));
        Assert.Equal(new[] { 1, 1, 0, 1, 0 }, Lamps());
    }
}
