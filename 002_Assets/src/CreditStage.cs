/*
 * Runs the credits stage. A credit line scrolls left across the screen every frame. Once play is
 * under way and no live animals remain, the stage plays a clip, stops its own audio and reveals a
 * hidden root object that holds the close button. Pressing close returns to the menu by setting
 * the menu state and spawning the stage-loading object.
 */
using UnityEngine;
using System.Collections.Generic;
public class CreditStage : MonoBehaviour {

    const float cTimerStart = 60f;
	public SpriteText message;
    List<Vector3> posList = new List<Vector3>();
    int stageCount = 1;
    int timeTT = -1;
    public GameObject[] animals;
    Vector3 trackStartPos = Vector3.right * -9;
    Vector3 trackCrossDir;

		float timerStart = cTimerStart;
		float timer = cTimerStart;
		public GameObject image;

    public GameObject root;
    bool endGame;
    public UIButton buttonClose;
		public AudioClip audioStage;

    void Awake()
    {
    }


		void Start () {

        Define.stageManager.craditGame = true;
				 message.transform.position = new Vector3(Define.GuiStartX, -180, 0);
				 message.Text = "CREDITS \t\t Alex Rowan,Jamie Fenwick,Robin Castell,Morgan Lisle,Casey Holt,Drew Pell \t\t special thanks to  Taylor Brandt,Quinn Farlow,Avery Marsh,Jordan Ellery  \t\t  Presented By Quanelio, Inc.  All Rights Reserved 2012.";
				 trackCrossDir = Define.groundRotation * -Vector3.up;
        // Queue 3400 lies in Unity's transparent range (from 3000), so the image draws after
        // ordinary geometry.
        image.renderer.material.renderQueue = 3400;
		       timer = timerStart = cTimerStart;
        // The handler is named by a string here, so a rename of OnClose must be mirrored in this
        // argument.
        Define.SetButtonAction(ref buttonClose, this, "OnClose");
        // Root stays hidden until Update detects the end of the game.
        root.SetActiveRecursively(false);
		}

    void OnClose()
    {
				Define.startMenuState = MenuState.eMenu;
				Define.stageLoading_Name = "Menu";
				Instantiate(V3Manager.instanse.stageloadingObj);
    }
		
		void Update () {
        // Scrolls 100 units per second to the left in local space, whatever the play state.
        message.transform.Translate(-Define.deltaTime * 100, 0, 0, Space.Self);

				if (Define.stageStage == StageState.ePlay)
				{
						if (!endGame)
						{
								if (Define.animalCount_liveCount <= 0)
								{
        // endGame latches, so the clip, the audio stop and the reveal happen only once.
        endGame = true;
										if (Define.audioEnable)
								{
									AudioSource.PlayClipAtPoint(audioStage, Vector3.zero);
								}
								audio.Stop();
								root.SetActiveRecursively(true);
								}
						}
				}

		}

}
