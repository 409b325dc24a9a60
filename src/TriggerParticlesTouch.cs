using UnityEngine;

public class TriggerParticlesTouch : MonoBehaviour {

        // Use this for initialization
        void Start () {
		
        }
	
        // Update is called once per frame
        void Update () {
	
        }
	
        /// <summary>
        /// Clicking this collider restarts the particles and plays any attached sound.
        /// </summary>
        void OnMouseDown() {
		
	        gameObject.particleSystem.Stop();
	        gameObject.particleSystem.Play();
			
	        if (gameObject.audio != null) {
		        gameObject.audio.Play();
	        }
        }
}
