/*
 * Drifts five cloud sprites leftward across a box of half-size bound, with both edges shifted by
 * Define.challengeDistace. After a random delay, a cloud parked at the right edge wakes and moves
 * at wind times its own speed. On passing the left edge it returns to the right edge and sleeps,
 * with a new size, speed, delay, height and texture cell.
 */
using UnityEngine;


/// <summary>
/// Per-cloud state; while sleep is set, the cloud waits at the right edge for timer to fall below
/// zero.
/// </summary>
public class Cloud
{
	public float size = 0;
	public float speed = 0;	
	public float timer = 0;
	
	public Sprite2 sprite;
	
	public Vector3 position = Vector3.zero;
	public Quaternion rotation = Quaternion.identity;
	
	public bool sleep = true;
}

[RequireComponent(typeof(SpriteManager2))]
public class CloudManager : MonoBehaviour 
{
	Transform m_Transform;
	
	SpriteManager2 spriteManager;
	
	
	public Vector2 makeTimer = new Vector2(5,10);
	public Vector2 speed = new Vector2(0.5f, 2f);	
	public Vector2 size = new Vector2(3, 3.5f);
	
	[System.NonSerialized]public Vector3 bound = new Vector3(20,2.5f, 1.5f);
	
	public float defaultWind = 1f;
	Cloud[] clouds = new Cloud[5];
	
	void OnDrawGizmosSelected()
	{
		// bound holds half-extents, so the cube needs twice its size.
		Gizmos.DrawWireCube(transform.position, bound*2);
	}
	
	void Awake () 
	{
		Define.cloudManager = this;
		m_Transform = transform;
		spriteManager = GetComponent<SpriteManager2>();
	}
	void Start()
	{	
		for(int i = 0; i < clouds.Length; i++)
		{
			clouds[i] = new Cloud();
		}
	
		// Spreads the clouds in depth: with bound.z 1.5, the five clouds get z 1.5, 1.2, 0.9, 0.6
		// and 0.3.
		float zb = bound.z / clouds.Length;
		int zbp = clouds.Length;
		foreach(Cloud var in clouds)
		{
			var.sleep = false;
			var.size = Random.Range(size.x, size.y);
			var.speed = Random.Range(speed.x, speed.y);
			var.timer = Random.Range(makeTimer.x, makeTimer.y);
			
			var.position = new Vector3(Random.Range(bound.x, -bound.x), Random.Range(bound.y, -bound.y), zb * zbp);
			zbp --;
			
			
			var.sprite = spriteManager.AddSprite(null, var.size, var.size , 0 , 0 , 64 , 64);
			// A value from 0 to 3 picks a 64-pixel cell of a 2x2 atlas: 0→(0,0), 1→(64,0),
			// 2→(0,64), 3→(64,64).
			int randomNumber = (int)(Random.value * 100) % 4;
			var.sprite.lowerLeftUV = new Vector2((randomNumber % 2) * 64 , (randomNumber / 2)* 64);
			
			// The sign of the u width follows the wind direction.
			if(Define.wind > 0)
			{
				var.sprite.SetuvDimensions(-64,64);
			}
			else
			{
				var.sprite.SetuvDimensions(64,64);
			}
		}
	}
	
	void Update () 
	{
		if(Define.stageStage == StageState.eStop)
		return;
		
		foreach(Cloud var in clouds)
		{

			var.timer -= Define.deltaTime;
			if(makeTimer.x <= 0)
			{
				var.sleep = true;
			}
			
			if(var.sleep)
			{
				// A sleeping cloud waits at 0.99 of the right edge; with bound.x 20 and zero
				// distance, that is x 19.8.
				var.position.x = bound.x * 0.99f + Define.challengeDistace;
				if(var.timer < 0)
				{
					var.sleep = false;
				}
				
				var.sprite.TransformBillboarded(var.position, var.rotation);
				continue;
			}
			
			// The timer keeps falling while the cloud is awake, so width and height wobble in
			// opposite directions by up to 0.2.
			float s = Mathf.Sin(var.timer * 4) * 0.2f;
			
			// If wind is zero, defaultWind is used, so clouds never stall.
			if(Define.wind == 0)
			{
				var.position.x -= defaultWind * Define.deltaTime * var.speed;
			}
			else
			{
				var.position.x -= Define.wind * Define.deltaTime * var.speed;
			}
			
			bool check = false;
			
			if(var.position.x < -bound.x + Define.challengeDistace)
			{
				check = true;
				var.position.x = bound.x * 0.99f + Define.challengeDistace;
			}

			if(check)
			{
				var.sleep = true;
				var.size = Random.Range(size.x, size.y);
				var.speed = Random.Range(speed.x, speed.y);
				var.timer = Random.Range(makeTimer.x, makeTimer.y);
				int randomNumber = (int)(Random.value * 100) % 4;
				var.sprite.lowerLeftUV = new Vector2((randomNumber % 2) * 64 , (randomNumber / 2)* 64);

				var.position.y = Random.Range(bound.y, -bound.y);
				if(Define.wind > 0)
				{
					var.sprite.SetuvDimensions(-64,64);
				}
				else
				{
					var.sprite.SetuvDimensions(64,64);
				}
			}	
			var.sprite.SetSizeXY(var.size + s, var.size - s);
			
			var.sprite.TransformBillboarded(var.position, var.rotation);
		}
		
	}
	
}
