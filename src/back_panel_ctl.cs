using UnityEngine;

public class back_panel_ctl : MonoBehaviour {



    float all_time;

	// Use this for initialization
	void Start () {

        all_time = 0.0f;

	}
	
	// Update is called once per frame
	void Update () {

        all_time += Time.deltaTime;

        // Spins about Y at 2 degrees per second, whatever the frame rate.
        this.transform.Rotate(new Vector3(0.0f, Time.deltaTime * 2.0f, 0.0f));


	}
}
