using UnityEngine;
using System;

public class timesincelast : MonoBehaviour {
public DateTime currentDate;
public DateTime oldDate;

	void Start () {
	
	currentDate = System.DateTime.Now;
	
	long temp;
	// If no quit time is stored or it fails to parse, no idle coins are granted.
	if(!long.TryParse(PlayerPrefs.GetString("sysString"), out temp)){
		return;
	}
						//convert temp string to long
						DateTime oldDate = DateTime.FromBinary(temp);
						//convert it back to a date
			
						//calculate time in between
						TimeSpan difference = currentDate.Subtract(oldDate);
						double differencemin = difference.TotalMinutes;
						// One coin is granted per nine whole minutes away. For example, 95 minutes
						// gives 10 coins.
						int downcoin = (int)(differencemin/9);
// The idle coins raise the balance up to 500 at most, and never lower one already above it.
if(PlayerPrefs.GetInt("coins")+downcoin < 500){
			PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")+downcoin);							
			}else if(PlayerPrefs.GetInt("coins") < 500){
			
			PlayerPrefs.SetInt("coins",500);	
			}					

						
	
	}
	
	void Update () {
	
	
	}
	
	void OnApplicationQuit (){
	// Stores local time as a binary long, which FromBinary reads back on the next Start.
	PlayerPrefs.SetString ("sysString", System.DateTime.Now.ToBinary().ToString());
	}
}
