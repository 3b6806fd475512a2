/*
 * Declares UI camera fields, a UI layer mask and a draw depth.
 */
using UnityEngine;

public class GuiManager : MonoBehaviour
{
	Camera _uiCamera;
	GameObject _uiCameraHolder;
	
	public LayerMask UILayer = 0;
	
	// UI描画デプス(重なり順）
	int DrawDepth = 10;	
}
