/*
 * Turns this object 90 degrees, together with a pivot, about the pivot's local x axis on each
 * press of W, S or the up or down arrow. On a key press, Update asks FindClosestBox for a pivot
 * box; that method parents to it the boxes inside the f2–f3 rectangle and sets iKoli and
 * ChangeColor. It returns f1 to cancel the move when collide predicts a landing on an occupied
 * tile. Update then parents this object to the pivot, or to a temporary pivot when nothing is
 * carried, and turns it over later frames while i moves between 0 and 90. When a turn ends, angles
 * are snapped, children are released and CheckAll separates boxes that share a column.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
	public float speed;
	public GameObject farsh;
	public GameObject FLAG;
	public GameObject f1;
	public GameObject f2;
	public GameObject f3;
	public GameObject f4;
	public GameObject Left;
	public GameObject Right;
	/// <summary>
	/// saf picks the sweep direction: true drives i down to 0 and false drives it up to 90. Each
	/// accepted key press toggles it.
	/// </summary>
	private bool saf = true;
	public GameObject rot;
	private int sign = 1;
	private int q = -1;
	private float i;
	private int sign2 = 1;
	public Material kashiMaterial;

	private void Start()
	{
		this.CheckAll ();
	}
	
	
	/// <summary>
	/// Leaves one BOX per x/z column (within 0.1) by pushing the others away by (100,-100,100). A
	/// pushed box no longer matches its column, so of three stacked boxes the one earliest in the
	/// array stays.
	/// </summary>
	private void CheckAll()
	{

		var Allo = GameObject.FindGameObjectsWithTag("BOX");
		
		for(int i=0;i<Allo.Length;i++)
			for(int k=0;k<Allo.Length;k++)
			{
				if(k!=i){
				if(Mathf.Abs(Allo[i].transform.position.x-Allo[k].transform.position.x)<.1f)
					if(Mathf.Abs(Allo[i].transform.position.z-Allo[k].transform.position.z)<.1f)
						if(Allo[i]!=Allo[k])
					{
						Allo[k].transform.position+=new Vector3(100,-100,100);
					
						}

				}
			}
	
		}
		
		
	
		/// <summary>
		/// Returns true when kashi, turned 90 degrees about around, would land within 1.5 of a BOX
		/// or OBS, or when kashi's material name starts with "Meshk". Material names need at least
		/// five characters, or Substring throws.
		/// </summary>
		private bool collide(GameObject kashi,GameObject around){
			Vector3 target = around.transform.position-kashi.transform.position;
			target.y=0;
			// The turn swaps the x and z of the horizontal offset, with signs set by which side of
			// the camera around lies beyond 6 units and by sign. For example, with around at
			// (0,0,0), kashi at (1,0,0), the camera more than 6 ahead in z and sign 1, the offset
			// (-1,0,0) gives the landing point (0,0,1).
			if( Camera.mainCamera.transform.position.z-6>around.transform.position.z){
				if(sign==1){
				target=around.transform.position+new Vector3(-target.z,0,-target.x);
			}
			else {
				target=around.transform.position+new Vector3(target.z,0,target.x);
			}	
		}
		
		else if(Camera.mainCamera.transform.position.z+6<around.transform.position.z)
		{
			if(sign==1){
				target=around.transform.position+new Vector3(-target.z,0,-target.x);
			}
			else {
				target=around.transform.position+new Vector3(target.z,0,target.x);
			}
			
			
		}

		else if(Camera.mainCamera.transform.position.x-6>around.transform.position.x)
		{
			if(sign==1){
				target=around.transform.position+new Vector3(target.z,0,target.x);
			}
			else {
				target=around.transform.position+new Vector3(-target.z,0,-target.x);
			}
			
			
		}

			else if(Camera.mainCamera.transform.position.x+6<around.transform.position.x)
			{
				if(sign==1){
					target=around.transform.position+new Vector3(target.z,0,target.x);
				}
				else {
					target=around.transform.position+new Vector3(-target.z,0,-target.x);
				}
		
		}
			// target holds the predicted landing point here. After the next line it holds the
			// distance to the nearest tile there.
			GameObject closest=FindClosestBoxOrObstacle(target);
			
			target=closest.transform.position-target;
			target.y=0;
			print(target.magnitude);
		
		if(target.magnitude<1.5f){
				return true;
			}
		
		else if(kashi.renderer.material.name.Substring(0,5)=="Meshk")
			return true;
			
		else 
			return false;
	}
		
		
		
			/// <summary>
			/// Returns the nearest BOX to position, unless an OBS object is closer still. Allo must not be
			/// empty, or Allo[0] throws.
			/// </summary>
			private GameObject FindClosestBoxOrObstacle( Vector3 position){
			var Allo = GameObject.FindGameObjectsWithTag("BOX");
			
			 float dist = Mathf.Infinity;
            
         int t=0;
            
                for(int k=0;Allo.Length>k;k++){
              Vector3 diff=Allo[k].transform.position-position;
         float curDist = diff.sqrMagnitude;
				if(curDist<dist){
					dist=curDist;
					 t=k;
				}
			}
		GameObject closestBox=Allo[t];
			
			
			// dist carries over from the box search, so an obstacle wins only when it is strictly
			// closer; on a tie the box is returned. t is reused as the obstacle index.
			bool obstacleCloser=false;
			Allo= GameObject.FindGameObjectsWithTag("OBS");
			for(int k=0;Allo.Length>k;k++){
              Vector3 diff=Allo[k].transform.position-position;
         float curDist = diff.sqrMagnitude;
				if(curDist<dist){
					dist=curDist;
					t=k;
					obstacleCloser=true;
				}
			}
		if(obstacleCloser==false)
			return closestBox;
			return Allo[t];
	}
		
		/// <summary>
		/// Returns the pivot BOX, or f1 as a sentinel meaning the move is refused, in which case
		/// every box has been unparented again. It also sets iKoli to the number of carried boxes
		/// and may set ChangeColor.
		/// </summary>
		private GameObject FindClosestBox()
		{
			Vector3 r1=f2.transform.position;
			Vector3 r2=f3.transform.position;
			
			float minx=Mathf.Min(r1.x,r2.x);
			float maxx=Mathf.Max(r1.x,r2.x);
			
			float minz=Mathf.Min(r1.z,r2.z);
			float maxz=Mathf.Max(r1.z,r2.z);
			
			
			
			var Allo = GameObject.FindGameObjectsWithTag("BOX");
			
			float dist = Mathf.Infinity;
			
			
			Vector3 position = this.farsh.transform.position;
						
			
				
				
			
				
			// The pivot search starts at the midpoint of f3 and f4 when f2's x+y scale is smaller
			// than f3's, and otherwise at the midpoint of f1 and f2. Update flips sign on the same
			// test.
			if(f2.transform.lossyScale.y+f2.transform.lossyScale.x<f3.transform.lossyScale.y+f3.transform.lossyScale.x){
			position=(f4.transform.position+f3.transform.position)/2.0f;
			}
			
			else{
			position=(f2.transform.position+f1.transform.position)/2.0f;
			}			
		
			int t=-1;
				
			
			
			
			for(int k=0;Allo.Length>k;k++){
				Vector3 diff=Allo[k].transform.position-position;
				float curDist = diff.sqrMagnitude;
				if(curDist<dist){
					dist=curDist;
					
					t=k;
				}
			}


	
		
		
		int carried=0;
		
		for(int j=0;Allo.Length>j;j++){
			
			bool parented=false;
			
			
			// A box is carried if its point shifted by +0.9 in x and z lies strictly inside the
			// rectangle, or else if the point shifted by -0.9 does. The parented flag stops a box
			// from being counted twice.
			if(j!=t){
				if(Allo[j].transform.position.x + 0.9f<maxx )
					if(Allo[j].transform.position.x +0.9f>minx )
						if(Allo[j].transform.position.z + 0.9f<maxz )
							if(Allo[j].transform.position.z+0.9f>minz )
						{
							
						Allo[j].transform.parent=Allo[t].transform;
						
						carried=carried+1;
						parented=true;
							// One predicted collision unparents every box and cancels the whole
							// move.
							if(this.collide(Allo[j],Allo[t])){
								for(int ji=0;Allo.Length>ji;ji++)
							{
						
										Allo[ji].transform.parent=null;
							}
							
							
								return f1;
								
							}
						
						}
				
				
				if (parented==false)
				{
				if(Allo[j].transform.position.x - 0.9f<maxx )
					if(Allo[j].transform.position.x -0.9f>minx )
						if(Allo[j].transform.position.z - 0.9f<maxz )
							if(Allo[j].transform.position.z-0.9f>minz )
						{
							Allo[j].transform.parent=Allo[t].transform;
						
						carried=carried+1;
					
							if(this.collide(Allo[j],Allo[t])){
								for(int ji=0;Allo.Length>ji;ji++)
							{
						
										Allo[ji].transform.parent=null;
							}
							 return f1;
							}
							
						}
				
				
				}}
		}
		
		
	
		iKoli = carried;
		
		// Pivots whose material starts with "kashir" or "sabi" may carry boxes, and a "sabi" pivot
		// that carries any sets ChangeColor. Any other pivot may only move alone; otherwise the
		// move is refused.
		if(Allo[t].renderer.material.name.Substring(0,6)=="kashir" || Allo[t].renderer.material.name.Substring(0,4)=="sabi")
		{
			if(carried>0 && Allo[t].renderer.material.name.Substring(0,4)=="sabi")
				this.ChangeColor=true;
		}
		else if (carried==0)
			return Allo[t];
		
		else {
		for(int jj=0;Allo.Length>jj;jj++)
							{
						
										Allo[jj].transform.parent=null;
							}
							return f1;}
							
							// The move is also refused when farsh is stretched past 7.99 in local
							// z, or when exactly 19 boxes are carried.
							if(this.farsh.transform.localScale.z>7.99f){
								for(int jk=0;Allo.Length>jk;jk++)
							{
						
										Allo[jk].transform.parent=null;
							}
							return f1;
							}
		
		
			if(carried==19){
				for(int jl=0;Allo.Length>jl;jl++)
					Allo[jl].transform.parent=null;
			return f1;}
		
		
			if(t==-1)
			return null;
		else return Allo[t];
		
	}
		
		bool ChangeColor=false;
		int iKoli;
	private Vector3 roundAngle(Vector3 v,bool a)
	{
		
		// Snaps each Euler angle to a multiple of 90 so drift from the per-frame rotations does
		// not accumulate.
		return new Vector3(this.rf(v.x,a),this.rf(v.y,a),this.rf(v.z,a));
	}
		
	private float rf(float a, bool b)
	{
		
		// Adds a 10-degree margin, then removes the remainder modulo 90. C# % keeps the sign of
		// the left operand, so for positive angles the negative divisor acts like 90. For example,
		// 89.7 gives 99.7-9.7=90 and 270.2 gives 280.2-10.2=270.
		if(!b)
			return a+10f-(a+10f)%-90f;
		return a+10f-(a+10f)%-90f;
		
	}
	
	
	private void unchild(Transform parent)
	{
		// The array also holds parent itself and deeper descendants. Only direct children are
		// detached, so grandchildren stay under their own parents.
		Transform[] componentsInChildren = parent.GetComponentsInChildren<Transform>();
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			if (componentsInChildren[i].parent == parent)
			{
				componentsInChildren[i].parent = null;
			}
		}
	}

	private void Update()
	{
		if (Application.loadedLevel != 1 && (Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.DownArrow)))
		{
			
			
			
			
			// A new turn starts only once the last one is finished; each finish sets i to exactly
			// 0 or 90.
			if (i == 0f || i == 90f)
			{
	
					if (Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow))
					{
						sign = -1;
						sign2=-1;
					}
					if (Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.DownArrow))
					{
						sign = 1;
						sign2=1;
					}
					if (f2.transform.lossyScale.y+f2.transform.lossyScale.x<f3.transform.lossyScale.y+f3.transform.lossyScale.x)
					{
						sign = -sign;
					}


					Transform trans = FindClosestBox().transform;
				// f1 means FindClosestBox refused the move, so the key press is ignored.
				if (trans != f1.transform)
				{
					if(this.iKoli==0){
							if (Input.GetKeyDown(KeyCode.W))
							{
								sign = -1;
							}
							if (Input.GetKeyDown(KeyCode.S))
							{
								sign = 1;
							}
							if (f2.transform.lossyScale.y+f2.transform.lossyScale.x<f3.transform.lossyScale.y+f3.transform.lossyScale.x)
							{
								sign = -sign;
							}
							
							if (this.iKoli ==0)
							{
								if (Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow))
								{
									this.sign = -1;
								}
								if (Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.DownArrow))
								{
									this.sign = 1;
								}
								// Net effect of the two cascades, with p as the pivot: sign flips
								// when Right.x > p.x+0.1 and Right.z > camera z+2, or when Right.x
								// < p.x-0.1 and Right.z < camera z-2. If neither x condition
								// applies, it flips when Right.z > p.z+0.1 and Right.x < camera
								// x-2, or when Right.z < p.z-0.1 and Right.x > camera x+2.
								if (this.Right.transform.position.x - 0.1f > trans.position.x && this.Right.transform.position.z - 2f > Camera.mainCamera.transform.position.z)
								{
									this.sign = -this.sign;
								}
								else if (this.Right.transform.position.x - 0.1f > trans.position.x && this.Right.transform.position.z + 2f < Camera.mainCamera.transform.position.z)
								{
									
								}
								else if (this.Right.transform.position.x + 0.1f < trans.position.x && this.Right.transform.position.z + 2f < Camera.mainCamera.transform.position.z)
								{
								
								}
								else if (this.Right.transform.position.x + 0.1f < trans.position.x && this.Right.transform.position.z - 2f > Camera.mainCamera.transform.position.z)
								{
									this.sign = -this.sign;
								}
								
								if (this.Right.transform.position.x - 0.1f > trans.position.x && this.Right.transform.position.z - 2f > Camera.mainCamera.transform.position.z)
								{
									
								}
								else if (this.Right.transform.position.x - 0.1f > trans.position.x && this.Right.transform.position.z + 2f < Camera.mainCamera.transform.position.z)
								{
									
								}
								else if (this.Right.transform.position.x + 0.1f < trans.position.x && this.Right.transform.position.z + 2f < Camera.mainCamera.transform.position.z)
								{
									this.sign = -this.sign;
								}
								else if (this.Right.transform.position.x + 0.1f < trans.position.x && this.Right.transform.position.z - 2f > Camera.mainCamera.transform.position.z)
								{
									this.sign = -this.sign;
								}
								
								else if (this.Right.transform.position.z - 0.1f > trans.position.z && this.Right.transform.position.x - 2f > Camera.mainCamera.transform.position.x)
								{
									
								}
								else if (this.Right.transform.position.z - 0.1f > trans.position.z && this.Right.transform.position.x + 2f < Camera.mainCamera.transform.position.x)
								{
									this.sign = -this.sign;
								}
								else if (this.Right.transform.position.z + 0.1f < trans.position.z && this.Right.transform.position.x + 2f < Camera.mainCamera.transform.position.x)
								{
								
								}
								else if (this.Right.transform.position.z + 0.1f < trans.position.z && this.Right.transform.position.x - 2f > Camera.mainCamera.transform.position.x)
								{
									this.sign = -this.sign;
								}
							}
						}
					
					
					
						
						this.saf = !this.saf;
						if (iKoli == 0)
						{
							// A lone turn uses a new pivot at the box's pose; its x scale of 2.35
							// marks it for Destroy when the turn ends.
							var tempPivot = new GameObject();
							tempPivot.transform.position=trans.position;
							tempPivot.transform.rotation=trans.rotation;
							tempPivot.transform.localScale=new Vector3(2.35f,1,1);
							base.transform.parent=tempPivot.transform;
							this.q = -this.q;
						}
						else
						{
							// A carrying turn rotates the pivot box itself, with this object and
							// the carried boxes as its children.
							base.transform.parent = trans;
						}
						// A FLAG y of 1 marks a turn whose one-time finishing steps are still
						// pending.
						this.FLAG.transform.position = new Vector3(0f, 1f, 0f);
						base.transform.parent.position += new Vector3(0f, -0.01f, 0f);
						
				}
			}
		}
		if (this.saf)
		{
			// At 120 degrees per second, a 90-degree turn takes 0.75 seconds.
			float step = Time.deltaTime * 120f;
			if (this.i > 0f)
			{
				this.i -= step;
				if (this.i < 0f)
				{
					// Trims the last step so the total comes to exactly 90: i at 5 with a step of
					// 8 leaves i at -3 and the step at 5.
					step += this.i;
				}
				if (q==1)
					base.transform.parent.transform.Rotate(new Vector3((-step * this.sign) * 1, 0f, (step * 2 * this.sign2*0)));
				else
					base.transform.parent.transform.Rotate(new Vector3((-step * this.sign) * 1, 0f, (step * 2 * this.sign2*0)));
			}
			else
			{
				if (this.FLAG.transform.position.y != 0f)
				{
					if(this.ChangeColor){
						this.ChangeColor=false;
					base.transform.parent.renderer.material=this.kashiMaterial;}
					// parent is kept because unchild detaches this object, so
					// base.transform.parent can no longer reach the pivot.
					Transform parent = base.transform.parent;
					this.CheckAll();
					base.transform.parent.transform.position -= new Vector3(0f, -0.01f, 0f);
					base.transform.parent.transform.eulerAngles = this.roundAngle(base.transform.parent.transform.eulerAngles,false);
					this.unchild(base.transform.parent);
					
					
					
					if (parent.localScale.x == 2.35f)
					Destroy(parent.gameObject);
				
					
				}
				// Pinning i at 0 lets the i == 0 test accept the next key press.
				this.i = 0f;
				this.FLAG.transform.position = new Vector3(0f, 0f, 0f);
			}
		}
		else
		{
			float step = Time.deltaTime * 120f;
			if (this.i < 90f)
			{
				this.i += step;
				if (this.i > 90f)
				{
					// The same trim upward: i at 88 with a step of 4 reaches 92, so the step
					// becomes 2.
					step -= this.i - 90f;
				}
				if (q==1)
				base.transform.parent.transform.Rotate(new Vector3((-step * this.sign) * 1, 0f, step * 2 * this.sign2*0));
				else
				base.transform.parent.transform.Rotate(new Vector3((-step * this.sign) * 1, 0f, (step * 2 * this.sign2*0)));
			}
			else
			{
				if (this.FLAG.transform.position.y != 0f)
				{
					if(this.ChangeColor){
						this.ChangeColor=false;
						base.transform.parent.renderer.material=this.kashiMaterial;}
					Transform parent = base.transform.parent;
					base.transform.parent.transform.position -= new Vector3(0f, -0.01f, 0f);
					this.CheckAll();
					base.transform.parent.transform.eulerAngles = this.roundAngle(base.transform.parent.transform.eulerAngles,true);
					
					this.unchild(base.transform.parent);
					
					
					if (parent.localScale.x == 2.35f)
					Destroy(parent.gameObject);
					
					
				}
				this.i = 90f;
				this.FLAG.transform.position = new Vector3(0f, 0f, 0f);
			}
		}
	}
}
