using UnityEngine;

[RequireComponent (typeof(SpriteManager2))]
public class ScreenParticleEffect : MonoBehaviour
{
	private SpriteManager2 spriteManager;
	private HitParticle[] particles = new HitParticle[30];
	
	private float timer = 0;
	private bool bActive = false;
	
	void Awake()
	{
		Define.screenParticleEffect = this;
		spriteManager = GetComponent<SpriteManager2>();
	}
		
	void Start () {
		for(int i=0; i<particles.Length; i++) {
			particles[i] = new HitParticle();
			particles[i].sprite = spriteManager.AddSpriteGui(null, 0, 0, 0, 0, 32, 32);
		}
	}
	
	void Update () {
		if(!bActive) {
			return;
		}
		timer -= Define.deltaTimeNoScale;
		Color color = new Color(1,1,1, Mathf.Clamp01(timer * 2));
		for(int i=0; i<particles.Length; i++) {
			particles[i].velocity.y -= Define.deltaTimeNoScale * 600;
			particles[i].position += particles[i].velocity * Define.deltaTimeNoScale;
			particles[i].rot += particles[i].rotVel * Define.deltaTimeNoScale;
			particles[i].sprite.SetColor(color);
			particles[i].sprite.TransformBillboarded(particles[i].position, Quaternion.Euler(0, 0, particles[i].rot));
		}
		
		if(timer < 0) {
			bActive = false;
			for(int i=0; i<particles.Length; i++) {
				particles[i].sprite.SetSizeXY(0,0);
			}
		}
	}
	
	// Cherries burst from the middle of the screen
	public void StageClear(int in_count) {
		timer = 1.5f;
		bActive = true;
		for(int i=0; i<particles.Length; i++) {
			float size = i < in_count ? 32 * Define.GUIScaleX : 0;
			particles[i].position = new Vector3(Define.screenWidth * 0.5f, Define.screenHeight * 0.5f, 0);
			particles[i].velocity = new Vector3(Random.Range(-200f, 200f), Random.Range(200f, 500f), 0);
			particles[i].rot = Random.value * 360;
			particles[i].rotVel = 300 + Random.value * 100;
			particles[i].sprite.SetSizeXY(size, size);
		}
	}
}
