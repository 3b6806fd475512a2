/*
 * Drives the first tutorial stage. It hides the phone, finger and text sprites, then starts one
 * looping coroutine, picked by the first true flag among showControl1, showControl2 and
 * showSpeedUp. Each coroutine checks Define.flyArrow every frame and shows its hint only while
 * that flag is set, switching between two frames on a fixed beat. On destroy the global time scale
 * is reset to 1.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// 제 1 플레이 튜토리얼 스테이지 제어 스크립트
/// </summary>
public class Tutorial : MonoBehaviour
{
		public PackedSprite spritePhone;
		public PackedSprite spriteFinger;
		public SpriteText spriteText;
		float timer;
		/// <summary>
		/// 화살표를 띄울 때 발생하는 효과음
		/// </summary>
		public AudioClip sound;
		/// <summary>
		///튜토리얼 1을 표시할 것인지
		/// </summary>
		public bool showControl1;
		/// <summary>
		///튜토리얼 2를 표시할 것인지
		/// </summary>
		public bool showControl2;
		/// <summary>
		///튜토리얼 이동 버튼을 표시할 것인지 여부
		/// </summary>
		public bool showSpeedUp;

		void Start()
		{
				spritePhone.gameObject.SetActiveRecursively(false);
				spriteFinger.gameObject.SetActiveRecursively(false);
				spriteText.gameObject.SetActiveRecursively(false);

				// Flags are checked in order, so only the first true one runs.
				if (showControl1)
				{
						StartCoroutine(State1());
				}
				else if (showControl2)
				{
						StartCoroutine(State2());
				}
				else if (showSpeedUp)
				{
						StartCoroutine(State3());
				}
		}

		void OnDestroy()
		{
				Define.timeScale = 1;
		}

		IEnumerator State1()
		{
				while (true)
				{
						if (Define.flyArrow)
						{
								if (!spritePhone.active)
								{
										spritePhone.active = true;
								}
								// Time.time*2 mod 2 switches between 0 and 1 every half second,
								// alternating two phone frames.
								int index = (int)(Time.time * 2) % 2;
								spritePhone.SetFrame(0, index);
						}
						else
						{
								if (spritePhone.active)
								{
										spritePhone.active = false;
								}
						}

						// Yielding 0 resumes the loop on the next frame, and the loop only ends
						// when the object goes.
						yield return 0;
				}
		}

		IEnumerator State2()
		{
				while (true)
				{
						if (Define.flyArrow)
						{
								if (!spritePhone.active)
								{
										spritePhone.active = true;
								}
								int index = (int)(Time.time * 2) % 2;
								// Same as State1, but on frames 2 and 3.
								spritePhone.SetFrame(0, index + 2);
						}
						else
						{
								if (spritePhone.active)
								{
										spritePhone.active = false;
								}
						}

						yield return 0;
				}
		}

		IEnumerator State3()
		{
				Vector3 pos = spriteFinger.transform.position;
		
				// The text is set once, before the loop, from the system language.
				if (Define.systemLanguage == SystemLanguage.Japanese)
				{
						spriteText.Text = "タッチ!!!";
				}
				else
				{
					spriteText.Text = "TOUCH!!!";		
				}
				while (true)
				{
					
						// The finger hint also hides while Define.rushArrow is set.
						if (Define.flyArrow && !Define.rushArrow)
						{
								if (!spriteFinger.active)
								{
										spriteFinger.active = true;
								}
								if (!spriteText.active)
								{
										spriteText.active = true;
								}
								// Switches every third of a second, lifting the finger 15 units on
								// odd ticks for a tapping motion.
								int index = (int)(Time.time * 3) % 2;
								if (index == 0)
								{
										spriteFinger.transform.position = pos;
								}
								else
								{
										spriteFinger.transform.position = pos + Vector3.up * 15;
								}
								spriteFinger.SetFrame(0, index);
						}
						else
						{
								if (spriteFinger.active)
								{
										spriteFinger.active = false;
								}
								if (spriteText.active)
								{
										spriteText.active = false;
								}
						}

						yield return 0;
				}
		}
}
