// The battle scene "battle_scene_0": what its scene file would hold for the battle scripts (no art).
// Every name they look up with the component they take from it, the inspector's links, the sounds
// in the counts the scripts index, the tags they test, the prefabs and the button wiring.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class BattleScene
{
    // The buttons whose child "Text" the scripts relabel (Japanese).
    const string Labelled = "Button_fighter_command Button_gather_up Button_rescue_command Button_enemyview Button_stay"
        + " Button_forward Button_wide Button_strait Button_compact Button_halfattack Button_time_extention"
        + " Button_ability_extention Button_life_extention Button_exit_game Button_barrier Button_supply Button_gun_fire";

    public static void Build()
    {
        new GameObject("Terrain").AddComponent<Terrain>();
        new GameObject("game_manager").AddComponent<game_manager>();

        // Prefabs: fighters (drag holds their pushes to a walk), the three enemy leader bodies (the
        // first is shrunk to 0.07 by platoon_ctl), the meteor (no drag: gravity alone makes its arc),
        // the giant and blank effects.
        GameObject people = Body(EngineHost.CreatePrefab("people"), 0.4f, 5f);
        people.AddComponent<SpriteRenderer>();
        people.AddComponent<people_ctl>();
        GameObject[] bodies = { Leader(EngineHost.CreatePrefab("boss_body1"), 15f), Leader(EngineHost.CreatePrefab("boss_body2"), 1f),
            Leader(EngineHost.CreatePrefab("boss_body3"), 3f) };
        GameObject explosion = EngineHost.CreatePrefab("explosion"), smoke = EngineHost.CreatePrefab("smoke");
        GameObject goalEffect = EngineHost.CreatePrefab("goal_effect");
        GameObject meteor = Body(EngineHost.CreatePrefab("magic_effect"), 0.3f, 0f);
        meteor.AddComponent<TalvoLor.FX_Mover>();
        meteor.AddComponent<meteo_collision_ctl>().prefab_explosion = explosion;
        GameObject giant = EngineHost.CreatePrefab("kyoshin");
        giant.AddComponent<LineRenderer>();
        kyoshin_ctl beams = giant.AddComponent<kyoshin_ctl>();
        beams.prefab_exprosion = beams.prefab_nosound_exprosion = beams.prefab_ground_effect = explosion;
        beams.prefab_smoke = smoke;

        // The UI the scripts find by name or are linked to.
        foreach (string name in ("Text_explain_rescure Text_final_battle_end_title Text_final_battle_end_description Text_supply_waittime"
            + " Text_barrier_waittime Text_fire_waittime text_my_fighter_num text_enemy_fighter_num text_my_ability_num"
            + " text_enemy_ability_num text_my_life_num text_enemy_life_num").Split(' '))
            Ui<Text>(name);
        foreach (string name in "Slider_myboss Slider_myability Slider_myfighter Slider_enemyboss Slider_enemyability Slider_enemyfighter".Split(' '))
            Ui<Slider>(name);
        Ui<Image>("Image_ending_picture");
        foreach (string cover in "Image_supply_cover Image_barrier_cover Image_fire_cover Image_time_ext_cover Image_ability_ext_cover Image_life_ext_cover".Split(' '))
            Ui<Image>(cover);
        foreach (string name in "command_Panel rescure_Panel barrier_doom boss_target fighter_target meteo_target_circle".Split(' '))
            new GameObject(name);

        GameObject watched = new GameObject("watched_object");
        watched.AddComponent<watched_object_ctl>();
        platoon_ctl player = Platoon("platoon1", 28), enemy = Platoon("platoon2", 13);
        foreach (platoon_ctl army in new[] { player, enemy })
        {
            army.prefab_people = people;
            army.g_my_body1 = bodies[0];
            army.g_my_body2 = bodies[1];
            army.g_my_body3 = bodies[2];
            army.g_watched_object = watched;
            army.prefab_goal_effect = goalEffect;
            army.prefab_kyoshin = giant;
            army.prefab_tower_explosion = explosion;
            army.prefab_tower_smoke = smoke;
        }
        player.ui_game_result_text = Ui<Text>("Text_game_result");
        player.ui_game_result_detail_text = Ui<Text>("Text_game_result_detail");
        GameObject priest = Leader(new GameObject("Priest03"), 1f);
        priest.tag = "my_boss";
        priest.transform.parent = player.transform;
        // The player's gun sits on its leader with the offset and aim platoon_ctl gives the enemy's.
        magic_fire_ctl gun = Gun("my_magic_source", meteor);
        gun.tag = "my_boss";
        gun.transform.parent = priest.transform;
        gun.transform.localPosition = new Vector3(0f, 2f, 0.5f);
        gun.transform.localEulerAngles = new Vector3(315f, 0f, 0f);
        gun.ui_text_meteo_speed = Ui<Text>("Text_meteo_speed");
        Gun("magic_source", meteor);

        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        mycamera_ctl view = camera.AddComponent<mycamera_ctl>();
        view.g_target = player.gameObject;
        view.g_enemy_target = enemy.gameObject;
        view.g_watched_object = watched;

        new GameObject("damage_object").AddComponent<damage_object_ctl>();
        GameObject goal = new GameObject("goal_sclpt") { tag = "goal" };
        goal.AddComponent<SphereCollider>().radius = 3f;
        goal.AddComponent<goal_ctl>();
        for (int stage = 0; stage <= 10; stage++)
        {
            GameObject gate = new GameObject("gate" + stage) { tag = "building" };
            gate.AddComponent<gate_ctl>().gate_number = stage;
        }
        Transform tower = new GameObject("blacktower").transform;
        for (int point = 1; point <= 9; point++)
            new GameObject("blacktower_exp_point" + point).transform.parent = tower;
        new GameObject("game_infomation").AddComponent<game_infomation>().fps_text = Ui<Text>("Text_fps");

        // Button wiring: a click (or a hold: down and up) calls what the inspector's entry would.
        Wire(player, "Button_fighter_command=On_command_panel_display Button_rescue_command=On_rescue_panel_display"
            + " Button_strait=On_my_fighter_command1 Button_wide=On_my_fighter_command2 Button_compact=On_my_fighter_command3"
            + " Button_gather_up=On_my_fighter_command4 Button_forward=On_my_fighter_command5 Button_halfattack=On_my_fighter_command6"
            + " Button_homing=On_my_fighter_command9 Button_stay=On_my_fighter_command10 Button_time_extention=On_time_extention"
            + " Button_ability_extention=On_ability_extention Button_life_extention=On_life_extention Button_exit_game=On_exit_battle"
            + " Button_barrier=On_generate_barrier Button_supply=On_Add_Fighter Button_magic_win=On_magic_win Button_magic_death=On_magic_death");
        Wire(gun, "Button_gun_fire=On_magic_fire Button_gun_far=On_meteo_speed_up/Off_meteo_speed_up"
            + " Button_gun_near=On_meteo_speed_down/Off_meteo_speed_down");
        Wire(view, "Button_enemyview=On_EnemyView/Off_EnemyView");
        // The command and rescue buttons lie on their panels, which the scripts move on screen while open.
        foreach (string button in "Button_strait Button_wide Button_compact Button_gather_up Button_forward Button_halfattack Button_homing Button_stay".Split(' '))
            GameObject.Find(button).transform.parent = GameObject.Find("command_Panel").transform;
        foreach (string button in "Button_time_extention Button_ability_extention Button_life_extention".Split(' '))
            GameObject.Find(button).transform.parent = GameObject.Find("rescure_Panel").transform;
    }

    /// <summary>An army: its controller (whose Start must come before its leader's and gun's), its sounds
    /// and its debug texts.</summary>
    static platoon_ctl Platoon(string name, int sounds)
    {
        GameObject army = new GameObject(name);
        platoon_ctl platoon = army.AddComponent<platoon_ctl>();
        Sounds(army, sounds);
        platoon.command_time_text = Ui<Text>(name + "_command_time");
        platoon.ui_nokori_time_text = Ui<Text>(name + "_nokori_time");
        return platoon;
    }

    /// <summary>A leader's body: the scripts that hold it to its army and take its hits.</summary>
    static GameObject Leader(GameObject body, float radius)
    {
        // boss_collision_ctl runs before boss_ctl, so it never sees the body pushed below the ground.
        body.AddComponent<boss_collision_ctl>();
        body.AddComponent<boss_ctl>();
        return Body(body, radius, 1f);
    }

    /// <summary>What moves and collides: an Animator, a Rigidbody with the given drag and a sphere.</summary>
    static GameObject Body(GameObject thing, float radius, float drag)
    {
        thing.AddComponent<Animator>();
        thing.AddComponent<Rigidbody>().drag = drag;
        thing.AddComponent<SphereCollider>().radius = radius;
        return thing;
    }

    static magic_fire_ctl Gun(string name, GameObject meteor)
    {
        GameObject source = new GameObject(name);
        magic_fire_ctl gun = source.AddComponent<magic_fire_ctl>();
        gun.prefab_magic_effect = meteor;
        Sounds(source, 1);
        return gun;
    }

    static void Sounds(GameObject owner, int count)
    {
        for (int i = 0; i < count; i++)
            owner.AddComponent<AudioSource>().clip = new AudioClip { name = owner.name + "_sound" + i };
    }

    static T Ui<T>(string name) where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }

    /// <summary>Buttons written "NAME=HANDLER" (a click) or "NAME=DOWN/UP" (a hold), each calling
    /// target's public handler.</summary>
    static void Wire(MonoBehaviour target, string specs)
    {
        foreach (string spec in specs.Split(' '))
        {
            string[] nameAndHandlers = spec.Split('='), handlers = nameAndHandlers[1].Split('/');
            Button button = Ui<Button>(nameAndHandlers[0]);
            Action[] calls = Array.ConvertAll(handlers, h => (Action)Delegate.CreateDelegate(typeof(Action), target, h));
            if (calls.Length == 1)
                button.onClick = calls[0];
            else
            {
                button.onDown = calls[0];
                button.onUp = calls[1];
            }
            if (Array.IndexOf(Labelled.Split(' '), button.name) >= 0)
                Ui<Text>("Text").transform.parent = button.transform;
        }
    }
}
