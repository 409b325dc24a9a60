using UnityEngine;

public class StartScript : MonoBehaviour {

        // Use this for initialization
        void Start () {
	        // Cursor stays hidden on the title screen.
	        Screen.showCursor = false;
        }
	
        // Update is called once per frame
        void Update () {
	
	        if( Input.GetKeyDown( KeyCode.Space ) || Input.GetMouseButtonDown( 0 ) )
	        {
		        Application.LoadLevel( "MainScene" );
	        }
	
	        if( Input.GetKeyDown( KeyCode.Escape ) )
	        {
		        // Quit does nothing when running in the editor.
		        Application.Quit();
	        }
        }
}
