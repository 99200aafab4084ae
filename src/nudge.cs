/*
 * When a nudge is requested and ready, pushes every "Coin"-tagged object up and back once, then
 * clears both keys so that the HUD starts its cooldown.
 */
using UnityEngine;

public class nudge : MonoBehaviour {

public GameObject coinz;
public GameObject[] coinlist;
public Rigidbody CoinBody;

	void Start () {
	
	
	
	}
	
	void Update () {
	
	if(PlayerPrefs.GetInt("nudge") == 1 && PlayerPrefs.GetInt("nudgeready") ==1){
	
	coinlist = GameObject.FindGameObjectsWithTag("Coin");
	foreach(GameObject coin in coinlist){
	
	CoinBody = coin.GetComponentInChildren<Rigidbody>();
	CoinBody.AddForce(Vector3.up*40);
	CoinBody.AddForce(Vector3.back*40);
	
	}
	
	
	PlayerPrefs.SetInt("nudge",0);
	PlayerPrefs.SetInt("nudgeready",0);
	
	
	}
	
	}
}
