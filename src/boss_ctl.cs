/*
 * Pins a boss to the yaw and XZ position of its hierarchy's root each frame, while its own height
 * drops by 2 units per second.
 */
using UnityEngine;

public class boss_ctl : MonoBehaviour
{


    public GameObject g_platoon_ctl;
    
    
    public float my_speed_power;
    
    public float separate_timer;
    public float separate_range_limit;
    public float separate_timer_limit;
    // Use this for initialization
    void Start()
    {
        // transform.root is the topmost ancestor, or this object itself when it has no parent.
        g_platoon_ctl = this.transform.root.gameObject;
        
        my_speed_power = 2.0f;
        
        separate_timer = 0.0f;
        
        separate_timer_limit = 0.2f;
        separate_range_limit = 0.3f;

    }

    // Update is called once per frame
    void Update()
    {


        this.transform.eulerAngles = new Vector3(0.0f, g_platoon_ctl.transform.eulerAngles.y, 0.0f);

        this.transform.position = new Vector3(g_platoon_ctl.transform.position.x,
                                               this.transform.position.y,
                                               g_platoon_ctl.transform.position.z
                                              );
        // Scaling by deltaTime keeps the drop rate per second independent of frame rate.
        this.transform.position += new Vector3(0.0f, -1.0f, 0.0f) * 2.0f * Time.deltaTime;
    }
}
