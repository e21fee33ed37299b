/*
 * Slides this gate along its local z axis. Only the gate whose gate_number equals the current
 * stage moves: it opens toward a limit of 9 at 0.5 units per second, and 300 seconds after Start
 * it closes back to 0.
 */
using UnityEngine;


public class gate_ctl : MonoBehaviour {
	
	
	public int gate_command;
	public int gate_number;
	float gate_position;
	float all_time;
	float gate_open_speed;
	float gate_position_limit;
	
	float gate_close_command_time;
	
	void Start () {
		
		gate_position = 0;
		gate_position_limit = 9;
		gate_open_speed = 0.5f;
		gate_command = 1;
		all_time = 0f;
		gate_close_command_time = 300;
		
	}
	
	void Update () {
		all_time = all_time + Time.deltaTime;
		
		// This runs on every frame once 300 s have passed, so any later outside write of 1 to
		// gate_command is overwritten.
		if ( all_time >gate_close_command_time)
			gate_command = 0;
		
		if ( gate_number == game_manager.gamegod_current_stage )
		{
			if (gate_command == 1)
			{
				gate_position = gate_position + Time.deltaTime * gate_open_speed;
				if ( gate_position > gate_position_limit )
					gate_position = gate_position_limit;
				transform.localPosition = new Vector3(0, 0, - gate_position);
			}
			else if (gate_command == 0)
			{
				gate_position = gate_position - Time.deltaTime * gate_open_speed;
				if ( gate_position < 0 )
					gate_position = 0f;
				transform.localPosition = new Vector3(0, 0, - gate_position);
			}
		}
	}
}
