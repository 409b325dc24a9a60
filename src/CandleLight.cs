using UnityEngine;

public partial class CandleLight : MonoBehaviour {

	float delay;

        // Use this for initialization
        void Start () {
	
        }
	
        // Update is called once per frame
        void Update () {
	        delay -= Time.deltaTime;
		
	        if (delay > 0) {
		        return;
	        }

	        // Green swings between 0.7 and 1.0, recomputed only every 0.05 seconds.
	        light.color = 	new Color(1.0f, 
				        0.7f + Mathf.Sin(Time.time * 10) * 0.15f + 0.15f,
				        0.35f);
			
	        delay = .05f;
        }
}
