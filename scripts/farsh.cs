/*
 * Moves this object along z with the arrow keys and drives ostovane from the same speed. Speed
 * builds toward ±5 while a key is held and decays toward zero otherwise. Each frame the object's z
 * position and z scale change with speed, and ostovane spins, slides and resizes with it.
 */
using UnityEngine;

public class farsh : MonoBehaviour {

	public GameObject ostovane;

	public float speed = 1.0f;

	int sizeSpeed;


	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetKey(KeyCode.RightArrow)){
			if(speed<5)
				speed += Time.deltaTime * 5;
			// sizeSpeed is 1 when right is held with z > 0, or left is held with z >= 0, and -1
			// otherwise. It keeps its last value after release, so ostovane keeps resizing the
			// same way while speed decays.
			if(transform.position.z > 0)
				sizeSpeed = 1;
			else
				sizeSpeed = -1;
		}else if(Input.GetKey(KeyCode.LeftArrow)){
			if(speed>-5)
				speed -= Time.deltaTime * 5;
			if(transform.position.z < 0)
				sizeSpeed = -1;
			else
				sizeSpeed = 1;
		}else{
			if(Mathf.Abs(speed)<0.1f)
				speed = 0;
			else if(speed>0)
				speed -= Time.deltaTime * 5;
			else
				speed += Time.deltaTime*5;

		}


		transform.position += new Vector3(0,0,Time.deltaTime * 0.25f * speed);
		transform.localScale += new Vector3(0,0,Time.deltaTime * 0.5f * speed);
		ostovane.transform.Rotate(new Vector3(0,Time.deltaTime*60*speed,0));
		ostovane.transform.position += new Vector3(0,0,Time.deltaTime * 0.5f * speed);
		ostovane.transform.localScale -= new Vector3(Time.deltaTime *0.05f*speed*sizeSpeed,0,Time.deltaTime *0.05f*speed*sizeSpeed);
		ostovane.transform.position -= new Vector3(0,Time.deltaTime * 0.025f * speed * sizeSpeed,0);
	}
}
