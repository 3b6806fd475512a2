/*
 * Shows the UFO help and the rocket help, each the first time one of them exists during play
 * outside boost scrolling. After both have shown, it saves MakeHelpCh, so later runs destroy it in
 * Start.
 */
using UnityEngine;

public class MakeHelp_Challenge : MonoBehaviour {
	
	public GameObject	gameObj_Rocket;
	public GameObject	gameObj_UFO;
	
	bool	makeHelp_Rocket = false;
	bool	makeHelp_UFO = false;
	
	void Start () {
		if(SaveManager.HasKey("MakeHelpCh")) {
			DestroyImmediate(gameObject);
		}
	}

	void Update () {
		if(Define.stageStage == StageState.ePlay && !Define.challengeManager.scrolling_Boost) {
			if(Define.ufoCount > 0 && !makeHelp_UFO) {
				makeHelp_UFO = true;
				gameObj_UFO.SetActiveRecursively(true);
			}
			if(Define.rocketCount > 0 && !makeHelp_Rocket) {
				makeHelp_Rocket = true;
				gameObj_Rocket.SetActiveRecursively(true);
			}
			if(makeHelp_UFO && makeHelp_Rocket) {
				SaveManager.SetInt("MakeHelpCh", 1);
				DestroyImmediate(gameObject);
			}
		}
	}
}
