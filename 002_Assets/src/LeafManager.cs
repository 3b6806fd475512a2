/*
 * Animates twenty leaf billboards through one SpriteManager2. Start gives each leaf a random
 * position inside the bounds, a random tumble and a random sprite cell. Each Update steers the
 * leaf's velocity toward a random direction that changes on a timer and adds wind drift along x.
 * It then wraps x and bounces y and z at the bounds.
 */
using UnityEngine;

public class Leaf
{
	public Vector3		position		= Vector3.zero;
	public Vector3		velocity		= Vector3.zero;
	public Vector3		direction		= Vector3.zero;
	public float		directionSpeed	= 0;
	public float		directionTimer	= 0;
	public float		timer			= 0;
	public Quaternion	rotation		= Quaternion.identity;
	
	public Sprite2		sprite;
}
[RequireComponent(typeof(SpriteManager2))]
public class LeafManager : MonoBehaviour {
	SpriteManager2	spriteManager;

	Vector2 boundX = new Vector2(-15.0f, 15.0f);
	Vector2 boundY = new Vector2(0.3f, 2.0f);
	Vector2 boundZ = new Vector2(-6.0f, 10.0f);
	
	/// <summary>
	/// Fixed at 20 leaves, and Start fills every slot before Update reads them.
	/// </summary>
	Leaf[]  leafs = new Leaf[20];
	
	void Awake () {
		spriteManager = GetComponent<SpriteManager2>();
	}
	void Start () {
		for( int i=0 ; i<leafs.Length ; i++ ) {
			leafs[i] = new Leaf();
		}
		
		foreach(Leaf leaf in leafs) {
			float	scale = Random.Range(0.5f, 0.7f);
			
			leaf.timer = 0;
			leaf.rotation = Random.rotation;
			leaf.velocity = Vector3.zero;
			leaf.directionTimer = Random.Range(0.3f, 3.0f);
			leaf.direction = Random.insideUnitSphere;
			leaf.directionSpeed = Random.Range(0.1f, 1.0f);
			
			leaf.position = new Vector3(Random.Range(boundX.x, boundX.y), 
				                        Random.Range(boundY.x, boundY.y), 
				                        Random.Range(boundZ.x, boundZ.y));
			
			leaf.sprite = spriteManager.AddSprite(null, scale, scale, 0, 0, 32, 32);
			int index = Random.Range(0, 16);
			// Picks one 32-pixel cell of a 4x4 atlas: index 6 gives (64, 32).
			leaf.sprite.lowerLeftUV = new Vector2((index%4)*32,(int)(index/4)*32);
		}
	}
	void Update () {
		if(Define.stageStage == StageState.eStop)	return;
		
		foreach(Leaf leaf in leafs) {
			leaf.directionTimer -= Define.deltaTime;
			if(leaf.directionTimer < 0) {
				leaf.direction = Random.insideUnitSphere;
				leaf.directionTimer = Random.Range(0.3f, 3.0f);
			}
			leaf.velocity += leaf.direction * Define.deltaTime;
			// Caps speed at the leaf's own directionSpeed, so direction only steers the
			// acceleration.
			if(leaf.velocity.magnitude > leaf.directionSpeed) {
				leaf.velocity = leaf.velocity.normalized * leaf.directionSpeed;
			}
			
			leaf.position += leaf.velocity * Define.deltaTime;
			leaf.position.x += -Define.wind * Define.deltaTime;

			// The x band moves with Define.challengeDistace. A leaf leaving one side reappears on
			// the other with a new cell from a 3x2 grid, so rnd 4 gives (32, 32).
			if (leaf.position.x < boundX.x + Define.challengeDistace) {
				int rnd = (int)(Random.value*100)%6;
				leaf.sprite.lowerLeftUV = new Vector2((rnd%3)*32,(int)(rnd/3)*32);
				leaf.position.x = boundX.y + Define.challengeDistace;
			}
			else if (leaf.position.x > boundX.y + Define.challengeDistace) {
				int rnd = (int)(Random.value*100)%6;
				leaf.sprite.lowerLeftUV = new Vector2((rnd%3)*32,(int)(rnd/3)*32);
				leaf.position.x = boundX.x + Define.challengeDistace;
			}
			// Y and z do not wrap: flipping the sign of direction turns the acceleration back
			// inside the bounds, so the leaf drifts back instead of stopping at the edge.
			if(leaf.position.y < boundY.x) {
				leaf.direction.y = Mathf.Abs(leaf.direction.y);
			}
			else if(leaf.position.y > boundY.y) {
				leaf.direction.y = -Mathf.Abs(leaf.direction.y);
			}
			if(leaf.position.z < boundZ.x) {
				leaf.direction.z = Mathf.Abs(leaf.direction.z);
			}
			else if(leaf.position.z > boundZ.y) {
				leaf.direction.z = -Mathf.Abs(leaf.direction.z);
			}
			leaf.rotation *= Quaternion.Euler(leaf.direction);
			leaf.sprite.TransformBillboarded(leaf.position, leaf.rotation);
		}
	}
}
