/*
 * Shows a loading screen that survives scene changes. Awake sets "Loading..." text in the system
 * language, places an animated carrot beside it, and for book 0 stages 0–1 adds a pose image and a
 * 3-second hold. Start runs a coroutine that bobs the carrot while it counts down that hold. It
 * then asynchronously loads the "StageLoading" scene, then the scene named in
 * Define.stageLoading_Name, and finally destroys itself.
 */
using UnityEngine;
using System.Collections;

public class StageLoading : MonoBehaviour
{
	public PackedSprite carrot;	
	public PackedSprite playPose;			
	public SpriteText text;	
	float guiY;
	float textSize;
	//================================================================
	float waitTime = 0.0f;
	//================================================================
	void Awake()
	{
		transform.position = new Vector3(0, 0, -62.0f );
		
		playPose.gameObject.SetActiveRecursively(false);	
		// Keeps this object and its Start coroutine alive through both LoadLevelAsync calls;
		// otherwise the first load would tear the coroutine down.
		DontDestroyOnLoad(gameObject);
		
		if(Define.systemLanguage == SystemLanguage.Japanese )	
		{
			text.Text = "じゅんび中...";
		}
		else
		{
			text.Text = "Loading...";	
		}
        
		// Base x offset for the carrot, just over half the text width.
		textSize = text.TotalWidth * 0.51f;
		
		// guiY is still its default 0 here, so the row first sits at y 0.
		text.transform.localPosition = new Vector3(0, guiY, -3);
		carrot.transform.localPosition = new Vector3(textSize, guiY, -3);

		// Only actual stage loads of book 0, stages 0 and 1, get the pose, a row lowered to y
		// -140, and a 3 s wait; every other load has waitTime 0 and falls through almost at once.
		if(Define.stageLoading_Name != "Menu" && Define.stageLoading_Name != "Challenge" && Define.stageLoading_Name != "Collection")
		{
			if(Define.bookIndex == 0)
			{
				if(Define.stageIndex < 2)
				{
					playPose.gameObject.SetActiveRecursively(true);
					guiY = -150.0f + 10;
					text.transform.localPosition = new Vector3(0, guiY, -3);
					carrot.transform.localPosition = new Vector3(textSize, guiY, -3);
					
					waitTime = 3.0f;	
				}
			}
		}
	}
	
	IEnumerator Start()
	{
		text.renderer.material.renderQueue = 4000;

		carrot.renderer.sharedMaterial.renderQueue = 3999;	
		
		if(GameObject.FindWithTag("BGM"))
		{
			GameObject.DestroyObject(GameObject.FindWithTag("BGM"));	
		}
		
		float frameTime = 0;
		
		Resources.UnloadUnusedAssets();
		
		float t = Time.realtimeSinceStartup;
		
		while (true)
		{
			float now = Time.realtimeSinceStartup;	
			// Frame delta is capped at 0.03 s, so one long frame, such as the one after
			// UnloadUnusedAssets, cannot use up the 3 s hold in a single step.
			float dt = Mathf.Min(now - t, 0.03f);
			frameTime += Mathf.Min(dt, 0.03f);
			t = now;
			
			waitTime -= dt;
			
			if(waitTime < 0.0f)
			{
				break;							
			}
			
			// Horizontal bob: (1 + sin(5·frameTime))·5 swings between 0 and 10 units right of
			// textSize.
			carrot.transform.localPosition = new Vector3(textSize + (1.0f + Mathf.Sin(frameTime * 5) ) * 5, guiY, -3);
			
			yield return null;		
		}

		// The two loads run one after another; each loop keeps the carrot animating until its
		// operation reports isDone.
		AsyncOperation async = Application.LoadLevelAsync("StageLoading" );
		while (!async.isDone)
		{	
			float now = Time.realtimeSinceStartup;
			float dt = now - t;
			frameTime += Mathf.Min(dt, 0.03f);
			t = now;
			
			waitTime -= dt;
			
			carrot.transform.localPosition = new Vector3(textSize + (1.0f + Mathf.Sin(frameTime * 5) ) * 5, guiY, -3);
			
			yield return null;		
		}
	
		async = Application.LoadLevelAsync(Define.stageLoading_Name );
		while (!async.isDone)
		{
			float now = Time.realtimeSinceStartup;
			float dt = now - t;
			frameTime += Mathf.Min(dt, 0.03f);
			t = now;
			
			waitTime -= dt;
			
			carrot.transform.localPosition = new Vector3(textSize + (1.0f + Mathf.Sin(frameTime * 5) ) * 5, guiY, -3);
			
			yield return null;		
		}

		// Needed because DontDestroyOnLoad would otherwise keep the loading screen in the target
		// scene.
		GameObject.DestroyObject(gameObject);
	}
}
