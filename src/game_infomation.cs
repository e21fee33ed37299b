/*
 * Counts frames and writes the count to a UI text about once per second, only while
 * game_manager.gamegod_game_mode is 5; otherwise it clears the text at start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class game_infomation : MonoBehaviour {

	public Text fps_text;
	private float all_time;
	private float fps_timer;
	private float fps_counter;
	private int no_service;

	void Start () {
		all_time = 0;
		fps_timer = 0;
		no_service = 0;
		if(game_manager.gamegod_game_mode != 5){
			no_service = 1;
			fps_text.text = string.Empty;
		}
	}
	
	void Update () {
		if(game_manager.gamegod_game_mode == 5){
			all_time += Time.deltaTime;
			fps_timer += Time.deltaTime;
			fps_counter++;
			// The timer resets to zero rather than subtracting one, so each count covers slightly
			// more than a second.
			if (fps_timer > 1){
				fps_timer = 0;
				fps_text.text = fps_counter.ToString("F0");
				fps_counter = 0;
			}
		}
	}
}
