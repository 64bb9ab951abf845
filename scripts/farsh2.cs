/*
 * Moves an object along z with A/D or the arrow keys, but only when a BOX-tagged object lies close
 * enough on that side, and ties its length, texture and the CL and CR objects to one offset value.
 * Update first reads input and changes speed, offset, position and the direction values jahat,
 * clJahat and rotJahat. It then checks whether offset crossed zero. Last, it derives every scale,
 * texture setting, rotation and position from offset. The fields carry state between frames: open
 * and openn mark a zero crossing, first holds a one-time reset, and closed is set when offset is
 * clamped back to 1.
 */
using UnityEngine;
using System.IO;

public class farsh2 : MonoBehaviour {


	public GameObject CL;
	public GameObject CR;

	public GameObject phys;
	public GameObject FLAG;
	public GameObject FARSH;
	public GameObject r;
	public GameObject l;

	bool open = false;
	bool openn = false;

	float lastOffset;

	float size = 8;
	float offset = 1;
	float speed= 2;
	int jahat = -1;
	public bool closed = true;
	public int clJahat = -1;

	bool first= true;

	int rotJahat = -1;
	// Use this for initialization
	void Start () {

		// StreamWriter with a bare file name overwrites save.txt in the working directory each
		// time the scene starts.
		StreamWriter sw = new StreamWriter("save.txt");
		sw.WriteLine(Application.loadedLevel);
		sw.Flush();
		sw.Close();

		// first is true only when clJahat starts at 1, and the first successful left move uses it
		// up.
		if(clJahat==1)
			first = true;
		else
			first = false;
	}

	/// <summary>
	/// Picks the BOX object nearest l (left) or r (right) by squared distance and allows the move
	/// only if it lies within squared distance 3 on the left or 2 on the right, about 1.73 or 1.41
	/// units. With no boxes it returns false.
	/// </summary>
	bool canGo(bool left){
		GameObject[] boxes = GameObject.FindGameObjectsWithTag("BOX");
		float distance = Mathf.Infinity;

		Vector3 position = new Vector3(0,0,0);
		if(left)
			position = l.transform.position;
		else
			position = r.transform.position;


		int closest = -1;

		for(int i = 0 ;i<boxes.Length;i++){
			Vector3 diff = boxes[i].transform.position - position;
			float curDistance = diff.sqrMagnitude;
			if(curDistance<distance){
				distance = curDistance;
				closest = i;
			}
		}

		if(closest==-1)
			return false;
		if(left){
			Vector3 dr = l.transform.position - boxes[closest].transform.position;
			if(dr.sqrMagnitude>3){
				return false;
			}
			return true;
		}
		if((r.transform.position - boxes[closest].transform.position).sqrMagnitude>2){
			return false; 
		}
		return true;
	}

	// Update is called once per frame
	void Update () {
		// lastOffset keeps the offset from before input so the sign test below can detect a
		// crossing made this frame.
		lastOffset = offset;
		rotJahat = 0;





		if(Input.GetKeyDown(KeyCode.T)){
			print("closed = " + closed);
			print("offset = " + offset);
			print("clJahat = " + clJahat);
			print("jahat = " + jahat);
			print("rotJahat = " + rotJahat);
			print("open = " + open);
			print("openn = " + openn);
		}

		if(Input.GetKeyDown(KeyCode.A)){
			print(closed);
			print(offset);
			print(clJahat);


		}

		// Input is ignored while FLAG is away from the origin. After openn is set, the next press
		// of D, A or an arrow only clears openn, so movement resumes on the following press.
		if(FLAG.transform.position != new Vector3(0,0,0)){


		}else if(openn){

			if(Input.GetKeyDown(KeyCode.D) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.A)){
				openn = false;
			}

		}else{
			// True unless a right key and a left key are both held, so holding both directions
			// does nothing.
			if((!Input.GetKey(KeyCode.D) && !Input.GetKey(KeyCode.RightArrow)) || (!Input.GetKey(KeyCode.A) && !Input.GetKey(KeyCode.LeftArrow))){
				bool moved = false;
				if(Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow)){
					if(canGo(false)){
						if(speed<4)
							speed += Time.deltaTime * 4;

						if(offset>=1 && clJahat==-1)
							closed = false;
						rotJahat = 1;
						// At offset exactly 1 with clJahat matching this key, the object just
						// slides at full speed. Otherwise offset changes by 0.1·speed per second:
						// at speed 2 and deltaTime 0.02 that is 0.004 per frame, with 0.016 of
						// movement.
						if(offset == 1 && clJahat == 1){
							transform.position += new Vector3(0,0,Time.deltaTime*(speed));
						}else{
							CL.renderer.material.mainTextureOffset += new Vector2(Time.deltaTime*0.06f * speed,1);
							CR.renderer.material.mainTextureOffset += new Vector2(Time.deltaTime*0.06f * speed,1); 
							if(open){
								jahat = 1;
								open = false;
							}

							if(jahat == 1){
								transform.position += new Vector3(0,0,Time.deltaTime*0.4f * speed); 

								offset+= Time.deltaTime * 0.1f * speed;
							}else{
								transform.position += new Vector3(0,0,Time.deltaTime*0.4f * speed); 
								offset-= Time.deltaTime * 0.1f * speed;
								renderer.material.mainTextureOffset = new Vector2(0, offset);


							}
							if(offset>1){
								closed = true;
								clJahat = 1;
								offset = 1;
							}

						}
						moved = true;
					}

				}else if(Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow)){
					if(canGo(true)){
						if(speed<4)
							speed += Time.deltaTime * 4;

						if(offset>=1 && clJahat==1)
							closed = false;
						rotJahat = -1;
						if(offset == 1 && clJahat == -1){
							transform.position -= new Vector3(0,0,Time.deltaTime*(speed));
						}else{
							CL.renderer.material.mainTextureOffset -= new Vector2(Time.deltaTime*0.06f * speed,1);
							CR.renderer.material.mainTextureOffset -= new Vector2(Time.deltaTime*0.06f * speed,1);
							if(open){
								jahat = -1;
								open = false;
							}

							if(jahat == -1){
								transform.position -= new Vector3(0,0,Time.deltaTime*0.4f * speed); 
								offset+= Time.deltaTime * 0.1f * speed;
								renderer.material.mainTextureOffset = new Vector2(0, offset);
							}else{
								transform.position -= new Vector3(0,0,Time.deltaTime*0.4f *  speed); 
								offset-= Time.deltaTime * 0.1f  *  speed;

							}
							if(offset>1){
								closed = true;
								clJahat = -1;
								offset = 1;
							}

						}
						// On that first left move, the state is reset to offset 1, clJahat 1,
						// jahat 1 and closed, and the flags are cleared.
						if(first){
							jahat = -1;
							clJahat = 1;
							closed = true;
							first = false;
							jahat = 1;

							rotJahat = 0;

							offset = 1;
							open = false;
							openn = false;
						}
						moved = true;
					}
				}
				// Without a move, speed above 2 falls by 20 per second, so 4 drops to about 2 in
				// 0.1 s.
				if(!moved){
					if(speed>2){
						speed -= Time.deltaTime*20;
					}
				}
			}
		}
		// Mathf.Sign(0) is 1, so only a move below zero counts. For example, lastOffset 0.02 and
		// offset -0.01 snaps offset to 0 and sets openn.
		if(Mathf.Sign(offset)!= Mathf.Sign(lastOffset)){
			open = true;
			if(lastOffset!=0){
				offset = 0;
				openn = true;
				renderer.material.mainTextureScale = new Vector2(1,1);
				renderer.material.mainTextureOffset = new Vector2(0,0);
			}
		}




		// Only one of CL and CR follows offset, chosen by jahat. Their texture x scale works out
		// to 0.2·offset, so offset 0.5 gives 0.1.
		float crScale = offset;
		if(jahat == -1)
			crScale = 0;
		float clScale = offset;
		if(jahat == 1)
			clScale = 0;

		CL.transform.localScale = new Vector3(clScale,1,clScale);
		CR.transform.localScale = new Vector3(crScale,1,crScale);
		CL.renderer.material.mainTextureScale = new Vector2(0.2f-((1-offset)*0.2f),1);
		CR.renderer.material.mainTextureScale = new Vector2(0.2f-((1-offset)*0.2f),1);

		CL.transform.Rotate(new Vector3(0,rotJahat*speed*Time.deltaTime*70,0));
		CR.transform.Rotate(new Vector3(0,rotJahat*speed*Time.deltaTime*70,0));
		// Uses this object's z scale from before the assignment below to place CL and CR at its
		// two z ends.
		CL.transform.position = new Vector3(CL.transform.position.x,transform.position.y + 0.516528f - (1-offset)/2,transform.position.z + transform.localScale.z/2);
		CR.transform.position = new Vector3(CL.transform.position.x,transform.position.y + 0.516528f - (1-offset)/2,transform.position.z - transform.localScale.z/2);
		// The z length is size·(1−offset): offset 0 gives 8 and offset 1 gives 0.
		transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, size*(1-offset));

		renderer.material.mainTextureScale = new Vector2(1,1*(1-offset));





	}
}
