/*
 * Draws the game's on-screen HUD with immediate-mode GUI and keeps the cooldowns of the wall and
 * nudge powers. It shares all its state with the other scripts through PlayerPrefs keys. Update
 * adds frame time to "wallTimer" or "nudgeTimer" while "wallready" or "nudgeready" is 0, and sets
 * the flag to 1 once the cooldown passes. When a ready power is pressed, OnGUI sets the request
 * key ("wallraise" or "nudge") and zeroes its timer; the wall and nudge scripts then clear the
 * ready flag, which starts the next cooldown. Start sizes the prize window, grants 60 starting
 * coins on first launch and applies a saved mute.
 */
using UnityEngine;

public class HudOverlay : MonoBehaviour {

public GUIStyle prize;
public GUIStyle coin;
public GUIStyle wall;
public GUIStyle nudge;
public GUIStyle LevelStyle;
public GUIStyle prizecount;
public GUIStyle windowstyle;
public bool showwindow;
public Rect windowRect0;
public GUIStyle mainmore;
public GUIStyle close;
public GUIStyle androidstyle;
public GUIStyle mute;

	void Start () {
		
		// camera.pixelWidth and pixelHeight are integers, so the divisions truncate; a
		// 1000-pixel-wide camera gives x 50 and width 50*18 = 900.
		windowRect0 =new Rect((camera.pixelWidth/20),(camera.pixelHeight/10),camera.pixelWidth/20*18,camera.pixelHeight/10*8);
		
		// A missing key reads as 0, so only the first launch seeds the coins, and setting
		// "firstrun" stops this from running again.
		if(PlayerPrefs.GetInt ("firstrun") == 0){
			
			PlayerPrefs.SetInt("coins",60);
			PlayerPrefs.SetInt ("firstrun", 1);
		}
		
		// A saved mute lasts across sessions.
		if(PlayerPrefs.GetInt ("muted") == 1){
			audio.Stop();
		}
		
	}
	
	void Update () {
		// The cooldowns run while a power is spent: 300 seconds for the wall, 180 for the nudge.
		if(PlayerPrefs.GetInt("wallready") == 0){
			// The timer is kept in PlayerPrefs rather than a field, so OnGUI's countdown labels
			// read the same value.
			PlayerPrefs.SetFloat("wallTimer",PlayerPrefs.GetFloat("wallTimer")+Time.deltaTime);
			// The timer is not reset here, so it keeps its value while ready; pressing the wall
			// button resets it to 0.
			if(PlayerPrefs.GetFloat("wallTimer") > 300){ PlayerPrefs.SetInt("wallready",1); }
		}
		if(PlayerPrefs.GetInt("nudgeready") == 0){
			PlayerPrefs.SetFloat("nudgeTimer",PlayerPrefs.GetFloat("nudgeTimer")+Time.deltaTime);
			if(PlayerPrefs.GetFloat("nudgeTimer") > 180){ PlayerPrefs.SetInt("nudgeready",1); }
		}
	}
	
void OnGUI(){

// The top row is laid out in percentages of the camera width: coins at 0, the store link at 15,
// mute at 68 and prize at 85, each one tenth of the screen high.
if (GUI.Button( new Rect ((camera.pixelWidth/100*68),0,(camera.pixelWidth/100* 12),(Screen.height/10)),string.Empty,mute)){
		
		// Storing the state as well as switching the audio lets Start restore a mute in the next
		// session.
		if(PlayerPrefs.GetInt ("muted") == 0){
		
		audio.Stop();
		PlayerPrefs.SetInt("muted",1);
		}
		else{
		
		audio.Play();
		PlayerPrefs.SetInt("muted",0);
		
		}
		
		}

if (GUI.Button (new Rect(camera.pixelWidth/100* 15,0,camera.pixelWidth/8*4,(Screen.height/10)),string.Empty,mainmore)){

		Application.OpenURL("market://search?q=pub:Example Studio");
		
		}
// This button only opens the window; the close button inside DoMyWindow hides it again.
if(GUI.Button( new Rect ((camera.pixelWidth/100*85),0,(camera.pixelWidth/100* 13),(Screen.height/10)),string.Empty,prize)){
		showwindow=true;
		}
		
// The button is a label for the stored coin count and does nothing when clicked.
if(GUI.Button( new Rect (0,0,(camera.pixelWidth/100* 13),(Screen.height/10)),string.Empty+(PlayerPrefs.GetInt("coins")),coin)){

		
		
		}
		if (PlayerPrefs.GetInt("wallready") == 1){
		if(GUI.Button( new Rect ((camera.pixelWidth/100*85),(camera.pixelHeight/10*7),(camera.pixelWidth/100* 13),(Screen.height/10)),string.Empty,wall)){
		
		// "wallready" stays 1 here; the wall script's walldrop sets it to 0, and only then does
		// Update start counting.
		PlayerPrefs.SetInt("wallraise",1);
		PlayerPrefs.SetFloat("wallTimer",0);
		
		}
		
		}
		
		else if(PlayerPrefs.GetInt("wallready") == 0){
		
		// The countdown label is the whole minutes left out of 300 seconds: "1" covers 240 to 300,
		// and the ranges meet down to 0.
		if(PlayerPrefs.GetFloat("wallTimer") >= 240 && PlayerPrefs.GetFloat("wallTimer") <= 300){
		if(GUI.Button( new Rect ((camera.pixelWidth/100*85),(camera.pixelHeight/10*7),(camera.pixelWidth/100* 13),(Screen.height/10)),"1",wall)){
		
		
		
		}
		
		
		
		}
		
		else if(PlayerPrefs.GetFloat("wallTimer") >= 180 && PlayerPrefs.GetFloat("wallTimer") < 240){
		// For example, wallTimer 200 falls in 180 to 240 and shows "2", the minutes left before
		// the wall is ready.
		if(GUI.Button( new Rect ((camera.pixelWidth/100*85),(camera.pixelHeight/10*7),(camera.pixelWidth/100* 13),(Screen.height/10)),"2",wall)){
		
		
		}
		
		}
		
		else if(PlayerPrefs.GetFloat("wallTimer") >= 120 && PlayerPrefs.GetFloat("wallTimer") < 180){
		if(GUI.Button( new Rect ((camera.pixelWidth/100*85),(camera.pixelHeight/10*7),(camera.pixelWidth/100* 13),(Screen.height/10)),"3",wall)){
		
		
		}
		
		}
		
		else if(PlayerPrefs.GetFloat("wallTimer") >= 60 && PlayerPrefs.GetFloat("wallTimer") < 120){
		if(GUI.Button( new Rect ((camera.pixelWidth/100*85),(camera.pixelHeight/10*7),(camera.pixelWidth/100* 13),(Screen.height/10)),"4",wall)){
		
		
		}
		
		}
		
		else if(PlayerPrefs.GetFloat("wallTimer") >= 0 && PlayerPrefs.GetFloat("wallTimer") < 60){
		if(GUI.Button( new Rect ((camera.pixelWidth/100*85),(camera.pixelHeight/10*7),(camera.pixelWidth/100* 13),(Screen.height/10)),"5",wall)){
		
	
		}
		
		}
		
		}
		
		
		// The nudge works the same way, but the nudge script clears "nudgeready" as soon as it has
		// applied the push.
		if (PlayerPrefs.GetInt("nudgeready") == 1){
		if(GUI.Button( new Rect (0,(camera.pixelHeight/10*7),(camera.pixelWidth/100* 13),(Screen.height/10)),string.Empty,nudge)){
		
		PlayerPrefs.SetInt("nudge",1);
		PlayerPrefs.SetFloat("nudgeTimer",0);
		
		}
		
		}
		
		else if(PlayerPrefs.GetInt("nudgeready") == 0){
		
		// This has three one-minute bands over 180 seconds; nudgeTimer 75 falls in 60 to 120 and
		// shows "2".
		if(PlayerPrefs.GetFloat("nudgeTimer") >= 120 && PlayerPrefs.GetFloat("nudgeTimer") <= 180){
		if(GUI.Button( new Rect (0,(camera.pixelHeight/10*7),(camera.pixelWidth/100* 13),(Screen.height/10)),"1",nudge)){
		
		
		}
		
		}
		
		
		else if(PlayerPrefs.GetFloat("nudgeTimer") >= 60 && PlayerPrefs.GetFloat("nudgeTimer") < 120){
		if(GUI.Button( new Rect (0,(camera.pixelHeight/10*7),(camera.pixelWidth/100* 13),(Screen.height/10)),"2",nudge)){
		
		
		}
		
		}
		
		
		else if(PlayerPrefs.GetFloat("nudgeTimer") >= 0 && PlayerPrefs.GetFloat("nudgeTimer") < 60){
		if(GUI.Button( new Rect (0,(camera.pixelHeight/10*7),(camera.pixelWidth/100* 13),(Screen.height/10)),"3",nudge)){
		
		
		}
		
		}
		
		}
		
		
		
		// The level label shows "curlvl", which LevelUpBar raises, and is drawn twice as tall as
		// the other buttons.
		if(GUI.Button( new Rect (0,Screen.height/10*2,(camera.pixelWidth/100* 13),((Screen.height/10)*2)),string.Empty+(PlayerPrefs.GetInt("curlvl")),LevelStyle)){
		
		
		}
		
		
		if(showwindow){
		
         // GUI.Window calls DoMyWindow on each GUI pass, and its returned rect is stored back into
         // windowRect0.
         windowRect0 = GUI.Window (0, windowRect0, DoMyWindow,string.Empty,windowstyle);
		 
		 
		 
		 }
		 
}
/// <summary>
/// Rects in here are relative to the window's corner, not to the screen.
/// </summary>
void DoMyWindow(int windowID){

		// Clearing showwindow stops OnGUI from drawing the window on the next pass.
		if(GUI.Button( new Rect (0,0,(camera.pixelWidth/20),(Screen.height/20)),string.Empty,close)){
		showwindow=false;
		}
		
		if(GUI.Button( new Rect ((camera.pixelWidth/100* 12),(Screen.height/40*28),(camera.pixelWidth/8*3),(Screen.height/20)),string.Empty,mainmore)){

		Application.OpenURL("market://search?q=pub:Example Studio");
		}
		
		
		// Each of the five buttons shows the stored count for its own key, used exactly as
		// written, and clicks do nothing.
		if(GUI.Button( new Rect ((camera.pixelWidth/30*4),(camera.pixelHeight/20*5),(camera.pixelWidth/100* 13),(Screen.height/10*1)),string.Empty+(PlayerPrefs.GetInt("prizer1")),prizecount)){
		
		
		}
		if(GUI.Button( new Rect ((camera.pixelWidth/120*44),(camera.pixelHeight/20*5),(camera.pixelWidth/100* 13),(Screen.height/10*1)),string.Empty+(PlayerPrefs.GetInt("prize2")),prizecount)){
		
		
		}
		if(GUI.Button( new Rect ((camera.pixelWidth/100*64),(camera.pixelHeight/20*5),(camera.pixelWidth/100* 13),(Screen.height/10*1)),string.Empty+(PlayerPrefs.GetInt("prize3")),prizecount)){
		
		
		}
		if(GUI.Button( new Rect ((camera.pixelWidth/100*28),(camera.pixelHeight/20*11),(camera.pixelWidth/100* 13),(Screen.height/10*1)),string.Empty+(PlayerPrefs.GetInt("prize4")),prizecount)){
		
		
		}
		if(GUI.Button( new Rect ((camera.pixelWidth/100*52),(camera.pixelHeight/20*11),(camera.pixelWidth/100* 13),(Screen.height/10*1)),string.Empty+(PlayerPrefs.GetInt("prize5")),prizecount)){
		
		
		}
		
		
		
}
}
