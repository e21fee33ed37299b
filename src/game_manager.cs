/*
 * Holds the game's cross-scene state as static fields on one persistent MonoBehaviour: progress
 * counters, battle results, rescue flags and a set of per-stage tables indexed by stage number.
 * Awake keeps the first instance alive across scene loads with DontDestroyOnLoad, picks a language
 * code from the device language, sets the fighter slot arrays to -1 and then calls
 * stage_parameter_set, which fills the per-stage tables at indices 0 to 10. Because the fields are
 * public and static, any script can read and write them through the class name without a reference
 * to the object. The tables hold stage values only after the first Awake has run. Update only adds
 * elapsed time to two per-instance timers.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Only the timers, the two Text references and the singleton flag are not public statics;
/// everything else lives on the class rather than on the object, so it survives the object being
/// destroyed.
/// </summary>
public class game_manager : MonoBehaviour
{
    /// <summary>
    /// Awake sets this to 1 when the device's system language is Japanese and to 0 for every other
    /// language.
    /// </summary>
    public static int gamegod_system_language = 0;

    public static int gamegod_start_mode = 0;

    public static int gamegod_game_mode = 1;

    /// <summary>
    /// Each side gets 1000 int slots. Awake overwrites every slot with -1, so the int default of 0
    /// does not survive Awake. This class itself never writes any value other than -1.
    /// </summary>
    public static int[] gamegod_my_fighter_info = new int[1000];

    public static int[] gamegod_enemy_fighter_info = new int[1000];

    /// <summary>
    /// Awake resets this and gamegod_my_fighter_number to 0. The two *_numberinitial fields below
    /// are not touched by Awake and keep their initializer values until other code changes them.
    /// </summary>
    public static int gamegod_enemy_fighter_number = 0;

    public static int gamegod_my_fighter_number = 0;

    public static int gamegod_enemy_fighter_numberinitial = 0;

    public static int gamegod_my_fighter_numberinitial = 0;

    /// <summary>
    /// Leader and fighter start at 1 and the other three at 0. Awake does not reset any of them, so
    /// their values carry over when a duplicate manager appears.
    /// </summary>
    public static int gamegod_my_ring_leader = 1;
    public static int gamegod_my_ring_fighter = 1;
    public static int gamegod_my_ring_supply = 0;
    public static int gamegod_my_ring_attack = 0;
    public static int gamegod_my_ring_deffence = 0;

    /// <summary>
    /// Awake does not touch these stage fields. Because they are static, they keep their values
    /// across scene loads.
    /// </summary>
    public static int gamegod_highest_stage = 0;
    public static int gamegod_current_stage = 0;
    public static int gamegod_next_stage = 0;

    public static int gamegod_my_level = 0;

    /// <summary>
    /// The per-stage counters are separate fields for stages 0 through 9 rather than an array. Code
    /// that picks a counter by stage number has to choose the field by name.
    /// </summary>
    public static int gamegod_number_of_battle = 0;
    public static int gamegod_number_of_battle_stage0 = 0;
    public static int gamegod_number_of_battle_stage1 = 0;
    public static int gamegod_number_of_battle_stage2 = 0;
    public static int gamegod_number_of_battle_stage3 = 0;
    public static int gamegod_number_of_battle_stage4 = 0;
    public static int gamegod_number_of_battle_stage5 = 0;
    public static int gamegod_number_of_battle_stage6 = 0;
    public static int gamegod_number_of_battle_stage7 = 0;
    public static int gamegod_number_of_battle_stage8 = 0;
    public static int gamegod_number_of_battle_stage9 = 0;

    public static int gamegod_number_of_win = 0;
    public static int gamegod_number_of_win_stage0 = 0;
    public static int gamegod_number_of_win_stage1 = 0;
    public static int gamegod_number_of_win_stage2 = 0;
    public static int gamegod_number_of_win_stage3 = 0;
    public static int gamegod_number_of_win_stage4 = 0;
    public static int gamegod_number_of_win_stage5 = 0;
    public static int gamegod_number_of_win_stage6 = 0;
    public static int gamegod_number_of_win_stage7 = 0;
    public static int gamegod_number_of_win_stage8 = 0;
    public static int gamegod_number_of_win_stage9 = 0;

    /// <summary>
    /// Awake leaves both experience values as they are; of the progress fields, it zeroes only
    /// gamegod_my_level.
    /// </summary>
    public static int gamegod_my_experience = 0;
    public static int gamegod_my_prior_experience = 0;

    public static int gamegod_my_semcoin = 0;

    /// <summary>
    /// Both start at 0.0f, and nothing in this class assigns them.
    /// </summary>
    public static float gamegod_my_life_max = 0;
    public static float gamegod_my_ability_max = 0;

    /// <summary>
    /// With no initializer, this starts at 0.0f, as do the experience fields further down that have
    /// no initializer.
    /// </summary>
    public static float gamegod_rescue_extention_time;

    /// <summary>
    /// The per-stage tables are sized 12, but stage_parameter_set fills only indices 0 to 10. Index
    /// 11 keeps the type defaults: 0, 0.0f or Vector3.zero. Reading any of these tables with an
    /// index outside 0 to 11 throws IndexOutOfRangeException.
    /// </summary>
    public static int[] gamegod_gamestrategy_type = new int[12];
    public static int[] gamegod_stage_type = new int[12];
    public static int[] gamegod_my_boss_type = new int[12];
    public static int[] gamegod_enemy_boss_type = new int[12];
    public static int[] gamegod_enemy_boss_level = new int[12];
    public static int[] gamegod_my_fighter_level = new int[12];
    public static int[] gamegod_enemy_fighter_level = new int[12];
    public static int[] gamegod_my_fighter_set_number = new int[12];
    public static int[] gamegod_enemy_fighter_set_number = new int[12];
    public static int[] gamegod_enemy_fighter_add_number = new int[12];

    /// <summary>
    /// Both meteo levels are 0.0f in stages 0 and 1. The player's level is 1.0f from stage 2 on.
    /// The enemy's level goes 1.0f for stages 2 to 7, 2.0f for stage 8, and 3.0f for stages 9 and
    /// 10.
    /// </summary>
    public static float[] gamegod_my_meteo_level = new float[12];
    public static float[] gamegod_enemy_meteo_level = new float[12];

    /// <summary>
    /// Across stages 0 to 10, the wait time shrinks from 20 through 14 and 10 down to 8. Over the
    /// same stages, the fire range grows from 40 through 60, 100, 180 and 240 up to 270.
    /// </summary>
    public static float[] gamegod_enemy_meteo_waittime = new float[12];
    public static float[] gamegod_enemy_meteo_firerange = new float[12];

    /// <summary>
    /// The angle tables take values such as 220 and 336, so code reading them should not assume
    /// they lie in -180 to 180.
    /// </summary>
    public static Vector3[] gamegod_my_boss_position = new Vector3[12];
    public static Vector3[] gamegod_enemy_boss_position = new Vector3[12];

    public static float[] gamegod_my_boss_angle = new float[12];
    public static float[] gamegod_enemy_boss_angle = new float[12];

    /// <summary>
    /// In stages 0 to 3, phase 2 target and goal position hold the same vector. From stage 4 on
    /// they differ, so changing one no longer implies changing the other.
    /// </summary>
    public static Vector3[] gamegod_fire_point = new Vector3[12];
    public static Vector3[] gamegod_phase1_target = new Vector3[12];
    public static Vector3[] gamegod_phase2_target = new Vector3[12];
    public static Vector3[] gamegod_goal_position = new Vector3[12];

    public static Vector3[] gamegod_my_generation = new Vector3[12];
    public static Vector3[] gamegod_enemy_generation = new Vector3[12];
    public static Vector3[] gamegod_kyoshin_generation = new Vector3[12];

    /// <summary>
    /// Within each stage, time1 &lt; time2 &lt; time3. The kyoshin time comes after time3 in stages
    /// 0 to 5 and in stage 10, but between time2 and time3 in stages 6 to 9.
    /// </summary>
    public static float[] gamegod_enemy_strategy_time1 = new float[12];
    public static float[] gamegod_enemy_strategy_time2 = new float[12];
    public static float[] gamegod_enemy_strategy_time3 = new float[12];
    public static float[] gamegod_enemy_kyoshin_time = new float[12];

    /// <summary>
    /// Fog distance per stage. The values range from 50 (stage 5) to 10000 (stages 0, 2, 9 and 10).
    /// </summary>
    public static float[] gamegod_fog_distance = new float[12];
    /// <summary>
    /// Several stages share the same camera start target, (228.5, 18, -199.9), which is used in
    /// stages 0, 1, 3 and 4.
    /// </summary>
    public static Vector3[] gamegod_camera_start_position = new Vector3[12];
    public static Vector3[] gamegod_camera_start_target = new Vector3[12];

    /// <summary>
    /// Nothing in this class resets these battle and purchase values.
    /// </summary>
    public static int gamegod_current_battle_experience = 0;
    public static int gamegod_current_battle_result = 0;
    public static int gamegod_purchase_experience = 0;

    public static int gamegod_leader_experience;
    public static int gamegod_fighter_experience;
    public static int gamegod_supply_experience;
    public static int gamegod_attack_experience;
    public static int gamegod_deffence_experience;

    /// <summary>
    /// These rescue values are ints that start at 0, and Awake does not reset them.
    /// </summary>
    public static int gamegod_time_rescue_enable = 0;
    public static int gamegod_ability_rescue_enable = 0;
    public static int gamegod_life_rescue_enable = 0;
    public static int gamegod_double_exp_rescue = 0;

    public static int gamegod_current_user_fighter_max_number = 0;
    public static int gamegod_current_ai_fighter_max_number = 0;

    public static int gamegod_datacheck_header0 = 0;
    public static int gamegod_datacheck_header1 = 0;

    /// <summary>
    /// Awake clears both flags to 0 every time it runs, including in a duplicate's Awake. Loading a
    /// scene that holds another game_manager therefore resets them while the first manager lives
    /// on.
    /// </summary>
    public static int gamegod_end_scene_working = 0;
    public static int gamegod_first_lose_scene_working = 0;
    public static float gamegod_ads_nextstage_enhance;


    /// <summary>
    /// These are per-instance fields, not statics. Update adds Time.deltaTime to all_time and
    /// fps_timer, so they count scaled seconds since this instance's Awake. They stop growing while
    /// Time.timeScale is 0.
    /// </summary>
    public float all_time = 0;
    public float fps_counter = 0;
    public float fps_timer = 0;

    public Text enemy_ggnumber_text;
    public Text my_ggnumber_text;

    /// <summary>
    /// This flag is shared by all instances. The first Awake sets it, and this class never clears
    /// it, so every game_manager created afterwards destroys its own GameObject.
    /// </summary>
    private static bool created = false;

    void Awake()
    {
        // The first manager to wake is marked with DontDestroyOnLoad, which keeps its GameObject
        // through scene loads and so keeps its Update running.
        if (!created)
        {
            DontDestroyOnLoad(this.gameObject);
            created = true;
        }
        else
        {
            // Destroy only schedules removal for the end of the frame and does not leave Awake.
            // The rest of this method still runs for the duplicate, repeating each reset below on
            // the shared static fields.
            Destroy(this.gameObject);
        }
        // Application.systemLanguage reports the device language. Only Japanese maps to 1, and
        // every other language maps to 0.
        if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            gamegod_system_language = 1;
        }
        else
        {
            gamegod_system_language = 0;
        }
        // These three reset only the timers of the instance being initialized; a destroyed
        // duplicate's timers never matter.
        all_time = 0;
        fps_timer = 0;
        fps_counter = 0;
        // These resets act on static state. If a scene containing another game_manager loads
        // mid-game, the level and both fighter counts return to 0 even though the original manager
        // survives.
        gamegod_my_level = 0;
        gamegod_enemy_fighter_number = 0;
        gamegod_my_fighter_number = 0;

        gamegod_end_scene_working = 0;
        gamegod_first_lose_scene_working = 0;

        // Both info arrays have the same length.
        for (int i= 0; i< gamegod_my_fighter_info.Length; i++)
        {
            // One loop covers both arrays because they have equal lengths. After the loop, every
            // slot on each side holds -1.
            gamegod_my_fighter_info[i] = -1;
            gamegod_enemy_fighter_info[i] = -1;
        }
        // This runs last so the tables are filled within the same Awake. It writes the same
        // constants on every call, so a call from a duplicate also undoes any runtime changes
        // other code made to the tables.
        stage_parameter_set();
    }

    void Update()
    {
        // Time.deltaTime is the scaled duration of the last frame, so after 60 frames at 1/60 s
        // each, both timers have grown by 1.0.
        all_time = all_time + Time.deltaTime;
        fps_timer = fps_timer + Time.deltaTime;
    }

    /// <summary>
    /// Fills the per-stage layout tables for stages 0 to 10. Each block reuses stage_number as the
    /// index, so a block must set that index before its first write; otherwise it overwrites
    /// the previous stage.
    /// </summary>
    void stage_parameter_set()
    {
        // Index of the stage whose block is being written.
        int stage_number = 0;

        // Stage 0 is the first block and relies on stage_number starting at 0 instead of assigning
        // it.
        gamegod_gamestrategy_type[stage_number] = 0;
        gamegod_stage_type[stage_number] = 0;
        gamegod_my_boss_type[stage_number] = 1;
        gamegod_enemy_boss_type[stage_number] = 1;
        gamegod_enemy_boss_level[stage_number] = 1;
        gamegod_my_fighter_level[stage_number] = 0;
        gamegod_enemy_fighter_level[stage_number] = 1;
        // The player begins with 5 fighters and the enemy with 3, plus no added enemies. The
        // player count reaches its maximum of 7 at stage 3. The enemy added count climbs 0, 1, 2,
        // 2, 3, 4, 5, 6, 7, 10, 16 from stage 0 to stage 10.
        gamegod_my_fighter_set_number[stage_number] = 5;
        gamegod_enemy_fighter_set_number[stage_number] = 3;
        gamegod_enemy_fighter_add_number[stage_number] = 0;
        gamegod_my_meteo_level[stage_number] = 0.0f;
        gamegod_enemy_meteo_level[stage_number] = 0.0f;
        gamegod_enemy_meteo_waittime[stage_number] = 20;
        gamegod_enemy_meteo_firerange[stage_number] = 40;
        gamegod_my_boss_position[stage_number] = new Vector3(192.5f, 0, -197.7f);
        gamegod_enemy_boss_position[stage_number] = new Vector3(123.4f, 0, -190.5f);

        gamegod_my_boss_angle[stage_number] = -90.0f;
        gamegod_enemy_boss_angle[stage_number] = 90.0f;

        // Stages 0 and 1 set the fire point's y to -10000, while every later stage uses a y
        // between 0 and 55. These two stages are also the only ones with both meteo levels at
        // 0.0f.
        gamegod_fire_point[stage_number] = new Vector3(0, -10000, 0);
        gamegod_phase1_target[stage_number] = new Vector3(140.0f, 0.0f, -192.0f);
        gamegod_phase2_target[stage_number] = new Vector3(72.53f, 0, -182.56f);

        gamegod_goal_position[stage_number] = new Vector3(72.53f, 0, -182.56f);
        gamegod_my_generation[stage_number] = new Vector3(147.0f, 3.7f, -198.9f);
        gamegod_enemy_generation[stage_number] = new Vector3(67.7f, 0f, -214.8f);
        gamegod_kyoshin_generation[stage_number] = new Vector3(43.5f, 3f, -175.9f);

        // Stage 0 times run 60, 120, 200, then 250 for the kyoshin time. Later stages raise these
        // values but, through stage 5, keep the kyoshin time last.
        gamegod_enemy_strategy_time1[stage_number] = 60;
        gamegod_enemy_strategy_time2[stage_number] = 120;
        gamegod_enemy_strategy_time3[stage_number] = 200;
        gamegod_enemy_kyoshin_time[stage_number] = 250;
        gamegod_fog_distance[stage_number] = 10000;
        gamegod_camera_start_position[stage_number] = new Vector3(189.5f, 3.0f, -213.9f);
        gamegod_camera_start_target[stage_number] = new Vector3(228.5f, 18.0f, -199.9f);

        stage_number = 1;

        gamegod_gamestrategy_type[stage_number] = 0;
        gamegod_stage_type[stage_number] = 0;
        gamegod_my_boss_type[stage_number] = 1;
        gamegod_enemy_boss_type[stage_number] = 1;
        gamegod_enemy_boss_level[stage_number] = 1;
        gamegod_my_fighter_level[stage_number] = 0;
        gamegod_enemy_fighter_level[stage_number] = 1;
        gamegod_my_fighter_set_number[stage_number] = 6;
        gamegod_enemy_fighter_set_number[stage_number] = 4;
        gamegod_enemy_fighter_add_number[stage_number] = 1;
        gamegod_my_meteo_level[stage_number] = 0.0f;
        gamegod_enemy_meteo_level[stage_number] = 0.0f;
        gamegod_enemy_meteo_waittime[stage_number] = 20;
        gamegod_enemy_meteo_firerange[stage_number] = 40;
        // The player's boss starts within about half a unit of stage 0's goal: (72.7, -182.9)
        // against (72.53, -182.56) in x and z. Stages 3 to 7 follow the same pattern within five
        // units, so moving one stage's goal usually means moving the next stage's player boss
        // position too.
        gamegod_my_boss_position[stage_number] = new Vector3(72.7f, 0.0f, -182.9f);
        gamegod_enemy_boss_position[stage_number] = new Vector3(-14.4f, 0f, -197.5f);

        gamegod_my_boss_angle[stage_number] = -90.0f;
        gamegod_enemy_boss_angle[stage_number] = 90.0f;

        gamegod_fire_point[stage_number] = new Vector3(0, -10000, 0);
        gamegod_phase1_target[stage_number] = new Vector3(-14.1f, 0.0f, -197.7f);
        gamegod_phase2_target[stage_number] = new Vector3(-17.43f, 0, -197.41f);

        gamegod_goal_position[stage_number] = new Vector3(-17.43f, 0, -197.41f);
        gamegod_my_generation[stage_number] = new Vector3(23.1f, 3.7f, -186.9f);
        gamegod_enemy_generation[stage_number] = new Vector3(-22.3f, 0f, -206.8f);
        gamegod_kyoshin_generation[stage_number] = new Vector3(-54.1f, 0f, -178.9f);

        gamegod_enemy_strategy_time1[stage_number] = 60;
        gamegod_enemy_strategy_time2[stage_number] = 120;
        gamegod_enemy_strategy_time3[stage_number] = 200;
        gamegod_enemy_kyoshin_time[stage_number] = 250;
        gamegod_fog_distance[stage_number] = 100;
        gamegod_camera_start_position[stage_number] = new Vector3(168.5f, 15.0f, -178.9f);
        gamegod_camera_start_target[stage_number] = new Vector3(228.5f, 18.0f, -199.9f);

        stage_number = 2;

        gamegod_gamestrategy_type[stage_number] = 0;
        gamegod_stage_type[stage_number] = 0;
        // This is the first stage to switch both boss types to 2 and raise the enemy boss level to
        // 2. Boss levels then run 2, 2, 3, 3, 4, 4, 4, 4, 5 through stage 10.
        gamegod_my_boss_type[stage_number] = 2;
        gamegod_enemy_boss_type[stage_number] = 2;
        gamegod_enemy_boss_level[stage_number] = 2;
        gamegod_my_fighter_level[stage_number] = 0;
        gamegod_enemy_fighter_level[stage_number] = 1;
        gamegod_my_fighter_set_number[stage_number] = 6;
        gamegod_enemy_fighter_set_number[stage_number] = 4;
        gamegod_enemy_fighter_add_number[stage_number] = 2;
        // Meteo levels become 1.0f here, which matches this stage being the first with a fire
        // point at ground height rather than at y = -10000.
        gamegod_my_meteo_level[stage_number] = 1.0f;
        gamegod_enemy_meteo_level[stage_number] = 1.0f;
        gamegod_enemy_meteo_waittime[stage_number] = 20;
        gamegod_enemy_meteo_firerange[stage_number] = 40;
        gamegod_my_boss_position[stage_number] = new Vector3(-20.7f, 0.0f, -204.9f);
        gamegod_enemy_boss_position[stage_number] = new Vector3(-143.4f, 4.0f, -200.5f);

        gamegod_my_boss_angle[stage_number] = -90.0f;
        gamegod_enemy_boss_angle[stage_number] = 90.0f;

        // From stage 2 onward, the fire point lies in the same region of the map as the enemy
        // boss. Here that is about 23 units away in x and z.
        gamegod_fire_point[stage_number] = new Vector3(-166.0f, 2.7f, -194.3f);
        gamegod_phase1_target[stage_number] = new Vector3(-138.0f, 0.0f, -194.0f);
        gamegod_phase2_target[stage_number] = new Vector3(-167.45f, 0, -182.46f);

        gamegod_goal_position[stage_number] = new Vector3(-167.45f, 0, -182.46f);
        gamegod_my_generation[stage_number] = new Vector3(-63.5f, 3.7f, -177.9f);
        gamegod_enemy_generation[stage_number] = new Vector3(-185.7f, 0f, -192.8f);
        gamegod_kyoshin_generation[stage_number] = new Vector3(-189.1f, 0f, -153.9f);

        gamegod_enemy_strategy_time1[stage_number] = 70;
        gamegod_enemy_strategy_time2[stage_number] = 130;
        gamegod_enemy_strategy_time3[stage_number] = 210;
        gamegod_enemy_kyoshin_time[stage_number] = 250;
        gamegod_fog_distance[stage_number] = 10000;
        gamegod_camera_start_position[stage_number] = new Vector3(168.5f, 15.0f, -178.9f);
        // Unlike the other stages, this camera target equals the stage's own goal position:
        // (-167.45, 0, -182.46).
        gamegod_camera_start_target[stage_number] = new Vector3(-167.45f, 0.0f, -182.46f);

        stage_number = 3;

        gamegod_gamestrategy_type[stage_number] = 0;
        gamegod_stage_type[stage_number] = 0;
        gamegod_my_boss_type[stage_number] = 2;
        gamegod_enemy_boss_type[stage_number] = 2;
        gamegod_enemy_boss_level[stage_number] = 2;
        gamegod_my_fighter_level[stage_number] = 0;
        gamegod_enemy_fighter_level[stage_number] = 1;
        gamegod_my_fighter_set_number[stage_number] = 7;
        gamegod_enemy_fighter_set_number[stage_number] = 6;
        gamegod_enemy_fighter_add_number[stage_number] = 2;
        gamegod_my_meteo_level[stage_number] = 1.0f;
        gamegod_enemy_meteo_level[stage_number] = 1.0f;
        // From this stage on, enemy meteo timing tightens: the wait time drops from 20 to 14 and
        // the fire range grows from 40 to 60.
        gamegod_enemy_meteo_waittime[stage_number] = 14;
        gamegod_enemy_meteo_firerange[stage_number] = 60;
        // In x and z this matches stage 2's goal exactly (-167.45, -182.46); only y is raised to
        // 3.7.
        gamegod_my_boss_position[stage_number] = new Vector3(-167.45f, 3.7f, -182.46f);
        gamegod_enemy_boss_position[stage_number] = new Vector3(-207.4f, 4.0f, -82.5f);

        // This is the first stage where the bosses do not face -90 and 90. Instead the player boss
        // is at -28 and the enemy boss at 160.
        gamegod_my_boss_angle[stage_number] = -28.0f;
        gamegod_enemy_boss_angle[stage_number] = 160.0f;

        gamegod_fire_point[stage_number] = new Vector3(-215.0f, 2.7f, -66.3f);
        gamegod_phase1_target[stage_number] = new Vector3(-204.0f, 0.0f, -80.0f);
        gamegod_phase2_target[stage_number] = new Vector3(-227.5f, 0, -32.4f);

        gamegod_goal_position[stage_number] = new Vector3(-227.5f, 0, -32.4f);
        gamegod_my_generation[stage_number] = new Vector3(-197.5f, 3.7f, -152.9f);
        gamegod_enemy_generation[stage_number] = new Vector3(-206.9f, 0f, -29.8f);
        gamegod_kyoshin_generation[stage_number] = new Vector3(-213.1f, 0f, 1.9f);

        gamegod_enemy_strategy_time1[stage_number] = 80;
        gamegod_enemy_strategy_time2[stage_number] = 140;
        gamegod_enemy_strategy_time3[stage_number] = 220;
        gamegod_enemy_kyoshin_time[stage_number] = 250;
        gamegod_fog_distance[stage_number] = 1000;
        gamegod_camera_start_position[stage_number] = new Vector3(168.5f, 15.0f, -178.9f);
        gamegod_camera_start_target[stage_number] = new Vector3(228.5f, 18.0f, -199.9f);

        stage_number = 4;

        gamegod_gamestrategy_type[stage_number] = 0;
        // Stage type becomes 1 here for the first time. It stays 1 through stage 8, drops back to
        // 0 at stage 9, and returns to 1 at stage 10.
        gamegod_stage_type[stage_number] = 1;
        gamegod_my_boss_type[stage_number] = 2;
        // The enemy boss type rises to 3 here and stays 3 for every later stage, while the player
        // boss type stays at 2.
        gamegod_enemy_boss_type[stage_number] = 3;
        gamegod_enemy_boss_level[stage_number] = 3;
        gamegod_my_fighter_level[stage_number] = 0;
        gamegod_enemy_fighter_level[stage_number] = 1;
        gamegod_my_fighter_set_number[stage_number] = 7;
        gamegod_enemy_fighter_set_number[stage_number] = 6;
        gamegod_enemy_fighter_add_number[stage_number] = 3;
        gamegod_my_meteo_level[stage_number] = 1.0f;
        gamegod_enemy_meteo_level[stage_number] = 1.0f;
        gamegod_enemy_meteo_waittime[stage_number] = 10;
        gamegod_enemy_meteo_firerange[stage_number] = 100;
        gamegod_my_boss_position[stage_number] = new Vector3(-222.5f, 3.7f, -32.4f);
        gamegod_enemy_boss_position[stage_number] = new Vector3(-213.4f, 4.0f, 190.5f);

        gamegod_my_boss_angle[stage_number] = 0.0f;
        gamegod_enemy_boss_angle[stage_number] = 220.0f;

        gamegod_fire_point[stage_number] = new Vector3(-215.0f, 0.0f, 180.0f);
        gamegod_phase1_target[stage_number] = new Vector3(-227.0f, 0.0f, 134.0f);
        gamegod_phase2_target[stage_number] = new Vector3(-217.5f, 0, 188.0f);

        // The goal moves away from the phase 2 target, (-167.5, 162) against (-217.5, 188), which
        // breaks the pattern of stages 0 to 3.
        gamegod_goal_position[stage_number] = new Vector3(-167.5f, 0f, 162f);
        gamegod_my_generation[stage_number] = new Vector3(-225.5f, 3.7f, -4.9f);
        gamegod_enemy_generation[stage_number] = new Vector3(-217.5f, 0f, 190.2f);
        gamegod_kyoshin_generation[stage_number] = new Vector3(-166.1f, 0f, 126.9f);

        // Strategy times jump to 150, 200 and 260 with a kyoshin time of 360, giving the longest
        // schedule so far.
        gamegod_enemy_strategy_time1[stage_number] = 150;
        gamegod_enemy_strategy_time2[stage_number] = 200;
        gamegod_enemy_strategy_time3[stage_number] = 260;
        gamegod_enemy_kyoshin_time[stage_number] = 360;
        gamegod_fog_distance[stage_number] = 1000;
        // The camera starts 140 units up, far higher than the 3 to 15 of earlier stages.
        gamegod_camera_start_position[stage_number] = new Vector3(117.5f, 140.0f, -228.9f);
        gamegod_camera_start_target[stage_number] = new Vector3(228.5f, 18.0f, -199.9f);

        stage_number = 5;

        gamegod_gamestrategy_type[stage_number] = 0;
        gamegod_stage_type[stage_number] = 1;
        gamegod_my_boss_type[stage_number] = 2;
        gamegod_enemy_boss_type[stage_number] = 3;
        gamegod_enemy_boss_level[stage_number] = 3;
        gamegod_my_fighter_level[stage_number] = 0;
        // The enemy fighter level rises to 2. It then steps to 3 at stage 7 and to 4 at stages 9
        // and 10.
        gamegod_enemy_fighter_level[stage_number] = 2;
        gamegod_my_fighter_set_number[stage_number] = 7;
        gamegod_enemy_fighter_set_number[stage_number] = 6;
        gamegod_enemy_fighter_add_number[stage_number] = 4;
        gamegod_my_meteo_level[stage_number] = 1.0f;
        gamegod_enemy_meteo_level[stage_number] = 1.0f;
        gamegod_enemy_meteo_waittime[stage_number] = 10;
        gamegod_enemy_meteo_firerange[stage_number] = 100;
        gamegod_my_boss_position[stage_number] = new Vector3(-167.5f, 3.7f, 158.9f);
        gamegod_enemy_boss_position[stage_number] = new Vector3(-159.4f, 4.0f, -91.5f);

        // The player boss faces 180 here. The enemy boss uses 336, a value above 180.
        gamegod_my_boss_angle[stage_number] = 180.0f;
        gamegod_enemy_boss_angle[stage_number] = 336.0f;

        gamegod_fire_point[stage_number] = new Vector3(-169.0f, 0.0f, -98.0f);
        gamegod_phase1_target[stage_number] = new Vector3(-174.9f, 0.0f, 18.7f);
        gamegod_phase2_target[stage_number] = new Vector3(-160.5f, 0, -102.5f);

        gamegod_goal_position[stage_number] = new Vector3(-122.5f, 0f, 42.54f);
        gamegod_my_generation[stage_number] = new Vector3(-167.5f, 3.7f, 125.9f);
        gamegod_enemy_generation[stage_number] = new Vector3(-182.5f, 0f, 32.2f);
        gamegod_kyoshin_generation[stage_number] = new Vector3(-101.1f, 0f, 21.9f);

        gamegod_enemy_strategy_time1[stage_number] = 100;
        gamegod_enemy_strategy_time2[stage_number] = 150;
        gamegod_enemy_strategy_time3[stage_number] = 240;
        // The kyoshin time of 420 comes well after time3 at 240, the widest gap of any stage.
        gamegod_enemy_kyoshin_time[stage_number] = 420;
        gamegod_fog_distance[stage_number] = 50;
        gamegod_camera_start_position[stage_number] = new Vector3(-214.5f, 40.0f, 208.4f);
        gamegod_camera_start_target[stage_number] = new Vector3(-227.5f, 0.0f, -32.4f);

        stage_number = 6;

        gamegod_gamestrategy_type[stage_number] = 0;
        gamegod_stage_type[stage_number] = 1;
        gamegod_my_boss_type[stage_number] = 2;
        gamegod_enemy_boss_type[stage_number] = 3;
        // The enemy boss level reaches 4, which stays fixed through stage 9 before stage 10 raises
        // it to 5.
        gamegod_enemy_boss_level[stage_number] = 4;
        gamegod_my_fighter_level[stage_number] = 0;
        gamegod_enemy_fighter_level[stage_number] = 2;
        gamegod_my_fighter_set_number[stage_number] = 7;
        gamegod_enemy_fighter_set_number[stage_number] = 6;
        gamegod_enemy_fighter_add_number[stage_number] = 5;
        gamegod_my_meteo_level[stage_number] = 1.0f;
        gamegod_enemy_meteo_level[stage_number] = 1.0f;
        gamegod_enemy_meteo_waittime[stage_number] = 10;
        gamegod_enemy_meteo_firerange[stage_number] = 100;
        gamegod_my_boss_position[stage_number] = new Vector3(-119.5f, 0.0f, 45.54f);
        gamegod_enemy_boss_position[stage_number] = new Vector3(-120.4f, 4.0f, -83.5f);

        gamegod_my_boss_angle[stage_number] = 50.0f;
        gamegod_enemy_boss_angle[stage_number] = 336.0f;

        gamegod_fire_point[stage_number] = new Vector3(-118.5f, 0.0f, -104.6f);
        gamegod_phase1_target[stage_number] = new Vector3(-125.9f, 0.0f, -43.7f);
        gamegod_phase2_target[stage_number] = new Vector3(-73.5f, 0, -122.5f);

        gamegod_goal_position[stage_number] = new Vector3(-14.34f, 0f, -107.72f);
        gamegod_my_generation[stage_number] = new Vector3(-92.5f, 3.7f, 20.9f);
        gamegod_enemy_generation[stage_number] = new Vector3(-22.5f, 0f, 110.2f);
        gamegod_kyoshin_generation[stage_number] = new Vector3(-8.1f, 0f, -54.9f);

        // From here through stage 9, time2 and time3 are fixed at 350 and 640, and the kyoshin
        // time of 440 falls between them. It rises by stage to 460, 480 and 540.
        gamegod_enemy_strategy_time1[stage_number] = 150;
        gamegod_enemy_strategy_time2[stage_number] = 350;
        gamegod_enemy_strategy_time3[stage_number] = 640;
        gamegod_enemy_kyoshin_time[stage_number] = 440;
        gamegod_fog_distance[stage_number] = 1000;
        gamegod_camera_start_position[stage_number] = new Vector3(-63.5f, 160.0f, 26.54f);
        // The camera target shares x and z with stage 2's goal but sits at y 100.
        gamegod_camera_start_target[stage_number] = new Vector3(-167.45f, 100.0f, -182.46f);

        stage_number = 7;

        gamegod_gamestrategy_type[stage_number] = 0;
        gamegod_stage_type[stage_number] = 1;
        gamegod_my_boss_type[stage_number] = 2;
        gamegod_enemy_boss_type[stage_number] = 3;
        gamegod_enemy_boss_level[stage_number] = 4;
        gamegod_my_fighter_level[stage_number] = 0;
        // The enemy set count reaches 7 here and stays at 7, now equal to the player's count.
        gamegod_enemy_fighter_level[stage_number] = 3;
        gamegod_my_fighter_set_number[stage_number] = 7;
        gamegod_enemy_fighter_set_number[stage_number] = 7;
        gamegod_enemy_fighter_add_number[stage_number] = 6;
        gamegod_my_meteo_level[stage_number] = 1.0f;
        gamegod_enemy_meteo_level[stage_number] = 1.0f;
        gamegod_enemy_meteo_waittime[stage_number] = 10;
        gamegod_enemy_meteo_firerange[stage_number] = 100;
        gamegod_my_boss_position[stage_number] = new Vector3(-16.1f, 0.0f, -107.1f);
        gamegod_enemy_boss_position[stage_number] = new Vector3(-62.4f, 4.0f, 82.5f);

        gamegod_my_boss_angle[stage_number] = 0.0f;
        gamegod_enemy_boss_angle[stage_number] = 180.0f;

        gamegod_fire_point[stage_number] = new Vector3(-49.5f, 0.0f, 55.6f);
        gamegod_phase1_target[stage_number] = new Vector3(-46.0f, 0.0f, 32.7f);
        gamegod_phase2_target[stage_number] = new Vector3(-77.5f, 0, 183.5f);

        gamegod_goal_position[stage_number] = new Vector3(-31.47f, 0f, 192.47f);
        gamegod_my_generation[stage_number] = new Vector3(-65.5f, 3.7f, -60.9f);
        gamegod_enemy_generation[stage_number] = new Vector3(-69.8f, 0f, 179.2f);
        gamegod_kyoshin_generation[stage_number] = new Vector3(-28.6f, 0f, 131.9f);

        gamegod_enemy_strategy_time1[stage_number] = 150;
        gamegod_enemy_strategy_time2[stage_number] = 350;
        gamegod_enemy_strategy_time3[stage_number] = 640;
        gamegod_enemy_kyoshin_time[stage_number] = 460;
        gamegod_fog_distance[stage_number] = 3000;
        gamegod_camera_start_position[stage_number] = new Vector3(-89.5f, 15.0f, -116.9f);
        gamegod_camera_start_target[stage_number] = new Vector3(5.5f, 18.0f, 144.9f);

        stage_number = 8;

        gamegod_gamestrategy_type[stage_number] = 0;
        gamegod_stage_type[stage_number] = 1;
        gamegod_my_boss_type[stage_number] = 2;
        gamegod_enemy_boss_type[stage_number] = 3;
        gamegod_enemy_boss_level[stage_number] = 4;
        gamegod_my_fighter_level[stage_number] = 0;
        gamegod_enemy_fighter_level[stage_number] = 3;
        gamegod_my_fighter_set_number[stage_number] = 7;
        gamegod_enemy_fighter_set_number[stage_number] = 7;
        gamegod_enemy_fighter_add_number[stage_number] = 7;
        gamegod_my_meteo_level[stage_number] = 1.0f;
        // The enemy meteo level exceeds the player's for the first time, 2.0f against 1.0f, and
        // the fire range jumps from 100 to 180.
        gamegod_enemy_meteo_level[stage_number] = 2.0f;
        gamegod_enemy_meteo_waittime[stage_number] = 10;
        gamegod_enemy_meteo_firerange[stage_number] = 180;
        gamegod_my_boss_position[stage_number] = new Vector3(-10.1f, 0.0f, 175.1f);
        gamegod_enemy_boss_position[stage_number] = new Vector3(93.4f, 4.0f, -114.5f);

        gamegod_my_boss_angle[stage_number] = 180.0f;
        gamegod_enemy_boss_angle[stage_number] = 0.0f;

        gamegod_fire_point[stage_number] = new Vector3(66.5f, 0.0f, -93.6f);
        gamegod_phase1_target[stage_number] = new Vector3(49.0f, 0.0f, -59.7f);
        gamegod_phase2_target[stage_number] = new Vector3(84.5f, 0, -118.5f);

        gamegod_goal_position[stage_number] = new Vector3(177.47f, 0f, -122.53f);
        gamegod_my_generation[stage_number] = new Vector3(-10.5f, 3.7f, 134.9f);
        gamegod_enemy_generation[stage_number] = new Vector3(70.8f, 0f, -102.2f);
        gamegod_kyoshin_generation[stage_number] = new Vector3(121.6f, 0f, -79.9f);

        gamegod_enemy_strategy_time1[stage_number] = 150;
        gamegod_enemy_strategy_time2[stage_number] = 350;
        gamegod_enemy_strategy_time3[stage_number] = 640;
        gamegod_enemy_kyoshin_time[stage_number] = 480;
        gamegod_fog_distance[stage_number] = 200;
        gamegod_camera_start_position[stage_number] = new Vector3(-102.5f, 50.0f, 144.9f);
        // The camera target is 168 units up, a height stage 9 also uses.
        gamegod_camera_start_target[stage_number] = new Vector3(249.5f, 168.0f, 227.9f);

        stage_number = 9;

        gamegod_gamestrategy_type[stage_number] = 0;
        // Stage type returns to 0 for this stage only; stage 10 sets it back to 1.
        gamegod_stage_type[stage_number] = 0;
        gamegod_my_boss_type[stage_number] = 2;
        gamegod_enemy_boss_type[stage_number] = 3;
        gamegod_enemy_boss_level[stage_number] = 4;
        gamegod_my_fighter_level[stage_number] = 0;
        gamegod_enemy_fighter_level[stage_number] = 4;
        gamegod_my_fighter_set_number[stage_number] = 7;
        gamegod_enemy_fighter_set_number[stage_number] = 7;
        // The enemy added count jumps from 7 to 10; stage 10 raises it again to 16.
        gamegod_enemy_fighter_add_number[stage_number] = 10;
        gamegod_my_meteo_level[stage_number] = 1.0f;
        gamegod_enemy_meteo_level[stage_number] = 3.0f;
        gamegod_enemy_meteo_waittime[stage_number] = 10;
        gamegod_enemy_meteo_firerange[stage_number] = 240;
        gamegod_my_boss_position[stage_number] = new Vector3(167.1f, 0.0f, -117.1f);
        gamegod_enemy_boss_position[stage_number] = new Vector3(162.4f, 4.0f, 42.5f);

        gamegod_my_boss_angle[stage_number] = 0.0f;
        gamegod_enemy_boss_angle[stage_number] = 180.0f;

        gamegod_fire_point[stage_number] = new Vector3(117.5f, 0.0f, 56.6f);
        gamegod_phase1_target[stage_number] = new Vector3(117.0f, 0.0f, 31.7f);
        gamegod_phase2_target[stage_number] = new Vector3(117.5f, 0, -60.5f);

        gamegod_goal_position[stage_number] = new Vector3(117.47f, 0f, 72.53f);
        gamegod_my_generation[stage_number] = new Vector3(162.5f, 3.7f, -67.9f);
        gamegod_enemy_generation[stage_number] = new Vector3(139.8f, 0f, 79.2f);
        gamegod_kyoshin_generation[stage_number] = new Vector3(36.6f, 0f, 110.9f);

        gamegod_enemy_strategy_time1[stage_number] = 150;
        gamegod_enemy_strategy_time2[stage_number] = 350;
        gamegod_enemy_strategy_time3[stage_number] = 640;
        gamegod_enemy_kyoshin_time[stage_number] = 540;
        gamegod_fog_distance[stage_number] = 10000;
        gamegod_camera_start_position[stage_number] = new Vector3(154.0f, 10.0f, -143.9f);
        gamegod_camera_start_target[stage_number] = new Vector3(246.0f, 168.0f, 199.9f);

        // Last stage written: the final battle that follows stage 9, with its clear fog.
        stage_number = 10;

        gamegod_gamestrategy_type[stage_number] = 0;
        gamegod_stage_type[stage_number] = 1;
        gamegod_my_boss_type[stage_number] = 2;
        gamegod_enemy_boss_type[stage_number] = 3;
        // This is the only stage with enemy boss level 5.
        gamegod_enemy_boss_level[stage_number] = 5;
        gamegod_my_fighter_level[stage_number] = 0;
        gamegod_enemy_fighter_level[stage_number] = 4;
        gamegod_my_fighter_set_number[stage_number] = 7;
        gamegod_enemy_fighter_set_number[stage_number] = 7;
        gamegod_enemy_fighter_add_number[stage_number] = 16;
        gamegod_my_meteo_level[stage_number] = 1.0f;
        gamegod_enemy_meteo_level[stage_number] = 3.0f;
        // At 8, this is the shortest meteo wait time of any stage. The fire range of 270 is the
        // largest.
        gamegod_enemy_meteo_waittime[stage_number] = 8;
        gamegod_enemy_meteo_firerange[stage_number] = 270;
        gamegod_my_boss_position[stage_number] = new Vector3(133.1f, 0.0f, 193.1f);
        // The enemy boss shares the player boss's x and z of (133.1, 193.1) but sits 55.7 units
        // higher. It is the only stage where the two are stacked.
        gamegod_enemy_boss_position[stage_number] = new Vector3(133.1f, 55.7f, 193.1f);

        gamegod_my_boss_angle[stage_number] = 0.0f;
        gamegod_enemy_boss_angle[stage_number] = 180.0f;

        gamegod_fire_point[stage_number] = new Vector3(130.5f, 55.0f, 176.6f);
        gamegod_phase1_target[stage_number] = new Vector3(126f, 0.0f, 204f);
        gamegod_phase2_target[stage_number] = new Vector3(151f, 0, 207f);

        gamegod_goal_position[stage_number] = new Vector3(177.54f, 65.8f, 208f);
        gamegod_my_generation[stage_number] = new Vector3(81.5f, 3.7f, 94.9f);
        gamegod_enemy_generation[stage_number] = new Vector3(160.8f, 65f, 189.2f);
        // This is the same kyoshin generation point as stage 9, (36.6, 0, 110.9).
        gamegod_kyoshin_generation[stage_number] = new Vector3(36.6f, 0f, 110.9f);

        gamegod_enemy_strategy_time1[stage_number] = 150;
        gamegod_enemy_strategy_time2[stage_number] = 350;
        gamegod_enemy_strategy_time3[stage_number] = 640;
        // The kyoshin time of 800 comes after time3 at 640, unlike stages 6 to 9, where it came
        // between time2 and time3.
        gamegod_enemy_kyoshin_time[stage_number] = 800;
        gamegod_fog_distance[stage_number] = 10000;
        gamegod_camera_start_position[stage_number] = new Vector3(140.5f, 10.0f, 12.9f);
        gamegod_camera_start_target[stage_number] = new Vector3(234.5f, 88.0f, 214.9f);
    }

}
