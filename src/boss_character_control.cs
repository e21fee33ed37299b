/*
 * Steers a boss's rigidbody toward a random point on the XZ plane. Every frame it eases the boss's
 * yaw toward that point and pushes it forward, then draws a fresh point once the boss arrives.
 */
using UnityEngine;

public class boss_character_control : MonoBehaviour
{

    float move_speed;
    float rotate_speed;


    float pos_target_range;

    float pos_target_x;
    float pos_target_z;

    int target_change_request;
    // Use this for initialization


    void Start()
    {

        move_speed = 200.0f;
        rotate_speed = 10.3f;

        target_change_request = 0;

        // Targets fall in -100..100 on x and z: each random value in 0..1 is mapped by (v - 0.5) *
        // 2 to -1..1 and then scaled by 100.
        pos_target_range = 100000.0f * 0.001f;

        pos_target_x = pos_target_range * (UnityEngine.Random.value - 0.5f) * 2.0f;
        pos_target_z = pos_target_range * (UnityEngine.Random.value - 0.5f) * 2.0f;
    }

    // Update is called once per frame
    void Update()
    {

        float __eulerAngles_y;
        float __target_eulerAngles_y;

        __eulerAngles_y = this.transform.eulerAngles.y;
        __target_eulerAngles_y = Quaternion.LookRotation(
                                                            new Vector3(pos_target_x, 0.0f, pos_target_z) - this.transform.position
                                                        ).eulerAngles.y;



        // Turns only while the raw yaw gap exceeds 0.1 degrees; LerpAngle with t = deltaTime *
        // 0.03 closes about 0.05 percent of the gap per frame at 60 fps.
        if (Mathf.Abs(__eulerAngles_y - __target_eulerAngles_y) > 0.1f)
        {
            this.transform.eulerAngles = new Vector3(
                                                        0.0f,
                                                        Mathf.LerpAngle(
                                                                        __eulerAngles_y,
                                                                        __target_eulerAngles_y,
                                                                        Time.deltaTime * 0.005f * 6.0f
                                                                        ),
                                                        0.0f
                                                    );




        }


        // Scales the force by frame time over physics step, so the force summed over one physics
        // step stays near move_speed whatever the frame rate; at 60 fps with a 0.02 step the
        // factor is about 0.83.
        this.transform.GetComponent<Rigidbody>().AddForce(this.transform.forward * move_speed * Time.deltaTime / Time.fixedDeltaTime);


        // A new target is drawn once the boss is within 3 units of it, or when
        // target_change_request is 1; the request is cleared first.
        if (
            (Vector3.Distance(this.transform.position, new Vector3(pos_target_x, 0.0f, pos_target_z)) < 3.0f) || (target_change_request == 1)
            )
        {



            target_change_request = 0;


            pos_target_x = pos_target_range * (UnityEngine.Random.value - 0.5f) * 2.0f;
            pos_target_z = pos_target_range * (UnityEngine.Random.value - 0.5f) * 2.0f;

        }

    }

}
