/*
 * Mirrors fars onto this object every frame: the object takes the displacement of fars from the
 * baseline pos, plus its rotation, scale and texture tiling. Cl1 and CR1 are mirrored onto Cl2 and
 * CR2 relative to FARSH in the same way, and L and R are then set beside one of the copies. It
 * also ends the level near the Goal-tagged object and reloads it on R.
 */
using UnityEngine;

public class MakeSame : MonoBehaviour {

	
	
	
	Vector3 pos;
	public bool notPos=false;
	public bool justPos=false;
	
	public GameObject fars;
	public GameObject FARSH;
	public GameObject Cl1;
	public GameObject Cl2;
	public GameObject CR1;
	public GameObject CR2;
	
	public GameObject L;
	public GameObject R;
	
	GameObject goal;
	
	bool gotonextlevel;
	float gotonextlevelT;
	
	void Start () {
		goal=GameObject.FindGameObjectWithTag("Goal");
		pos=fars.transform.position;
	}
	
	void Update () {
		Vector3 toGoal=goal.transform.position-this.transform.position;
		// The flag keeps the fade and the timestamp to a single frame; without it the three-second
		// timer would restart on every frame spent in range.
		if(toGoal.magnitude<1.5f && !gotonextlevel){
			Camera.mainCamera.SendMessage("fadeOut");
			gotonextlevelT=Time.timeSinceLevelLoad;
			gotonextlevel=true;
		}
	
			// Rebases on each move key: the parent takes this object's world position and pos
			// takes the current position of fars, so the offset restarts at zero with no visible
			// jump. For example, if fars moved from (0,0,0) to (2,0,0), the local position is
			// (2,0,0) before the key press and (0,0,0) after it.
			if(Input.GetKeyDown(KeyCode.W)|| Input.GetKeyDown(KeyCode.UpArrow)|| Input.GetKeyDown(KeyCode.DownArrow)|| Input.GetKeyDown(KeyCode.S)){
				pos=fars.transform.position;
			this.transform.parent.position=this.transform.position;
			this.transform.localPosition=Vector3.zero;
			
			}
		
			if(gotonextlevel){
			
			if(Time.timeSinceLevelLoad-gotonextlevelT>3f){
				// Level 24 wraps to level 1; any other level n loads n+1.
				Application.LoadLevel( Application.loadedLevel!=24? Application.loadedLevel+1:1);}
			
		}
		
		
		if(Input.GetKeyDown(KeyCode.R))
			Application.LoadLevel( Application.loadedLevel);
			
			
			this.transform.localRotation=fars.transform.rotation;
			this.transform.localPosition=fars.transform.position-pos;
			this.transform.localScale=fars.transform.localScale;
			this.renderer.material.mainTextureOffset=fars.renderer.material.mainTextureOffset;
			this.renderer.material.mainTextureScale=fars.renderer.material.mainTextureScale;
			
				Cl2.transform.localPosition=FARSH.transform.localPosition+ (Cl1.transform.position-fars.transform.position);
				Cl2.transform.localRotation=Cl1.transform.localRotation;
				Cl2.transform.localScale=Cl1.transform.localScale;
			
				CR2.transform.localPosition=FARSH.transform.localPosition+ (CR1.transform.position-fars.transform.position);
				CR2.transform.localRotation=CR1.transform.localRotation;
				CR2.transform.localScale=CR1.transform.localScale;



			Cl2.renderer.material.mainTextureOffset=Cl1.renderer.material.mainTextureOffset;
			Cl2.renderer.material.mainTextureScale=Cl1.renderer.material.mainTextureScale;
			CR2.renderer.material.mainTextureOffset=CR1.renderer.material.mainTextureOffset;
			CR2.renderer.material.mainTextureScale=CR1.renderer.material.mainTextureScale;

				// When both scale magnitudes are equal, L and R are placed around Cl2.
				if(CR1.transform.localScale.magnitude>Cl1.transform.localScale.magnitude){
				R.transform.localPosition=CR2.transform.localPosition+new Vector3(0,0,0.9f);
				L.transform.localPosition=CR2.transform.localPosition+new Vector3(0,0,-0.9f); 
			
			}
			
			else{
			R.transform.localPosition=Cl2.transform.localPosition+new Vector3(0,0,0.9f);
				L.transform.localPosition=Cl2.transform.localPosition+new Vector3(0,0,-0.9f); 
			}
			
	}
}
