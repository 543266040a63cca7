/*
 * Draws two text-less repeat buttons down the left 15% of the screen, one from 10% and one from
 * 55% of its height, and copies whether each is held into the public up and down flags on every
 * OnGUI call.
 */
using UnityEngine;

public class button_control : MonoBehaviour {
	public Texture upTexture;
	public Texture downTexture;
	public GUIStyle guistyle1;
	public GUIStyle guistyle2;
	public bool up = false;
	public bool down = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI(){
		if(GUI.RepeatButton(new Rect(0, Screen.height*0.1f, Screen.width*0.15f, Screen.height*0.35f), string.Empty, guistyle1))
		{
			up = true;
			
		}
		else
		{
			up = false;
		}
		
		if(GUI.RepeatButton(new Rect(0, Screen.height*0.55f, Screen.width*0.15f, Screen.height*0.35f), string.Empty, guistyle2))
		{
			down = true;
			
		}
		else
		{
			down = false;
		}
	}
	
}
