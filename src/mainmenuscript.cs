using UnityEngine;

public class mainmenuscript : MonoBehaviour {
	public GUIStyle mainmenu;
	public GUIStyle maininstruct;
	public GUIStyle mainmore;
	public Texture title;
	public GUIStyle androidstyle;

	// Use this for initialization
	void Start () {
	}

	/// <summary>
	/// Redrawn on every GUI event: the title fills the top half of the screen and two buttons sit
	/// below it. Screen.height divides as integers, so a height of 810 puts the start button at
	/// 810/20*10 = 400.
	/// </summary>
	void OnGUI(){
		//메인 타이틀
		GUI.DrawTexture (new Rect(camera.pixelWidth/20, 0, camera.pixelWidth/20*18, Screen.height/2),title);

		//게임 시작
		if(GUI.Button(new Rect(camera.pixelWidth/100*26, Screen.height/20*10, (camera.pixelWidth)/8*4, Screen.height/10), string.Empty, mainmenu)){
			// Loads the scene at build index 1.
			Application.LoadLevel(1);
		}

		//마켓
		if(GUI.Button(new Rect(camera.pixelWidth/100*26, Screen.height/20*12, (camera.pixelWidth)/8*4, Screen.height/10), string.Empty, mainmore)){
			// Hands this market search URL to the platform to open.
			Application.OpenURL("market://search?q=pub:Example Studio");
		}
	}

	// Update is called once per frame
	void Update () {
		
	}
}
