/*
 * Plays a two-image splash. Each image fades up, holds, then fades down, and the second image's
 * fade-down plays music and sends LoadLevel. The counter i picks which texture is drawn, fadeDir
 * picks the fade direction, and Wait sets the hold between fades.
 */
using System;
using UnityEngine;

[Serializable]
public class FirstScreen : MonoBehaviour
{
	public Texture2D fadeOutTexture;
	public Texture2D mother;
	public float fadeSpeed;
	public GameObject ga;
	public GameObject mus;
	private float alpha;
	private int fadeDir;
	public float i;
	public bool show;
	public bool hide;
	public object level;
	public object Wait;
	
	public FirstScreen() 
	{
		fadeSpeed = 0.9f;
		alpha = 1f;
		fadeDir = -1;
	}
	
	public virtual void OnGUI()
	{
		if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThan", Wait, 0))) Wait = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", Wait, Time.deltaTime);
		else
		{
			alpha += fadeDir * fadeSpeed * Time.deltaTime;
			// When fully opaque, hold 10 s on the first image or 8 s on the second (scaling ga to
			// 1), then lower alpha.
			if (!(alpha < 1))
			{
				Wait = 8;
				if (i == 0) Wait = 10;
				else ga.transform.localScale = new Vector3(1, 1, 1);
				show = false;
				fadeIn();
			}
			// When fully clear, switch to the second image, or after it play the music and send
			// LoadLevel. Then rise again at 0.2 per second, about 5 s.
			if (!(alpha > 0))
			{
				if (i == 1)
				{
					mus.audio.Play();
					SendMessage("LoadLevel");
				}
				else i = 1;
				fadeSpeed = 0.2f;
				Wait = 0;
				show = true;
				fadeOut();
				// Starting just above zero keeps this branch from firing again on the next frame.
				alpha = 0.001f;
			}
		}
		var color = GUI.color;
		color.a = alpha;
		GUI.color = color;
		if (i == 0) GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);
		if (i == 1) GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), mother);
	}
	
	public virtual void fadeIn()
	{
		fadeDir = - 1;
	}
	
	public virtual void fadeOut()
	{
		fadeDir = 1;
	}
	
	public virtual void Start()
	{
		alpha = 0.001f;
		show = true;
		Wait = 0;
		i = 0;
		fadeOut();
		Screen.showCursor = false;
	}
	
	public virtual void Main()
	{
	}
}
