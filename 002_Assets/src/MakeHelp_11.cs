/*
 * Shows the thunderbolt help once, and only when thunderboltCount is 1. After the animal timer
 * passes 55 with no arrow flying, it enables the thunder button and help box, then removes itself.
 */
using UnityEngine;

public class MakeHelp_11 : MonoBehaviour {
	
	public HelpBox	helpBox1;
	
	void Start () {
		if(Define.thunderboltCount == 1) {
			helpBox1.gameObject.SetActiveRecursively(false);
		}
		else {
			DestroyImmediate(helpBox1.gameObject);
			DestroyImmediate(gameObject);
		}
	}

	void Update () {
		if(Define.animalMakerTimer > 55.0f && !Define.flyArrow) {
			Define.thunderboltEnable = true;
			ViewGameUI.instanse.buttonThunder.gameObject.SetActiveRecursively(true);
			helpBox1.gameObject.SetActiveRecursively(true);
			DestroyImmediate(gameObject);
		}
	}
}
