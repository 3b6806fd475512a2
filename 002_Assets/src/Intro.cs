/*
 * Plays the intro. It removes any BGM-tagged object and starts its own audio. A coroutine then
 * shows six page textures with timed sounds, fades to transparent and spawns the stage loader for
 * stage "s0_1". The page array needs at least six entries.
 */
using UnityEngine;
using System.Collections;

public class Intro : MonoBehaviour
{
	public Texture[] page;
	
	public AudioClip pageAudio1;
	public AudioClip pageAudio2;
	public AudioClip pageAudio3;
	public AudioClip pageAudio4;
	public AudioClip pageAudio5;
	public AudioClip pageAudioHit;
	public AudioClip pageAudioA;
	
	void Start ()
	{
		GameObject bgm = GameObject.FindWithTag("BGM");
		if(bgm) DestroyObject(bgm);
	
		if(audio && Define.audioEnable) {
			audio.Play();
		}
		
		StartCoroutine(State_Page());
	}
	
	IEnumerator State_Page()
	{
		// Used only for the closing fade.
		float timer = 1.0f;
		
		guiTexture.texture = page[0];
		
		if(Define.audioEnable) {
			AudioSource.PlayClipAtPoint(pageAudio1, Vector3.zero);
		}
		// Each page stays for the wait that follows it; the six waits total 8.8 seconds before the
		// fade.
		yield return new WaitForSeconds(1.5f);

		guiTexture.texture = page[1];
		
		if(Define.audioEnable) {
			AudioSource.PlayClipAtPoint(pageAudio2, Vector3.zero);
		}	
		yield return new WaitForSeconds(1.0f);
		
		guiTexture.texture = page[2];
		
		if(Define.audioEnable) {
			AudioSource.PlayClipAtPoint(pageAudio3, Vector3.zero);
		}
		yield return new WaitForSeconds(1.4f);
		
		guiTexture.texture = page[3];
		
		if(Define.audioEnable) {
			AudioSource.PlayClipAtPoint(pageAudio5, Vector3.zero);
		}	
		yield return new WaitForSeconds(1.4f);
		
		guiTexture.texture = page[4];
		
		if(Define.audioEnable) {
			AudioSource.PlayClipAtPoint(pageAudioA, Vector3.zero);
		}	
		// Two clips start together on this page.
		if(Define.audioEnable) {
			AudioSource.PlayClipAtPoint(pageAudioHit, Vector3.zero);
		}	
		yield return new WaitForSeconds(2.0f);
		
		if(Define.audioEnable) {
			AudioSource.PlayClipAtPoint(pageAudio4, Vector3.zero);
		}	
		guiTexture.texture = page[5];
		yield return new WaitForSeconds(1.5f);

		// The timer starts at 1 and falls at twice the delta, so the fade lasts about half a
		// second.
		while(timer > 0)
		{
			timer -= Define.deltaTime * 2.0f;
			
			guiTexture.color = new Color(0.5f, 0.5f, 0.5f, Mathf.Clamp01(timer));
			
			yield return 0;
		}

		Define.stageLoading_Name = "s0_1";
		Instantiate(V3Manager.instanse.stageloadingObj);
	}
}
