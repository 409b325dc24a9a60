/*
 * Swaps the light's cookie texture every interval seconds, stepping through cookies in order and
 * wrapping to the first after the last. Start shows cookies[0] and arms the first countdown.
 */
using UnityEngine;

public partial class CycleCookiesTimer : MonoBehaviour {

	public Texture[] cookies;
	public float interval;
	float t;
	int i;

        public CycleCookiesTimer( ) {
                interval = 5.0f;
        }

        // Use this for initialization
        void Start () {
	        gameObject.light.cookie = cookies[ 0 ];
	        t = interval;
        }
	
        // Update is called once per frame
        void Update () {
		
	        t -= Time.deltaTime;
		
	        if (t > 0) {
		        return;
	        }

	        ++ i;
	
	        // With three cookies, i steps 1, 2, then wraps back to 0.
	        if (i >= cookies.Length) {
		        i = 0;
	        }

	        gameObject.light.cookie = cookies[ i ];
	        t = interval;
        }
}
