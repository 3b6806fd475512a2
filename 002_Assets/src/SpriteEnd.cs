/*
 * Animates a three-frame horizontal texture strip at 15 frames per second from a random starting
 * frame. Each frame also places the object at a fixed offset from its starting position, so it
 * jitters.
 */
using UnityEngine;

public class SpriteEnd : MonoBehaviour {
	private Material _material;
	public int _framePerSec;
	private float _updateTime;
	private float _accumTimeAterUpdate;
	
	private int _currentFrame;	
	private Vector2 _texOffset;
	private float addx;
	private float addy;
	
	private float myx;
	private float myy;
	
	// Use this for initialization
	void Start () {
		
	
		_material = gameObject.renderer.material;
	
		_texOffset = _material.GetTextureOffset("_MainTex");
	
		// Replaces any value set in the inspector.
		_framePerSec = 15;
		_updateTime = 1f/_framePerSec;
		_currentFrame = (int)(Random.value*100) % 3;
		
		
		myx = transform.position.x;
		myy = transform.position.y;
	
	}
	
	// Update is called once per frame
	void Update () {
						
		_accumTimeAterUpdate += Time.deltaTime;
	
		// The accumulator resets to zero rather than subtracting, so overshoot is dropped; frames
		// shift the offset to 0, 0.33 and 0.66.
		if(_accumTimeAterUpdate >= _updateTime)
		{
			_currentFrame = (_currentFrame+1) % 3;
			_texOffset.x = _currentFrame*0.33f;
			_material.SetTextureOffset("_MainTex",_texOffset);
		
			_accumTimeAterUpdate = 0;
			
			if(_currentFrame == 0) 
			{
				addx = 0.01f;
				addy = -0.01f;
			}	
			if(_currentFrame == 1) 
			{
				addx = -0.005f;
				addy = 0.03f;
			}
			
			if(_currentFrame == 2) 
			{
				addx = 0.02f;
				addy = 0.03f;
			}
			
			transform.position = new Vector3(myx + addx, myy + addy, transform.position.z);

		}
	}
}
