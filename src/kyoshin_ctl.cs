/*
 * Drives a scripted beam strike on platoon1: after 14 seconds it fires five shots at set times.
 * Each shot spawns an explosion, draws the LineRenderer from this object to the impact for half a
 * second and moves the scene's damage_object there. fire_step_number makes the shots happen once
 * each and in order, and beam_timer, reset at each shot, times the beam. While
 * gamegod_first_lose_scene_working is 1, impacts use fixed points and add smoke; otherwise they
 * scatter around platoon1. The last shot hits platoon1 exactly and sets its boss_life to -100.
 */
using UnityEngine;


public class kyoshin_ctl : MonoBehaviour {
	
	public GameObject g_beam_source_object;
	public GameObject g_damage_object;
	public GameObject g_user_boss;
	public GameObject g_ai_boss;
	
	public GameObject prefab_exprosion;
	public GameObject prefab_nosound_exprosion;
	
	public GameObject prefab_ground_effect;
	public GameObject prefab_smoke;
	
	LineRenderer light_beam;
	
	int fire_number;
	/// <summary>
	/// Index of the next shot, from 0 to 5. Each timed window in Update fires only when this
	/// matches its number, then advances it.
	/// </summary>
	int fire_step_number;
	
	float all_time;
	float fire_time;
	/// <summary>
	/// Half-width of the random scatter: 2 * 15 * (Random.value - 0.5) gives an offset from -15 to
	/// 15.
	/// </summary>
	float fire_error_range;
	
	float temp_height;
	float temp_x;
	float temp_z;
	
	/// <summary>
	/// Seconds since the last shot; the beam is drawn only while this is under 0.5.
	/// </summary>
	float beam_timer;
	
	Vector3 random_position1;
	Vector3 random_position2;
	Vector3 random_position3;
	Vector3 random_position4;
	
	
	void Start () {

		all_time = 0f;
		
		beam_timer = 0f;
		// Delay before the first shot. The later shots come 1.2, 1.9, 3.3 and 4 seconds after it,
		// and the beam stays collapsed after 5.
		fire_time = 14f;
		fire_error_range = 15f;
				
		light_beam = GetComponent<LineRenderer>();
		
		// This opening target lies within 15 units of the world origin, not around platoon1. It
		// only sets the direction of the silent explosion below.
		temp_x = 2f * fire_error_range * (Random.value-0.5f);
		temp_z = 2f * fire_error_range * (Random.value-0.5f);
		
		// Terrain heights are sampled with coordinates from 0 to 1, hence the +250 shift and the
		// division by terrain size. The same pattern recurs for every shot.
		temp_height = Terrain.activeTerrain.terrainData.GetInterpolatedHeight( (temp_x + 250) / Terrain.activeTerrain.terrainData.size.x, (temp_z + 250) / Terrain.activeTerrain.terrainData.size.z );
		
		random_position1 = new Vector3(temp_x , temp_height , temp_z  );
		
		fire_step_number = 0;
		
		// Both objects are looked up by name. The scene must contain damage_object and platoon1,
		// or the first shot throws a NullReferenceException.
		g_damage_object = GameObject.Find("damage_object");
		
		g_user_boss = GameObject.Find("platoon1");

		
		// The silent effect appears 10 units below this object. LookRotation of a vector whose y
		// is 10000000 points almost straight up, and every explosion here uses that rotation.
		Instantiate(prefab_nosound_exprosion, transform.position - new Vector3(0 , 10 , 0) , Quaternion.LookRotation(new Vector3(random_position1.x, 10000000, random_position1.z)));
		
		
		random_position2 = new Vector3( 2f * fire_error_range * (Random.value-0.5f) , 0f , 2f * fire_error_range * (Random.value-0.5f) 	);
		random_position3 = new Vector3( 2f * fire_error_range * (Random.value-0.5f) , 0f , 2f * fire_error_range * (Random.value-0.5f) 	);
		random_position4 = new Vector3( 2f * fire_error_range * (Random.value-0.5f) , 0f , 2f * fire_error_range * (Random.value-0.5f) 	);
	}

	
	void Update () {
		
		all_time = all_time + Time.deltaTime;
		beam_timer = beam_timer + Time.deltaTime;
		
		// The windows are tested from the latest down, so each frame falls in exactly one. After
		// 19 s the beam is only collapsed; (18, 19] is shot 5, (17.3, 18] shot 4, (15.9, 17.3]
		// shot 3, (15.2, 15.9] shot 2 and (14, 15.2] shot 1. Before 14 s nothing is touched.
		if ( all_time > fire_time + 5f )
		{
			// Putting both ends at this object's position hides the line without disabling the
			// renderer.
			light_beam.SetPosition(0 , transform.position );
			light_beam.SetPosition(1 , transform.position ) ;
		}
		else if ( all_time > fire_time + 4f )
		{
			// Each window needs the previous step's number. A frame that jumps over a whole window
			// skips that shot and every later one.
			if (fire_step_number == 4)
			{
				fire_step_number = 5;
				
				beam_timer = 0f;
				
				// The final shot has no scatter: it aims at platoon1's current point on the
				// ground.
				if ( game_manager.gamegod_first_lose_scene_working == 0 )
				{
					temp_x = g_user_boss.transform.position.x;
					temp_z = g_user_boss.transform.position.z;
					temp_height = Terrain.activeTerrain.terrainData.GetInterpolatedHeight( (temp_x + 250) / Terrain.activeTerrain.terrainData.size.x, (temp_z + 250) / Terrain.activeTerrain.terrainData.size.z );
				}
				else
				{
					temp_x = 223.7f;
					temp_z = -204.5f;
					temp_height = 14.2f;
				}
				
				random_position1 = new Vector3( temp_x , temp_height , temp_z );
				
				Instantiate(prefab_exprosion, random_position1 , Quaternion.LookRotation(new Vector3(random_position1.x, 10000000, random_position1.z))   );
				
				if ( game_manager.gamegod_first_lose_scene_working == 1 )
				{
					Instantiate(prefab_smoke, random_position1 , Quaternion.LookRotation(new Vector3(random_position1.x, 10000000, random_position1.z))   );
				}
				
				// Writing a negative boss_life to platoon1's platoon_ctl happens on this shot
				// whether or not the lose scene is playing.
				g_user_boss.GetComponent<platoon_ctl>().boss_life = - 100f;
			}
			
			// The beam shows and damage_object follows the impact only for the first 0.5 s after a
			// shot. After that, damage_object stays where it was last put.
			if ( beam_timer < 0.5f)
			{
				light_beam.SetPosition(0 , transform.position );
				light_beam.SetPosition(1 , random_position1  ) ;	
				g_damage_object.transform.position = random_position1;
			}
			else
			{
				light_beam.SetPosition(0 , transform.position );
				light_beam.SetPosition(1 , transform.position ) ;
			}
		}
		else if ( all_time > fire_time + 3.3f )
		{
			if (fire_step_number == 3)
			{
				fire_step_number = 4;
				
				beam_timer = 0f;
				
				if ( game_manager.gamegod_first_lose_scene_working == 0 )
				{
					// Scatter is added to platoon1's current position, so a shot can land up to 15
					// units off along x and along z.
					temp_x = 2f * fire_error_range * (Random.value-0.5f) + g_user_boss.transform.position.x;
					temp_z = 2f * fire_error_range * (Random.value-0.5f) + g_user_boss.transform.position.z;
					temp_height = Terrain.activeTerrain.terrainData.GetInterpolatedHeight( (temp_x + 250) / Terrain.activeTerrain.terrainData.size.x, (temp_z + 250) / Terrain.activeTerrain.terrainData.size.z );
				}
				else
				{
					// In the lose scene the impact is a fixed point with a set height instead of a
					// terrain sample.
					temp_x = 223.7f;
					temp_z = -187.5f;
					temp_height = 10.2f;
				}
				random_position1 = new Vector3( temp_x , temp_height , temp_z );
				
				Instantiate(prefab_exprosion, random_position1 , Quaternion.LookRotation(new Vector3(random_position1.x, 10000000, random_position1.z))   );
				
				if ( game_manager.gamegod_first_lose_scene_working == 1 )
				{
					Instantiate(prefab_smoke, random_position1 , Quaternion.LookRotation(new Vector3(random_position1.x, 10000000, random_position1.z))   );
				}
				
			}
			
			if ( beam_timer < 0.5f)
			{
				light_beam.SetPosition(0 , transform.position );
				light_beam.SetPosition(1 , random_position1  ) ;	
				g_damage_object.transform.position = random_position1;
			}
			else
			{
				light_beam.SetPosition(0 , transform.position );
				light_beam.SetPosition(1 , transform.position ) ;
			}
		}
		
		else if ( all_time > fire_time + 1.9f )
		{
			if (fire_step_number == 2)
			{
				fire_step_number = 3;
				
				beam_timer = 0f;
				
				if ( game_manager.gamegod_first_lose_scene_working == 0 )
				{
					temp_x = 2f * fire_error_range * (Random.value-0.5f) + g_user_boss.transform.position.x;
					temp_z = 2f * fire_error_range * (Random.value-0.5f) + g_user_boss.transform.position.z;
					temp_height = Terrain.activeTerrain.terrainData.GetInterpolatedHeight( (temp_x + 250) / Terrain.activeTerrain.terrainData.size.x, (temp_z + 250) / Terrain.activeTerrain.terrainData.size.z );
				}
				else
				{
					temp_x = 238.7f;
					temp_z = -198.5f;
					temp_height = 9.2f;
				}
				random_position1 = new Vector3( temp_x , temp_height, temp_z );	
				
				Instantiate(prefab_exprosion, random_position1 , Quaternion.LookRotation(new Vector3(random_position1.x, 10000000, random_position1.z))   );
				
				if ( game_manager.gamegod_first_lose_scene_working == 1 )
				{
					Instantiate(prefab_smoke, random_position1 , Quaternion.LookRotation(new Vector3(random_position1.x, 10000000, random_position1.z))   );
				}
				
			}
			
			if ( beam_timer < 0.5f)
			{
				light_beam.SetPosition(0 , transform.position );
				light_beam.SetPosition(1 , random_position1  ) ;	
				g_damage_object.transform.position = random_position1;
			}
			else
			{
				light_beam.SetPosition(0 , transform.position );
				light_beam.SetPosition(1 , transform.position ) ;
			}
		}
		
		else if ( all_time > fire_time + 1.2f )
		{
			if (fire_step_number == 1)
			{
				fire_step_number = 2;
				
				beam_timer = 0f;
				
				if ( game_manager.gamegod_first_lose_scene_working == 0 )
				{
					temp_x = 2f * fire_error_range * (Random.value-0.5f) + g_user_boss.transform.position.x;
					temp_z = 2f * fire_error_range * (Random.value-0.5f) + g_user_boss.transform.position.z;
					temp_height = Terrain.activeTerrain.terrainData.GetInterpolatedHeight( (temp_x + 250) / Terrain.activeTerrain.terrainData.size.x, (temp_z + 250) / Terrain.activeTerrain.terrainData.size.z );
				}
				else
				{
					temp_x = 238.7f;
					temp_z = -198.5f;
					temp_height = 26.2f;
				}
				
				random_position1 = new Vector3( temp_x , temp_height , temp_z );
				
				Instantiate(prefab_exprosion, random_position1 , Quaternion.LookRotation(new Vector3(random_position1.x, 10000000, random_position1.z))   );

				if ( game_manager.gamegod_first_lose_scene_working == 1 )
				{
					Instantiate(prefab_smoke, random_position1 , Quaternion.LookRotation(new Vector3(random_position1.x, 10000000, random_position1.z))   );
				}
				
			}
			
			if ( beam_timer < 0.5f)
			{
				light_beam.SetPosition(0 , transform.position );
				light_beam.SetPosition(1 , random_position1  ) ;	
				g_damage_object.transform.position = random_position1;
			}
			else
			{
				light_beam.SetPosition(0 , transform.position );
				light_beam.SetPosition(1 , transform.position ) ;
			}
		}
		
		
		else if ( all_time > fire_time )
		{
			if (fire_step_number == 0)
			{
				fire_step_number = 1;
				
				beam_timer = 0f;
				
				if ( game_manager.gamegod_first_lose_scene_working == 0 )
				{
					temp_x = 2f * fire_error_range * (Random.value-0.5f) + g_user_boss.transform.position.x;
					temp_z = 2f * fire_error_range * (Random.value-0.5f) + g_user_boss.transform.position.z;
					temp_height = Terrain.activeTerrain.terrainData.GetInterpolatedHeight( (temp_x + 250) / Terrain.activeTerrain.terrainData.size.x, (temp_z + 250) / Terrain.activeTerrain.terrainData.size.z );
				}
				else
				{
					temp_x = 229.7f;
					temp_z = -205.5f;
					temp_height = 5.2f;
				}
				random_position1 = new Vector3( temp_x , temp_height , temp_z );
				
				Instantiate(prefab_exprosion, random_position1 , Quaternion.LookRotation(new Vector3(random_position1.x, 10000000, random_position1.z))   );
				
				if ( game_manager.gamegod_first_lose_scene_working == 1 )
				{
					Instantiate(prefab_smoke, random_position1 , Quaternion.LookRotation(new Vector3(random_position1.x, 10000000, random_position1.z))   );
				}
				
			}
			
			if ( beam_timer < 0.5f)
			{
				light_beam.SetPosition(0 , transform.position );
				light_beam.SetPosition(1 , random_position1  ) ;	
				g_damage_object.transform.position = random_position1;
			}
			else
			{
				light_beam.SetPosition(0 , transform.position );
				light_beam.SetPosition(1 , transform.position ) ;
			}

		}
	}
}
