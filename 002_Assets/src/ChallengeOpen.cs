/*
 * Shows a hidden challenge help box once the stage is won and the next-stage button is active,
 * then removes itself; before that, the box's label text is chosen by the system language and the
 * box is hidden.
 */
using UnityEngine;

public class ChallengeOpen : MonoBehaviour
{
	public HelpBox helpBox;
	
	private bool activeHelp = false;
	
	void Start ()
	{
		if(Define.systemLanguage == SystemLanguage.Japanese)
		{
			helpBox.transform.FindChild("challenge").GetComponent<SpriteText>().Text = "パタポコチャレンジ";
		}
		else
		{
			helpBox.transform.FindChild("challenge").GetComponent<SpriteText>().Text = "Challenge";
		}
		
		// Queue 3305 sits above the 3300 to 3302 values that HelpBox sets, so this label draws
		// over the box.
		helpBox.transform.FindChild("challenge").renderer.material.renderQueue = 3305;
		helpBox.gameObject.SetActiveRecursively(false);
	}
	
	
	void Update ()
	{
		if(activeHelp == false && Define.stageStage == StageState.eSuccess && ViewGameUI.instanse.buttonNextStage.active)
		{
			activeHelp = true;
			helpBox.gameObject.SetActiveRecursively(true);
			Destroy(gameObject);
		}
	}
}
