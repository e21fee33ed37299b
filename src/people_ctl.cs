/*
 * Drives one fighter sprite of either side. Start reads the own and opposing platoon objects,
 * derives life, defense, stamina, size and speed from their fighter levels, and gives the fighter
 * a grid slot (identify_x/identify_z) and an index into a shared game_manager occupancy array.
 * Each frame Update faces the camera, pushes the Rigidbody toward pos_target_x/pos_target_z, picks
 * a walk animation from the heading relative to the camera, checks the distance to damage_object,
 * and every half second recomputes the target from the platoon's platoon_command. OnCollisionEnter
 * takes life on contact with opposing fighters or the opposing boss, and whichever path first
 * drops life below zero frees the index and starts the shrink-and-destroy sequence.
 */
using UnityEngine;

/// <summary>
/// Attached to each fighter; in Start the tag "my_fighter" selects the player side and any other
/// tag selects the enemy side.
/// </summary>
public class people_ctl : MonoBehaviour
{
    /// <summary>
    /// World X/Z the fighter steers toward; Start sets it to the spawn spot, and the half-second
    /// command block in Update rewrites it.
    /// </summary>
    public float pos_target_x;
    public float pos_target_z;
    /// <summary>
    /// Found by name in Start, replacing any Inspector value; every frame the fighter faces it and
    /// compares its own heading with the camera's view direction.
    /// </summary>
    public GameObject g_camera;
    public GameObject g_platoon_ctl;
    /// <summary>
    /// Opposing platoon object (platoon2 for the player side, platoon1 for the enemy side); several
    /// commands steer toward it and a boss hit pushes the fighter away from it.
    /// </summary>
    public GameObject g_enemy_boss;
    /// <summary>
    /// Its distance and X scale define the blast area checked each frame in Update.
    /// </summary>
    public GameObject g_damage_object;
    /// <summary>
    /// Nearest opposing fighter within homing_range, found by the staggered search in Update; the
    /// search runs only while this is null, and a destroyed object compares equal to null under
    /// Unity's overloaded equality, which reopens it.
    /// </summary>
    public GameObject g_homing_fighter_target;

    /// <summary>
    /// Half-width of the random start target square used in Start.
    /// </summary>
    private float range_max;
    private float all_time;
    private float move_speed;
    /// <summary>
    /// Accumulates frame time; the command block in Update runs when it reaches 0.5 s and then
    /// resets it to zero, dropping the overshoot.
    /// </summary>
    private float second_timer;
    /// <summary>
    /// Level-based speed kept from Start; move_speed is reset to it each frame unless the target is
    /// within 1 unit.
    /// </summary>
    private float default_move_speed;
    /// <summary>
    /// Horizontal distance from the spawn point to the fighter's own platoon object; under 20 keeps
    /// the formation slot, otherwise the slot offsets are zeroed.
    /// </summary>
    private float initial_distance_to_boss;
    private bool state_come;
    private bool state_goaway;
    private bool state_rightwalk;
    private bool state_leftwalk;
    private int preor_state;
    /// <summary>
    /// Last walk direction sent to the animator: 0 none, 1 away, 2 right, 3 left, 4 toward the
    /// camera; a direction is only sent when it differs from this.
    /// </summary>
    private int current_state;
    /// <summary>
    /// 1 for roughly one second out of each activate_interval; while 1 the fighter takes the strong
    /// push or sidestep branch whatever its distance.
    /// </summary>
    private int follow_activate_flag;

    private Animator my_animator;
    /// <summary>
    /// Own platoon component; supplies grid size, spacing, origin, platoon_command and boss_life,
    /// and plays the fight sound.
    /// </summary>
    public platoon_ctl my_platoon_ctl;

    /// <summary>
    /// Grid slot relative to the platoon origin in units of inter_distance, rounded; set to 0 for
    /// fighters spawned late or far from their platoon.
    /// </summary>
    public int identify_x;
    public int identify_z;
    public int my_platoon_identify;
    /// <summary>
    /// 0 alive, 1 dying; set once life or boss_life falls below zero and not cleared here.
    /// </summary>
    public int death_flag;
    /// <summary>
    /// 1 while the next blast hit can land; cleared by a hit and set again only when the fighter is
    /// at least 100 units from damage_object, so a blast hits once.
    /// </summary>
    public int meteo_damage_enable;
    private float my_inter_distance;
    private float my_max_object_number_x;
    private float my_max_object_number_z;
    private float meteo_damage_time;
    /// <summary>
    /// Hit points: player side 100 × level × gamegod_ads_nextstage_enhance, enemy side 100 × level;
    /// any value below zero starts death.
    /// </summary>
    private float fighter_life;
    /// <summary>
    /// 100 × the opposing side's level; divided by fighter_defense it scales collision damage.
    /// </summary>
    private float enemy_fighter_strength;
    private float fighter_defense;
    /// <summary>
    /// Seconds left of the fight pose started by a collision.
    /// </summary>
    private float fight_timer;
    private float death_timer;
    /// <summary>
    /// Terrain rise over the 3 units ahead, measured when climb_mode is 0 on stage 10.
    /// </summary>
    private float foward_height;

    /// <summary>
    /// Slot in the side's gamegod_*_fighter_info array, cleared to 0 on death; it also staggers
    /// activation timing, splits even and odd roles in commands 6, 12, 14 and 15, and picks this
    /// fighter's frame for the homing search.
    /// </summary>
    private int original_my_fighter_index;
    private int original_my_fighter_index_max;
    private int current_my_fighter_index;
    /// <summary>
    /// 1 when the current command wants the fighter to press on; with the target over 10 units away
    /// it selects the strong push branch.
    /// </summary>
    private int follow_boss_mode;
    private int enemy_homing_mode;

    /// <summary>
    /// Spent at 10 per second on long runs and 20 per collision, refilled every half second and
    /// capped at 100 × level.
    /// </summary>
    private float fighter_stamina;
    /// <summary>
    /// Sideways dodge clock: once it passes random_scatter_set (3 to 13 s, random) the fighter
    /// steps sideways for one second, then the clock resets and the side flips.
    /// </summary>
    private float random_scatter_timer;
    private float random_scatter_set;
    private float random_angle;
    private float random_direction;
    /// <summary>
    /// Random height factor (rand + 2.5)/4 + 0.1 × level; level 1 gives 0.725 to 0.975. Only the
    /// local Y scale uses it.
    /// </summary>
    private float sizeparameter;

    private Vector3 damage_position;
    private Vector3 temp_position;

    private float activate_timer;
    private float activate_interval;
    /// <summary>
    /// Starts at index × 0.1 s so fighters activate at staggered moments; e.g. index 23 starts at
    /// 2.3 s and first activates 7.7 s later with the 10 s interval.
    /// </summary>
    private float activate_interval_timer;
    /// <summary>
    /// Maximum distance for accepting a homing target: 50 from Start, raised to 100 by commands 9
    /// and 10 and not lowered here.
    /// </summary>
    private float homing_range;

    /// <summary>
    /// Seconds of roll left after a boss hit; each frame the roll is timer × speed degrees, so it
    /// winds down to zero as the timer runs out.
    /// </summary>
    private float get_hit_rotation_timer;
    private float get_hit_rotation_speed;
    /// <summary>
    /// Frame counter cycling from 0 to homing_find_phase_max; the search fires only on the frame it
    /// equals original_my_fighter_index + 10000, which needs homing_find_phase_max to reach that
    /// value.
    /// </summary>
    private int homing_find_phase;
    private int homing_find_phase_max;

    private int user_fighter_level;
    private int ai_fighter_level;
    /// <summary>
    /// Enemy tint: red 1, green (5 − level)/5, blue (5 − level)/90, each plus up to 0.2 random;
    /// level 3 gives about (1, 0.4, 0.022) before the jitter.
    /// </summary>
    private Color ai_color_with_level;

    /// <summary>
    /// Stage-10 climb segment: start and end X/Z of a 3-unit hop, its duration and elapsed time;
    /// climb_mode is 1 while walking it, prior_climb_mode is 1 right after one ends so a smaller
    /// rise also continues the climb.
    /// </summary>
    private float climb_start_position_x;
    private float climb_start_position_z;
    private float climb_end_position_x;
    private float climb_end_position_z;
    private float climb_step_time_max;
    private float climb_step_time;
    private int climb_mode;
    private int prior_climb_mode;

    /// <summary>
    /// Runs once; needs platoon1, platoon2 and damage_object in the scene, since it reads their
    /// components and positions without checks.
    /// </summary>
    void Start()
    {
        //**********************
        // Get GameObject
        //**********************
        g_camera      = GameObject.Find("Main Camera");
        g_damage_object = GameObject.Find("damage_object");

        // Climb state starts idle, so the first stage-10 frame probes the terrain ahead.
        foward_height = 0;
        climb_mode = 0;
        prior_climb_mode = 0;
        // The tag decides the side once; identity 1 is player and 2 enemy, and later branches test
        // my_platoon_identify because the tag is cleared on death.
        if(this.tag == "my_fighter"){	// user fighter
            my_platoon_identify = 1;

            g_platoon_ctl = GameObject.Find("platoon1");
            g_enemy_boss  = GameObject.Find("platoon2");
            ai_fighter_level = g_enemy_boss.GetComponent<platoon_ctl>().fighter_level;

            user_fighter_level = g_platoon_ctl.GetComponent<platoon_ctl>().fighter_level;

            // Y is zeroed on both points so the distance is measured on the ground plane.
            initial_distance_to_boss = Vector3.Distance(new Vector3(g_platoon_ctl.transform.position.x, 0, g_platoon_ctl.transform.position.z), new Vector3(this.transform.position.x, 0, this.transform.position.z));
            // Only the player side's life and defense include gamegod_ads_nextstage_enhance; its
            // stamina, size and speed use the plain level.
            fighter_life    = 100.0f * user_fighter_level * game_manager.gamegod_ads_nextstage_enhance;
            enemy_fighter_strength = 100.0f * ai_fighter_level;
            fighter_defense = 100.0f * user_fighter_level * game_manager.gamegod_ads_nextstage_enhance;
            fighter_stamina = 100.0f * user_fighter_level;
            sizeparameter = (Random.value + 2.5f) / 4.0f + 0.1f * user_fighter_level;
            // Level 1 moves at 2.0, level 5 at 2.8.
            move_speed      = 1.8f + user_fighter_level * 0.2f;

        }else{							// enemy fighter
            my_platoon_identify = 2;

            g_platoon_ctl = GameObject.Find("platoon2");
            g_enemy_boss  = GameObject.Find("platoon1");
            user_fighter_level = g_enemy_boss.GetComponent<platoon_ctl>().fighter_level;
            ai_fighter_level = g_platoon_ctl.GetComponent<platoon_ctl>().fighter_level;

            initial_distance_to_boss = Vector3.Distance(new Vector3(g_platoon_ctl.transform.position.x, 0, g_platoon_ctl.transform.position.z), new Vector3(this.transform.position.x, 0, this.transform.position.z));
            fighter_life    = 100.0f * ai_fighter_level;
            enemy_fighter_strength = 100.0f * user_fighter_level;
            fighter_defense = 100.0f * ai_fighter_level;
            fighter_stamina = 100.0f * ai_fighter_level;
            sizeparameter = (Random.value + 2.5f) / 4.0f + 0.1f * ai_fighter_level;
            move_speed      = 1.8f + ai_fighter_level * 0.2f;

            // Color addition is per channel, so each channel gets its own random lift of up to
            // 0.2.
            ai_color_with_level = new Color(1.0f, (5 - ai_fighter_level) / 5.0f, (5 - ai_fighter_level) / 90.0f) + new Color(Random.value * 0.2f, Random.value * 0.2f, Random.value * 0.2f);
        }
        my_platoon_ctl = g_platoon_ctl.GetComponent<platoon_ctl>();
        // Spacing between formation slots; every slot offset below is a multiple of it.
        my_inter_distance = g_platoon_ctl.GetComponent<platoon_ctl>().inter_distance;

        fight_timer     = 0;
        death_flag      = 0;
        death_timer     = 0;
        meteo_damage_enable = 1;
        meteo_damage_time   = 0;
        random_scatter_timer = 0;
        random_scatter_set   = Random.value * 10.0f + 3.0f;
        random_angle = 0.0f;
        random_direction = 1.0f;
        follow_boss_mode = 1;

        my_max_object_number_x = my_platoon_ctl.max_object_number_x;
        my_max_object_number_z = my_platoon_ctl.max_object_number_z;
        // Offset from the platoon origin divided by the spacing, e.g. 7.8 units at spacing 2 gives
        // 3.9, rounded to slot 4.
        float temp_distance_x = (this.transform.position.x - my_platoon_ctl.original_x) / my_inter_distance;
        float temp_distance_z = (this.transform.position.z - my_platoon_ctl.original_z) / my_inter_distance;
        identify_x            = Mathf.RoundToInt(temp_distance_x);
        identify_z            = Mathf.RoundToInt(temp_distance_z);

        // Fighters created while the platoon's all_time is under 10 s get an index from their grid
        // slot; later ones claim the first free entry of the shared occupancy array.
        if(my_platoon_ctl.all_time < 10){
            // Slot (x, z) maps to z × 2 × columns + x + rows × 2 × columns + rows; with 3 columns
            // and 2 rows, slot (1, −1) gives −6 + 1 + 12 + 2 = 9.
            original_my_fighter_index = Mathf.RoundToInt(identify_z * my_max_object_number_x * 2 + identify_x + my_max_object_number_z * 2 * my_max_object_number_x + my_max_object_number_z);
            current_my_fighter_index = original_my_fighter_index;
        }else{
            int temp_i = 0;
            int temp_j = 0;
            // Linear scan from 0: the first entry equal to 0 is marked 1 and its position becomes
            // the index; if the scan passes gamegod_*_fighter_numberinitial with none free, index
            // 0 is used and a log line is written.
            while(temp_j == 0){
                if(my_platoon_identify == 1){
                    if(game_manager.gamegod_my_fighter_info[temp_i] == 0){
                        game_manager.gamegod_my_fighter_info[temp_i] = 1;
                        temp_j = 1; 
                        original_my_fighter_index = temp_i;
                        current_my_fighter_index = temp_i;
                    }
                    temp_i = temp_i + 1;
                    if(temp_i > game_manager.gamegod_my_fighter_numberinitial){
                        temp_i = 0;
                        original_my_fighter_index = temp_i;
                        current_my_fighter_index = temp_i;
                        Debug.Log("****** Add My Fighter's new index cannot be found ******");
                        break;
                    }
                    Debug.Log ("my fighter generate id = " + original_my_fighter_index.ToString());
                }else{
                    if(game_manager.gamegod_enemy_fighter_info[temp_i] == 0){
                        game_manager.gamegod_enemy_fighter_info[temp_i] = 1;
                        temp_j = 1; 
                        original_my_fighter_index = temp_i;
                        current_my_fighter_index = temp_i;
                    }
                    temp_i = temp_i + 1;
                    if(temp_i > game_manager.gamegod_enemy_fighter_numberinitial){
                        temp_i = 0;
                        original_my_fighter_index = temp_i;
                        current_my_fighter_index = temp_i;
                        Debug.Log("****** Add Enemy Fighter's new index cannot be found ******");
                        break;
                    }
                    Debug.Log ("enemy fighter generate id = " + original_my_fighter_index.ToString());
                }
            }
            // Late spawns have no formation slot, so every slot-offset term in the commands
            // evaluates to zero for them.
            identify_x            = 0;
            identify_z            = 0;
        }

        second_timer    = 0;

        range_max = 60;
        // A random point within ±60 of the platoon; it is replaced at the end of Start by the
        // fighter's own position.
        pos_target_x = (Random.value - 0.5f) * range_max*2 + g_platoon_ctl.transform.position.x;
        pos_target_z = (Random.value - 0.5f) * range_max*2 + g_platoon_ctl.transform.position.z;

        all_time     = 0;

        // Saved here, after the level-based speed is set, so Update can restore it whenever the
        // fighter is not at its target.
        default_move_speed = move_speed;

        state_come      = true;
        state_goaway    = false;
        state_rightwalk = false;
        state_leftwalk  = false;
        preor_state     = 0;
        current_state   = 0;

        if(my_platoon_identify == 1){
            // Only Y is scaled: player fighters stretch by 1.3 × sizeparameter, enemies by 1.6 ×.
            this.transform.localScale = new Vector3(1, 1.3f*sizeparameter, 1);
        }else{
            this.transform.localScale = new Vector3(1, 1.6f*sizeparameter, 1);
        }

        my_animator = this.GetComponent<Animator>();

        // Spawn spots one column further out on each side at 1.5 × spacing; e.g. slot x 2, spacing
        // 2, platoon x 10 gives xp = 2 × 3 × 1.5 + 10 = 19.
        float xp = my_inter_distance * (identify_x+1) * 1.5f + g_platoon_ctl.transform.position.x;
        float xm = my_inter_distance * (identify_x-1) * 1.5f + g_platoon_ctl.transform.position.x;
        float zz = my_inter_distance * identify_z * 1.0f + g_platoon_ctl.transform.position.z;

        // Fighters near their platoon on any stage but 10 move to that spot, positive columns to
        // the right and others to the left, 2 units above the terrain; all others lose spacing and
        // slot, so their offsets become zero.
        if(initial_distance_to_boss < 20 && game_manager.gamegod_current_stage != 10){
            if(identify_x > 0){
                // Adds 250 (integer 500/2) to the world coordinate and divides by the terrain size
                // to get the 0 to 1 coordinates GetInterpolatedHeight takes.
                float temp_y = Terrain.activeTerrain.terrainData.GetInterpolatedHeight((xp+(500/2)) / Terrain.activeTerrain.terrainData.size.x, (zz+(500/2)) / Terrain.activeTerrain.terrainData.size.z);
                this.transform.position = new Vector3(xp, temp_y + 2.0f, zz);
            }else{
                float temp_y = Terrain.activeTerrain.terrainData.GetInterpolatedHeight((xm+(500/2)) / Terrain.activeTerrain.terrainData.size.x, (zz+(500/2)) / Terrain.activeTerrain.terrainData.size.z);
                this.transform.position = new Vector3(xm, temp_y + 2.0f, zz);
            }
        }else{
            my_inter_distance = 0;
            identify_x            = 0;
            identify_z            = 0;
        }
        // Target starts at the fighter's own spot, so it stands still (speed 0 within 1 unit)
        // until the first command tick.
        pos_target_x    = this.transform.position.x;
        pos_target_z    = this.transform.position.z;

        activate_timer        = 0;
        // Indexes above 100 would start past the 10 s interval, so 9.95 is taken off once; e.g.
        // index 150 starts at 15 − 9.95 = 5.05 s.
        activate_interval_timer        = original_my_fighter_index * 0.1f;
        if(activate_interval_timer > 10.0f){
            activate_interval_timer = activate_interval_timer - 9.95f;
        }
        activate_interval     = 10.0f;
        follow_activate_flag    = 0;
        enemy_homing_mode = 0;
        homing_find_phase = 0;
        // Cycle length of the homing counter: 4 × columns × rows, e.g. 3 × 2 grid gives 24.
        homing_find_phase_max = Mathf.RoundToInt(my_max_object_number_x * my_max_object_number_z * 4);
        homing_range = 50.0f;

        get_hit_rotation_timer = 0;
    }
	
	/// <summary>
	/// Order each frame: facing and timers, movement toward the current target, walk animation from
	/// the resulting angle, blast damage, homing search, then the half-second command tick, so a
	/// new target first moves the fighter on the next frame.
	/// </summary>
	void Update()
	{
        all_time      = all_time + Time.deltaTime;
        Vector3 target_pos = g_camera.transform.position;
        // Aim point is the camera's X/Z at 2 units above the fighter, so the look direction
        // ignores the camera's height.
        target_pos.y  = this.transform.position.y + 2;

        //*************************
        // look at camera
        //*************************
        if(get_hit_rotation_timer <= 0){
            this.transform.LookAt(target_pos);
        }else{
            // After a boss hit the roll shrinks with the timer: remaining seconds × speed degrees
            // around Z, applied after the camera-facing rotation.
            get_hit_rotation_timer = get_hit_rotation_timer - Time.deltaTime;
            if(get_hit_rotation_timer < 0){
                get_hit_rotation_timer = 0;
            }
            this.transform.LookAt(target_pos);
            this.transform.Rotate(new Vector3(0, 0, get_hit_rotation_timer * get_hit_rotation_speed));
        }

        // Every activate_interval the flag goes to 1; activate_timer starts at 0.1, so the flag
        // drops back after about 0.9 s.
        activate_interval_timer = activate_interval_timer + Time.deltaTime;
        if(activate_interval_timer > activate_interval){
            activate_interval_timer = 0;
            // active fighter's flag on
            activate_timer       = 0.1f;
            follow_activate_flag   = 1;
        }
        if(follow_activate_flag == 1){
            activate_timer = activate_timer + Time.deltaTime;
            if(activate_timer > 1.0f){
                activate_timer        = 0;
                follow_activate_flag    = 0;
            }
        }

        // The walk_back trigger fires only on the frame the countdown goes below zero.
        if(fight_timer > 0){
            fight_timer = fight_timer - Time.deltaTime;
            if(fight_timer < 0){
                my_animator.SetTrigger("walk_back");
            }
        }

        // Steering uses X/Z only; deg_to_target is in radians, measured from +X toward +Z as Atan2
        // returns it.
        float direction_x = pos_target_x - this.transform.position.x;
        float direction_z = pos_target_z - this.transform.position.z;
        float deg_to_target = Mathf.Atan2(direction_z, direction_x);
        float distance_target = Vector3.Distance(new Vector3(direction_x, 0, direction_z), new Vector3(0, 0, 0));

        // Within 1 unit speed becomes 0, which zeroes both push forces and the sidestep.
        if(distance_target < 1.0f){
            move_speed = 0;
        }else{
            move_speed = default_move_speed;
        }

        float temp_speed = move_speed;
        // Sprint beyond 30 units while stamina is above 10: stamina drains 10 per second and force
        // speed scales by stamina/50 + 1, e.g. stamina 100 gives triple speed.
        if(distance_target > 30.0f && fighter_stamina > 10.0f){
            fighter_stamina = fighter_stamina - 10.0f *Time.deltaTime;
            temp_speed = (fighter_stamina / 50.0f + 1.0f) * move_speed;
        }

        // Dying fighters skip all movement and climbing.
        if(death_flag == 0){
            // && binds before ||, so the strong branch runs when (far and follow_boss_mode is 1)
            // or the activation flag is set; otherwise the force is only 10 × speed instead of 200
            // ×, so the fighter drifts.
            if(distance_target > 10.0f && follow_boss_mode == 1 || follow_activate_flag == 1){
                random_scatter_timer += Time.deltaTime;
                float temp_angle = 0;
                // Past the random period the push is replaced by direct steps at ±1.56 rad (just
                // under 90°) off the target heading, plus a 0.1 rise per frame; one second later
                // the clock resets and the side alternates.
                if(random_scatter_timer > random_scatter_set){
                    temp_angle = 1.56f;
                    if(random_direction < -0.5f){
                        temp_angle = -1.56f;
                    }
                    this.transform.position = this.transform.position + new Vector3((1.0f * move_speed * Time.deltaTime) * Mathf.Cos(deg_to_target + temp_angle), 0.1f,(1.0f * move_speed * Time.deltaTime) * Mathf.Sin(deg_to_target+ temp_angle));
                    if(random_scatter_timer > random_scatter_set + 1.0f){
                        random_scatter_timer = 0;
                        if(random_direction > 0.5f){
                            random_direction = -1.0f;
                        }else{
                            random_direction = 1.0f;
                        }
                    }
                }else{
                    GetComponent<Rigidbody>().AddForce((200.0f * temp_speed * Time.deltaTime) * Mathf.Cos(deg_to_target), 0, (200.0f * temp_speed * Time.deltaTime) * Mathf.Sin(deg_to_target));
                }
            }else{
                GetComponent<Rigidbody>().AddForce((10.0f * temp_speed * Time.deltaTime) * Mathf.Cos(deg_to_target), 0, (10.0f * temp_speed * Time.deltaTime) * Mathf.Sin(deg_to_target));
            }

            // climbing over steep terrain on stage 10
            if(game_manager.gamegod_current_stage == 10){
                // Probe 3 units ahead along the heading (plus random_angle) and compare the
                // terrain heights at both ends.
                Vector3 foward_target = new Vector3(Mathf.Cos(deg_to_target + random_angle), 0, Mathf.Sin(deg_to_target + random_angle));
                if(climb_mode == 0){
                    climb_start_position_x = this.transform.position.x;
                    climb_start_position_z = this.transform.position.z;
                    climb_end_position_x = (this.transform.position + foward_target * 3.0f).x;
                    climb_end_position_z = (this.transform.position + foward_target * 3.0f).z;
                    float pre_height = Terrain.activeTerrain.terrainData.GetInterpolatedHeight((climb_start_position_x + (500/2)) / Terrain.activeTerrain.terrainData.size.x, (climb_start_position_z + (500/2)) / Terrain.activeTerrain.terrainData.size.z);
                    float aft_height = Terrain.activeTerrain.terrainData.GetInterpolatedHeight((climb_end_position_x + (500/2)) / Terrain.activeTerrain.terrainData.size.x, (climb_end_position_z + (500/2)) / Terrain.activeTerrain.terrainData.size.z);
                    foward_height = aft_height - pre_height;

                    // A rise over 4 starts a timed hop along the probe; right after a hop any rise
                    // over 1 chains another, otherwise the chain ends. The hop lasts as many
                    // seconds as the rise, e.g. a 6-unit rise takes 6 s for 3 units.
                    if(foward_height > 4.0f){
                        Debug.Log("Jump on foward_height = " + foward_height.ToString("F1"));
                        climb_mode = 1;
                        climb_step_time_max = foward_height * 1.0f;
                        climb_step_time = 0;
                    }else if(foward_height > 1.0f && prior_climb_mode == 1){
                        climb_mode = 1;
                        climb_step_time_max = foward_height * 1.0f;
                        climb_step_time = 0;
                    }else{
                        prior_climb_mode = 0;
                    }
                }else if(climb_step_time < climb_step_time_max){
                    climb_step_time = climb_step_time + Time.deltaTime;
                    float new_x = climb_start_position_x + climb_step_time * (climb_end_position_x - climb_start_position_x) / climb_step_time_max;
                    float new_z = climb_start_position_z + climb_step_time * (climb_end_position_z - climb_start_position_z) / climb_step_time_max;
                    float new_y = Terrain.activeTerrain.terrainData.GetInterpolatedHeight((new_x + (500/2)) / Terrain.activeTerrain.terrainData.size.x, (new_z + (500/2)) / Terrain.activeTerrain.terrainData.size.z);
                    this.transform.position = new Vector3(new_x, new_y + 1.0f, new_z);
                }else{
                    climb_mode = 0;
                    prior_climb_mode = 1;
                }
            }
        }

        // The target point has Y 0 while the fighter keeps its own Y; the yaw of this LookRotation
        // is still the ground heading to the target.
        Vector3 vec_target = (new Vector3(pos_target_x, 0, pos_target_z)) - this.transform.position;
        Quaternion target_rotation = Quaternion.LookRotation(vec_target);

        Vector3 forward = target_rotation.eulerAngles;

        // Signed difference (−180 to 180) between that heading and the camera-to-fighter
        // direction: near 0 means moving away from the camera, near ±180 toward it.
        float angle_difference = Mathf.DeltaAngle(forward.y, Quaternion.LookRotation(this.transform.position - g_camera.transform.position).eulerAngles.y);

        // Close to the target the pose is fixed: player fighters show the away pose and enemies
        // the come pose.
        if(distance_target < 3.0f){
            if(my_platoon_identify == 1){
                angle_difference = 0;
            }else{
                angle_difference = 180;
            }
        }

        // All four bools are cleared every frame, so a bool is true only on the frame
        // current_state changes.
        my_animator.SetBool ("state_come", false);
        my_animator.SetBool ("state_goaway", false);
        my_animator.SetBool ("state_rightwalk", false);
        my_animator.SetBool ("state_leftwalk", false); 

        if(death_flag == 0){
            // With platoon_command 0 no walk bool is set.
            if(my_platoon_ctl.platoon_command != 0){
                // Exact ±45 and ±135 angles match no branch and leave current_state unchanged.
                if(angle_difference > -45.0f && angle_difference < 45.0f && current_state != 1){
                    my_animator.SetBool ("state_goaway", true);
                    current_state = 1;
                }else if(angle_difference > 45.0f && angle_difference < 135.0f && current_state != 2){
                    my_animator.SetBool ("state_rightwalk", true);
                    current_state = 2;
                }else if(angle_difference < -45.0f && angle_difference > -135.0f && current_state != 3){
                    my_animator.SetBool ("state_leftwalk", true);
                    current_state = 3;
                }else if((angle_difference < -135.0f || angle_difference > 135.0f) && current_state != 4){
                    my_animator.SetBool ("state_come", true);
                    current_state = 4;
                }
            }
        }else{
            // Dying: laid on its side, untagged so tag searches and tag-based collision checks
            // stop matching it, shrunk by 1/(1 + t/5) (half size at 5 s) and destroyed after 20 s.
            this.transform.localEulerAngles = new Vector3 (0, 0, 90);
            this.tag = "Untagged";
            my_animator.SetTrigger("death");
            death_timer = death_timer + Time.deltaTime;
            float death_scale = 1 / (1.0f + death_timer / 5.0f);
            this.transform.localScale = new Vector3(death_scale, death_scale, death_scale);
            if(death_timer > 20){
                Destroy(this.gameObject);
            }
        }

        // check damage by meteo
        float damage_position_distance = Vector3.Distance(this.transform.position, g_damage_object.transform.position);
        // Blast radius is 3 × the damage object's X scale; e.g. scale 2 hits within 6 units.
        float damage_position_size = g_damage_object.transform.localScale.x;
        if(damage_position_distance < 3 * damage_position_size && meteo_damage_enable == 1){
            damage_position = g_damage_object.transform.position;
            temp_position = this.transform.position;
            meteo_damage_enable = 0;
            meteo_damage_time = 0;

            meteo_damage_time = meteo_damage_time + Time.deltaTime;
            // Knock-back away from the blast centre: the offset × 6 × scale / distance has length
            // 6 × scale whatever the distance, plus up to 3 upward.
            GetComponent<Rigidbody>().velocity = (temp_position - damage_position) * 6.0f * damage_position_size / damage_position_distance + new Vector3(0, Random.value * 3.0f, 0);
            // Damage is random × (2000 − 2 × defense) / distance; defense 100 at distance 2 takes
            // up to 900. Within 0.2 units life is set to −10. Above defense 1000 the term becomes
            // negative and adds life.
            if(damage_position_distance > 0.2f){
                fighter_life = fighter_life - Random.value * (2000.0f - 2.0f * fighter_defense) / damage_position_distance;
            }else{
                fighter_life = -10.0f;
            }
            // Death bookkeeping runs once, guarded by death_flag: the side's fighter count drops
            // by one and the index entry goes back to 0 for later spawns.
            if(fighter_life < 0){
                if(my_platoon_identify == 1 && death_flag == 0){
                    Debug.Log ("my fighter death enter id = " + original_my_fighter_index.ToString());
                    game_manager.gamegod_my_fighter_number = game_manager.gamegod_my_fighter_number - 1;
                    game_manager.gamegod_my_fighter_info[original_my_fighter_index] = 0;
                }else if(death_flag == 0){
                    Debug.Log ("enemy fighter death enter id = " + original_my_fighter_index.ToString());
                    game_manager.gamegod_enemy_fighter_number = game_manager.gamegod_enemy_fighter_number - 1;
                    game_manager.gamegod_enemy_fighter_info[original_my_fighter_index] = 0;
                }
                death_flag = 1;
            }
        }else if(damage_position_distance >= 100){
            meteo_damage_enable = 1;
        }

        // search for homing device on my_fighter and enemy_fighter
        if(homing_find_phase == (original_my_fighter_index + 10000) && g_homing_fighter_target == null){
            string object_name;
            if(my_platoon_identify == 1){
                object_name = "enemy_fighter";
            }else{
                object_name = "my_fighter";
            }
            
            float temp_dist = 10000.0f;
            GameObject[] temp_objects;
            temp_objects = GameObject.FindGameObjectsWithTag(object_name);

            // Keeps the nearest object seen so far; each new nearest within homing_range becomes
            // the target (player tint white, enemy its level colour), otherwise the target is
            // cleared (player tint grey), so the result reflects the nearest object overall.
            foreach(GameObject o in temp_objects){
                float distance = Vector3.Distance(o.transform.position, this.transform.position);
                if(temp_dist > distance){
                    temp_dist = distance;
                    if(distance < homing_range){
                        g_homing_fighter_target = o;
                        if(my_platoon_identify == 1){
                            this.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f);
                        }else{
                            this.GetComponent<SpriteRenderer>().color = ai_color_with_level;
                        }
                    }else{
                        g_homing_fighter_target = null;
                        if(my_platoon_identify == 1){
                            this.GetComponent<SpriteRenderer>().color = new Color(0.8f, 0.8f, 0.8f);
                        }else{
                            this.GetComponent<SpriteRenderer>().color = ai_color_with_level;
                        }
                    }
                }
            }
        }
        homing_find_phase = homing_find_phase + 1;
        if(homing_find_phase > homing_find_phase_max){
            homing_find_phase = 0;
        }

        // Everything below runs about twice a second.
        second_timer = second_timer + Time.deltaTime;
        if(second_timer >= 0.5f){
            second_timer = 0;

            // Regeneration uses this frame's deltaTime rather than the 0.5 s elapsed, then clamps
            // to 100 × level.
            fighter_stamina = fighter_stamina + 3.0f * Time.deltaTime;
            if(my_platoon_identify == 1){
                if(fighter_stamina > 100.0f * user_fighter_level){
                    fighter_stamina = 100.0f * user_fighter_level;
                }
            }else{
                if(fighter_stamina > 100.0f * ai_fighter_level){
                    fighter_stamina = 100.0f * ai_fighter_level;
                }
            }

            // On stage 10 enemy fighters set their platoon's command to 3 (go to the opposing
            // platoon) on every tick.
            if(game_manager.gamegod_current_stage == 10 && my_platoon_identify == 2){
                my_platoon_ctl.platoon_command = 3;
            }

            // Each command sets follow_boss_mode and a new target from slot offsets around an
            // anchor: own platoon, opposing platoon, per-stage targets in game_manager, or the
            // fighter itself. Command 0 and values above 15 keep the previous target.
            if(my_platoon_ctl.platoon_command == 0){
                follow_boss_mode = 0;
                enemy_homing_mode = 0;

            }else if(my_platoon_ctl.platoon_command == 1){
                // Tight cluster: slot offsets shrunk to 0.2 × spacing around the platoon.
                follow_boss_mode = 0;
                enemy_homing_mode = 0;
                pos_target_x = my_inter_distance * identify_x * 0.2f + g_platoon_ctl.transform.position.x;
                pos_target_z = my_inter_distance * identify_z * 0.2f + g_platoon_ctl.transform.position.z;
            }else if(my_platoon_ctl.platoon_command == 2){
                // Wide line: columns spread by 4.5 × spacing with a 0.25 outward bias, e.g. slot x
                // 1, spacing 2 gives 11.25 right of the platoon; rows at half spacing.
                follow_boss_mode = 1;
                enemy_homing_mode = 0;

                if(identify_x > 0){
                    pos_target_x = my_inter_distance * (identify_x + 0.25f) * 4.5f + g_platoon_ctl.transform.position.x;
                    pos_target_z = my_inter_distance * identify_z * 0.5f + g_platoon_ctl.transform.position.z;
                }else{
                    pos_target_x = my_inter_distance * (identify_x - 0.25f) * 4.5f + g_platoon_ctl.transform.position.x;
                    pos_target_z = my_inter_distance * identify_z * 0.5f + g_platoon_ctl.transform.position.z;
                }
            }else if(my_platoon_ctl.platoon_command == 3){
                // Straight at the opposing platoon object.
                follow_boss_mode = 0;
                enemy_homing_mode = 0;
                pos_target_x = g_enemy_boss.transform.position.x;
                pos_target_z = g_enemy_boss.transform.position.z;
            }else if(my_platoon_ctl.platoon_command == 4){
                // Each quadrant pushed out by 3 slots and halved, e.g. slot (1, −2), spacing 2
                // gives offset (4, −5) from the platoon.
                follow_boss_mode = 1;
                enemy_homing_mode = 0;

                if(identify_x >= 0 && identify_z >= 0){
                    pos_target_x = my_inter_distance * (identify_x + 3.0f) * 0.5f + g_platoon_ctl.transform.position.x;
                    pos_target_z = my_inter_distance * (identify_z + 3.0f) * 0.5f + g_platoon_ctl.transform.position.z;
                }else if(identify_x < 0 && identify_z < 0){
                    pos_target_x = my_inter_distance * (identify_x - 3.0f) * 0.5f + g_platoon_ctl.transform.position.x;
                    pos_target_z = my_inter_distance * (identify_z - 3.0f) * 0.5f + g_platoon_ctl.transform.position.z;
                }

                if(identify_x >= 0 && identify_z < 0){
                    pos_target_x = my_inter_distance * (identify_x + 3.0f) * 0.5f + g_platoon_ctl.transform.position.x;
                    pos_target_z = my_inter_distance * (identify_z - 3.0f) * 0.5f + g_platoon_ctl.transform.position.z;
                }else if(identify_x < 0 && identify_z >= 0){
                    pos_target_x = my_inter_distance * (identify_x - 3.0f) * 0.5f + g_platoon_ctl.transform.position.x;
                    pos_target_z = my_inter_distance * (identify_z + 3.0f) * 0.5f + g_platoon_ctl.transform.position.z;
                }

            }else if(my_platoon_ctl.platoon_command == 5){
                // Offsets shifted by multiples of max_object_number_x by quadrant, then halved;
                // e.g. slot (0, 0), 3 columns, spacing 2 gives offset (−1.5, 1.5).
                follow_boss_mode = 0;
                enemy_homing_mode = 0;

                if(identify_x < 0 && identify_z < 0){
                    pos_target_x = my_inter_distance * (identify_x + my_max_object_number_x * 0.5f)          * 0.5f + g_platoon_ctl.transform.position.x;
                    pos_target_z = my_inter_distance * (identify_z + my_max_object_number_x * 3.5f) * 0.5f + g_platoon_ctl.transform.position.z;
                }else if(identify_x >= 0 && identify_z < 0){
                    pos_target_x = my_inter_distance * (identify_x - my_max_object_number_x * 0.5f)          * 0.5f + g_platoon_ctl.transform.position.x;
                    pos_target_z = my_inter_distance * (identify_z + my_max_object_number_x * 2.5f) * 0.5f + g_platoon_ctl.transform.position.z;
                }else if(identify_x < 0 && identify_z >= 0){
                    pos_target_x = my_inter_distance * (identify_x + my_max_object_number_x * 0.5f)          * 0.5f + g_platoon_ctl.transform.position.x;
                    pos_target_z = my_inter_distance * (identify_z + my_max_object_number_x * 2.5f) * 0.5f + g_platoon_ctl.transform.position.z;
                }else{
                    pos_target_x = my_inter_distance * (identify_x           - my_max_object_number_x * 0.5f)          * 0.5f + g_platoon_ctl.transform.position.x;
                    pos_target_z = my_inter_distance * (identify_z + my_max_object_number_x * 0.5f) * 0.5f + g_platoon_ctl.transform.position.z;
                }

            }else if(my_platoon_ctl.platoon_command == 6){
                // Even indexes charge the opposing platoon; odd ones hold the tight cluster.
                if(original_my_fighter_index%2 == 0){
                    follow_boss_mode = 0;
                    enemy_homing_mode = 0;
                    pos_target_x = g_enemy_boss.transform.position.x;
                    pos_target_z = g_enemy_boss.transform.position.z;
                }else{
                    follow_boss_mode = 0;
                    pos_target_x = my_inter_distance * identify_x * 0.2f + g_platoon_ctl.transform.position.x;
                    pos_target_z = my_inter_distance * identify_z * 0.2f + g_platoon_ctl.transform.position.z;
                }
            }else if(my_platoon_ctl.platoon_command == 7){
                follow_boss_mode = 0;
                enemy_homing_mode = 0;
                // Slot offsets at half spacing around the current stage's gamegod_phase1_target.
                pos_target_x = my_inter_distance * identify_x * 0.5f + game_manager.gamegod_phase1_target[game_manager.gamegod_current_stage].x;
                pos_target_z = my_inter_distance * identify_z * 0.5f + game_manager.gamegod_phase1_target[game_manager.gamegod_current_stage].z;
            }else if(my_platoon_ctl.platoon_command == 8){
                follow_boss_mode = 0;

                // Midpoint between the offset phase-2 target and the opposing platoon; the
                // averaging halves the slot offset again.
                pos_target_x = (my_inter_distance * identify_x * 0.5f + game_manager.gamegod_phase2_target[game_manager.gamegod_current_stage].x + g_enemy_boss.transform.position.x) / 2.0f;
                pos_target_z = (my_inter_distance * identify_z * 0.5f + game_manager.gamegod_phase2_target[game_manager.gamegod_current_stage].z + g_enemy_boss.transform.position.z) / 2.0f;
            }else if(my_platoon_ctl.platoon_command == 9){
                follow_boss_mode = 0;
                // Chases the found opposing fighter if any, else uses the command 8 midpoint;
                // homing_range becomes 100 for later searches.
                enemy_homing_mode = 1;
                homing_range = 100.0f;

                if(g_homing_fighter_target != null){
                    pos_target_x = g_homing_fighter_target.transform.position.x;
                    pos_target_z = g_homing_fighter_target.transform.position.z;
                }else{
                    pos_target_x = (my_inter_distance * identify_x * 0.5f + game_manager.gamegod_phase2_target[game_manager.gamegod_current_stage].x + g_enemy_boss.transform.position.x) / 2.0f;
                    pos_target_z = (my_inter_distance * identify_z * 0.5f + game_manager.gamegod_phase2_target[game_manager.gamegod_current_stage].z + g_enemy_boss.transform.position.z) / 2.0f;
                }
            }else if(my_platoon_ctl.platoon_command == 10){
                follow_boss_mode = 0;
                enemy_homing_mode = 0;
                homing_range = 100.0f;

                // Target set to the current position, so the fighter stops (speed 0 within 1
                // unit).
                pos_target_x = this.transform.position.x;
                pos_target_z = this.transform.position.z;
            }else if(my_platoon_ctl.platoon_command == 11){
                follow_boss_mode = 1;
                enemy_homing_mode = 0;
                // Midpoint between the opposing platoon and the stage goal position, with no slot
                // offset.
                pos_target_x = (g_enemy_boss.transform.position.x + game_manager.gamegod_goal_position[game_manager.gamegod_current_stage].x) / 2.0f;
                pos_target_z = (g_enemy_boss.transform.position.z + game_manager.gamegod_goal_position[game_manager.gamegod_current_stage].z) / 2.0f;
            }else if(my_platoon_ctl.platoon_command == 12){
                follow_boss_mode = 1;
                enemy_homing_mode = 0;
                // Even indexes go to the goal midpoint, odd ones back to their own platoon.
                if(original_my_fighter_index%2 == 0){
                    pos_target_x = (g_enemy_boss.transform.position.x + game_manager.gamegod_goal_position[game_manager.gamegod_current_stage].x) / 2.0f;
                    pos_target_z = (g_enemy_boss.transform.position.z + game_manager.gamegod_goal_position[game_manager.gamegod_current_stage].z) / 2.0f;
                }else{
                    pos_target_x = g_platoon_ctl.transform.position.x;
                    pos_target_z = g_platoon_ctl.transform.position.z;
                }

            }else if(my_platoon_ctl.platoon_command == 13){
                follow_boss_mode = 0;
                enemy_homing_mode = 1;
                // Midpoint between the opposing platoon and the stage's phase-2 target.
                pos_target_x = (g_enemy_boss.transform.position.x + game_manager.gamegod_phase2_target[game_manager.gamegod_current_stage].x) / 2.0f;
                pos_target_z = (g_enemy_boss.transform.position.z + game_manager.gamegod_phase2_target[game_manager.gamegod_current_stage].z) / 2.0f;
            }else if(my_platoon_ctl.platoon_command == 14){
                follow_boss_mode = 1;
                enemy_homing_mode = 0;
                // Even indexes go to the phase-2 midpoint, odd ones back to their own platoon.
                if(original_my_fighter_index%2 == 0){
                    pos_target_x = (g_enemy_boss.transform.position.x + game_manager.gamegod_phase2_target[game_manager.gamegod_current_stage].x) / 2.0f;
                    pos_target_z = (g_enemy_boss.transform.position.z + game_manager.gamegod_phase2_target[game_manager.gamegod_current_stage].z) / 2.0f;
                 }else{
                    pos_target_x = g_platoon_ctl.transform.position.x;
                    pos_target_z = g_platoon_ctl.transform.position.z;
                 }
            }else if(my_platoon_ctl.platoon_command == 15){
                follow_boss_mode = 1;
                enemy_homing_mode = 0;
                // Even indexes go to the phase-2 midpoint, odd ones straight at the opposing
                // platoon.
                if(original_my_fighter_index%2 == 0){
                    pos_target_x = (g_enemy_boss.transform.position.x + game_manager.gamegod_phase2_target[game_manager.gamegod_current_stage].x  ) / 2.0f;
                    pos_target_z = (g_enemy_boss.transform.position.z + game_manager.gamegod_phase2_target[game_manager.gamegod_current_stage].z  ) / 2.0f;
                }else{
                    pos_target_x = g_enemy_boss.transform.position.x;
                    pos_target_z = g_enemy_boss.transform.position.z;
                }
            }

            

            // Commands 0, 1, 2, 4 and 5 give offsets in the platoon's own frame, so the target is
            // rotated about the platoon position by minus its yaw; 0.0175 approximates π/180 for
            // degrees to radians. Commands 3 and 6 upward are not rotated.
            if(my_platoon_ctl.platoon_command != 3 && my_platoon_ctl.platoon_command < 6){
                float temp_deg = -g_platoon_ctl.transform.eulerAngles.y;
                float temp_pos_target_x = (pos_target_x - g_platoon_ctl.transform.position.x) * Mathf.Cos(temp_deg * 0.0175f) - (pos_target_z - g_platoon_ctl.transform.position.z) * Mathf.Sin(temp_deg * 0.0175f) + g_platoon_ctl.transform.position.x;
                float temp_pos_target_z = (pos_target_x - g_platoon_ctl.transform.position.x) * Mathf.Sin(temp_deg * 0.0175f) + (pos_target_z - g_platoon_ctl.transform.position.z) * Mathf.Cos(temp_deg * 0.0175f) + g_platoon_ctl.transform.position.z;
                pos_target_x = temp_pos_target_x;
                pos_target_z = temp_pos_target_z;
            }
            
             // When the own platoon's boss_life falls below zero, every living fighter of that
             // side runs the same death bookkeeping as a lethal hit.
             if(my_platoon_ctl.boss_life < 0){
                if(my_platoon_identify == 1 && death_flag == 0){
                    game_manager.gamegod_my_fighter_number = game_manager.gamegod_my_fighter_number - 1;
                    game_manager.gamegod_my_fighter_info[original_my_fighter_index] = 0;
                 }else if(death_flag == 0){
                    game_manager.gamegod_enemy_fighter_number = game_manager.gamegod_enemy_fighter_number - 1;
                    game_manager.gamegod_enemy_fighter_info[original_my_fighter_index] = 0;
                }
                death_flag = 1;
            }
        }
    }

    /// <summary>
    /// Reacts only while life is at least 0, and only to opposing fighters or the opposing boss,
    /// matched by tag.
    /// </summary>
    void OnCollisionEnter(Collision fighter_collision)
    {
        if(fighter_life >= 0){
            if((fighter_collision.gameObject.tag == "enemy_fighter" && my_platoon_identify == 1) || 
               (fighter_collision.gameObject.tag == "my_fighter" && my_platoon_identify == 2)    ||
               (fighter_collision.gameObject.tag == "enemy_boss" && my_platoon_identify == 1)    ||
               (fighter_collision.gameObject.tag == "my_boss" && my_platoon_identify == 2)       )
            {
                // Above 20 stamina a hit costs 20 stamina and up to 50 × strength/defense life,
                // otherwise up to 90 ×; e.g. equal levels without the enhance factor take up to 50
                // or 90.
                if(fighter_stamina > 20.0f){
                    fighter_stamina = fighter_stamina - 20.0f;
                    float temp_damage = Random.value * 50.0f * enemy_fighter_strength / fighter_defense;
                    fighter_life = fighter_life - temp_damage;
                }else{
                    float temp_damage = Random.value * 90.0f * enemy_fighter_strength / fighter_defense;
                    fighter_life = fighter_life - temp_damage;
                }

                // Starts the 5 s fight pose, ended by the walk_back trigger in Update, and calls
                // the platoon's On_fighter_sound.
                my_animator.SetTrigger("fight");
                fight_timer = 5;
                my_platoon_ctl.On_fighter_sound();

                // Only the player side matches enemy_boss here: knocked at 10 horizontally away
                // from g_enemy_boss, thrown up 0.5 to 8.5, and rolled by up to 3 s × 530 degrees,
                // shrinking to zero.
                if(fighter_collision.gameObject.tag == "enemy_boss"){
                    Debug.Log("****** Boss Flash Hit ******");
                    Vector3 temp;
                    Vector3 temp_v = new Vector3(this.transform.position.x - g_enemy_boss.transform.position.x, 0, this.transform.position.z - g_enemy_boss.transform.position.z);
                	temp = temp_v.normalized;
                    GetComponent<Rigidbody>().velocity = temp * 10 + new Vector3(0 , Random.value * 8.0f + 0.5f, 0);
                    get_hit_rotation_timer = 3.0f * Random.value;
                    get_hit_rotation_speed = (Random.value - 0.5f) * 1060.0f;
                }

                // Same once-only bookkeeping as the blast path: count down by one, index entry
                // freed, death_flag set.
                if(fighter_life < 0){
                    if(my_platoon_identify == 1 && death_flag == 0){
                        Debug.Log("my fighter death enter id = " + original_my_fighter_index.ToString());
                        game_manager.gamegod_my_fighter_number = game_manager.gamegod_my_fighter_number - 1;
                        game_manager.gamegod_my_fighter_info[original_my_fighter_index] = 0;
                    }else if(death_flag == 0){
                        Debug.Log("enemy death enter fighter id = " + original_my_fighter_index.ToString());
                        game_manager.gamegod_enemy_fighter_number = game_manager.gamegod_enemy_fighter_number - 1;
                        game_manager.gamegod_enemy_fighter_info[original_my_fighter_index] = 0;
                    }
                    death_flag = 1;
                }
            }
        }
    }
}
