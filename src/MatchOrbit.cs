/*
 * Keeps the object at its starting distance from focus and gives it dirTarget's rotation, so it
 * circles focus as dirTarget turns.
 */
using UnityEngine;

public partial class MatchOrbit : MonoBehaviour {

	public Transform focus, dirTarget;
	float radius;


        // Use this for initialization
        void Start () {
	        radius = Vector3.Distance( transform.position, focus.position);
        }
        
        void LateUpdate () {
		
	        transform.rotation = dirTarget.rotation;
		
	        // Stepping back along the new forward keeps focus straight ahead at radius.
	        transform.position = focus.position - (radius * transform.forward);
	
        }
}
