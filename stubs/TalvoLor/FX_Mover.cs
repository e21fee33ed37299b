// Replacement for the FX package's mover (not its code): on Start it sends its object off along its
// forward at Speed through the object's Rigidbody; gravity then makes the shot's arc.
using UnityEngine;

namespace TalvoLor {
    public class FX_Mover : MonoBehaviour {
        public float Speed;

        void Start () {
            GetComponent<Rigidbody>().velocity = transform.forward * Speed;
        }
    }
}
