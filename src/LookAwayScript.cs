//
// Turns the object about the vertical axis so that it looks away from the target.
//
// The 'target' value indicates the direction to look away from.
// 
// The 'divertAngle' value indicates the angle at which to start looking away from the target. 
//
// The 'maxAngle' value limits how far from the initial forward direction the object may turn.
//
// The 'moveSpeed' indicates how fast to turn away, in degrees per second.
//


using UnityEngine;

public partial class LookAwayScript : MonoBehaviour {

	public GameObject target;
	public Transform body;
	public float divertAngle, maxAngle, moveSpeed;
	Vector3 initForward, rightMax, leftMax;

        public LookAwayScript() {
	        divertAngle = 15.0f;
	        maxAngle = 90.0f;
	        moveSpeed = 60.0f;
        }

        // Use this for initialization
        void Start () {
		
	        // Limits are fixed from body's facing at start, so later turns never move them.
	        initForward = body.forward;
	
	        rightMax = Quaternion.AngleAxis( maxAngle, Vector3.up) * initForward;
	
	        leftMax = Quaternion.AngleAxis( -maxAngle, Vector3.up) * initForward;
	
	
        }
	
        // Update is called once per frame
        void Update () {
	
	        Vector3 toTarget = target.transform.position - transform.position;
		
	        // Flattened to the horizontal plane so only yaw matters.
	        toTarget = new Vector3( toTarget.x, 0, toTarget.z).normalized;
		
	        Vector3 forward = transform.rotation * Vector3.forward;
	
	        // Left unnormalized, since Vector3.Angle ignores length.
	        forward = new Vector3( forward.x, 0, forward.z);
	
	        Debug.DrawRay(transform.position, forward, Color.blue);
		
	        Debug.DrawRay(transform.position, leftMax, Color.red);
		
	        Debug.DrawRay(transform.position, rightMax, Color.yellow);
		
	        Debug.DrawRay(transform.position, toTarget, Color.cyan);
	
	        float aheadAngle = Vector3.Angle( forward, toTarget);
	
	        int direction = 0;
	
	        // Turns only while the target is within divertAngle of forward; otherwise stays still.
	        if (aheadAngle < divertAngle) { // we are looking towards the target
		
		        // Positive y means the target is left of forward.
		        bool toTargetLeft = Vector3.Cross( toTarget, forward).y > 0.0f;
			
		        if (toTargetLeft) { // target is to the left
		
			        // Normally turns away from the target, but reverses when the target sits
			        // within divertAngle of the opposite limit.
			        if (Vector3.Angle( toTarget, rightMax) < divertAngle) {
				        // look left
				        direction = -1;
			        }
			        else {
				        // look right
				        direction = 1;
			        }
		        }
		        else { // target is to the right
		
			        if (Vector3.Angle( toTarget, leftMax) < divertAngle) {
				        // look right
				        direction = 1;
			        }
			        else {
				        // look left
				        direction = -1;
			        }
		        }
	        }
				
	        if (direction > 0) {
		        // Positive angle about world up turns right; 60 degrees per second is 1 degree per
		        // frame at 60 fps.
		        transform.rotation = Quaternion.AngleAxis( Time.deltaTime * moveSpeed, Vector3.up) * transform.rotation;
	        }
	        else if (direction < 0) {
		        transform.rotation = Quaternion.AngleAxis(-Time.deltaTime * moveSpeed, Vector3.up) * transform.rotation;
	        }
	
        }
}
