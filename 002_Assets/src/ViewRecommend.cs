/*
 * Lists the player's LINE friends who do not play yet and have not already been invited, thirty
 * per page, with an invite button on each row. Friends are fetched in batches through HSPLine's
 * callback into sLineFriends. LoadFriends waits on sLineFriendsLoaded, filters that list into
 * sLineFriends_Invite and builds a fresh scroll list from the objScrollList template. Pressing
 * invite opens a confirmation popup and then a sending popup in ViewSending. A confirmed send is
 * recorded in SaveManager under "__" plus the friend's mid, so that friend is left out of later
 * loads.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ViewRecommend : MonoBehaviour, HSPLine.HSPQueryLineFriendsCB {

    /// <summary>
    /// Base render queue, replaced in Awake by the window background's value; list parts draw one
    /// or two above it.
    /// </summary>
    int renderQueue = 3000;
    /// <summary>
    /// Rows per page, and also the step between page start indices.
    /// </summary>
    const int maxItems = 30;

    public UIScrollList objScrollList;
    UIScrollList scrollList;
    public UIButton buttonClose;
    public SpriteText textTitle;
    public SpriteText textTip;
    public PackedSprite spriteEmpty;
    public UIListItemContainer objListItem;
    public UIListItemContainer objListNextItem;
    /// <summary>
    /// Zero-based page index; LoadFriends starts at page × maxItems.
    /// </summary>
    int page;
    /// <summary>
    /// Row and friend mid chosen in InviteButton, kept for the callbacks that run after the popups
    /// close.
    /// </summary>
    UIListItemContainer select_item;
    string invite_Id = string.Empty;

    #region Load
    /// <summary>
    /// Number of friends requested per query.
    /// </summary>
    const int cQueryCountMax = 50;
    [NonSerialized]
    public bool                     sLineFriendsLoaded = false;
    [NonSerialized]
    public List<HSPLine.HSPLineProfile> sLineFriends;
    #endregion
    
    #region Instance
	void Awake(){
		instanse = this;
		DontDestroyOnLoad(this);

        renderQueue = transform.FindChild("windowBack").GetComponent<PackedSprite>().manager.renderQueue_evvetia;

        objListItem.transform.FindChild("button text")      .renderer.material.renderQueue  = renderQueue+1;
        objListItem.transform.FindChild("name")             .renderer.material.renderQueue  = renderQueue+1;
        objListItem.transform.FindChild("photo")            .renderer.material.renderQueue  = renderQueue+1;
        objListItem.transform.FindChild("photo front")      .renderer.material.renderQueue  = renderQueue+2;

        if (Define.systemLanguage != SystemLanguage.Japanese)
        {
            objListItem.transform.FindChild("button text").GetComponent<SpriteText>().SetCharacterSize(30);
            objListItem.transform.FindChild("button text").GetComponent<SpriteText>().Text  = "INVITE";
        }

        // The templates are hidden; rows and lists are cloned from them.
        objListItem.gameObject.SetActiveRecursively(false);

        objScrollList.gameObject.SetActiveRecursively(false);

        spriteEmpty.gameObject.SetActiveRecursively(false);
    }
	public static ViewRecommend instanse = null;
	#endregion

    void Start(){
    
        Define.SetButtonAction(ref buttonClose, this, "CloseDelegate");

        if (Define.cloverMode)
        {
            if (Define.systemLanguage == SystemLanguage.Japanese)
            {
                textTip.Text = "[TIP]LINE友だちを招待してクローバーをもらっちゃおう！";
            }
            else
            {
                textTitle.Text = "INVITE";
                textTip.Text = "[Tip] Invite LINE friend to the game and earn free clover!";
            }

        }
        else
        {
            if (Define.systemLanguage == SystemLanguage.Japanese)
            {
                textTip.Text = "[TIP]LINE友だちを招待してどっかんカミナリをもらっちゃおう！";
            }
            else
            {
                textTitle.Text = "INVITE";
                textTip.Text = "[TIP] Invite your friends to the game and receive Thunderbolt.";
            }
        }
        textTitle.renderer.material.renderQueue = renderQueue + 1;
        textTip.renderer.material.renderQueue = renderQueue + 1;
        
    }

    
    void CloseDelegate()
    {
        V3Manager.instanse.Hide(V3ViewState.eRecommend);
    }
    
    
    
    
    
    
    
    
    public void Show()
    {
        gameObject.SetActiveRecursively(true);
        spriteEmpty.gameObject.SetActiveRecursively(false);

        // Each opening starts on the first page. The friend query runs only while sLineFriends is
        // null; otherwise the list already fetched is reused.
        page = 0;
        if (sLineFriends == null)
        {
            QueryLineFriends();
            StartCoroutine(LoadFriends(0));
        }
        else
        {
            StartCoroutine(LoadFriends(0));
        }
    }

    public void Hide()
    {
        // Stops a LoadFriends that may still be waiting before its scroll list is destroyed.
        StopAllCoroutines();

        if (scrollList != null)
        {
            DestroyImmediate(scrollList.gameObject);
            scrollList = null;
        }
        gameObject.SetActiveRecursively(false);
        Resources.UnloadUnusedAssets();
    }
    [NonSerialized]
    public  List<HSPLine.HSPLineProfile> sLineFriends_Invite = new List<HSPLine.HSPLineProfile>();
    /// <summary>
    /// Returns the player's own name with index -1 for the player's member number, or a friend's
    /// display name and its position in sLineFriends. If nothing matches, it returns an empty
    /// string and -1, and a null list is treated as empty.
    /// </summary>
    public string GetFriendName(long in_memberNo, ref int in_indexFriend)
    {
        in_indexFriend = -1;
        if (V3Manager.sMyProfile.memberNo == in_memberNo)
        {
            return V3Manager.sMyProfile.name;
        }
        int index = 0;
        foreach(var friend in sLineFriends ?? new List<HSPLine.HSPLineProfile>())
        {
            if (friend.GetMemberNo() == in_memberNo)
            {
                in_indexFriend = index;
                return friend.GetDisplayName();
            }
            index++;
        }
        return string.Empty;
    }


    #region Request LineFriends


    public void QueryLineFriends()
    {
        // Creating the list here turns later calls into no-ops, so only one query chain runs;
        // OnFriendsReceive continues it.
        if (sLineFriends == null)
        {
            sLineFriends = new List<HSPLine.HSPLineProfile>();
            HSPLine.QueryLineFriends(0, cQueryCountMax, this);
        }
    }
    public void OnFriendsReceive(List<HSPLine.HSPLineProfile> lineFriends, int totalLineFriendCount, HSPResult result)
    {

        if (result.IsSuccess())
        {
            foreach (var model in lineFriends)
            {
                sLineFriends.Add(model);
            }
            // Stops once more than 200 are collected. Four full batches of 50 give exactly 200, so
            // a fifth is still requested and loading ends at 250.
            if (sLineFriends.Count > 200)
            {
                sLineFriendsLoaded = true;
            }
            else
            {
                // A batch shorter than 50 marks the end. Otherwise the next query starts at the
                // number already collected, for example 100 after two full batches.
                if (lineFriends.Count == 0 || lineFriends.Count < cQueryCountMax)
                {
                    sLineFriendsLoaded = true;
                }
                else
                {
                    HSPLine.QueryLineFriends(sLineFriends.Count, cQueryCountMax, this);
                }
            }
        }
        else
        {
            // A failed query still sets the flag so LoadFriends stops waiting, keeping whatever
            // was received before.
            sLineFriendsLoaded = true;
        }
    }
    #endregion

    #region List
    IEnumerator LoadFriends(int in_start)
    {
        // Each call rebuilds the list from scratch, replacing the previous page.
        if (scrollList != null)
        {
            DestroyImmediate(scrollList.gameObject);
            scrollList = null;
        }
        scrollList = Instantiate(objScrollList) as UIScrollList;
        scrollList.transform.parent = transform;
        scrollList.transform.localPosition = new Vector3(0, -46, -3);

        // Read before waiting; any page after the first gets a previous-page button.
        bool makeFrontPage = page > 0;

        while (!sLineFriendsLoaded)
        {
            yield return 0;
        }

        sLineFriends_Invite.Clear();
        foreach (var friend in sLineFriends)
        {
            // Only friends with member number -1 and no saved invite mark are offered.
            if (friend.GetMemberNo() == -1 && !SaveManager.HasKey("__" + friend.GetMid()))
            {
                sLineFriends_Invite.Add(friend);
            }
        }

        int count = 0;
        for (int i = in_start; i < sLineFriends_Invite.Count && count < maxItems; i++)
        {
            IUIListObject item = scrollList.CreateItem(objListItem.gameObject);
            ItemPhotoLoader photoLoader = item.gameObject.GetComponent<ItemPhotoLoader>();
            photoLoader.photoURL = sLineFriends_Invite[i].GetPhotoUrl(true);
            // Photo loads are staggered in a cycle of six: rows 0 to 5 wait 0.2 to 1.2 s, and row
            // 6 waits 0.2 s again.
            photoLoader.delay = 0.2f + (count % 6) * 0.2f;
            photoLoader.userName = sLineFriends_Invite[i].GetDisplayName();
            ((UIListItemContainer)item).index_evvetia = i;

            UIButton inviteButton = item.transform.FindChild("button").GetComponent<UIButton>();
            inviteButton.index_evvetia = i;
            inviteButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.RELEASE;
            Define.SetButtonAction(ref inviteButton, null, null);
            inviteButton.SetValueChangedDelegate(InviteButton);
            inviteButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.RELEASE;
            count++;
        }

        // With 65 invitable friends, page 1 shows 30 to 59 and 65 > 60 adds a next button; page 2
        // shows 60 to 64 and 65 > 90 does not.
        bool makeNextPage = sLineFriends_Invite.Count > (page + 1) * maxItems;
        if (makeFrontPage || makeNextPage)
        {
            IUIListObject pageItem = scrollList.CreateItem(objListNextItem.gameObject);
            UIButton buttonFront = pageItem.transform.FindChild("buttonFront").GetComponent<UIButton>();
            UIButton buttonNext = pageItem.transform.FindChild("buttonNext").GetComponent<UIButton>();
            if (makeFrontPage)
            {
                Define.SetButtonAction(ref buttonFront, this, "FrontPage");
            }
            else
            {
                buttonFront.enabled = false;
            }
            if (makeNextPage)
            {
                Define.SetButtonAction(ref buttonNext, this, "NextPage");
            }
            else
            {
                buttonNext.enabled = false;
            }
        }
        yield return 0;

        // This is empty only when neither friend rows nor a page row were added.
        if (scrollList.Count == 0)
        {
            spriteEmpty.gameObject.SetActiveRecursively(true);
        }
    }

    /// <summary>
    /// Page changes rebuild the list from page × maxItems; LoadFriends destroys the previous list
    /// first.
    /// </summary>
    void FrontPage()
    {
        page--;
        StartCoroutine(LoadFriends(page * maxItems));
    }

    void NextPage()
    {
        page++;
        StartCoroutine(LoadFriends(page * maxItems));
    }
    #endregion

    #region Invite
    /// <summary>
    /// Finds the row whose stored index matches the pressed button, remembers it and its friend's
    /// mid, then asks for confirmation.
    /// </summary>
    void InviteButton(IUIObject del)
    {
        UIButton pressed = del.gameObject.GetComponent<UIButton>();
        for (int i = 0; i < scrollList.Count; i++)
        {
            UIListItemContainer container = (UIListItemContainer)scrollList.GetItem(i);
            if (container.index_evvetia == pressed.index_evvetia)
            {
                select_item = container;
                invite_Id = sLineFriends_Invite[container.index_evvetia].GetMid();
                ViewSending.instanse.Show(ViewSendingTypeEnum.eInvite, ViewSendingEnum.eSendQuest, InvitePopupDelegate_SendQuest, null);
                break;
            }
        }
    }

    /// <summary>
    /// On confirmation the friend is marked as invited and the row is removed, so it disappears now
    /// and is filtered out of later loads.
    /// </summary>
    void InvitePopupDelegate_SendEnd(PopupButtonType ptr)
    {
        if (ptr == PopupButtonType.eDecide)
        {
            SaveManager.SetInt("__" + invite_Id, 1);
            scrollList.RemoveItem(select_item, false);
        }
    }

    /// <summary>
    /// Only a confirmed answer goes on to sending, addressed by the stored mid.
    /// </summary>
    void InvitePopupDelegate_SendQuest(PopupButtonType ptr)
    {
        if (ptr == PopupButtonType.eDecide)
        {
            ViewSending.instanse.Show(ViewSendingTypeEnum.eInvite, ViewSendingEnum.eSending, InvitePopupDelegate_SendEnd, invite_Id);
        }
    }
    #endregion
    
}
