using UnityEngine;

	// TBUTTON_SCALE : the button states whose transitions Define.SetButtonAction sets (UIButton.Transitions index)
	public enum TBUTTON_SCALE
	{
		Idle	= 0,
		Press	= 2,
	}
