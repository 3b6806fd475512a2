/*
 * Shield under a boss that absorbs a set number of bullet hits, then frees its rigidbody,
 * unparents itself and is destroyed five seconds later; a boss's death also detaches it.
 */
using UnityEngine;

public class BossShield : MonoBehaviour {
	
	//クマの盾の攻撃を受ける数すう
	public int life = 3;

	public AudioClip sound_hit;
	public AudioClip sound_destory;
	
	void Start(){
	}
	
	public void Detach(){
		rigidbody.constraints = 0;
		transform.parent = null;
		Destroy(gameObject, 5);
	}
	public void Hit(){
		life --;
		if(life <= 0){
			Detach();
			
			if(Define.audioEnable)
				AudioSource.PlayClipAtPoint(sound_destory, Vector3.zero);
		}else{
			if(Define.audioEnable)
				AudioSource.PlayClipAtPoint(sound_hit, Vector3.zero);
		}
	}
	
	void Update () {
		
	}
}
