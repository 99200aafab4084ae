/*
 * Raises the wall toward y 0.2 while the HUD has requested it and it is ready. walldrop clears
 * both keys, which starts the HUD's cooldown.
 */
using UnityEngine;

public class wallraise : MonoBehaviour {

	void Start () {
	
	
	
	}
	
	void Update () {
		
		Vector3 pos = gameObject.transform.position;
		if(pos.y <= -2.9){
		CancelInvoke("walldrop");
		}
		
			if(pos.y <= 0.2 && PlayerPrefs.GetInt("wallraise") == 1 && PlayerPrefs.GetInt("wallready") == 1){
				
				gameObject.transform.Translate(Vector3.up * Time.deltaTime);
			
			}
			
			if(gameObject.transform.position.y >= 0.2f){
			
			}
			Invoke("walldrop",20);
	
	}

void walldrop(){
		if(gameObject.transform.position.y >= -2.9f){
			
			PlayerPrefs.SetInt("wallraise",0);
			PlayerPrefs.SetInt("wallready",0);
			gameObject.transform.Translate(Vector3.down * Time.deltaTime);
			
			
			}
}
}
