/*
 * Restarts the object's particle system, and plays its audio if it has any, first after delay
 * seconds and then every interval seconds.
 */
using UnityEngine;

public partial class TriggerParticlesTimer : MonoBehaviour {

	public float delay, interval;
	float t;

        // Use this for initialization
        void Start () {
	        t = delay;
        }
	
        // Update is called once per frame
        void Update () {
	
	        t -= Time.deltaTime;
		
	        if (t > 0) {
		        return;
	        }

	        // Stop before Play so each trigger begins the effect anew.
	        gameObject.particleSystem.Stop();
	        gameObject.particleSystem.Play();
			
	        if (gameObject.audio != null) {
		        gameObject.audio.Play();
	        }
	
	        // Any overshoot past zero is dropped rather than carried into the next wait.
	        t = interval;	
        }
}
