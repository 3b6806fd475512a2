using UnityEngine;

/// <summary>
/// The thrower: tilt to move the red dot, touch to release the veggie, touch again to speed it up,
/// hold the power button to charge a power shot.
/// </summary>
public class Player : MonoBehaviour
{
	public AudioClip sound_animalSpawn;
	public AudioClip sound_collision;
	public AudioClip sound_good;
	public AudioClip sound_great;
	public AudioClip sound_perfect;
	public AudioClip sound_hitSteel;
	public AudioClip sound_hitWall;
	public AudioClip sound_quick;
	public AudioClip sound_resultS;
	public AudioClip sound_resultF;
	public AudioClip sound_resultStar;
	
	public float powerShot_Force = 3000f;
	public float powerChargeTime = 1.0f;
	public float aimRange = 0.5f;
	public float reloadTime = 0.5f;
	public float rushSpeed = 2.0f;
	public float missRadius = 2.0f;
	
	public Transform aimMark;
	public ItemBoom itemBoom;
	public ItemShield itemShield;
	
	[System.NonSerialized]
	public bool powerButton = false;
	[System.NonSerialized]
	public bool controlX = true;
	[System.NonSerialized]
	public bool controlY = true;
	
	// the red dot on the screen (viewport position)
	[System.NonSerialized]
	public Vector3 aim = new Vector3(0.5f, 0.5f, 0);
	Vector3 aimTarget = new Vector3(0.5f, 0.5f, 0);
	CSpring m_AimSpring = new CSpring();
	CNoiseWave m_Wave_x = new CNoiseWave();
	CNoiseWave m_Wave_y = new CNoiseWave();
	
	ThrowObject throwObj;
	float throwSpeed;
	int throwLevel;
	float throwTimer;
	bool throwHit;
	bool itemArmed;
	Vector3 throwStart;
	Vector3 cameraPush;
	
	void Awake()
	{
		Define.player = this;
	}
	
	void Start()
	{
		m_AimSpring.SetParameter(8.0f, 0.01f, 0.001f);
	}
	
	Camera ThrowCamera()
	{
		return Define.mainCamera.camera;
	}
	
	void Update()
	{
		if (Define.stageStage != StageState.ePlay || Define.gameStop)
		{
			return;
		}
		
		Aim();
		PowerCharge();
		
		if (Define.flyArrow)
		{
			if (throwObj != null && Input.GetMouseButtonDown(0) && throwObj.enableQuickShot && !Define.rushArrow)
			{
				Define.rushArrow = true;
				throwSpeed *= rushSpeed;
				if (Define.audioEnable)
				{
					AudioSource.PlayClipAtPoint(sound_quick, Vector3.zero);
				}
			}
			Fly();
			return;
		}
		
		if (Define.timeStop == false)
		{
			Define.arrowWaitForSeconds -= Define.deltaTime;
		}
		if (Define.arrowWaitForSeconds > 0)
		{
			return;
		}
		
		bool fire = Input.GetMouseButtonDown(0);
		if (Define.gameType == GameType.Apple && Define.stageManager.appleModeAutoFire)
		{
			fire = true;
		}
		if (fire && Define.stageManager.challengeTotorialGame_canShot)
		{
			Throw();
		}
	}
	
	// the phone's tilt points the red dot away from the middle of the screen, on the axes the tutorial allows
	void Aim()
	{
		Vector3 tilt = Input.acceleration * Define.controlSensitivity * aimRange;
		if (Define.control_Invert_X) tilt.x = -tilt.x;
		if (Define.control_Invert_Y) tilt.y = -tilt.y;
		aimTarget.x = controlX ? Mathf.Clamp01(0.5f + tilt.x) : 0.5f;
		aimTarget.y = controlY ? Mathf.Clamp01(0.5f + tilt.y) : 0.5f;
		
		aim = m_AimSpring.Calculate(aim, aimTarget, Define.deltaTime);
		aim.x = Mathf.Clamp01(aim.x + m_Wave_x.GetValue());
		aim.y = Mathf.Clamp01(aim.y + m_Wave_y.GetValue());
		if (aimMark != null)
		{
			aimMark.position = ThrowCamera().ViewportToWorldPoint(new Vector3(aim.x, aim.y, 10.0f));
		}
	}
	
	// holding the power button fills the gauge; full, the next throw is a power shot
	void PowerCharge()
	{
		if (Define.flyArrow || Define.arrowPowerOn)
		{
			return;
		}
		if (powerButton && Define.stageManager.makePowerButton)
		{
			Define.arrowPowerRatio = Mathf.Clamp01(Define.arrowPowerRatio + Define.deltaTime / powerChargeTime);
			if (Define.arrowPowerRatio >= 1.0f)
			{
				Define.arrowPowerOn = true;
			}
		}
		else
		{
			Define.arrowPowerRatio = 0;
		}
	}
	
	void Throw()
	{
		if (ViewSlot.instanse.CanThrow() == false
			|| (Define.gameType == GameType.Bowling && Define.stageManager.arrowCount <= 0))
		{
			return;
		}
		int index = ViewSlot.instanse.StartThrow();
		ThrowObject info = V3Manager.instanse.throwObjs[index];
		int level = Mathf.Clamp(Define.levelThrow[index], 1, info.speed.Length);
		throwLevel = level;
		
		Camera cam = ThrowCamera();
		throwStart = cam.transform.position;
		Define.arrowDirection = (cam.ViewportToWorldPoint(new Vector3(aim.x, aim.y, 1.0f)) - throwStart).normalized;
		Define.arrowPosition = throwStart;
		
		throwObj = Instantiate(info, throwStart, Quaternion.LookRotation(Define.arrowDirection)) as ThrowObject;
		throwObj.rigidbody.isKinematic = true;
		throwSpeed = info.speed[level - 1];
		if (Define.arrowPowerOn)
		{
			throwSpeed *= rushSpeed;
		}
		throwTimer = 0;
		throwHit = false;
		itemArmed = Define.itemType != ItemType.None;
		
		Define.flyArrow = true;
		Define.rushArrow = false;
		Define.animalCount_comboKill = 0;
		Define.arrowWaitForSeconds = Define.arrowPowerOn ? reloadTime * 2 : reloadTime;
		
		if (Define.gameType == GameType.Bowling)
		{
			Define.stageManager.arrowCount--;
			Define.stageManager.arrowCountGui--;
			Define.stageManager.arrowTimer = info.lifeTime;
		}
		
		m_Wave_x.Setup(0.3f, 0.01f, 3, Random.value * 100);
		m_Wave_y.Setup(0.3f, 0.01f, 3, Random.value * 100);
	}
	
	// the throw flies on; what its path meets is hit
	void Fly()
	{
		if (throwObj == null)
		{
			EndThrow();
			return;
		}
		if (Define.timeStop)
		{
			return;
		}
		
		throwTimer += Define.deltaTime;
		Vector3 from = Define.arrowPosition;
		Vector3 to = from + Define.arrowDirection * throwSpeed * Define.deltaTime;
		float radius = Mathf.Max(throwObj.collisionRadius, 0.05f);
		int steps = Mathf.Max(1, Mathf.CeilToInt((to - from).magnitude / radius));
		
		for (int s = 1; s <= steps && throwObj != null; s++)
		{
			Vector3 pos = Vector3.Lerp(from, to, (float)s / steps);
			Define.arrowPosition = pos;
			throwObj.transform.position = pos;
			CatchItem(pos);
			
			foreach (Collider coll in Physics.OverlapSphere(pos, radius))
			{
				if (HitObject(coll, pos))
				{
					throwHit = true;
				}
			}
			if (throwHit)
			{
				UseItem(pos);
				throwObj.Hit(true);
				EndThrow();
				return;
			}
		}
		
		// the camera leans after the throw, keeping what the Challenge's scroll adds
		Vector3 push = Define.arrowDirection * throwObj.cameraOffset;
		Define.mainCamera.m_TargetPos += push - cameraPush;
		cameraPush = push;
		
		// into the ground (the slope the tracks lie on) or out of time: a miss
		if (Vector3.Dot(to, Define.groundRotation * Vector3.forward) < 0 || throwTimer > throwObj.lifeTime)
		{
			foreach (Collider coll in Physics.OverlapSphere(to, missRadius))
			{
				Animal animal = coll.GetComponent<Animal>();
				if (animal && !animal.bHit)
				{
					animal.HitMiss();
				}
			}
			UseItem(to);
			throwObj.Hit(false);
			EndThrow();
		}
	}
	
	// each thing takes a hit its own way; true when the throw stops there
	bool HitObject(Collider coll, Vector3 pos)
	{
		if (coll.transform.IsChildOf(throwObj.transform))
		{
			return false;
		}
		Target target = coll.GetComponent<Target>();
		if (target)
		{
			Animal owner = target.transform.parent ? target.transform.parent.GetComponent<Animal>() : null;
			target.FlyToTheSky();
			if (owner)
			{
				HitAnimal(owner, pos);
			}
			return true;
		}
		Animal animal = coll.GetComponent<Animal>();
		if (animal)
		{
			return !animal.bHit && HitAnimal(animal, pos);
		}
		Fruit fruit = coll.GetComponent<Fruit>();
		if (fruit)
		{
			fruit.Hit();
			return true;
		}
		Boss boss = coll.GetComponent<Boss>();
		if (boss)
		{
			boss.Hit();
			return true;
		}
		BossBullet bullet = coll.GetComponent<BossBullet>();
		if (bullet)
		{
			bullet.Hit(Define.arrowDirection);
			return true;
		}
		UFO ufo = coll.GetComponent<UFO>();
		if (ufo)
		{
			ufo.Hit();
			return true;
		}
		ScrollBoost boost = coll.GetComponent<ScrollBoost>();
		if (boost)
		{
			boost.Hit(true);
			return true;
		}
		if (coll.GetComponent<BossShield>())
		{
			return true;
		}
		TreeLog log = coll.GetComponent<TreeLog>();
		if (log)
		{
			log.rigidbody.isKinematic = false;
			log.rigidbody.AddForce(Define.arrowDirection * 500.0f);
			return true;
		}
		coll.gameObject.SendMessage("Hit", SendMessageOptions.DontRequireReceiver);
		return false;
	}
	
	bool HitAnimal(Animal animal, Vector3 pos)
	{
		if (Define.gameType == GameType.Challenge)
		{
			int damage = throwObj.upgrade_power.Length > 0 ? throwObj.upgrade_power[Mathf.Min(throwLevel, throwObj.upgrade_power.Length) - 1] : 1;
			animal.HitThrowChallenge(pos, damage);
			return true;
		}
		return animal.HitThrow(pos);
	}
	
	// a flying item the throw passes over is caught (positions of items are in 960 x 640 screen units)
	void CatchItem(Vector3 pos)
	{
		if (Define.itemType != ItemType.None)
		{
			return;
		}
		Vector3 view = ThrowCamera().WorldToViewportPoint(pos);
		Vector2 screen = new Vector2(view.x * 960.0f, (1.0f - view.y) * 640.0f);
		foreach (Item item in Define.itemList)
		{
			if (item.state == ItemState.Fly && (new Vector2(item.position.x, item.position.y) - screen).magnitude < item.radius * 0.5f)
			{
				item.state = ItemState.Ready;
				Define.itemType = item.type;
				break;
			}
		}
	}
	
	// the item caught goes off with the next throw: on a hit it works, on a miss it is lost
	void UseItem(Vector3 pos)
	{
		Item ready = Define.itemList.Find(i => i.state == ItemState.Ready);
		if (ready == null || Define.itemType == ItemType.None || itemArmed == false)
		{
			return;
		}
		if (throwHit == false)
		{
			ready.state = ItemState.UseFail;
			Define.itemType = ItemType.None;
			return;
		}
		ready.state = ItemState.UseSuccess;
		switch (Define.itemType)
		{
		case ItemType.eBoom:
			Instantiate(itemBoom, pos, Quaternion.identity);
			break;
		case ItemType.eShield:
			Instantiate(itemShield, Vector3.zero, Quaternion.identity);
			break;
		case ItemType.eLife:
			Define.LifeNum = Mathf.Min(Define.LifeNum + 1, Define.MaxLifeNum);
			break;
		case ItemType.eTimeStop:
			Define.timeStop = true;
			Define.timeStopTimer = 5.0f;
			break;
		}
		Define.itemType = ItemType.None;
	}
	
	void EndThrow()
	{
		if (throwObj != null)
		{
			Destroy(throwObj.gameObject, throwObj.lifeTime);
		}
		throwObj = null;
		
		if (throwHit)
		{
			Define.hitComboCount++;
		}
		else
		{
			Define.hitComboCount = 0;
		}
		
		if (Define.arrowPowerOn)
		{
			Define.arrowPowerOn = false;
			Define.arrowPowerRatio = 0;
			ViewGameUI.instanse.PowerRelease();
		}
		Define.flyArrow = false;
		Define.rushArrow = false;
		Define.mainCamera.m_TargetPos -= cameraPush;
		cameraPush = Vector3.zero;
	}
}
