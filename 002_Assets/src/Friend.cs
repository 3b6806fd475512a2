/*
 * On start, caches the transform and binds the name sprite's material to that sprite's
 * SystemFontRenderer.
 */
using UnityEngine;
using System.Collections;

public class Friend : MonoBehaviour {

	private Transform mTransform;
	public SimpleSprite spritePhoto;
	public SimpleSprite spriteName;
	private SystemFontRenderer systemFontText;

	private string name = "홍길동ss"; 
	private int score = 100;

	// Use this for initialization
	IEnumerator Start () {
		mTransform = transform;
		// spriteName must be assigned in the Inspector, and its object needs a SystemFontRenderer,
		// or the next line throws.
		systemFontText = spriteName.GetComponent<SystemFontRenderer > ();
		systemFontText.BindMaterial(spriteName.renderer.material);
		
		yield return null;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
