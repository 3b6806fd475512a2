/*
 * Shows a rank-up popup after a run when the player has passed someone in the ranking held by
 * ViewRanking. It shows the player's card and the overtaken player's card, which trade places, and
 * lets the player send a message to that player. Show decides whether a rank-up happened in one of
 * two ways: it compares the stored gradeOld with the grade ViewRanking now reports, or, when
 * Define.synRanking is off, it writes the run's distance into the ranking itself. The two entries
 * are copied into cMyScore and cYourScores, which ShowPopup and the send callbacks read
 * afterwards. The public bWorkerEnd flag is false only while the popup flow is running, and every
 * exit path sets it back to true.
 */
using System;
using UnityEngine;
using System.Collections;

public class ViewRankingUp : MonoBehaviour {

    HSPRanking cRanking;
    /// <summary>
    /// Snapshot of the player's entry, copied field by field in Show and read by ShowPopup.
    /// </summary>
    EvvetiaScore cMyScore = new EvvetiaScore();
    /// <summary>
    /// Snapshot of the entry the player passed; its mid is the recipient handed to the sending
    /// popup.
    /// </summary>
    EvvetiaScore cYourScores = new EvvetiaScore();
    public UIButton button;
    public UIButton buttonMessage;
    public GameObject rootObj;

    public SpriteText textTitle;
    public SpriteText textRankingGradeA;
    public SpriteText textRankingGradeB;
    public PackedSprite userA;
    public PackedSprite userB;

	void Awake(){
		// Registers the shared instance that other views reach through instanse, and keeps it
		// across scene loads.
		instanse = this;
		DontDestroyOnLoad(this);
	}
	public static ViewRankingUp instanse = null;
	
    Vector3 Apos;
    Vector3 Bpos;
	void Start () {
        // Render queues keep the popup texts above 3200 and the player's card (3302 to 3304) above
        // the other card (3203 to 3204), so the player's card is drawn on top when the cards cross
        // during the swap.
        textTitle.renderer.material.renderQueue = 3202;
        textRankingGradeA.renderer.material.renderQueue = 3202;
        textRankingGradeB.renderer.material.renderQueue = 3202;
        userA.renderer.material.renderQueue = 3302;
        userA.transform.FindChild("name").renderer.material.renderQueue =    3304;
        userA.transform.FindChild("score").renderer.material.renderQueue =   3302;
        userA.transform.FindChild("photo").renderer.material.renderQueue =   3302;
        userA.transform.FindChild("rabbit").renderer.material.renderQueue =  3302;
        userA.transform.FindChild("photo front").renderer.material.renderQueue = 3303;

        userB.renderer.material.renderQueue = 3203;
        userB.transform.FindChild("name").renderer.material.renderQueue =    3204;
        userB.transform.FindChild("score").renderer.material.renderQueue =   3203;
        userB.transform.FindChild("photo").renderer.material.renderQueue =   3203;
        userB.transform.FindChild("rabbit").renderer.material.renderQueue =  3203;
        userB.transform.FindChild("photo front").renderer.material.renderQueue = 3203;
        buttonMessage.transform.FindChild("text").renderer.material.renderQueue = 3303;

        // Handlers are given as method-name strings, so CloseButton and MessageButton must keep
        // these names.
        Define.SetButtonAction(ref button, this, "CloseButton");
        Define.SetButtonAction(ref buttonMessage, this, "MessageButton");

        // Layout positions from the scene; ShowPopup moves each card from its own position to the
        // other's.
        Apos = userA.transform.localPosition;
        Bpos = userB.transform.localPosition;

        if (Define.systemLanguage == SystemLanguage.Japanese)
        {
            textTitle.Text = "おめでとうございます!！";
            buttonMessage.transform.FindChild("text").GetComponent<SpriteText>().Text = "自慢する";
        }
        else
        {
            textTitle.Text = "congratulations !!";
            buttonMessage.transform.FindChild("text").GetComponent<SpriteText>().Text = "show off";
        }
        // Stays hidden until ShowPopup activates it.
        rootObj.SetActiveRecursively(false);
	}
	/// <summary>
	/// Last callback of the message flow: whichever button closed the sending popup, the flow is
	/// over.
	/// </summary>
	void InvitePopupDelegate_SendEnd(PopupButtonType ptr)
    {
        if(ptr == PopupButtonType.eClose)
        {
        }
        bWorkerEnd = true;
    }
	
    /// <summary>
    /// Confirming opens the sending popup addressed to the overtaken player's mid; any other answer
    /// ends the flow at once.
    /// </summary>
    void InvitePopupDelegate_SendQuest(PopupButtonType ptr)
    {
        if(ptr == PopupButtonType.eDecide){
        	ViewSending.instanse.Show(ViewSendingTypeEnum.eRankingUp, ViewSendingEnum.eSending, InvitePopupDelegate_SendEnd, cYourScores.mid);	
        } else {
            bWorkerEnd = true;
        }
    }
	
	
    /// <summary>
    /// Hides the rank-up popup and asks for confirmation first; bWorkerEnd stays false until one of
    /// the callbacks above runs.
    /// </summary>
    void MessageButton()
    {
        ViewSending.instanse.Show(ViewSendingTypeEnum.eRankingUp, ViewSendingEnum.eSendQuest, InvitePopupDelegate_SendQuest, null);
        rootObj.SetActiveRecursively(false);
    }
    void CloseButton()
    {
        rootObj.SetActiveRecursively(false);
        bWorkerEnd = true;
    }
    [NonSerialized]
    public bool bWorkerEnd = false;
    /// <summary>
    /// Grade before the run, not written in this class; zero means the player had no grade yet.
    /// </summary>
    [NonSerialized]
    public int gradeOld = 0;
    public void Show()
    {
        button.renderer.sharedMaterial.renderQueue = 3201;
        // Defaults to no popup; only the branches that find a rank-up clear it.
        bWorkerEnd = true;
        // Until both the friend list and the ranking have loaded, the flag stays true and no popup
        // appears.
        if (ViewRecommend.instanse.sLineFriendsLoaded && ViewRanking.instanse.loadedRanking)
        {
	        if(Define.synRanking){
	            //順位が上がってたかどうか調べてます	
	            if (gradeOld > ViewRanking.instanse.sMyScore.grade && ViewRanking.instanse.sMyScore.grade != 0 || (gradeOld == 0 && ViewRanking.instanse.sMyScore.grade > 0))
	            {
	                if (ViewRanking.instanse.sScores != null && ViewRanking.instanse.sMyScore.grade < ViewRanking.instanse.sScores.Count)
	                {
	                    // With one-based grades, as the grade - 1 indexing below uses,
	                    // sScores[grade] is the entry one place after the player's. For grade 3
	                    // that is index 3, the fourth entry, which is taken as the one passed.
	                    int  index = ViewRanking.instanse.sMyScore.grade;
	                    cMyScore.grade    = ViewRanking.instanse.sMyScore.grade;
	                    cMyScore.score    = ViewRanking.instanse.sMyScore.score;
	                    cMyScore.name     = ViewRanking.instanse.sMyScore.name;
	                    cMyScore.photoPath = ViewRanking.instanse.sMyScore.photoPath;
	
	                    cYourScores.name = ViewRanking.instanse.sScores[index].name;
	                    cYourScores.grade = ViewRanking.instanse.sScores[index].grade;
	                    cYourScores.score = ViewRanking.instanse.sScores[index].score;
	                    cYourScores.photoPath = ViewRanking.instanse.sScores[index].photoPath;
	                    cYourScores.mid = ViewRanking.instanse.sScores[index].mid;
	    
	                    bWorkerEnd = false;
	                }
	            }
	        } else {
	            // This local hides the gradeOld field, so the check at the end of this branch uses
	            // the grade before this run's update.
	            int gradeOld = ViewRanking.instanse.sMyScore.grade;
	            // Scores are stored as ten times the distance, and ShowPopup divides by 10 again
	            // for display; a distance of 123.4 becomes 1234.
	            double pow = Define.challengeDistace*10;
	            
	            int grade = 0;
	            if(ViewRanking.instanse.sMyScore.grade == 0){
	                //順位がなければランキングに登録します
	                EvvetiaScore k = new EvvetiaScore();
	                k.score      = pow;
	                k.memberNo   = V3Manager.sMyProfile.memberNo;
	                k.name       = V3Manager.sMyProfile.name;
	                k.photoPath  = V3Manager.sMyProfile.photoPath;
	                ViewRanking.instanse.sScores.Add(k);
	                ViewRanking.instanse.SortRanking();
	                ViewRanking.instanse.sMyScore = k;
	                // The new entry starts as last place. With 4 existing scores its starting
	                // grade is 5, and the loop below reports a rank-up only if sorting placed it
	                // higher.
	                grade = ViewRanking.instanse.sScores.Count;

	            }else	if(pow > ViewRanking.instanse.sMyScore.score){
	                //順位があったらランキングを更新します
	                grade = ViewRanking.instanse.sMyScore.grade;
	                ViewRanking.instanse.sMyScore.score = pow;
	                // Keeps the list entry in step with sMyScore, using the one-based grade as the
	                // index.
	                ViewRanking.instanse.sScores[ViewRanking.instanse.sMyScore.grade -1].score = pow;
	                ViewRanking.instanse.SortRanking();
	            }
	            //ランキングが上昇していたら
	            if (grade != 0)
	            {
	                // After sorting, finds the player's entry by memberNo and counts a grade
	                // better than the starting one as a rank-up, relying on the grades stored in
	                // sScores after SortRanking.
	                for (int r = 0; r < ViewRanking.instanse.sScores.Count; r++)
	                {
		                if (ViewRanking.instanse.sScores[r].memberNo == V3Manager.sMyProfile.memberNo && grade > ViewRanking.instanse.sScores[r].grade)
	                    {
		                    ViewRanking.instanse.sMyScore.grade = ViewRanking.instanse.sScores[r].grade;
		                    // There is no one to show as passed when the starting grade was 1 or
		                    // the player is alone in the list.
		                    if (grade != 1 && ViewRanking.instanse.sScores.Count >  1){
			                    // The entry one position after the player's in the sorted list is
			                    // shown as the one passed.
			                    int index = r +1;
			                    cMyScore.grade    = ViewRanking.instanse.sMyScore.grade;
			                    cMyScore.score    = ViewRanking.instanse.sMyScore.score;
			                    cMyScore.name     = ViewRanking.instanse.sMyScore.name;
			                    cMyScore.photoPath = ViewRanking.instanse.sMyScore.photoPath;
			
			                    cYourScores.name = ViewRanking.instanse.sScores[index].name;
			                    cYourScores.grade = ViewRanking.instanse.sScores[index].grade;
			                    cYourScores.score = ViewRanking.instanse.sScores[index].score;
			                    cYourScores.photoPath = ViewRanking.instanse.sScores[index].photoPath;
			                    cYourScores.mid = ViewRanking.instanse.sScores[index].mid;
			                    bWorkerEnd = false;
			                }
		                    break;
	                    }
	                }
	            }
	            
	            
	            // Having been first before the run, or having fewer than two entries, suppresses
	            // the popup whatever was decided above.
	            if(gradeOld == 1 || ViewRanking.instanse.sScores.Count< 2){
	                bWorkerEnd = true;
	            }
	        }
        }
        if (!bWorkerEnd && Define.bHspLoginSuccess)
        {
            StartCoroutine(ShowPopup());
            // Slides the window up 30 units into place over 0.3 s while the popup coroutine runs.
            AnimatePosition.Do(this.gameObject, EZAnimation.ANIM_MODE.FromTo, new Vector3(0, -30, -55), new Vector3(0, 0, -55), EZAnimation.expOut, 0.3f, 0, null, null);
        }
    }




    IEnumerator ShowPopup()
    {
        rootObj.SetActiveRecursively(true);
        audio.Play();
        {
		    // Divides by 10 to undo the scaling applied when the score was stored.
		    userA.transform.FindChild("score").GetComponent<SpriteText>().Text = ViewGameUI.toString_Distance((float)cMyScore.score/10f);
		    // Grade labels are crossed relative to the cards: label A shows the other player's
		    // grade and label B the player's own, because the cards trade places while the labels
		    // are not moved.
		    textRankingGradeA.Text   = cYourScores.grade.ToString();
            userA.transform.FindChild("rabbit").GetComponent<PackedSprite>().PlayAnim(0);
	        ItemPhotoLoader photoLoader = userA.GetComponent<ItemPhotoLoader>();
	        photoLoader.userName = cMyScore.name;
	        photoLoader.photoURL = cMyScore.photoPath;
	        // Photo loads are slightly staggered: 0.2 s here and 0.1 s for the other card.
	        photoLoader.delay = 0.2f;
	        photoLoader.endLoad = false;
            photoLoader.photoSize = 126;
	        photoLoader.LoadStart();
        }
        {
		    userB.transform.FindChild("score").GetComponent<SpriteText>().Text = ViewGameUI.toString_Distance((float)cYourScores.score/10f);
		    textRankingGradeB.Text   = cMyScore.grade.ToString();
            userB.transform.FindChild("rabbit").GetComponent<PackedSprite>().PlayAnim(0);
	        ItemPhotoLoader photoLoader = userB.GetComponent<ItemPhotoLoader>();
	        photoLoader.userName = cYourScores.name;
	        photoLoader.photoURL = cYourScores.photoPath;
	        photoLoader.delay = 0.1f;
	        photoLoader.endLoad = false;
            photoLoader.photoSize = 126;
	        photoLoader.LoadStart();
        }
        yield return 0;

        // Waits 0.5 s, counted with Define.deltaTimeNoScale, before the swap starts.
        float timer = 0;
        while (true)
        {
            timer += Define.deltaTimeNoScale;
            if(timer > 0.5f)
                break;
            yield return 0;
        }

        timer= 0;
        while(true)
        {
            // The timer advances at half speed until it passes Define.PI90, so the swap lasts
            // about twice Define.PI90 seconds; ratio is the sine of the timer, not a linear ramp.
            timer += Define.deltaTimeNoScale *0.5f;
            if (timer > Define.PI90)
            {
                timer = Define.PI90;
                break;
            }
            float ratio = Mathf.Sin(Mathf.Min(timer, Define.PI90));

            // The player's card moves from A to B offset 3 units along -z, so the two cards never
            // share a depth as they cross.
            userA.transform.localPosition = Vector3.Lerp(Apos, Bpos, ratio) - Vector3.forward *3;
            userB.transform.localPosition = Vector3.Lerp(Bpos, Apos, ratio);
            
            yield return 0;
        }

    }
}
