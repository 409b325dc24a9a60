using UnityEngine;

public class ExitTrigger : MonoBehaviour {

        // Use this for initialization
        void Start () {
		
        }
	
        /// <summary>
        /// Any collider entering the trigger returns to the title scene.
        /// </summary>
        void OnTriggerEnter( Collider other ) {
	        Application.LoadLevel( "TitleScene" );
	        print( "exit to title" );
        }


        // Update is called once per frame
        void Update () {
	        // Escape also leaves for the title.
	        if( Input.GetKeyDown( KeyCode.Escape ) )
	        {
		        Application.LoadLevel( "TitleScene" );
	        }
        }
}
