using UnityEngine;

public class ShowDamage : MonoBehaviour
{
	public SpriteText textNum; 
	
	private Transform mTransform;
	
	[System.NonSerialized]
	public Vector3 makePosition;
	[System.NonSerialized]
	public int damage;
	[System.NonSerialized]
	public bool start = false;
	
	[System.NonSerialized]
	public float timer = 0;
	
	void Start () {
		mTransform = transform;
		
		if(start == false) {
			return;
		}
		
		Vector3 pos =  Define.mainCamera.camera.WorldToViewportPoint(makePosition);
		
		pos.x = V3Manager.GuiScaleX * (pos.x * 2.0f) - V3Manager.GuiScaleX;
		pos.y = V3Manager.GuiScaleY * (pos.y * 2.0f) - V3Manager.GuiScaleY;
		
		mTransform.position = pos;
		
		textNum.Text = damage.ToString();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(start == false) {
			return;
		}

		timer += Define.deltaTime;
		
		Vector3 pos =  Define.mainCamera.camera.WorldToViewportPoint(makePosition);
		
		pos.x = V3Manager.GuiScaleX * (pos.x * 2.0f) - V3Manager.GuiScaleX;
		pos.y = V3Manager.GuiScaleY * (pos.y * 2.0f) - V3Manager.GuiScaleY;
		pos.y += Mathf.Sin(Mathf.Min(timer * 5, Define.PI90)) * 40.0f;
		
		mTransform.position = pos;
		
		if(timer > 1.0f) {
			textNum.SetColor(new Color(1.0f, 1.0f, 1.0f, (1.5f-timer) * 2));
			
			if(timer > 1.5f) {
				Destroy(gameObject);
			}
		}
	}
}
