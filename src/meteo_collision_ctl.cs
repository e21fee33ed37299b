using UnityEngine;

public class meteo_collision_ctl : MonoBehaviour {
	
	public GameObject prefab_explosion;
	
	void Start () 
	{
	}
	
	void Update () 
	{
	}
	
	/// <summary>
	/// Any collision spawns an explosion where this object is; the object itself is not removed
	/// here.
	/// </summary>
	void OnCollisionEnter( Collision meteo_collision ) 
	{
		Instantiate(prefab_explosion, transform.position , transform.rotation   );
	}
}
