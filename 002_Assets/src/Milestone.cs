/*
 * Shows a marker that carries a photo texture and a grade number. photo and grade must be assigned
 * before Start, which applies the photo to child 1 and creates the number sprite on child 0. Each
 * frame it picks one of three behaviours: facing a fixed rotation with the grade drawn once the
 * stage has failed, falling and tilting away once Define.challengeDistace has passed it, or
 * shrinking as that distance approaches.
 */
using UnityEngine;

public class Milestone : MonoBehaviour {
	private Transform mTransform;
	[System.NonSerialized] public Texture photo;
	[System.NonSerialized] public int grade = 0;
	private float accelerationY = 0.0f;
	private SpriteManager2 numberSpriteManager2;
	Sprite2[] number = new Sprite2[1];
	private Quaternion localRot;

	// Use this for initialization
	void Start () {
		mTransform = transform;
		transform.GetChild(1).renderer.material.mainTexture = photo;
		
		numberSpriteManager2 = transform.GetChild(0).GetComponent<SpriteManager2>();
		for( int i = 0; i < number.Length; i++ ) {
			// There is one sprite per digit slot, so the array length limits how many digits
			// SetFigureInfo_Type1 can draw.
			number[i] = numberSpriteManager2.AddSprite(null,0,0,0,305,48,48);
		}
		
		localRot = Quaternion.Euler(270,0,0);

	}
	
	// Update is called once per frame
	void Update () {
		if( Define.stageStage == StageState.eFail ) {
			mTransform.rotation = localRot;
			SpriteManager2.SetFigureInfo_Type1(number,number.Length, grade, Vector3.zero, Color.white, 0.02f, 1.0f, false);
		}else if( mTransform.position.x - (Define.challengeDistace - 10.0f) < 0.0f ) {
			if( mTransform.position.y > -30.0f ) {
				// Speed grows by 9.81 per second. The tilt factor below, -accelerationY*0.1,
				// reaches 1 when the speed hits -10, about 1.02 s into the fall.
				accelerationY -= 9.81f * Define.deltaTime;
				mTransform.position += new Vector3(0, accelerationY * Define.deltaTime, 0);
				mTransform.rotation = Quaternion.Slerp(localRot, Define.ObjChallengeDisappearRot, Mathf.Clamp01(-accelerationY * 0.1f));
			}
		}
		if(Define.stageStage == StageState.ePlay ||  Define.stageStage == StageState.eStop ||  
		   Define.stageStage == StageState.readyToStart ) {
			// Example: with x at challengeDistace+7.95, sv is 0.05*10 = 0.5, so the scale is 0.5.
			// At x of challengeDistace+7.999 or more, sv falls below 0.01 and is floored at 0.01.
			float sv = (Define.challengeDistace+8.0f) - mTransform.position.x;
			sv *= 10;
			if( sv < 1.0f ) {
				if( sv < 0.01f ) {
					sv = 0.01f;
				}
				mTransform.localScale = Vector3.one * sv;
			}else{
				mTransform.localScale = Vector3.one;
			}
		}else{
			mTransform.localScale = Vector3.one;
		}
	}
}
