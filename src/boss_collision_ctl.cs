/*
 * Applies damage to a boss whose life lives on its platoon's platoon_ctl, which this component
 * reads every frame and writes back after each hit. Damage comes from nearness to the shared
 * damage_object, armed once per appearance, and from collisions with the opposing side, scaled by
 * a defence factor. Life below zero sets die_flag, clears the tag, plays the die animation and
 * destroys the object ten seconds later, except for the enemy boss on stage 9, which this script
 * never kills.
 */
using UnityEngine;


public class boss_collision_ctl : MonoBehaviour
{


    
    public int platoon_identify;
    public GameObject g_parent_boss;
    public GameObject g_damage_object;
    public platoon_ctl my_platoon_ctl;
    public float my_boss_life;

    public int building_collision;
    public int get_goal_flag;

    Animator my_animator;

    float fight_time;

    float die_time;



    float user_defence;
    float ai_defence;

    float defence_factor;

    int die_flag;


    int meteo_damage_enable;
    float meteo_damage_time;
    Vector3 damage_position;
    Vector3 temp_position;




    // Use this for initialization
    void Start()
    {


        // The tag picks the side: my_boss is platoon 1, with defence from rings and the enhance
        // multiplier; anything else is platoon 2, with defence from the stage's boss type. A
        // defence of 200 gives defence_factor 0.5, halving collision damage.
        if (this.tag == "my_boss")
        {
            platoon_identify = 1;
            g_parent_boss = GameObject.Find("platoon1");

            user_defence = 100.0f * game_manager.gamegod_my_ring_leader * game_manager.gamegod_ads_nextstage_enhance;
            defence_factor = 100.0f / user_defence;

        }
        else
        {
            platoon_identify = 2;
            g_parent_boss = GameObject.Find("platoon2");
            ai_defence = 200.0f * game_manager.gamegod_enemy_boss_type[game_manager.gamegod_current_stage];
            defence_factor = 100.0f / ai_defence;
        }

        g_damage_object = GameObject.Find("damage_object");

        my_platoon_ctl = g_parent_boss.GetComponent<platoon_ctl>();
        my_boss_life = my_platoon_ctl.boss_life;
        



        my_animator = GetComponent<Animator>();

        die_flag = 0;
        building_collision = 0;
        get_goal_flag = 0;

    }

    // Update is called once per frame
    void Update()
    {

        // platoon_ctl.boss_life is the shared value, so the local copy is refreshed before any
        // check here.
        my_boss_life = my_platoon_ctl.boss_life;



        // A collision sets fight_time to 2 seconds; when it runs out on a living boss, the
        // walk_back trigger fires once.
        if (fight_time > 0.0f)
        {
            fight_time -= Time.deltaTime;

            if (fight_time < 0.0f && die_flag == 0)
            {
                my_animator.SetTrigger("walk_back");

                fight_time = 0.0f;
            }

        }


        if (die_flag == 1)
        {
            die_time += Time.deltaTime;

            if (die_time > 10.0f)
            {

                Destroy(this.gameObject);
            }

        }

        //FireBall damage check
        float distance;
        float damage_object_scale_x;

        distance = Vector3.Distance(this.transform.position, g_damage_object.transform.position);
        damage_object_scale_x = g_damage_object.transform.localScale.x;




        // meteo_damage_enable starts at 0 and returns to 1 only while the damage object is 100 or
        // more units away, so each visit of the object hits a boss at most once.
        if (
            distance < 3.0f * damage_object_scale_x &&
            meteo_damage_enable == 1 && die_flag == 0
            )
        {

            damage_position = g_damage_object.transform.position;
            temp_position = this.transform.position;

            meteo_damage_enable = 0;
            meteo_damage_time = 0.0f;

            meteo_damage_time += Time.deltaTime;

            my_animator.SetTrigger("get_hit_boss");


                    // (temp_position - damage_position) has length distance, so the knockback
                    // speed away from the blast is 6 times the object's x scale, plus a random
                    // upward push of 0 to 3.
                    this.GetComponent<Rigidbody>().velocity = (temp_position - damage_position) * 6.0f * damage_object_scale_x / distance
                                                                +
                                                                new Vector3(0.0f, Random.value * 3.0f, 0.0f);



            Debug.Log("before meteo damage boss life = " + my_boss_life.ToString("F1"));
            
            // Beyond 2 units the damage falls off with distance, for example up to 400 at 2.5
            // units; within 2 units it is a flat 300 to 700.
            if (distance > 2.0f)
            {
                my_boss_life -= Random.value * 1000.0f / distance;
                my_platoon_ctl.boss_life = my_boss_life;
            }
            else
            {
                my_boss_life = my_boss_life - 300.0f - 400.0f * Random.value;
                my_platoon_ctl.boss_life = my_boss_life;
            }

            Debug.Log(" boss meteo damage = " + my_boss_life.ToString("F1"));
            

            if (my_platoon_ctl.boss_life < 0.0f && die_flag == 0)
            {
                if ((game_manager.gamegod_current_stage != 9) || (platoon_identify == 1))
                {
                    Debug.Log("**** Boss Die and goto die state ***");

                    die_flag = 1;

                    this.tag = "Untagged";

                    my_animator.SetTrigger("die");
                }
            }

            // On stage 9 the enemy boss is not put into the die state; this branch only logs.
            if (my_platoon_ctl.boss_life < 0.0f && die_flag == 0 && 
                game_manager.gamegod_current_stage == 9 && platoon_identify == 2)
            {
                Debug.Log("*** Last Stage BOSS Died and Final Big BOSS coming!! ***");

                die_flag = 0;

            }





        }
        else if (distance >= 100.0f && die_flag == 0)
        {
            meteo_damage_enable = 1;
        }

        
        // A boss below y 0 is lifted to 2 units above the terrain height sampled one unit behind
        // it; adding 250 to x and z before dividing by the terrain size gives the normalized
        // coordinates that GetInterpolatedHeight takes.
        if (this.transform.position.y < 0.0f)
        {
            Debug.Log("Boss Died by Terrain Problem");
            
            
            float boss_pos_y;
            boss_pos_y = Terrain.activeTerrain.terrainData.GetInterpolatedHeight((transform.position.x - transform.forward.x + 250.0f) / Terrain.activeTerrain.terrainData.size.x, (transform.position.z - transform.forward.z + 250.0f) / Terrain.activeTerrain.terrainData.size.z);

            this.transform.position = new Vector3(this.transform.position.x, boss_pos_y + 2.0f, this.transform.position.z);
        }



        // Checked every frame, so a life drop written by any other user of boss_life also starts
        // the death.
        if (my_platoon_ctl.boss_life < 0.0f && die_flag == 0)
        {
            if ((game_manager.gamegod_current_stage != 9) || (platoon_identify == 1))
            {

                die_flag = 1;

                this.tag = "Untagged";

                my_animator.SetTrigger("die");
            }
        }

        // Keeps firing the die trigger until the animator reaches Base Layer.die.
        if (die_flag == 1)
        {
            if (!my_animator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.die"))
            {
                my_animator.SetTrigger("die");
            }
        }

    }

    void OnCollisionEnter(Collision boss_collision)
    {
        // Only contact with the opposing side deals damage: up to 90 times defence_factor per
        // contact, which also restarts the 2-second fight timer.
        if (


            ((boss_collision.gameObject.tag == "enemy_fighter") && (platoon_identify == 1)) ||
            ((boss_collision.gameObject.tag == "my_fighter") && (platoon_identify == 2)) ||
            ((boss_collision.gameObject.tag == "enemy_boss") && (platoon_identify == 1)) ||
            ((boss_collision.gameObject.tag == "my_boss") && (platoon_identify == 2))
            )
        {
            my_platoon_ctl.boss_life -= Random.value * 90.0f * defence_factor;
            my_boss_life = my_platoon_ctl.boss_life;
            my_platoon_ctl.On_fighter_sound();

            fight_time = 2.0f;



            if (die_flag == 0)
            {
                my_animator.SetTrigger("attack");
            }


            //boss_hit == 1
            if (boss_collision.gameObject.tag == "enemy_boss")
            {
                my_platoon_ctl.get_boss_hit_damage = Random.value * 3.0f + 0.0f;
                Debug.Log("****** Boss Flash Hit to my Boss ******");
            }

            if (my_platoon_ctl.boss_life < 0.0f && die_flag == 0)
            {
                if ((game_manager.gamegod_current_stage != 9) || (platoon_identify == 1))
                {
                    die_flag = 1;

                    // Clearing the tag takes the dead boss out of the my_boss and enemy_boss tag
                    // checks.
                    this.tag = "Untagged";

                    my_animator.SetTrigger("die");
                }
            }
        }
        else if (
            boss_collision.gameObject.tag == "building"
            )
        {
            Debug.Log("Collision with Gate");

            // building_collision and get_goal_flag are only set to 1 here; goal contact counts
            // only for platoon 1.
            building_collision = 1;

        }
        else if ((boss_collision.gameObject.tag == "goal") &&
            (platoon_identify == 1))
        {
            get_goal_flag = 1;
            Debug.Log("Collision with Goal");
        }
    }

   
}
