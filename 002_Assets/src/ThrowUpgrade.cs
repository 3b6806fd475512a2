/*
 * After a win, shows an upgrade help box and opens throw slot 0's upgrade view, but only when the
 * player can afford the next upgrade and is below level 5. Otherwise Start removes both the box
 * and this object.
 */
using UnityEngine;

public class ThrowUpgrade : MonoBehaviour
{
	public HelpBox helpBox;
	
	private int level;
	private bool activeHelp = false;
	private float timer = 0;
	
	void Start () {
		// Level is read once and also indexes the upgrade_cost table.
		level = Define.levelThrow[0];
		if(level >= 5)
		{
			DestroyImmediate(helpBox.gameObject);
			DestroyImmediate(gameObject);
			return;
		}
		
		if(Define.coinAllCount >= V3Manager.instanse.throwObjs[0].upgrade_cost[level]) {
			helpBox.gameObject.SetActiveRecursively(false);
		} else {
			DestroyImmediate(helpBox.gameObject);
			DestroyImmediate(gameObject);
		}
	}
	
	void Update () {
		if(activeHelp == false) {
			if(Define.stageStage == StageState.eSuccess && ViewGameUI.instanse.buttonNextStage.active) {
				activeHelp = true;
				helpBox.gameObject.SetActiveRecursively(true);
				ViewUpgrade.instanse.SetActiveThrow(0);
			}
		} else {
			if(Define.stageStage == StageState.eSuccess && ViewGameUI.instanse.buttonNextStage.active) {
				if(Define.coinAllCount >= V3Manager.instanse.throwObjs[0].upgrade_cost[level]) {
					timer += Define.deltaTimeNoScale;
					// Brightness ping-pongs between 0.6 and 1.0 on unscaled time; one full
					// up-and-down takes about 0.27 seconds.
					float clr = 0.6f + Mathf.PingPong(timer * 3.0f, 0.4f);
					ViewUpgrade.instanse._helpButton.SetColor(new Color(clr, clr, clr, 1));
				} else {
					ViewUpgrade.instanse._helpButton.SetColor(Color.white);
				}
			}
		}
	}
}
