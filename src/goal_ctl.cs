/*
 * Places the goal at the current stage's goal x and z, one unit below the terrain surface, then
 * spins it about the vertical axis at 10 degrees per second.
 */
using UnityEngine;

public class goal_ctl : MonoBehaviour {
	float all_time;
	
	// Use this for initialization
	void Start () {
		
		float temp_x;
		float temp_z;
		
		float temp_height;
		
		temp_x = game_manager.gamegod_goal_position[game_manager.gamegod_current_stage].x;
		temp_z = game_manager.gamegod_goal_position[game_manager.gamegod_current_stage].z;
		
		// GetInterpolatedHeight takes coordinates from 0 to 1, so x and z are shifted by 250 and
		// then divided by the terrain size.
		temp_height = Terrain.activeTerrain.terrainData.GetInterpolatedHeight( (temp_x + 250) / Terrain.activeTerrain.terrainData.size.x, (temp_z + 250) / Terrain.activeTerrain.terrainData.size.z );
		
		transform.position = new Vector3(temp_x , temp_height - 1f , temp_z );
		
		all_time = 0;
	}
	
	// Update is called once per frame
	void Update () {
		all_time = all_time + Time.deltaTime;
		transform.eulerAngles = new Vector3(0f , all_time * 10 , 0f);
	}
}
