using UnityEngine;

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
	
	public float powerShot_Force = 10f;
	
	[System.NonSerialized]
	public bool powerButton = false;
	[System.NonSerialized]
	public bool controlX = true;
	[System.NonSerialized]
	public bool controlY = true;
	
	void Awake()
	{
		Define.player = this;
	}
}
