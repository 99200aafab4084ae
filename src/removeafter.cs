/*
 * Destroys its own object about two seconds after it starts updating.
 */
using UnityEngine;

public class removeafter : MonoBehaviour {

public float time;

	void Start () {
	
	
	
	}
	
	void Update () {
	
	if(time < 2){
	time += Time.deltaTime;
	
	}
	
	if(time >= 2){
	
	Destroy(gameObject);
	
	}
	
	}
}
