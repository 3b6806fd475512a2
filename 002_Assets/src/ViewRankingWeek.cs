/*
 * Shows last week's top three from ViewRanking.sLastScores as a popup that slides into place. Each
 * row gets its rank, its distance and a staggered photo load, and rows with no entry show NO
 * SCORE. Here bWorkerEnd is true while the window is open and false after Start or closing.
 */
using System;
using UnityEngine;

public class ViewRankingWeek : MonoBehaviour {
	
	public UIButton button;
    public SpriteText textTitle;
    public GameObject[] itemLists;
    public GameObject rootObj;
	
    [NonSerialized]
    public bool bWorkerEnd = false;
	
	void Awake(){
		instanse = this;
		DontDestroyOnLoad(this);
	}
	public static ViewRankingWeek instanse = null;
	
	
	// Use this for initialization
	void Start () {
        textTitle.renderer.material.renderQueue = 3202;
        // Exactly three rows are styled and filled, so itemLists needs at least three elements.
        for (int i = 0; i < 3; i++)
        {
            itemLists[i].transform.FindChild("name").renderer.material.renderQueue = 3202;
            itemLists[i].transform.FindChild("score").renderer.material.renderQueue = 3202;
            itemLists[i].transform.FindChild("ranking").renderer.material.renderQueue = 3202;
            
            // The photo draws above the texts at 3203, and its front layer above it at 3204.
            itemLists[i].transform.FindChild("photo").renderer.material.renderQueue = 3203;
            itemLists[i].transform.FindChild("photo front").renderer.material.renderQueue = 3204;
        }
        if (Define.systemLanguage == SystemLanguage.Japanese)
        {
            textTitle.Text = "前週のランキング";
        }
        else
        {
            textTitle.Text = "last week's rankings";
        }

        Define.SetButtonAction(ref button, this, "CloseButton");
        rootObj.SetActiveRecursively(false);
        bWorkerEnd = false;
	}
	void CloseButton()
    {
        rootObj.SetActiveRecursively(false);
        bWorkerEnd = false;
	}
	public void Show()
    {
        bWorkerEnd = true;
        rootObj.SetActiveRecursively(true);
        audio.Play();
		for(int i = 0; i < 3;++i){
			if (ViewRanking.instanse.sLastScores.Count > i)
	        {
		        ItemPhotoLoader photoLoader = itemLists[i].gameObject.GetComponent<ItemPhotoLoader>();
		        photoLoader.userName = ViewRanking.instanse.sLastScores[i].name;
		        photoLoader.photoURL = ViewRanking.instanse.sLastScores[i].photoPath;
		        // Delays are 0.1, 0.2 and 0.3 s for rows 0 to 2, so the photos load one after
		        // another.
		        photoLoader.delay = 0.1f + 0.1f*i;
		        photoLoader.endLoad = false;
		        photoLoader.LoadStart();
		        itemLists[i].transform.FindChild("ranking").GetComponent<SpriteText>().Text = (i+1).ToString();
		        // Stored scores are ten times the distance, hence the division by 10.
		        itemLists[i].transform.FindChild("score").GetComponent<SpriteText>().Text = ViewGameUI.toString_Distance((float)ViewRanking.instanse.sLastScores[i].score/10f);
		        itemLists[i].GetComponent<PackedSprite>().SetFrame(0,0);
	        }else{
	            // Only the score text changes here; name, photo and rank keep whatever they showed
	            // before.
	            itemLists[i].transform.FindChild("score").GetComponent<SpriteText>().Text = "NO SCORE";
	        }
		}
        // Slides the window up 30 units into place over 0.3 s.
        AnimatePosition.Do(this.gameObject, EZAnimation.ANIM_MODE.FromTo, new Vector3(0, -30, -55), new Vector3(0, 0, -55), EZAnimation.expOut, 0.3f, 0, null, null);
	}

}
