/*
 * Shows level progress as a vertical bar. Update computes the progress from "currxp" and levels up
 * when the bar fills, and OnGUI draws a frame with a fill sized to that progress.
 */
using UnityEngine;

public class LevelUpBar : MonoBehaviour {
public float tonextlevel;
public Vector2 pos;
public Vector2 size;
public Texture2D progressfull;
public Texture2D progressempty;
public GUIStyle empty;
public GUIStyle full;
public float expand;
public float currxpfloat;
public float sizebar;

	void Start () {
	
	PlayerPrefs.SetInt("currxp",PlayerPrefs.GetInt("currxp"));
	pos=new Vector2(((Screen.width/100)*4),Screen.height/3);
	size=new Vector2((Screen.width/20),((Screen.height/3)));
	sizebar=Screen.height/4;
	
	
	if(PlayerPrefs.GetInt("curlvl") == 0){
	
	PlayerPrefs.SetInt("curlvl",0);
	
	}
	
	if(PlayerPrefs.GetFloat("lvlprog") > 0){
	
	}
	
	else{
	
	PlayerPrefs.SetFloat("lvlprog",0);
	
	}
	
	
	}
	
	void Update () {
	
	expand = PlayerPrefs.GetFloat("lvlprog");
	currxpfloat = PlayerPrefs.GetInt("currxp");
	// For example, level 2 needs (2+1)*5 = 15 xp, so 9 xp gives a progress of 0.6.
	tonextlevel = (PlayerPrefs.GetInt("curlvl")+1)*5f;
	
	PlayerPrefs.SetFloat("lvlprog",currxpfloat/tonextlevel);
	
	// expand holds the progress read before this frame's write, so the level-up happens one frame
	// after the progress reaches 1; "lvlup" is then raised for other scripts.
	if(expand >= 1){
	
	PlayerPrefs.SetInt("curlvl",PlayerPrefs.GetInt("curlvl")+1);
	PlayerPrefs.SetFloat("lvlprog",0);
	PlayerPrefs.SetFloat("currxp",0);
	PlayerPrefs.SetInt("lvlup",1);
	
	}
	
	}
	
	void OnGUI(){
	
	if (GUI.Button(new Rect((pos.x),(pos.y),(size.x),(size.y)),string.Empty,empty)){
			
			
			
			}
			
		// The top of the fill moves down as its height shrinks, so the bar grows upward from a
		// fixed bottom.
		if (GUI.Button(new Rect((pos.x+((size.x/20)*5)),(pos.y+45 + (sizebar - (sizebar*expand))),(size.x/20*11),(sizebar*expand)),string.Empty,full)){
		
		
		
		}
		
		}
	
}
