/*
 * One pooled sprite burst per scene, registered as Define.hitParticleEffect. Start makes 20
 * sprites. Hit and HitBoom restart all of them at a point with random speed and size. Update then
 * moves, damps and spins them for 0.8 seconds, fades them in the last 0.05 and hides them at zero
 * size.
 */
using UnityEngine;

public class HitParticle
{
	public Sprite2 sprite;
	public Vector3 position = Vector3.zero;
	public Vector3 velocity = Vector3.zero;
	public float rot;
	public float rotVel;
}

[RequireComponent (typeof(SpriteManager2))]
public class HitParticleEffect : MonoBehaviour
{
	private SpriteManager2 spriteManager;
	/// <summary>
	/// Hit and HitBoom loop to a fixed 20, matching this length.
	/// </summary>
	private HitParticle[] particles = new HitParticle[20];
	
	private float timer = 0;
	private bool bActive = false;
	
	void Awake()
	{
		Define.hitParticleEffect = this;
		spriteManager = GetComponent<SpriteManager2>();
	}
		
	// Use this for initialization
	void Start () {
		for(int i=0; i<particles.Length; i++) {
			particles[i] = new HitParticle();
			float rand = Random.Range(1f, 1.5f);
			// Size scales from 32 pixels by the screen size relative to 480 by 320; the UV picks
			// one of four 32-pixel cells.
			particles[i].sprite = spriteManager.AddSprite(null,
				rand * 32 * Define.screenWidth/480, rand * 32 * Define.screenHeight/320,
				Random.Range(0, 2) * 32, Random.Range(0, 2) * 32, 32, 32);
		}
	}
	
	// Update is called once per frame
	void Update () {
		timer -= Define.deltaTime;
		if(bActive) {
			// Alpha stays 1 until timer drops below 0.05; at 0.025 it is 0.5.
			Color color = new Color(1,1,1, Mathf.Clamp01(timer * 20));
			for(int i=0; i<particles.Length; i++) {
				// Drag: at 60 frames per second each step keeps about 97 percent of the velocity.
				particles[i].velocity -= Define.deltaTime * particles[i].velocity * 2;
				particles[i].position += particles[i].velocity * Define.deltaTime;
				particles[i].rot += particles[i].rotVel * Define.deltaTime;
				particles[i].sprite.SetColor(color);
				particles[i].sprite.TransformBillboarded(particles[i].position, Quaternion.Euler(0, 0, particles[i].rot));
			}
			
			if(timer < 0) {
				bActive = false;
				for(int i=0; i<particles.Length; i++) {
					particles[i].sprite.SetSizeXY(0,0);
					particles[i].sprite.TransformBillboarded(particles[i].position);
				}
			}
		}
	}
	
	public void HitBoom(Vector3 in_pos) {
		timer = 0.8f;
		bActive = true;
		for(int i=0; i<20; i++) {
			float rand = Random.Range(0.4f, 0.6f);
			particles[i].position = in_pos;
			// HitBoom spreads at four times Hit's speed, with twice its size.
			particles[i].velocity = Random.insideUnitSphere * 20;
			particles[i].rot = Random.value * 360;
			particles[i].rotVel = 300 + Random.value * 100;
			particles[i].sprite.SetSizeXY(rand,rand);
		}
	}
	
	public void Hit(Vector3 in_pos) {
		timer = 0.8f;
		bActive = true;
		for(int i=0; i<20; i++) {
			float rand = Random.Range(0.2f, 0.3f);
			particles[i].position = in_pos;
			particles[i].velocity = Random.insideUnitSphere * 5;
			particles[i].rot = Random.value * 360;
			particles[i].rotVel = 300 + Random.value * 100;
			particles[i].sprite.SetSizeXY(rand,rand);
		}
	}
}
