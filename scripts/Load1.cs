using System;
using System.IO;
using UnityEngine;

public class Load1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// A save file stores the scene index on its first line. Without one, the next scene in build
	/// order loads.
	/// </summary>
	public void LoadLevel()
	{
		if (File.Exists ("save.txt")){
			StreamReader r = new StreamReader ("save.txt");
			string line = r.ReadLine ();
			// ToInt16 throws on a non-numeric line and returns 0 on a null one, so an empty file
			// loads scene 0.
			int level = System.Convert.ToInt16 (line);
			r.Close ();
			
			Application.LoadLevel(level);
			
		}
		else
		Application.LoadLevel (Application.loadedLevel + 1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
