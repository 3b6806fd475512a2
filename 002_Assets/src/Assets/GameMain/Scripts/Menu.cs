using UnityEngine;

public class Menu : MonoBehaviour
{
	public static Menu instanse;
	
	public GameObject menuBGMAudio;
	
	void Awake()
	{
		instanse = this;
	}
	
	public void RefreshMenu()
	{
	}
	
	public static void SwitchMenu(MenuState in_state)
	{
		Define.startMenuState = in_state;
	}
}
