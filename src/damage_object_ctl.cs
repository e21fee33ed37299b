/*
 * Parks a damage marker far below the scene. Once another script moves it above y -1000, it stays
 * there for 0.2 seconds and is then parked again, which lets bosses re-arm meteor damage.
 */
using UnityEngine;

public class damage_object_ctl : MonoBehaviour {


    float all_time;

    float damage_time;

    int damage_enable;

	// Use this for initialization
	void Start () {

        this.transform.position = new Vector3(-10000.0f, -10000.0f, -10000.0f);

        all_time = 0.0f;

        damage_time = 0.0f;
        damage_enable = 0;
	}
	
	// Update is called once per frame
	void Update () {

        if (this.transform.position.y > -1000.0f && damage_enable == 0)
        {
            damage_enable = 1;

        }

        if (damage_enable == 1)
        {
            damage_time += Time.deltaTime;

            // damage_time grows only while the marker is enabled, so each placement lasts just
            // over 0.2 seconds.
            if (damage_time > 0.2f)
            {
                //飛んでいく

                this.transform.position = new Vector3(-10000.0f, -10000.0f, -10000.0f);

               

                damage_time = 0.0f;
                damage_enable = 0;


            }
        }
	}
}
