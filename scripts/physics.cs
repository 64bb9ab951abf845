using UnityEngine;

public class physics : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame

	void Update () {
		if(Input.GetKeyDown(KeyCode.W)){
			// The jump force applies only at rest, with no vertical velocity to speak of.
			if(Mathf.Abs(rigidbody.velocity.y)<0.01f)
				rigidbody.AddForce(new Vector3(0,700,0));
		}
	}

	void FixedUpdate () {

		if(Input.GetKey(KeyCode.D)){
			rigidbody.AddForce(new Vector3(0,0,1.5f));
			// The torque sign follows the push direction along z.
			rigidbody.AddTorque(Vector3.left * -20755);
		}else if(Input.GetKey(KeyCode.A)){
			rigidbody.AddForce(new Vector3(0,0,-1.5f));
			rigidbody.AddTorque(Vector3.left * 20755);
		}
	}
}
