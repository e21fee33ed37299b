/*
 * Drives the main camera and the scene fog every frame. Start chooses a fog distance and colour
 * for the current stage, with random overrides, resets the view state and caches g_target's
 * platoon_ctl, so it must run before Update. Update eases the fog open over time, then places the
 * camera in one of several modes. These are an intro blend into an orbit around g_target steered
 * by the Horizontal2/Vertical2 axes, an orbit around g_enemy_target or g_watched_object, or a
 * drifting shot of the stage's kyoshin generation point. On_EnemyView and Off_EnemyView switch the
 * enemy orbit on and off.
 */
using UnityEngine;

public class mycamera_ctl : MonoBehaviour
{
	float all_time;

	float radius;
	float height;
	float angle_speed;

	float default_fov;
	float zoom_fov;

	Vector3 camera_target_position;

	public GameObject g_target;
	public GameObject  g_enemy_target;
	public GameObject g_kyoshin;
	public GameObject g_watched_object;

	float kyoshin_camera_x;
	float kyoshin_camera_height;
	float kyoshin_camera_z;

	platoon_ctl my_target_platoon_ctl;

	public int enemy_view_enable;
	float angle_offset;

	public int kyoshin_watch;
	float kyoshin_exist_timer;

	public int first_kyoshin;

	Vector3 normal_camera_target;
	Vector3 normal_camera_position;

	float start_view_ratio;

	float start_view_timer;
	float start_view_time_set;
	int start_view_mode;

	public int watched_view_enable;

	float current_sub_view_position;
	float current_sub_view_angle;

	float fog_end_distance;
	float fog_initial_end_distance;

	float fog_clear_time;


	void Start()
	{

		RenderSettings.fog = true;
		RenderSettings.fogMode = FogMode.Linear;
		RenderSettings.fogColor = Color.gray;

		// fog_clear_time is the time over which Update widens short fog toward 1000 units.
		fog_initial_end_distance = game_manager.gamegod_fog_distance[game_manager.gamegod_current_stage];
		fog_clear_time = game_manager.gamegod_enemy_kyoshin_time[game_manager.gamegod_current_stage];
		fog_end_distance = fog_initial_end_distance;

		// The two 10% rolls are independent; when both hit, the second assignment wins and the fog
		// ends at 10000.
		if(Random.value < 0.1f)
		{

			fog_end_distance = 100f;
			fog_initial_end_distance = 100f;

		}


		if(Random.value < 0.1f)
		{

			fog_end_distance = 10000f;
			fog_initial_end_distance = 10000f;
		
		}



		// Only fog ending at or below 1000 gets a tinted colour and is widened in Update; farther
		// fog stays gray and fixed. For example, r_val 0.85 fails the 0.9 test and passes 0.8,
		// giving green.
		if(fog_end_distance <= 1000f)
		{

			float r_val;

			r_val = Random.value;

			if(r_val > 0.9f)
			{

				RenderSettings.fogColor = new Color(0.5f,0.2f,0.2f);

			}else
			if(r_val > 0.8f)
			{

				RenderSettings.fogColor = new Color(0.2f,0.4f,0.2f);

			}else
			if(r_val > 0.7f)
			{

				RenderSettings.fogColor = new Color(0.1f,0.2f,0.3f);

			}else
			if(r_val > 0.6f)
			{

				RenderSettings.fogColor = new Color(0.1f,0.1f,0.1f);

			}else{

				RenderSettings.fogColor = new Color(0.2f,0.2f,0.2f);
			
			}


		}else{
		
			RenderSettings.fogColor = Color.gray;
		
		}



		RenderSettings.fogEndDistance = fog_end_distance;

		
		all_time = 0f;
		radius = 50f;
		height = 20f;
		angle_speed = 1f/9f;
		
		enemy_view_enable = 0;

		default_fov = 60f;


		zoom_fov = 20f;

		angle_offset = 0f;

		kyoshin_watch = 0;

		first_kyoshin = 1;

		watched_view_enable = 0;

		current_sub_view_angle = 0f;
		current_sub_view_position = 0f;

		start_view_mode = 1;

		start_view_ratio = 0f;

		start_view_timer = 0f;
		// The intro blend from the stage's start pose lasts 3 seconds.
		start_view_time_set = 3f;

		my_target_platoon_ctl = g_target.GetComponent<platoon_ctl> ();


	}
	
	void Update()
	{

		all_time += Time.deltaTime;

		if(start_view_mode == 1)
		{

			start_view_timer += Time.deltaTime;
			// Cosine ease-in-out from 0 to 1: at 1.5 s of 3 s, 0.5 - 0.5*cos(pi/2) gives 0.5. The
			// ratio is pinned to 1 at the end because the cosine would start falling back after
			// pi.
			start_view_ratio = 0.5f - 0.5f * Mathf.Cos(3.14159f * start_view_timer / start_view_time_set);

			if(start_view_timer >= start_view_time_set)
			{

				start_view_mode = 0;
				start_view_ratio = 1f;
			}


		}





		float horizontal_arrow = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxisRaw ("Horizontal2");
		float vertical_arrow = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxisRaw ("Vertical2");

		if(fog_end_distance <= 1000f)
		{
			
			float er;
			
			// er is (t/T) cubed, so the fog opens slowly and then faster. With an initial 100, T =
			// 60 and t = 30, er is 0.125 and the end distance is 212.5. Once the value passes
			// 1000, the guard above stops further updates.
			er = all_time/fog_clear_time * (all_time/fog_clear_time) * (all_time/fog_clear_time);
			
			fog_end_distance = fog_initial_end_distance + (1000f - fog_initial_end_distance)*er;
			
		}

		RenderSettings.fogEndDistance = fog_end_distance;


		Vector3 watched_object_position = g_watched_object.transform.position;

		// A watched object above y = 0 switches the non-kyoshin branch to the watched or enemy
		// orbit.
		if(watched_object_position.y > 0f)
		{

			watched_view_enable = 1;

		}else{
		
			watched_view_enable = 0;
		
		}


		// kyoshin_watch is only ever set to 1 here, so once the platoon reports kyoshin time the
		// kyoshin shot holds until other code clears the public field.
		if(my_target_platoon_ctl.kyoshin_time > 0f)
		{

			kyoshin_watch = 1;
		}



		if(kyoshin_watch == 0)
		{

			if(enemy_view_enable == 0 && watched_view_enable == 0)
			{
				
				float target_rotation_degree;
				
				target_rotation_degree = g_target.transform.eulerAngles.y;
				
				
				float sampleheight;
				
				// Shifts world x and z by 250 and divides by the terrain size to get the
				// normalized coordinates that GetInterpolatedHeight expects.
				sampleheight = Terrain.activeTerrain.terrainData.GetInterpolatedHeight ((g_target.transform.position.x+250f)/Terrain.activeTerrain.terrainData.size.x,(g_target.transform.position.z+250f)/Terrain.activeTerrain.terrainData.size.z);
				
				// cos(0) is 1, so the camera sits 12 units above the sampled terrain height.
				height = 5f * Mathf.Cos(0f * angle_speed) + 7f + sampleheight;
				
				// The orbit radius breathes slowly between 16 and 32.
				radius = 8f * Mathf.Cos(all_time * 0.23f) + 24f;
				
				
				if(vertical_arrow < -0.1f)
				{
					
					// Pulling the axis down raises the camera and pulls it back: at -1 the factor
					// is -0.9, adding 9 to height and 36 to radius.
					height -= 10f*(0.1f + vertical_arrow);
					radius -= 40f*(0.1f + vertical_arrow);
					
					
				}
				
				
				float zoom_ratio = 0f;
				
				
				if(vertical_arrow > 0.1f)
				{
					
					
					
					// Pushing up zooms in. At 1 the radius drops by 27, the aim point moves 315
					// units ahead along the target's forward, and the field of view falls to about
					// 20; at 0.1 it is about 60.
					radius -= 30f*(vertical_arrow - 0.1f);
					
					zoom_ratio = 350f * (vertical_arrow - 0.1f);
					
					
					
					Camera.main.fieldOfView = -44.444f * vertical_arrow + 64.4444f;
					
				}else{
					
					
					
					Camera.main.fieldOfView = default_fov;
					
					
				}
				
				
				
				float camera_angle;
				
				// The horizontal axis swings the camera up to ±pi radians around the target, added
				// to the target's yaw converted from degrees to radians.
				camera_angle = horizontal_arrow * 3.1415f + target_rotation_degree*0.01745f;
				
				if(start_view_mode == 0)
				{
					
					// The stage branches differ in the share of the camera height added to the
					// look point (0.5, 0.2 on stage 6, 0.8 from stage 9 up). Stage 6 also adds
					// sampleheight a second time to the position.
					if(game_manager.gamegod_current_stage < 9 && game_manager.gamegod_current_stage != 6)
					{
						
						transform.position = g_target.transform.position + new Vector3(radius*Mathf.Sin(-camera_angle),height,-radius*Mathf.Cos(-camera_angle));
						
						transform.LookAt(g_target.transform.position + g_target.transform.forward * zoom_ratio + new Vector3(0,transform.position.y*0.5f,0));
						
					}else
						if(game_manager.gamegod_current_stage == 6)
						{
							
							transform.position = g_target.transform.position + new Vector3(radius*Mathf.Sin(-camera_angle),height + sampleheight,-radius*Mathf.Cos(-camera_angle));
							
							transform.LookAt(g_target.transform.position + g_target.transform.forward * zoom_ratio + new Vector3(0,transform.position.y*0.2f,0));
							
						}else
						{
							
							transform.position = g_target.transform.position + new Vector3(radius*Mathf.Sin(-camera_angle),height,-radius*Mathf.Cos(-camera_angle));
							
							transform.LookAt(g_target.transform.position + g_target.transform.forward * zoom_ratio + new Vector3(0,transform.position.y*0.8f,0));
							
						}
					
					
				}else{
					
					
					if(game_manager.gamegod_current_stage < 9 && game_manager.gamegod_current_stage != 6)
					{
						
						normal_camera_position = g_target.transform.position + new Vector3(radius*Mathf.Sin(-camera_angle),height,-radius*Mathf.Cos(-camera_angle));
						// The look height reads transform.position.y, which during the intro is
						// the previous frame's blended camera position.
						normal_camera_target = g_target.transform.position + g_target.transform.forward * zoom_ratio + new Vector3(0,transform.position.y*0.5f,0);
						
					}else
						if(game_manager.gamegod_current_stage == 6)
						{
							
							normal_camera_position = g_target.transform.position + new Vector3(radius*Mathf.Sin(-camera_angle),height + sampleheight,-radius*Mathf.Cos(-camera_angle));
							normal_camera_target = g_target.transform.position + g_target.transform.forward * zoom_ratio + new Vector3(0,transform.position.y*0.2f,0);
							
						}else
						{
							
							normal_camera_position = g_target.transform.position + new Vector3(radius*Mathf.Sin(-camera_angle),height,-radius*Mathf.Cos(-camera_angle));
							normal_camera_target = g_target.transform.position + g_target.transform.forward * zoom_ratio + new Vector3(0,transform.position.y*0.8f,0);
							
						}
					
					// Blends position and look point from the stage's stored start pose to the
					// live orbit by the eased ratio.
					transform.position = Vector3.Lerp(game_manager.gamegod_camera_start_position[game_manager.gamegod_current_stage],normal_camera_position,start_view_ratio);
					
					transform.LookAt(Vector3.Lerp(game_manager.gamegod_camera_start_target[game_manager.gamegod_current_stage],normal_camera_target,start_view_ratio));
					
					
					
				}
				
				
				
				
				
				
			}else{
				
				Debug.Log("enemy view");
				
				float enemy_angle;
				// angle_offset, rerolled each time the enemy view is switched on, shifts the
				// phases so each enemy orbit starts differently.
				enemy_angle = all_time * 0.1f + angle_offset * 2.37f;
				
				float enemy_height;
				
				enemy_height = 15f + 5f * Mathf.Sin(all_time * 1.13f + angle_offset);
				
				radius = 30f + 10f * Mathf.Sin(all_time * 0.08f + angle_offset*3.23f);
				
				
				// When the watched object is above ground, it takes precedence over the enemy
				// target.
				if(watched_view_enable == 0)
				{
					
					
					transform.position = g_enemy_target.transform.position + new Vector3(radius * Mathf.Cos(enemy_angle),enemy_height,radius * Mathf.Sin(enemy_angle) );
					transform.LookAt(g_enemy_target.transform.position);
					
					
				}else
					if(game_manager.gamegod_end_scene_working == 0)
				{
					
					
					transform.position = g_watched_object.transform.position + new Vector3(0.5f * radius * Mathf.Cos(enemy_angle),enemy_height*2f,0.5f*radius* Mathf.Sin(enemy_angle) );
					transform.LookAt(g_watched_object.transform.position );
					
					
					
					
				}else{
					
					// While the end scene runs, the camera holds a fixed spot and only turns to
					// follow the watched object.
					transform.position = new Vector3(51f,100f,45f);
					transform.LookAt(g_watched_object.transform.position );
					
					
				}
				
				
				
				
				
			}
			
			
			
		}else{
			
			// Aims from the target toward the kyoshin generation point, then backs off 50 units to
			// get the x/z anchor for the drifting shot; y is forced to 90.
			if(first_kyoshin == 1)
			{
				
				transform.position = g_target.transform.position;
				transform.LookAt(game_manager.gamegod_kyoshin_generation[game_manager.gamegod_current_stage]);
				
				Vector3 start_kyoshin_camera;
				
				start_kyoshin_camera = transform.position - transform.forward * 50f;
				
				kyoshin_camera_height = 90f;
				
				if(game_manager.gamegod_first_lose_scene_working == 0)
				{
					
					
					
					Debug.Log("First Stage Lose Scene working = " + game_manager.gamegod_first_lose_scene_working);
					
					transform.position = new Vector3(start_kyoshin_camera.x,kyoshin_camera_height,start_kyoshin_camera.z);
					
				}else{
					
					Debug.Log("First Stage Lose Scene Drive");
					
					transform.position = new Vector3(143.5f + 3f*Mathf.Sin(all_time * 0.3f),90f + 3f*Mathf.Sin(all_time * 0.523f),-219f+2f*Mathf.Sin(all_time * 0.18f));
					
				}
				
				
				
				kyoshin_camera_x = start_kyoshin_camera.x;
				kyoshin_camera_z = start_kyoshin_camera.z;
				
				// Stage 10 uses a fixed anchor instead of the derived one.
				if(game_manager.gamegod_current_stage == 10)
				{
					
					kyoshin_camera_x = 51f;
					kyoshin_camera_z = 45f;
					kyoshin_camera_height = 90f;
					
				}
				
				
				
				
			}
			
			
			
			// This placement overwrites the position set above each frame. The camera drifts on
			// three unrelated sine periods around the anchor and looks at the midpoint between the
			// kyoshin generation point and the target.
			if(game_manager.gamegod_first_lose_scene_working == 0)
			{
				transform.position = new Vector3(kyoshin_camera_x + 15f*Mathf.Sin(all_time * 0.3f),kyoshin_camera_height + 15f*Mathf.Sin(all_time * 0.523f),kyoshin_camera_z+ 20f*Mathf.Sin(all_time * 0.18f));
				
				transform.LookAt((game_manager.gamegod_kyoshin_generation[game_manager.gamegod_current_stage] + g_target.transform.position)*0.5f);
				
			}else{
				
				// During the first-stage lose scene, the camera drifts around a fixed point and
				// stares at a fixed spot.
				transform.position = new Vector3(88.5f + 13f*Mathf.Sin(all_time * 0.3f),50f+23f*Mathf.Sin(all_time * 0.523f),-219f+12f*Mathf.Sin(all_time * 0.18f));
				
				transform.LookAt(new Vector3(212f,20f,-172f));
				
			}
			
			
			
			
			
			
			
		}
		
		
		
		



	}



	/// <summary>
	/// Turns on the enemy orbit and rolls a new phase offset between 0 and 10.
	/// </summary>
	public void On_EnemyView()
	{

		Debug.Log ("Button_Detect");

		enemy_view_enable = 1;

		angle_offset = Random.value * 10f;
	}


	/// <summary>
	/// Clears the flag; the next Update returns to the target orbit unless the watched object is
	/// above ground.
	/// </summary>
	public void Off_EnemyView()
	{

		Debug.Log ("Button Off Defetc");
		enemy_view_enable = 0;

	}

}
