/*
 * Rewards 50 coins with a help box after a stage clear, but only when the player has fewer than 50
 * coins at start.
 */
using UnityEngine;

public class ThrowGet : MonoBehaviour
{	
	public HelpBox helpBox;
	public HelpBox helpBox_Invite;
	
	private bool activeHelp = false;
	private bool activeHelp_Invite = false;	
	
	void Start ()
	{
		if(Define.coinAllCount < 50)
		{
			helpBox.gameObject.SetActiveRecursively(false);
		}
		else
		{
			activeHelp = true;
			// At 50 coins or more the box is removed and activeHelp is set, so Update does
			// nothing.
			DestroyImmediate(helpBox.gameObject);
		}
	}
	
	void HelpBox_InviteEnd()
	{
		// Shows the recommend view when the account is authorized, otherwise requests a login.
		if(V3Manager.instanse.IsAccountAuthorized()) {
			V3Manager.instanse.Show(V3ViewState.eRecommend);
		}
		else {
			V3Manager.instanse.RequestLineLogin();
		}
	}
	
	void Update ()
	{
		if(activeHelp == false)
		{
			if(Define.stageStage == StageState.eSuccess && ViewGameUI.instanse.buttonNextStage.active)
			{
				activeHelp = true;
				helpBox.gameObject.SetActiveRecursively(true);
				Define.coinAllCount += 50;
				SaveManager.SetInt("Coin", Define.coinAllCount);

				V3Manager.instanse.StateUpdata();

				Destroy(gameObject);
			}
		}
	}
}
