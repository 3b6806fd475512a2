/*
 * Spawns and animates floating pickup items, kept as plain Item records in Define.itemList, each
 * drawn by its own SimpleSprite. Update runs only during unpaused play. It counts down any time
 * stop, removes off-screen and used items, spawns a random allowed item on a timer, and moves each
 * item according to its state. Positions use a 960-wide space with y pointing down, converted to
 * sprite space when drawn.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// State for one item; used marks it for removal by Update.
/// </summary>
public class Item
{
	public ItemType type = ItemType.None;
	public Vector3 position = Vector3.zero;
	public Vector3 positionTarget = Vector3.zero;
	public Vector3 velocity = Vector3.zero;
	
	public ItemState state = ItemState.Fly;
	public SimpleSprite spriteObj;
	public float timer = 0;
	public float resultTimer = 0;
	public float radius = 0;
	public bool used = false;
	public int count = 0;
}

[Serializable]
public class ItemInfo
{
	public ItemType type;
	public float appearTime;
}

public class ItemMaker : MonoBehaviour
{
	private SpriteManager2 spriteManager;
	public float speedMin = 50;
	public float speedMax = 100;
	
	public int delayMin = 10;
	public int delayMax = 15;
	
	private float delayTimer = 3.0f;
	
	private Vector3 useTargetPos;
	private Vector3 faileTargetPos;
	
	private float itemSizeRatio; 
	
	private Vector2 boundX = new Vector2(-96, 960+96);
	private Vector2 boundY = new Vector2(Screen.height * 0.25f, Screen.height * 0.8f);
	private Vector2 boundZ = new Vector2(-8, -7);
	
	public ItemInfo[] itemInfo;
	
	void Awake () {
		Define.itemMaker = this;
		spriteManager = GetComponent<SpriteManager2>();
	}

	// Use this for initialization
	void Start () {
		// These fixed values replace the field initializers.
		boundX = new Vector2(-96, 960+96);
		boundY = new Vector2(160, 384);
		boundZ = new Vector2(-8, -7);
	
		Define.itemList.Clear();
		// Int overload: with 10 and 15 the result is a whole number from 10 to 14.
		delayTimer = UnityEngine.Random.Range(delayMin, delayMax);
		
		useTargetPos = new Vector3(480, 128, -9);
		faileTargetPos = new Vector3(480, 768, -9);
	}
	
	// Update is called once per frame
	void Update () {
		if(Define.stageStage != StageState.ePlay) {
			return;
		}
		
		if(Define.gameStop) {
			return;
		}
		
		// 時間物を止める
		if(Define.timeStop) {
			// Audio plays while time is stopped and stops when the countdown ends.
			if(audio) {
				if(audio.isPlaying == false) {
					audio.Play();
				}
			}
			
			Define.timeStopTimer -= Define.deltaTime;
			if(Define.timeStopTimer < 0) {
				if(audio) {
					audio.Stop();
				}
				Define.timeStop = false;
			}
		}
		
		delayTimer -= Define.deltaTime;
		
		foreach(Item item in Define.itemList) {
			if(item.position.x < boundX.x || item.position.x > boundX.y) {
				Destroy(item.spriteObj.gameObject);
				// Removing an item while enumerating would break the loop, so at most one
				// off-screen item leaves per frame.
				Define.itemList.Remove(item);
				break;
			}
		}
		
		if(delayTimer < 0) {
			delayTimer = UnityEngine.Random.Range(delayMin, delayMax);
			// Spawns only while the animal maker's delay is below its emptyMakeTime; the timer
			// resets either way.
			if(Define.animalMaker.delayAnimationTimer < Define.animalMaker.emptyMakeTime) {
				AddItemRandom();
			}
		}
		
		// 偽の矢飛んでいる時、サイズをどんどん小さくする。
		
		if(Define.flyArrow) {
			itemSizeRatio -= Define.deltaTime * 3.0f;                                                                                                                                                                             
		} else {
			itemSizeRatio += Define.deltaTime * 5.0f;
		}
		
		// The ratio shrinks toward 0.4 while an arrow flies and recovers toward 1 otherwise.
		itemSizeRatio = Mathf.Clamp(itemSizeRatio, 0.4f, 1.0f);

		foreach(Item item in Define.itemList) {
			item.timer += Define.deltaTime;
			if(item.state == ItemState.Ready) {
				item.position = Vector3.Lerp(item.position,
					useTargetPos, Define.deltaTime*10);
			}else if(item.state == ItemState.UseFail) {
				item.resultTimer += Define.deltaTime;
				// Failed items drift toward faileTargetPos and are removed after 2 seconds.
				if(item.resultTimer > 2) {
					item.used = true;
				}
				
				item.position = Vector3.Lerp(item.position,
					faileTargetPos, Define.deltaTime*2);
			}
			else if(item.state == ItemState.UseSuccess) {
				item.resultTimer += Define.deltaTime;
				// Successful items are removed after 0.3 seconds.
				if(item.resultTimer > 0.3f) {
					item.used = true;
				}
				item.position = Vector3.Lerp(item.position,
					useTargetPos, Define.deltaTime*10);
			} else {
				item.position += item.velocity * Define.deltaTime;
			}
			// Example: position (480, 128) is drawn at (0, 192).
			item.spriteObj.transform.position = 
				new Vector3(item.position.x - 480, 
				            -item.position.y + 320,
				            item.position.z);
			item.spriteObj.transform.rotation = 
				Quaternion.Euler(0, 0, Mathf.Sin(item.timer*10)*20);
		}

		foreach(Item item in Define.itemList) {
			if(item.used) {
				Destroy(item.spriteObj.gameObject);
				Define.itemList.Remove(item);
				break;
			}
		}
	}
	
	public void ReleaseAll() {
		foreach(Item item in Define.itemList) {
			GameObject.Destroy(item.spriteObj.gameObject);
		}
		
		Define.itemList.Clear();
	}
	
	public void AddItem(ItemType in_type)
	{
		// No life item spawns while lives are full.
		if(Define.LifeNum >= Define.MaxLifeNum && in_type == ItemType.eLife) {
			return;
		}
		
		Item item = new Item();
		if(UnityEngine.Random.value > 0.5f) {
			item.position.x = boundX.x;
			item.velocity = Vector3.right;
		} else {
			item.position.x = boundX.y;
			item.velocity = -Vector3.right;
		}
		
		item.type = in_type;
		
		// Speed is drawn between speedMin and speedMax, 50 to 100 by default.
		item.velocity = item.velocity * 
			UnityEngine.Random.Range(speedMin, speedMax);
		item.position.y = UnityEngine.Random.Range(boundY.x, boundY.y);
		item.position.z = 0;
		item.state = ItemState.Fly;
		item.radius = 100;
		item.timer = 0;
		item.resultTimer = 0;
		
		GameObject spriteObj = new GameObject("Item");
		spriteObj.layer = 15;
		item.spriteObj = spriteObj.AddComponent<SimpleSprite> ();
		// Parked far above view until the next Update positions it.
		item.spriteObj.transform.position = Vector3.up * 4000;
		// UV cell from type, with four 64-pixel cells per row, so type 5 maps to (64, 128).
		item.spriteObj.Setup(item.radius, item.radius, new Vector2((int)item.type % 4 * 64, (int)item.type / 4 * 64 + 64), 
			new Vector2(64, 64), spriteManager.material);
		
		Define.itemList.Add(item);
	}
	
	private void AddItemRandom() {
		if(itemInfo.Length <= 0) {
			return;
		}
		
		// Starts at a random entry and walks forward, wrapping, until one is eligible; when none
		// is eligible nothing spawns.
		int index = UnityEngine.Random.Range(0, itemInfo.Length);
		
		for(int i=0; i<itemInfo.Length; i++) {
			if(itemInfo[index].appearTime <= Define.stageTimer) {
				AddItem(itemInfo[index].type);
				break;
			}
			
			index++;
			if(index >= itemInfo.Length) {
				index = 0;
			}
		}
	}
}
