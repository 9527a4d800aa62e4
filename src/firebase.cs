using UnityEngine;
using Firebase.Analytics;

public class firebase : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void LevelupEvent(int id){
	// The level is sent as a long, the integer type Firebase parameters carry.
	Parameter[] LevelUpParameters = {
		new Parameter(FirebaseAnalytics.ParameterLevel, id)
		};
		
		FirebaseAnalytics.LogEvent(
		FirebaseAnalytics.EventLevelUp,
		LevelUpParameters);
	}
}
