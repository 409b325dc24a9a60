using UnityEngine;

public class TriggerSoundTouch : MonoBehaviour {

        // Use this for initialization
        void Start () {
		
        }
	
        // Update is called once per frame
        void Update () {
	
        }
	
        /// <summary>
        /// Clicking the collider plays the attached sound, if one exists.
        /// </summary>
        void OnMouseDown() {
			
	        if (gameObject.audio != null) {
		        gameObject.audio.Play();
	        }
        }

}
