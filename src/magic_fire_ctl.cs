/*
 * Runs the ring attack launcher for either side, chosen by tag: on the my_boss object it is the
 * player's gun, and anywhere else it is the CPU's. For the player, Start takes level, cooldown,
 * range and ability cost from gamegod_my_ring_attack. UI buttons call the public On_ and Off_
 * methods, which only set flags, and Update acts on those flags by firing, changing launch speed
 * and blinking a circle where the shot should land. For the CPU, Update fires on a timer with a
 * speed taken from the distance to platoon1. Each shot spawns prefab_magic_effect scaled by level
 * and sets its FX_Mover speed.
 */
using UnityEngine;
using UnityEngine.UI;


public class magic_fire_ctl : MonoBehaviour {
	
	public GameObject prefab_magic_effect;
	
	public GameObject g_enemy_boss; 
	public GameObject g_my_boss;
	public GameObject g_meteo_target;
	
	
	public platoon_ctl enemy_platoon_ctl;
	public platoon_ctl my_platoon_ctl;
	
	public float my_meteo_level;
	public float enemy_meteo_level;
	
	public float all_time;
	
	public float my_metro_range;
	
	/// <summary>
	/// Set by On_magic_fire and consumed by the next Update.
	/// </summary>
	int magic_fire;
	int magic_enable;
	/// <summary>
	/// 1 for the player's launcher and 2 for the CPU's; selects which half of Update runs.
	/// </summary>
	int boss_identify;
	
	int meteo_speed_up;
	int meteo_speed_down;
	
	/// <summary>
	/// Becomes 1 once the cooldown has run and the platoon has enough ability. On_magic_fire
	/// ignores presses while it is 0.
	/// </summary>
	int fire_enable;
	
	float original_speed;
	float meteo_speed;
	
	float meteo_speed_change_ratio;
	
	float target_display_timer;
	
	/// <summary>
	/// Top launch speed, from range = speed² × 0.09. It stays 0 when no ring attack is equipped and
	/// on the CPU side.
	/// </summary>
	float my_meteo_speed_max;
	
	float attack_ability_comsume;
		
	public float fire_interval;
	public float fire_timer;
	
	public Text ui_text_meteo_speed;
	public Text ui_text_fire_waittime;
	public Image ui_image_fire_cover;
	
	AudioSource sound_fire;
	
	public Button ui_button_gun_far;
	public Button ui_button_gun_near;
	public Button ui_button_gun_fire;
	
	
	void Start () {
		
		///////////////////////////// マイボス（プレイヤー）の初期化 //////////////////////
		
		if ( this.tag == "my_boss" )
		{
			
			boss_identify = 1;
			
			g_enemy_boss = GameObject.Find("platoon2");
			g_my_boss =    GameObject.Find("platoon1");
			g_meteo_target = GameObject.Find("meteo_target_circle");
			
			enemy_platoon_ctl = g_enemy_boss.GetComponent<platoon_ctl>();
			my_platoon_ctl = g_my_boss.GetComponent<platoon_ctl>();
			
			ui_image_fire_cover = GameObject.Find("Image_fire_cover").GetComponent<Image>();
			ui_text_fire_waittime = GameObject.Find("Text_fire_waittime").GetComponent<Text>();
			
			my_meteo_level = 0;
			
			enemy_meteo_level = enemy_platoon_ctl.meteo_level;
			
			fire_interval = 10f;
			
			fire_enable = 0;
			
			my_metro_range = 100f;
			
			ui_button_gun_far = GameObject.Find("Button_gun_far").GetComponent<Button>();
			ui_button_gun_near = GameObject.Find("Button_gun_near").GetComponent<Button>();
			ui_button_gun_fire = GameObject.Find("Button_gun_fire").GetComponent<Button>();
			
			
			// Ring attack 0 means no gun: the buttons and cooldown display are hidden and
			// my_meteo_level stays 0, so Update never fires. Levels 1 to 5 raise the scale,
			// shorten the cooldown and lengthen the range, at a higher ability cost.
			if (game_manager.gamegod_my_ring_attack == 0)
			{
				ui_button_gun_far.gameObject.SetActive(false);
				ui_button_gun_near.gameObject.SetActive(false);
				ui_button_gun_fire.gameObject.SetActive(false);
				
				ui_image_fire_cover.enabled = false;
				ui_text_fire_waittime.enabled = false;
			}
			
			else if (game_manager.gamegod_my_ring_attack == 1)
			{
				my_meteo_level = 1;
				fire_interval = 20f;
				my_metro_range = 30f;
				
				// Inverts landing_range = speed² × 0.09 from Update, so the top speed lands
				// exactly at the range. For a range of 30, sqrt(30 / 0.09) ≈ 18.26.
				my_meteo_speed_max = Mathf.Sqrt(my_metro_range / 0.09f);
				
				attack_ability_comsume = 100f;
			}
			
			else if (game_manager.gamegod_my_ring_attack == 2)
			{
				my_meteo_level = 1;
				fire_interval = 15f;
				my_metro_range = 50f;
				
				my_meteo_speed_max = Mathf.Sqrt(my_metro_range / 0.09f);
				
				attack_ability_comsume = 120f;
			}
			
			else if (game_manager.gamegod_my_ring_attack == 3)
			{
				my_meteo_level = 2;
				fire_interval = 10f;
				my_metro_range = 100f;
				
				my_meteo_speed_max = Mathf.Sqrt(my_metro_range / 0.09f);
				
				attack_ability_comsume = 140f;
			}
			
			else if (game_manager.gamegod_my_ring_attack == 4)
			{
				my_meteo_level = 2;
				fire_interval = 7f;
				my_metro_range = 180f;
				
				my_meteo_speed_max = Mathf.Sqrt(my_metro_range / 0.09f);
				
				attack_ability_comsume = 170f;
			}
			
			else if (game_manager.gamegod_my_ring_attack == 5)
			{
				my_meteo_level = 3;
				fire_interval = 5f;
				my_metro_range = 250f;
				
				my_meteo_speed_max = Mathf.Sqrt(my_metro_range / 0.09f);
				
				attack_ability_comsume = 200f;
			}
			
			// Parks the landing circle far below the scene until a button is pressed.
			g_meteo_target.transform.position = new Vector3( 0 , -10000.0f , 0);
			
		}
		
		///////////////////////////// 敵ボス（CPU）の初期化 /////////////////////////
		
		else
		{
			
			boss_identify = 2;
			
			g_my_boss =    GameObject.Find("platoon1");
			g_enemy_boss = GameObject.Find("platoon2");
			
			enemy_platoon_ctl = g_enemy_boss.GetComponent<platoon_ctl>();
			my_platoon_ctl  = g_my_boss.GetComponent<platoon_ctl>();
			
			enemy_meteo_level = enemy_platoon_ctl.meteo_level;
			my_meteo_level = my_platoon_ctl.meteo_level;
			
			// The CPU's cooldown comes from game_manager, set per stage.
			fire_interval = game_manager.gamegod_enemy_meteo_waittime[ game_manager.gamegod_current_stage ];
		}
		
		
		all_time = 0;
		
		magic_fire = 0;
		
		magic_enable = 1;
		
		original_speed = 20.00f;
		
		// Starting speed is 20 unless the top speed is lower. With range 30 it starts at 18.26;
		// with range 100 (top 33.33) it starts at 20; where the top is 0 it starts at 0.
		meteo_speed = Mathf.Min(original_speed, my_meteo_speed_max);
		
		meteo_speed_change_ratio = 2.00f;
		
		fire_timer = 0f;
		fire_enable = 0;
		
		AudioSource[] sources = GetComponents<AudioSource>();
		
		// This object needs at least one AudioSource; the first one's clip is the firing sound.
		sound_fire = sources[0];
		
		target_display_timer = 0f;
	}
	
	
	void Update () {
		
		all_time = all_time + Time.deltaTime;
		
		// Refreshed every frame so the CPU's shot scale follows its platoon's current meteo_level.
		enemy_meteo_level = enemy_platoon_ctl.meteo_level;
		
		
		// Handles a pending player shot: the cooldown restarts, the button cover returns and the
		// ability cost is taken from the player's platoon.
		if ( magic_fire == 1 && my_meteo_level != 0)
		{
			fire_timer = 0f;
			
			fire_enable = 0;
			
			ui_image_fire_cover.enabled = true;
			
			ui_text_fire_waittime.enabled = true;
			
			my_platoon_ctl.boss_ability = my_platoon_ctl.boss_ability - attack_ability_comsume;
			
			magic_fire = 0;
			
			// The shot starts one unit in front of this launcher and is aimed along its current
			// rotation.
			GameObject magic_effect = (GameObject)Instantiate ( prefab_magic_effect , transform.position + transform.forward * 1f , transform.rotation );
			
			magic_effect.transform.localScale = new Vector3( my_meteo_level , my_meteo_level , my_meteo_level );
			
			magic_effect.GetComponent<TalvoLor.FX_Mover>().Speed = meteo_speed;
			
			sound_fire.PlayOneShot(sound_fire.clip);
			
		}
		
		// Held buttons change speed by 2 per second, clamped to the range from 3 to the top speed.
		// Holding both buttons adds and subtracts the same amount, so the speed stays put.
		if ( meteo_speed_up == 1)
		{
			meteo_speed = meteo_speed + Time.deltaTime * meteo_speed_change_ratio;
			target_display_timer = 1f;
			
			if ( meteo_speed > my_meteo_speed_max )
				meteo_speed = my_meteo_speed_max;
		}
		
		if ( meteo_speed_down == 1)
		{
			meteo_speed = meteo_speed - Time.deltaTime * meteo_speed_change_ratio;
			target_display_timer = 1f;
			if ( meteo_speed < 3f )
				meteo_speed = 3f;
		}
			
		
		
		//////////////// プレイヤーボス専用 //////////////////////
		if ( boss_identify == 1 )
		{
			
			// The timer stops growing once it passes the interval, so the countdown text stops
			// within one frame's time of 0.
			if ( fire_timer <= fire_interval )
				fire_timer = fire_timer + Time.deltaTime;
					
			ui_text_fire_waittime.text = ( fire_interval - fire_timer ).ToString("F0") ;
			
			// If ability is not above the cost when the cooldown ends, the gun stays covered until
			// it is.
			if ( fire_timer > fire_interval && fire_enable == 0 && my_platoon_ctl.boss_ability > attack_ability_comsume )
			{
				fire_enable = 1;
				
				ui_image_fire_cover.enabled = false;
				
				ui_text_fire_waittime.enabled = false;
			}
			
			float my_meteo_speed; 
			
			float distance1 = Vector3.Distance( transform.position , g_enemy_boss.transform.position);
			
			// This speed would reach the enemy under the same square law with a factor of 0.11; it
			// is only shown in the text. For a distance of 110 it is sqrt(1000) ≈ 31.6.
			my_meteo_speed = Mathf.Sqrt(  distance1 / 0.11f  );
				
			// Start does not look up ui_text_meteo_speed, so it must be assigned in the Inspector
			// for the player's launcher.
			ui_text_meteo_speed.text = "Gun Speed = " + meteo_speed.ToString("F1") + "  Enemy Distance = " + distance1.ToString("F1") + "cd= " + my_meteo_speed.ToString("F1");
			
			// The circle shows for one second after any button event.
			if ( target_display_timer > 0f )
			{
				target_display_timer = target_display_timer - Time.deltaTime;
				if ( target_display_timer < 0 ) 
					target_display_timer = 0;
			
				float landing_range;
				float temp_target_position_x, temp_target_position_z;
				
				// For example, a speed of 20 gives 20 × 20 × 0.09 = 36 units ahead.
				landing_range = meteo_speed * meteo_speed * 0.09f;
				
				// Projects the landing point along the boss's heading; 0.01745 converts degrees to
				// radians. At speed 20, a yaw of 90 puts the point 36 units along +x.
				temp_target_position_x = g_my_boss.transform.position.x + landing_range * Mathf.Sin(g_my_boss.transform.eulerAngles.y * 0.01745f);
				temp_target_position_z = g_my_boss.transform.position.z + landing_range * Mathf.Cos(g_my_boss.transform.eulerAngles.y * 0.01745f);
				
				g_meteo_target.transform.position = new Vector3(temp_target_position_x, transform.position.y , temp_target_position_z);
				
				
				g_meteo_target.transform.Rotate(new Vector3(0.0f, Time.deltaTime * 360f, 0.0f));
				
				// sin > -0.3 holds for about 60% of each cycle of about 0.16 s, which makes the
				// circle blink fast.
				float blink_wave = Mathf.Sin( all_time * 38.243f);
				
				if ( blink_wave > -0.3f)
				{
					g_meteo_target.transform.position = new Vector3(temp_target_position_x, transform.position.y , temp_target_position_z);
				}
				else
				{
					g_meteo_target.transform.position = new Vector3(0.0f , -10000.0f, 0.0f);
					
				}
				
				// The circle grows with range: at 36 units the scale is 41 / 50 = 0.82.
				float temp_scale = (5f + landing_range) / 50f;
				
				g_meteo_target.transform.localScale = new Vector3(  temp_scale , temp_scale , temp_scale   );
				
			}
			else
			{
				g_meteo_target.transform.position = new Vector3(0.0f , -10000.0f, 0.0f);
			}
			
		}
		
		
		//////////////// 対戦相手のCPUボス専用 //////////////////////
		
		if ( boss_identify == 2 && enemy_meteo_level != 0 )
		{	
			fire_timer = fire_timer + Time.deltaTime;
			
			if ( fire_timer > fire_interval && enemy_platoon_ctl.enemy_shot_ready == 2 && my_platoon_ctl.boss_life > 0)
			{
				fire_timer = 0f;
				
				// Adds up to ±0.5° of pitch and ±4° of yaw on top of the base pitch of 315°.
				float random_base_angle_x = ( Random.value - 0.5f ) * 1f;
				float random_base_angle_y = ( Random.value - 0.5f ) * 8f;
				
				transform.localEulerAngles = new Vector3(   315f + random_base_angle_x , random_base_angle_y , 0);
				
				GameObject magic_effect = (GameObject)Instantiate ( prefab_magic_effect , transform.position + transform.forward * 1f , transform.rotation );
				
				magic_effect.transform.localScale = new Vector3( enemy_meteo_level , enemy_meteo_level , enemy_meteo_level );
				
				float distance1 = Vector3.Distance(transform.position , g_my_boss.transform.position);
				
				// Inverts the square law with a factor of 0.113 to match the player's distance:
				// 113 units gives sqrt(1000) ≈ 31.6.
				float my_meteo_speed = Mathf.Sqrt(  distance1 / 0.113f  );
				
				magic_effect.GetComponent<TalvoLor.FX_Mover>().Speed = my_meteo_speed;
				
				sound_fire.PlayOneShot(sound_fire.clip);
				
				// Restores the base aim so the jitter never builds up from shot to shot.
				transform.localEulerAngles = new Vector3(315f , 0 , 0);
			}
			
			
		}
	}
	
	/// <summary>
	/// Only sets a flag, which Update acts on in the next frame. A press during cooldown clears any
	/// pending shot.
	/// </summary>
	public void On_magic_fire()
	{
		if (fire_enable == 1)
		{
			magic_fire = 1;
			target_display_timer = 1f;
		}
		else
		{
			magic_fire = 0;
		}
		
	}
	
	/// <summary>
	/// The On_ and Off_ pairs keep a flag set while a button is held. Each of them also shows the
	/// landing circle for one second.
	/// </summary>
	public void On_meteo_speed_up()
	{
		meteo_speed_up = 1;
		target_display_timer = 1f;
	}
	
	public void Off_meteo_speed_up()
	{
		meteo_speed_up = 0;
		target_display_timer = 1f;
	}
	
	public void On_meteo_speed_down()
	{
		meteo_speed_down = 1;
		target_display_timer = 1f;
	}
	
	public void Off_meteo_speed_down()
	{
		meteo_speed_down = 0;
		target_display_timer = 1f;
	}
	


}
