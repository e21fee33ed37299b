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
	/// Any collision spawns an explosion where this object is and puts the scene's damage_object
	/// there with this object's scale, so units in the blast take meteor damage; the object itself
	/// is not removed here.
	/// </summary>
	void OnCollisionEnter( Collision meteo_collision ) 
	{
		Instantiate(prefab_explosion, transform.position , transform.rotation   );
		Transform damage_object = GameObject.Find("damage_object").transform;
		damage_object.position = transform.position;
		damage_object.localScale = transform.localScale;
	}
}
