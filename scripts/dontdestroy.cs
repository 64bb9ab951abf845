using UnityEngine;

/// <summary>
/// The game object keeps its AudioSource across scene loads so the music carries on between scenes.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class dontdestroy : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(this);
	}
	
	public void Play(){
		audio.Play();
	}
	// Update is called once per frame
	void Update () {
	
	}
}
