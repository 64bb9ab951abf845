/*
 * Draws a full-screen texture and fades it from opaque to clear after a one-second hold. It does
 * this by setting the GUI alpha on each OnGUI call.
 */
using System;
using UnityEngine;

[Serializable]
public class FadeInOut : MonoBehaviour
{
	public Texture2D fadeOutTexture;
	public float fadeSpeed;
	private float alpha;
	private int fadeDir;
	public float i;
	public object Wait;
	
	public FadeInOut() 
	{
		fadeSpeed = 0.9f;
		alpha = 1f;
		fadeDir = -1;
	}
	
	public virtual void OnGUI()
	{
		// Alpha only changes once Wait is no longer above zero. Wait is an object, so Boo runtime
		// operators do the compare and subtract.
		if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThan", Wait, 0))) Wait = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", Wait, Time.deltaTime);
		else alpha += fadeDir * fadeSpeed * Time.deltaTime;
		// A fade direction of -1 drives alpha down to 0, where it stays.
		alpha = Mathf.Clamp01(alpha);
		var color = GUI.color;
		color.a = alpha;
		GUI.color = color;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);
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
		alpha = 1;
		Wait = 1;
		fadeIn();
	}
	
	public virtual void Main()
	{
	}
}
