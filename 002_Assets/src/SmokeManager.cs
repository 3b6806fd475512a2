using UnityEngine;

public class Smoke
{
	public Sprite2 sprite;
	public Vector3 position = Vector3.zero;
	public float timer = 0;
}

[RequireComponent(typeof(SpriteManager2))]
public class SmokeManager : MonoBehaviour 
{
	SpriteManager2 spriteManager;
	
	public float lifeTime = 1f;
	public float size = 2f;
	Smoke[] smokes = new Smoke[10];
	int next = 0;
	
	void Awake () 
	{
		Define.smokeManager = this;
		spriteManager = GetComponent<SpriteManager2>();
	}
	
	void Start()
	{	
		for(int i = 0; i < smokes.Length; i++)
		{
			smokes[i] = new Smoke();
			smokes[i].sprite = spriteManager.AddSprite(null, 0, 0, 0, 0, 64, 64);
		}
	}
	
	void Update()
	{
		foreach(Smoke var in smokes)
		{
			if(var == null || var.timer <= 0)
			{
				continue;
			}
			var.timer -= Define.deltaTime;
			float ratio = Mathf.Clamp01(1 - var.timer / lifeTime);
			var.position += Vector3.up * Define.deltaTime;
			var.sprite.SetSizeXY(size * (0.5f + ratio), size * (0.5f + ratio));
			var.sprite.SetColor(new Color(1, 1, 1, 1 - ratio));
			var.sprite.TransformBillboarded(var.position);
			if(var.timer <= 0)
			{
				var.sprite.SetSizeXY(0, 0);
			}
		}
	}
	
	public void AddSmoke(Vector3 in_pos)
	{
		Smoke smoke = smokes[next];
		next = (next + 1) % smokes.Length;
		if(smoke == null)
		{
			return;
		}
		smoke.position = in_pos;
		smoke.timer = lifeTime;
		smoke.sprite.TransformBillboarded(in_pos);
	}
}
