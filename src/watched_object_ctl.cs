/*
 * Moves this object far below the scene after it spends more than a time limit above y = 0,
 * pausing the timer while it is lower.
 */
using UnityEngine;

public class watched_object_ctl : MonoBehaviour {

	private float all_time;
	private float watched_timer;
	private float watched_timer_set;

    // Use this for initialization
    void Start () {

		all_time = 0.0f;
		watched_timer = 0.0f;
		watched_timer_set = 2.0f;

    }
	
	// Update is called once per frame
	void Update () {

		if (transform.position.y > 0.0f) {

			watched_timer += Time.deltaTime;

			// Each unit of gamegod_end_scene_working adds 15 seconds to the 2-second limit.
			if (watched_timer > (watched_timer_set + (game_manager.gamegod_end_scene_working * 15.0f))) {
				watched_timer = 0.0f;
				transform.position = new Vector3 (0.0f, -10000.0f, 0.0f);
			}
		}
	}
}
