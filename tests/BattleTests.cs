// What the battle scene does for a player, each started from the menu's stage button and driven with the
// player's typed commands where a person could, then the rules they rest on. Stage buttons count as
// the screen does: Button1 is stage 1, which the code indexes 0.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class BattleTests : IDisposable
{
    /// <summary>No script may have thrown during a test.</summary>
    public void Dispose()
    {
        Assert.Equal(0, EngineHost.ScriptErrors);
    }

    static platoon_ctl Army(int side)
    {
        return Find<platoon_ctl>("platoon" + side);
    }

    static GameObject[] Fighters(int side)
    {
        return GameObject.FindGameObjectsWithTag(side == 1 ? "my_fighter" : "enemy_fighter");
    }

    /// <summary>A private field of a script, to jump a timer ahead or read a value the screen does not show.</summary>
    static FieldInfo Field(object script, string name)
    {
        return script.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
    }

    /// <summary>Distance over the ground (x and z).</summary>
    static float XZ(Vector3 a, Vector3 b)
    {
        return Vector3.Distance(new Vector3(a.x, 0, a.z), new Vector3(b.x, 0, b.z));
    }

    /// <summary>The first battle on the stage of menu button Button{button}, in a new game or, past stage 1, a
    /// game saved with the stage before it won: `own` first sets what the menu's rings would hold, `menu`
    /// are typed on the menu screen (debug mode, ads).</summary>
    static platoon_ctl Battle(int button, Action own = null, params string[] menu)
    {
        Play.Start(button > 1 ? Play.Save("2=" + (button - 1) + " 5=" + (button - 1)) : null);
        UnityEngine.Random.InitState(button);
        own?.Invoke();
        Play.Do(menu);
        Play.Do("click Button" + button, "wait 0.03"); // the click loads the battle, which then runs a frame
        Assert.Equal("battle_scene_0", EngineHost.ActiveScene);
        return Army(1);
    }

    /// <summary>Puts an army and its leader's body at a place, as a teleport.</summary>
    static void Place(platoon_ctl army, Vector3 position)
    {
        army.transform.position = position;
        army.g_my_body.transform.position = position;
    }

    /// <summary>Jumps an army past the 15 s wait for reinforcements (which then take free slots, as after 10 s).</summary>
    static void SupplyWaitOver(platoon_ctl army)
    {
        army.all_time = Math.Max(army.all_time, 15f);
        army.add_fighter_enable = 1;
    }

    [Fact]
    public void Stage_1_starts_both_armies_in_formation_with_the_hud()
    {
        platoon_ctl player = Battle(1);
        Assert.Contains("platoon1_nokori_time: Time Left: 250\n", Play.Do("show"));
        Play.Do("wait 0.03"); // the fighters' first frame
        foreach (int side in new[] { 1, 2 })
        {
            platoon_ctl army = Army(side);
            int n = side == 1 ? 5 : 3;
            GameObject[] fighters = Fighters(side);
            Assert.Equal(4 * n * n, fighters.Length);
            // Formation: rows 1 apart and columns 1.5 apart around the leader.
            Assert.All(fighters, f => Assert.InRange(f.transform.position.z - army.transform.position.z, -n - 0.2f, n - 0.8f));
            Assert.All(fighters, f => Assert.InRange(Math.Abs(f.transform.position.x - army.transform.position.x), 1.3f, 1.5f * (n + 1) + 0.2f));
        }
        string hud = Play.Do("wait 2", "show");
        Assert.All(Fighters(1), f => Assert.True(f.transform.position.y < 0.01f)); // landed
        foreach (string line in new[] { "text_my_fighter_num: FIGHTER : 100", "text_enemy_fighter_num: FIGHTER : 36", "text_my_life_num: LIFE : 1000",
            "text_my_ability_num: ABILITY : 1000", "text_enemy_life_num: LIFE : 1000", "text_enemy_ability_num: ABILITY : 1000", "Slider_myboss: 1" })
            Assert.Contains(line + "\n", hud);
        Assert.Contains("Text_meteo_speed: Gun Speed = 18.3 ", hud); // attack ring 1: no faster than its range allows
        Assert.DoesNotContain("Text_fps", hud);
        Assert.Equal("no button Button_magic_win to click\n", Play.Do("click Button_magic_win"));
        Assert.Equal("usage: wait SECONDS\nusage: axis NAME VALUE\n", Play.Do("wait abc", "axis Vertical x"));

        player.boss_life = 400f;
        Army(2).boss_life = 500f;
        Play.Do("wait 1");
        Assert.Equal(0.4f, Find<Slider>("Slider_myboss").value, 2);
        Assert.Equal(0.5f, Find<Slider>("Slider_enemyboss").value, 2);
    }

    [Fact]
    public void Stick_steers_the_leader_and_the_camera_eases_into_following_it()
    {
        platoon_ctl player = Battle(2);
        Transform camera = GameObject.Find("Main Camera").transform;
        Assert.True(Vector3.Distance(game_manager.gamegod_camera_start_position[1], camera.position) < 0.1f);
        Assert.Equal(FogMode.Linear, RenderSettings.fogMode);
        Assert.Equal(100f, RenderSettings.fogEndDistance, 0); // stage 2's thick fog

        Vector3 start = player.transform.position; // heading -90: west
        Play.Do("axis Vertical 1", "wait 2", "axis Vertical 0");
        Assert.True(player.my_boss_current_speed > 0f);
        Assert.True(player.transform.position.x < start.x - 1f);
        Assert.Equal(start.z, player.transform.position.z, 1);
        float heading = player.transform.eulerAngles.y;
        Play.Do("axis Horizontal 1", "wait 1", "axis Horizontal 0");
        Assert.InRange(player.transform.eulerAngles.y - heading, 19f, 22f); // 20 degrees a second

        Play.Do("wait 1"); // the start view has eased out after 3 s
        Assert.InRange(XZ(camera.position, player.transform.position), 16f, 32f);
        Vector3 behind = camera.position - player.transform.position;
        Play.Do("axis Horizontal2 1", "axis Vertical2 1");
        Vector3 swung = camera.position - player.transform.position;
        Assert.True(behind.x * swung.x + behind.z * swung.z < 0f); // swung round
        Assert.Equal(20f, Camera.main.fieldOfView, 1); // zoomed in
        Play.Do("axis Horizontal2 0", "axis Vertical2 0");
        Assert.True(RenderSettings.fogEndDistance > 100f); // clearing towards 1000
    }

    [Fact]
    public void Command_buttons_open_the_panel_and_send_the_fighters()
    {
        platoon_ctl player = Battle(1);
        Transform panel = GameObject.Find("command_Panel").transform;
        Assert.Equal(10000f, panel.localPosition.x);
        Play.Do("click Button_fighter_command", "wait 0.3");
        Assert.True(panel.localPosition.x < 100f);
        var commands = new[] { ("strait", 1), ("wide", 2), ("gather_up", 4), ("forward", 5), ("halfattack", 6), ("homing", 9), ("stay", 10), ("compact", 3) };
        foreach (var (button, command) in commands)
        {
            Play.Do("click Button_" + button, "wait 0.6");
            Assert.Equal(command, player.platoon_command);
        }
        // Compact: every fighter heads for the enemy leader, and goes.
        Vector3 enemy = Army(2).transform.position;
        Assert.All(Fighters(1), f => Assert.True(XZ(enemy, new Vector3(f.GetComponent<people_ctl>().pos_target_x, 0, f.GetComponent<people_ctl>().pos_target_z)) < 3f));
        float before = Fighters(1).Average(f => XZ(f.transform.position, Army(2).transform.position));
        Play.Do("wait 2");
        Assert.True(Fighters(1).Average(f => XZ(f.transform.position, Army(2).transform.position)) < before - 2f);
        // More than 30 from its place, a fighter sprints while its stamina lasts.
        people_ctl runner = Fighters(1)[0].GetComponent<people_ctl>();
        Vector3 far = new Vector3(runner.pos_target_x, 0, runner.pos_target_z + 60f);
        float Run(float stamina)
        {
            runner.transform.position = far;
            runner.GetComponent<Rigidbody>().velocity = Vector3.zero;
            Field(runner, "fighter_stamina").SetValue(runner, stamina);
            Play.Do("wait 0.5");
            return XZ(runner.transform.position, far);
        }
        Assert.True(Run(100f) > 2f * Run(5f));
        Assert.Equal("button Button_strait is hidden or covered: no click\n", Play.Do("click Button_strait")); // the panel has closed
    }

    [Fact]
    public void Fighters_and_leaders_touching_enemies_lose_life()
    {
        platoon_ctl player = Battle(1);
        Play.Do("wait 1");
        people_ctl mine = Fighters(1)[0].GetComponent<people_ctl>();
        // Enemy fighters run into one of ours again and again until it falls.
        for (int hit = 0; hit < 60 && mine.death_flag == 0; hit++)
        {
            Transform foe = Fighters(2)[hit % Fighters(2).Length].transform;
            foe.position = mine.transform.position;
            EngineHost.Frame();
            foe.position += new Vector3(0, 20f, 0);
            EngineHost.Frame();
        }
        Assert.Equal(1, mine.death_flag);
        Assert.Contains("text_my_fighter_num: FIGHTER : 99\n", Play.Do("wait 1", "show"));
        Assert.Equal("Untagged", mine.tag);
        Assert.True(mine.transform.localScale.x < 0.9f); // shrinking
        Play.Do("wait 20");
        Assert.True(mine == null); // removed

        // An enemy fighter hitting our leader costs life and pushes the leader back.
        Vector3 at = player.transform.position, forward = player.transform.forward;
        Fighters(2)[0].transform.position = player.g_my_body.transform.position;
        Play.Do("wait 0.1");
        Assert.True(player.boss_life < 1000f);
        Vector3 moved = player.transform.position - at;
        Assert.True(moved.x * forward.x + moved.z * forward.z < 0f);
    }

    [Fact]
    public void The_computer_picks_targets_by_phase_and_goal_distance_and_fires_meteors()
    {
        platoon_ctl player = Battle(1);
        platoon_ctl ai = Army(2);
        Play.Do("wait 1.1");
        // Phase 1, the player far from the goal and no meteors on stage 1: halfway (or a quarter of
        // the way when aggressive) from the player to the stage's phase-1 point.
        Assert.Equal(1, ai.current_time_phase);
        float weight = ai.ai_strategy_aggresive == 1 ? 0.25f : 0.5f;
        Vector3 expected = game_manager.gamegod_phase1_target[0] * weight + player.transform.position * (1f - weight);
        Vector3 target = GameObject.Find("boss_target").transform.position;
        Assert.Equal(-15f, target.y);
        Assert.True(XZ(expected, target) < 0.01f);
        // The player close to the goal: the computer falls back on it (command 11).
        Place(player, game_manager.gamegod_goal_position[0] + new Vector3(15f, 0, 0));
        Play.Do("wait 1.1");
        Assert.Equal(11, ai.platoon_command);

        // Stage 3 has an enemy meteor: in range, the computer turns to the player, aims and fires.
        player = Battle(3);
        ai = Army(2);
        Place(player, ai.transform.position + new Vector3(25f, -4f, 0));
        ai.enemy_shot_timer = 100f; // its wait in range is over
        Find<magic_fire_ctl>("magic_source").fire_timer = 100f; // and its reload
        Play.Do("wait 4.2");
        Assert.Equal(2, ai.enemy_shot_ready);
        Assert.Equal(90f, ai.transform.eulerAngles.y, 0);
        Assert.NotNull(GameObject.Find("magic_effect(Clone)"));
        Transform impact = GameObject.Find("damage_object").transform;
        for (int frame = 0; frame < 150 && impact.position.y < -1000f; frame++)
            EngineHost.Frame();
        Assert.True(XZ(impact.position, player.transform.position) < 10f);
    }

    [Fact]
    public void Owned_rings_give_supply_barrier_and_the_meteor_gun()
    {
        platoon_ctl player = Battle(1, () => { game_manager.gamegod_my_ring_supply = game_manager.gamegod_my_ring_deffence = 1; game_manager.gamegod_my_ring_attack = 3; });
        Play.Do("wait 1");
        // Supply: nothing while too few are lost; after 37 losses and the wait, 36 come.
        Play.Do("click Button_supply", "wait 0.1");
        Assert.Equal(100, Fighters(1).Length);
        game_manager.gamegod_my_fighter_number -= 37;
        SupplyWaitOver(player);
        Play.Do("wait 0.1", "click Button_supply", "wait 0.1");
        Assert.Equal(136, Fighters(1).Length);
        Assert.Equal(99, game_manager.gamegod_my_fighter_number);

        // Barrier: after its 15 s cool-down the dome rises ahead of the leader for 500 / 6 ability.
        Field(player, "barrier_interval_timer").SetValue(player, 15f);
        Play.Do("wait 0.2"); // past the leader's recovery tick
        float ability = player.boss_ability;
        Play.Do("click Button_barrier", "wait 0.5");
        Assert.Equal(ability - 500f / 6f, player.boss_ability, 0);
        Transform dome = GameObject.Find("barrier_doom").transform;
        Assert.Equal(10f, dome.position.y, 0);
        Assert.True(dome.localScale.x > 3f); // growing

        // Meteor gun: held far or near the speed rises or falls (the marker shows); fired, the meteor lands and
        // its blast hits the units under it, not those 10 away.
        magic_fire_ctl gun = Find<magic_fire_ctl>("my_magic_source");
        gun.fire_timer = 100f; // reloaded
        Assert.Contains("Text_meteo_speed: Gun Speed = 22.1 ", Play.Do("down Button_gun_far", "wait 1", "up Button_gun_far", "show"));
        Assert.Contains("Text_meteo_speed: Gun Speed = 20.0 ", Play.Do("down Button_gun_near", "wait 1", "up Button_gun_near", "show"));
        Transform marker = GameObject.Find("meteo_target_circle").transform; // blinking
        for (int frame = 0; frame < 10 && marker.position.y < 0f; frame++)
            EngineHost.Frame();
        Assert.InRange(XZ(marker.position, player.transform.position), 35.5f, 36.5f); // range = speed² × 0.09
        Play.Do("click Button_gun_fire");
        Transform meteor = GameObject.Find("magic_effect(Clone)").transform;
        Assert.Equal(2f, meteor.localScale.x);
        EngineHost.Frame(); // off it goes
        while (meteor.position.y > 1.5f || meteor.GetComponent<Rigidbody>().velocity.y > 0f)
            EngineHost.Frame();
        GameObject[] foes = Fighters(2).Take(3).ToArray();
        foes[0].transform.position = new Vector3(meteor.position.x, 0, meteor.position.z);
        foes[1].transform.position = foes[0].transform.position + new Vector3(-1.5f, 0, 0); // where it flies
        foes[2].transform.position = foes[0].transform.position + new Vector3(0, 0, 10f);
        Transform impact = GameObject.Find("damage_object").transform;
        while (impact.position.y < -1000f)
            EngineHost.Frame();
        Assert.True(Vector3.Distance(impact.position, meteor.position) < 0.01f);
        Assert.Equal(meteor.localScale, impact.localScale);
        EngineHost.Frame();
        Assert.Equal(new[] { 0, 0, 1 }, foes.Select(f => f.GetComponent<people_ctl>().meteo_damage_enable).ToArray());
    }

    [Fact]
    public void Rescue_commands_bought_with_ads_each_work_once()
    {
        platoon_ctl player = Battle(1, null, "click Button_Ads", "click Button_time_extention", "click Button_ability_extention",
            "click Button_life_extention", "click Button_back_to_battle_ads");
        Play.Do("click Button_rescue_command", "wait 0.3");
        Assert.True(GameObject.Find("rescure_Panel").transform.localPosition.x < 100f);
        Play.Do("click Button_time_extention", "click Button_time_extention");
        Assert.Contains("platoon1_nokori_time: Time Left: 550\n", Play.Do("show"));
        player.boss_ability = 100f;
        player.boss_life = 100f;
        Play.Do("click Button_ability_extention", "click Button_ability_extention", "click Button_life_extention", "click Button_life_extention");
        Assert.InRange(player.boss_ability, 600f, 602f); // + half of 1000, once
        Assert.InRange(player.boss_life, 600f, 601f);
        Assert.Equal(new[] { 0, 0, 0 }, new[] { game_manager.gamegod_time_rescue_enable, game_manager.gamegod_ability_rescue_enable, game_manager.gamegod_life_rescue_enable });
    }

    [Fact]
    public void Enemy_view_orbits_the_enemy_and_the_watched_view_follows_reinforcements()
    {
        platoon_ctl player = Battle(3);
        Transform camera = GameObject.Find("Main Camera").transform;
        Play.Do("down Button_enemyview", "wait 1");
        Assert.InRange(XZ(camera.position, Army(2).transform.position), 20f, 40f);
        Play.Do("up Button_enemyview", "wait 3");
        Assert.InRange(XZ(camera.position, player.transform.position), 16f, 32f);
        // The computer's reinforcements (after 37 of its 64 are lost) draw the camera for 2 s.
        game_manager.gamegod_enemy_fighter_number -= 37;
        SupplyWaitOver(Army(2));
        Play.Do("wait 2.1");
        Transform watched = GameObject.Find("watched_object").transform;
        Assert.Equal(game_manager.gamegod_enemy_generation[2] + new Vector3(0, 4f, 0), watched.position);
        Assert.True(XZ(camera.position, watched.position) <= 20f);
        Play.Do("wait 2");
        Assert.Equal(-10000f, watched.position.y);
        Assert.InRange(XZ(camera.position, player.transform.position), 16f, 32f);
    }

    [Fact]
    public void Reaching_the_goal_wins_and_the_menu_shares_the_experience()
    {
        platoon_ctl player = Battle(1);
        Place(player, game_manager.gamegod_goal_position[0] + new Vector3(6f, 0, 0)); // facing west, the goal ahead
        string screen = Play.Do("axis Vertical 1", "wait 3", "axis Vertical 0", "show");
        // First clear 1000 + win 100 + leader 100 + 36 enemy fighters + no losses 0.
        Assert.Contains("Text_game_result: You Won the Battle\n", screen);
        Assert.Contains("Text_game_result_detail:  You Get Experience Total = 1236 / ", screen);
        Assert.Equal(1, game_manager.gamegod_next_stage);
        Assert.Equal(new[] { 1, 1, 1 }, new[] { game_manager.gamegod_current_battle_result, game_manager.gamegod_number_of_win, game_manager.gamegod_number_of_win_stage0 });
        player.game_result_display_time = 0.1f; // the 15 s display is over
        screen = Play.Do("wait 0.2", "show");
        Assert.Equal("game_control_0", EngineHost.ActiveScene);
        Assert.Contains("Text_current_battle_experience: 1236\n", screen);
    }

    [Fact]
    public void Losing_by_death_by_the_giant_or_by_exit_goes_back_a_stage()
    {
        // Stage 1 in debug mode: the death button, and the first stage's lose scene with the giant.
        platoon_ctl player = Battle(1, null, DebugMode);
        string screen = Play.Do("click Button_magic_death", "wait 0.1", "show");
        Assert.Contains("Text_game_result: You Lose This Game!!\n", screen);
        Assert.NotNull(GameObject.Find("kyoshin(Clone)"));
        Assert.Equal(new[] { 1, 0, 2 }, new[] { game_manager.gamegod_first_lose_scene_working, game_manager.gamegod_next_stage, game_manager.gamegod_current_battle_result });
        player.game_result_display_time = 0.1f; // the 40 s display is over
        Play.Do("wait 0.2");
        Assert.Equal("game_control_0", EngineHost.ActiveScene);

        // Stage 3 when time runs out: the giant comes and its fifth beam kills the leader.
        player = Battle(3);
        player.all_time = game_manager.gamegod_enemy_kyoshin_time[2] - 0.1f;
        Play.Do("wait 0.2");
        Assert.NotNull(GameObject.Find("kyoshin(Clone)"));
        Assert.True(player.boss_life > 0f);
        Assert.Contains("Text_game_result: You Lose the Battle\n", Play.Do("wait 18.5", "show"));
        Assert.Equal(1, game_manager.gamegod_next_stage);

        // Stage 2's exit button.
        Battle(2);
        Play.Do("click Button_exit_game", "wait 0.03");
        Assert.Equal("game_control_0", EngineHost.ActiveScene);
        Assert.Equal(new[] { 0, 2, 2 }, new[] { game_manager.gamegod_next_stage, game_manager.gamegod_current_battle_result, game_manager.gamegod_start_mode });
    }

    [Fact]
    public void Stage_10_goal_brings_the_final_battle_whose_goal_starts_the_ending()
    {
        platoon_ctl player = Battle(10);
        Place(player, game_manager.gamegod_goal_position[9] + new Vector3(2f, 0, 0));
        string screen = Play.Do("wait 0.2", "show");
        Assert.Equal(10, game_manager.gamegod_current_stage);
        Assert.Contains("Text_game_result: FINAL EVIL TROOPS COMING!!\n", screen);
        Vector3 finalGoal = game_manager.gamegod_goal_position[10];
        Assert.Equal(finalGoal, GameObject.Find("goal_sclpt").transform.position);
        Assert.True(XZ(game_manager.gamegod_enemy_boss_position[10], Army(2).transform.position) < 1f);
        // The final goal stands on a mountain top (y 65.8), out of reach on the flat stand-in
        // terrain: the leader is put on it.
        Place(player, finalGoal);
        screen = Play.Do("wait 1.2", "show");
        Assert.Contains("Text_final_battle_end_title: YOU WON BATTLE OF RINGS!!\n", screen);
        Assert.Equal(1, game_manager.gamegod_end_scene_working);
        Assert.NotNull(GameObject.Find("explosion(Clone)")); // the black tower bursts
        Image ending = Find<Image>("Image_ending_picture");
        Assert.False(ending.enabled);
        Field(player, "end_scene_enable_timer").SetValue(player, 19.9f); // the tower's bursts are over
        player.end_scene_exp_id = 11;
        Play.Do("wait 0.2");
        Assert.True(ending.enabled);
    }

    [Fact]
    public void Debug_mode_shows_its_buttons_readouts_and_wins_at_once()
    {
        Battle(1, null, DebugMode);
        string screen = Play.Do("wait 1.1", "show");
        Assert.Matches("Text_fps: 3[0-2]\n", screen);
        Assert.Contains("platoon1_command_time: Mode = 0: Time = ", screen);
        Assert.Contains("platoon2_nokori_time:  user_fighter(10/30/50/80m): 0 0 0 100\n", screen);
        Assert.Contains("Text_game_result: You Won the Battle\n", Play.Do("click Button_magic_win", "wait 0.1", "show"));
    }

    [Fact]
    public void The_stage_gate_opens_then_closes_the_goal_spins_and_the_watched_object_parks()
    {
        Battle(2);
        Transform[] gates = Enumerable.Range(0, 3).Select(n => GameObject.Find("gate" + n).transform).ToArray();
        Play.Do("wait 2");
        Assert.Equal(new[] { 0f, -1f, 0f }, gates.Select(g => (float)Math.Round(g.localPosition.z, 1)).ToArray()); // 0.5 a second
        gate_ctl gate = gates[1].GetComponent<gate_ctl>();
        Field(gate, "all_time").SetValue(gate, 300f); // 300 s on: it closes
        Play.Do("wait 1");
        Assert.Equal(-0.5f, gates[1].localPosition.z, 1);

        Transform goal = GameObject.Find("goal_sclpt").transform;
        Vector3 at = game_manager.gamegod_goal_position[1];
        Assert.Equal(new Vector3(at.x, -1f, at.z), goal.position);
        Assert.Equal(30f, goal.eulerAngles.y, 0); // 10 degrees a second

        Transform watched = GameObject.Find("watched_object").transform;
        watched.position = new Vector3(0, 5f, 0);
        Play.Do("wait 1.9");
        Assert.Equal(5f, watched.position.y);
        Play.Do("wait 0.2");
        Assert.Equal(-10000f, watched.position.y);
    }

    [Fact]
    public void Experience_sums_the_win_the_leader_the_enemy_the_losses_and_the_double_bonus()
    {
        // A replayed stage (no first-clear bonus), 46 fighters lost and 36 brought in, double experience owned.
        platoon_ctl player = Battle(1, () => { game_manager.gamegod_highest_stage = 3; game_manager.gamegod_my_ring_supply = game_manager.gamegod_double_exp_rescue = 1; });
        game_manager.gamegod_my_fighter_number -= 46;
        SupplyWaitOver(player);
        player.On_Add_Fighter();
        Play.Do("wait 0.1");
        Assert.Equal(136, game_manager.gamegod_current_user_fighter_max_number);
        player.On_magic_win();
        Play.Do("wait 0.1");
        // 0 + 100 + 100 + 36 + (90 - 136) + (36 + 100)
        Assert.Equal(326, game_manager.gamegod_current_battle_experience);
        Assert.Equal(0, game_manager.gamegod_double_exp_rescue); // used up
    }

    [Fact]
    public void Defeat_sets_the_next_stage_one_lower_but_not_below_the_first()
    {
        platoon_ctl player = Battle(4);
        player.boss_life = -1f;
        Assert.Contains("Text_game_result: You Lose the Battle\n", Play.Do("wait 0.1", "show"));
        Assert.Equal(new[] { 2, 2, 0 }, new[] { game_manager.gamegod_next_stage, game_manager.gamegod_current_battle_result, game_manager.gamegod_current_battle_experience });
        game_manager.gamegod_current_stage = 0;
        player.On_exit_battle();
        Assert.Equal(0, game_manager.gamegod_next_stage);
    }

    [Fact]
    public void Supply_needs_the_wait_more_than_36_lost_a_charge_and_the_ability()
    {
        platoon_ctl player = Battle(1, () => game_manager.gamegod_my_ring_supply = 1); // 2 charges, 500 / 6 ability
        Text status = Find<Text>("Text_supply_waittime");
        player.On_Add_Fighter(); // asked before anything holds: kept until served
        Play.Do("wait 0.1");
        Assert.Equal("15\n36\n2", status.text);
        game_manager.gamegod_my_fighter_number -= 36;
        SupplyWaitOver(player);
        Play.Do("wait 0.1");
        Assert.Equal(100, Fighters(1).Length); // 36 lost is not enough
        game_manager.gamegod_my_fighter_number -= 1;
        player.boss_ability = 80f;
        Play.Do("wait 0.1");
        Assert.Equal("timeup\nFull!\nnotRDY", status.text);
        Assert.Equal(100, Fighters(1).Length); // too little ability
        player.boss_ability = 1000f;
        Play.Do("wait 0.1");
        Assert.Equal(136, Fighters(1).Length);
        Assert.Equal(1000f - 500f / 6f, player.boss_ability, 0); // supply costs its ability
        for (int charge = 0; charge < 2; charge++)
        {
            game_manager.gamegod_my_fighter_number -= 37;
            SupplyWaitOver(player);
            player.On_Add_Fighter();
            Play.Do("wait 0.1");
        }
        Assert.Equal(172, Fighters(1).Length); // the second charge was the last
    }

    [Fact]
    public void Barrier_costs_ability_and_waits_its_cooldown()
    {
        // Defence ring 2, leader 1: 750 / 6 = 125 ability, 12 s between casts.
        platoon_ctl player = Battle(1, () => game_manager.gamegod_my_ring_deffence = 2);
        FieldInfo cooldown = Field(player, "barrier_interval_timer");
        Play.Do("wait 0.1");
        player.On_generate_barrier();
        Assert.Equal(1000f, player.boss_ability, 0);
        cooldown.SetValue(player, 11.9f);
        Play.Do("wait 0.1");
        player.On_generate_barrier();
        Assert.Equal(875f, player.boss_ability, 0);
        player.On_generate_barrier(); // cooling down again
        Assert.Equal(875f, player.boss_ability, 0);
        cooldown.SetValue(player, 12f);
        player.boss_ability = 120f;
        Play.Do("wait 0.1");
        player.On_generate_barrier(); // not enough ability
        Assert.Equal(120f, player.boss_ability, 0);
    }

    [Fact]
    public void Meteor_damage_falls_off_with_distance_and_rearms_past_100()
    {
        Battle(1);
        Play.Do("wait 2");
        people_ctl[] fighters = Fighters(1).Select(f => f.GetComponent<people_ctl>()).ToArray();
        Vector3 blast = fighters[0].transform.position + new Vector3(0.1f, 0, 0);
        // Six fighters 1 away, six 2.5 away, one 4 away (outside 3 × scale 1), one at the blast.
        for (int i = 1; i <= 13; i++)
            fighters[i].transform.position = blast + Quaternion.Euler(0, i * 60f, 0) * new Vector3(i <= 6 ? 1f : i <= 12 ? 2.5f : 4f, 0, 0);
        Transform impact = GameObject.Find("damage_object").transform;
        impact.position = blast;
        EngineHost.Frame();
        FieldInfo life = Field(fighters[0], "fighter_life");
        float[] loss = fighters.Take(14).Select(f => 100f - (float)life.GetValue(f)).ToArray();
        Assert.Equal(110f, loss[0]); // within 0.2: dead outright
        Assert.All(loss.Skip(1).Take(6), l => Assert.InRange(l, 0f, 1800f)); // up to (2000 - 2 × 100) / distance
        Assert.All(loss.Skip(7).Take(6), l => Assert.InRange(l, 0f, 720f));
        Assert.True(loss.Skip(1).Take(6).Average() > loss.Skip(7).Take(6).Average());
        Assert.Equal(0f, loss[13]);

        impact.position = blast + new Vector3(50f, 0, 0); // not yet away: no new hit, not re-armed
        EngineHost.Frame();
        Assert.Equal(0, fighters[1].meteo_damage_enable);
        impact.position = blast + new Vector3(150f, 0, 0);
        EngineHost.Frame();
        Assert.Equal(1, fighters[1].meteo_damage_enable);
    }

    [Fact]
    public void Computer_phases_follow_its_stage_times_and_draw_aggression_once_a_phase()
    {
        Battle(3); // stage 3: an enemy meteor, times 70, 130 and 210
        platoon_ctl ai = Army(2);
        int Phase(float time)
        {
            ai.all_time = time;
            Play.Do("wait 1");
            return ai.current_time_phase;
        }
        Assert.Equal(new[] { 1, 2, 3 }, new[] { Phase(10f), Phase(100f), Phase(150f) });
        int aggression = ai.ai_strategy_aggresive;
        for (int second = 0; second < 10; second++)
        {
            Assert.Equal(3, Phase(150f + second));
            Assert.Equal(aggression, ai.ai_strategy_aggresive); // drawn once, on entering phase 3
        }
        Assert.Equal(3, ai.preor_time_phase);
        game_manager.gamegod_enemy_meteo_level[2] = 0f; // without a meteor: two phases split at time 2
        Assert.Equal(new[] { 1, 2 }, new[] { Phase(100f), Phase(150f) });
    }
}
