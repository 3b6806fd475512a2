/*
 * Shows a weekly ranking of the player's friends and lets the player send challenge messages to
 * them, limited to five per day. Show starts three loads at once: the friend list through
 * ViewRecommend, the current week's friend scores via LoadRanking, and the LoadFriends coroutine.
 * That coroutine waits until the friend list, the paged score queries and a one-off previous-week
 * query have all finished. It then sorts the scores, may show the last-week popup, and fills a
 * scroll list one page of thirty at a time. The send limit is kept in five saved slots that each
 * hold an expiry time and a recipient id. The same component also refills the clover counter from
 * server time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public class ViewRanking : MonoBehaviour, HSPCore.HSPRequestServerUTCCB, HSPRanking.HSPLoadRankingCB, HSPRanking.HSPQueryScoresByScopeCB, HSPLine.HSPSendAppLinkMessageCB
{
	/// <summary>
	/// Singleton reference, assigned in Awake and used by other views and by LoadFriends itself.
	/// </summary>
	public static ViewRanking instanse = null;

	public UIScrollList objScrollList;

	private UIScrollList scrollList;

	public UIButton buttonClose;

	public SpriteText textTitle;

	public SpriteText textLeftTime;

	public UIListItemContainer objListItem;

	public UIListItemContainer objListNextItem;

	public UIListItemContainer myRanking;

	private const int maxMessageCount = 5;

	/// <summary>
	/// Send slots: each entry is an expiry time in ticks, and a slot whose time is earlier than the
	/// server time counts as free.
	/// </summary>
	private long[] message_time = new long[maxMessageCount];

	/// <summary>
	/// Recipient mid for each send slot, at the same index as message_time; it is used to mark
	/// friends already challenged.
	/// </summary>
	private string[] message_id = new string[maxMessageCount];

	[NonSerialized]
	public int canSendCount;

	[NonSerialized]
	public List<EvvetiaScore> sScores = new List<EvvetiaScore>();

	[NonSerialized]
	public EvvetiaScore sMyScore = new EvvetiaScore();

	[NonSerialized]
	public List<EvvetiaScore> sLastScores = new List<EvvetiaScore>();

	private EvvetiaScoreComparer orderComparer = new EvvetiaScoreComparer();

	[NonSerialized]
	public HSPRanking cRanking;

	[NonSerialized]
	public bool loadedRanking;

	/// <summary>
	/// True while the previous-week query is outstanding, so OnScoresReceive routes that reply to
	/// sLastScores.
	/// </summary>
	private bool previousRainkingCall;

	/// <summary>
	/// Set once the previous-week reply arrives, or when the ranking load fails; this is the last
	/// thing LoadFriends waits for.
	/// </summary>
	private bool previousRainkingCalled;

	/// <summary>
	/// Only this class sets it, and it is set to false once, so the previous-week query runs at
	/// most once per instance.
	/// </summary>
	private bool bFirstPreviousRainkingCall = true;

	/// <summary>
	/// Running count of entries returned so far; the next page starts at rank queriedScores + 1.
	/// </summary>
	private int queriedScores;

	/// <summary>
	/// Prefix for the saved send-slot keys, with "_mt" or "_mi" and the slot index appended.
	/// </summary>
	private const string challenge_save = "093inccha99_09";

	/// <summary>
	/// Base render queue taken from the window background in Awake; child elements draw at +1 and
	/// +2 so they appear above it.
	/// </summary>
	private int renderQueue = 3000;

	/// <summary>
	/// Page size for each friends-score query.
	/// </summary>
	private const int cQueryCountMax = 50;

	/// <summary>
	/// Number of rows built per page in LoadFriends.
	/// </summary>
	private const int maxItems = 30;

	/// <summary>
	/// Zero-based page index; LoadFriends receives page * maxItems as its start index.
	/// </summary>
	private int page;

	/// <summary>
	/// Display list built when in_start is 0: the ranked entries first, then friends with no score;
	/// later pages reuse it.
	/// </summary>
	private List<EvvetiaScore> tempScore;

	/// <summary>
	/// Position of the pressed button within the current page, kept so the send callback can find
	/// the same row again.
	/// </summary>
	private int _button;

	/// <summary>
	/// Index into tempScore of the friend being challenged.
	/// </summary>
	private int _index;

	/// <summary>
	/// mid of the friend being challenged; it is saved into a slot when the send is confirmed.
	/// </summary>
	private string invite_Id = string.Empty;

	private void Awake()
	{
		// The object persists across scene loads, so this singleton and its fields outlive a scene
		// change.
		ViewRanking.instanse = this;
		UnityEngine.Object.DontDestroyOnLoad(this);
		// Acts as a "no score yet" value until OnScoresReceive fills in the real entry.
		this.sMyScore.score = float.MaxValue;
		this.renderQueue = transform.FindChild("windowBack").GetComponent<PackedSprite>().manager.renderQueue_evvetia;
		this.objListItem.transform.FindChild("name").renderer.material.renderQueue = this.renderQueue + 1;
		this.objListItem.transform.FindChild("ranking").renderer.material.renderQueue = this.renderQueue + 1;
		this.objListItem.transform.FindChild("score").renderer.material.renderQueue = this.renderQueue + 1;
		// Text and photo draw one step above the window; the photo frame below draws two steps
		// above so it covers the photo edge.
		this.objListItem.transform.FindChild("photo").renderer.material.renderQueue = this.renderQueue + 1;
		this.objListItem.transform.FindChild("photo front").renderer.material.renderQueue = this.renderQueue + 2;
		SystemFontRenderer fontRenderer = this.myRanking.transform.FindChild("name").GetComponent<SystemFontRenderer>();
		SimpleSprite nameSprite = this.myRanking.transform.FindChild("name").GetComponent<SimpleSprite>();
		// The name text on the player's own row renders into the sprite's material, so the render
		// queue set next applies to it.
		fontRenderer.BindMaterial(nameSprite.renderer.material);
		this.myRanking.transform.FindChild("name").renderer.material.renderQueue = this.renderQueue + 1;
		this.myRanking.transform.FindChild("ranking").renderer.material.renderQueue = this.renderQueue + 1;
		this.myRanking.transform.FindChild("score").renderer.material.renderQueue = this.renderQueue + 1;
		this.myRanking.transform.FindChild("photo").renderer.material.renderQueue = this.renderQueue + 1;
		this.myRanking.transform.FindChild("photo front").renderer.material.renderQueue = this.renderQueue + 2;
		// The templates stay hidden; LoadFriends instantiates copies of them for each visible
		// page.
		this.myRanking.gameObject.SetActiveRecursively(false);
		this.objListItem.gameObject.SetActiveRecursively(false);
		this.objScrollList.gameObject.SetActiveRecursively(false);
	}

	private void Start()
	{
		// The close button calls CloseDelegate by name, so renaming that method breaks the wiring.
		Define.SetButtonAction(ref this.buttonClose, this, "CloseDelegate");
		if (Define.systemLanguage == SystemLanguage.Japanese)
		{
			this.textTitle.Text = "週間ランキング";
		}
		else
		{
			this.textTitle.Text = "Weekly RANKING";
		}
		this.textTitle.renderer.material.renderQueue = this.renderQueue + 1;
		this.textLeftTime.renderer.material.renderQueue = this.renderQueue + 1;
	}

	/// <summary>
	/// Restores the clover count and refill timer from saved data, using server time in whole
	/// seconds. A first run starts with 5 clovers and no timer. At 5 or more the timer is cleared.
	/// Otherwise a zero timer starts a new countdown of cloverReloadDelta seconds. An overdue timer
	/// grants one clover plus one for each further full delta elapsed, capped at 5.
	/// </summary>
	public void CloverInit()
	{
		if (SaveManager.HasKey("Clover"))
		{
			Define.cloverCount = SaveManager.GetInt("Clover");
		}
		else
		{
			Define.cloverCount = 5;
			SaveManager.SetInt("Clover", Define.cloverCount);
			V3Manager.instanse.cloverReloadTime = 0L;
			SaveManager.SetLong("CloverTimer", V3Manager.instanse.cloverReloadTime);
		}
		if (Define.cloverCount >= 5)
		{
			V3Manager.instanse.cloverReloadTime = 0L;
			SaveManager.SetLong("CloverTimer", V3Manager.instanse.cloverReloadTime);
		}
		else
		{
			V3Manager.instanse.cloverReloadTime = SaveManager.GetLong("CloverTimer", 0L);
			if (V3Manager.instanse.cloverReloadTime == 0L)
			{
				// Ticks / TicksPerSecond gives seconds since 0001-01-01, the same unit as
				// cloverReloadTime and cloverReloadDelta.
				V3Manager.instanse.cloverReloadTime = Define.server_date.Ticks / TimeSpan.TicksPerSecond + V3Manager.instanse.cloverReloadDelta;
				SaveManager.SetLong("CloverTimer", V3Manager.instanse.cloverReloadTime);
			}
			else
			{
				long remainSeconds = V3Manager.instanse.cloverReloadTime - Define.server_date.Ticks / TimeSpan.TicksPerSecond;
				if (remainSeconds < 0L)
				{
					// Example with delta 600, reload time 1000 and now 2300: remain is -1300, so 1
					// + 1300/600 = 3 clovers are granted.
					int refillCount = 1 + (int)(-remainSeconds / V3Manager.instanse.cloverReloadDelta);
					Define.cloverCount += refillCount;
					Define.cloverCount = Mathf.Min(Define.cloverCount, 5);
					SaveManager.SetInt("Clover", Define.cloverCount);
					if (Define.cloverCount >= 5)
					{
						V3Manager.instanse.cloverReloadTime = 0L;
					}
					else
					{
						// In the example, a count of 1 becomes 4 and the timer moves 3*600 to
						// 2800, which is 500 s ahead of now and so keeps the partial interval.
						V3Manager.instanse.cloverReloadTime += (long)refillCount * V3Manager.instanse.cloverReloadDelta;
					}
					SaveManager.SetLong("CloverTimer", V3Manager.instanse.cloverReloadTime);
				}
			}
		}
		V3Manager.instanse.CloverStateUpdata();
	}

	/// <summary>
	/// Callback for RequestServerUTC; a failed request leaves Define.server_date unchanged.
	/// </summary>
	public void OnServerUTCReceive(DateTime serverTime, HSPResult result)
	{
		if (result.IsSuccess())
		{
			Define.server_date = serverTime;
			V3Manager.instanse.cloverServerTimer = 0L;
			// serverPass makes the clover restore run only on the first successful reply while
			// clover mode is on.
			if (Define.cloverMode && !Define.serverPass)
			{
				Define.serverPass = true;
				this.CloverInit();
			}
		}
	}

	private void CloseDelegate()
	{
		V3Manager.instanse.Hide(V3ViewState.eRanking);
	}

	/// <summary>
	/// Seconds since 1970-01-01 UTC, truncated to int.
	/// </summary>
	public static int SecondTimeStamp()
	{
		DateTime dateTime = new DateTime(1970, 1, 1);
		return (int)new TimeSpan(DateTime.UtcNow.Ticks - dateTime.Ticks).TotalSeconds;
	}

	/// <summary>
	/// AES (128-bit block and key) in CBC mode with PKCS7 padding over the ASCII bytes of the
	/// input, returned as Base64. Key and IV are ASCII strings that must each encode to 16 bytes to
	/// match the 128-bit sizes.
	/// </summary>
	public static string EncryptString(string InputText)
	{
		string key = "KEY_PLACEHOLDER_";
		RijndaelManaged rijndaelManaged = new RijndaelManaged();
		rijndaelManaged.BlockSize = 128;
		rijndaelManaged.KeySize = 128;
		rijndaelManaged.Mode = CipherMode.CBC;
		rijndaelManaged.Padding = PaddingMode.PKCS7;
		byte[] inputBytes = ASCIIEncoding.ASCII.GetBytes(InputText);
		byte[] keyBytes = ASCIIEncoding.ASCII.GetBytes(key);
		byte[] rgbIV = ASCIIEncoding.ASCII.GetBytes("KEY_PLACEHOLDER_");
		ICryptoTransform transform = rijndaelManaged.CreateEncryptor(keyBytes, rgbIV);
		MemoryStream memoryStream = new MemoryStream();
		CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write);
		cryptoStream.Write(inputBytes, 0, inputBytes.Length);
		// FlushFinalBlock writes the padded last block; without it the MemoryStream would lack the
		// final block.
		cryptoStream.FlushFinalBlock();
		byte[] encrypted = memoryStream.ToArray();
		memoryStream.Close();
		cryptoStream.Close();
		return Convert.ToBase64String(encrypted);
	}

	public void LoadServeTime()
	{
		// The server request is skipped until the HSP layer reports it is initialised.
		if (Define.bHspInit)
		{
			HSPCore.GetInstance().RequestServerUTC(this);
		}
	}

	/// <summary>
	/// Opens the ranking, recounts free send slots from saved data, and starts loading only when no
	/// list is currently built. Input stays locked until LoadFriends finishes.
	/// </summary>
	public void Show()
	{
		V3Manager.instanse.ShowLoadPoppup();
		UIManager.instance.LockInput();
		this.loadedRanking = false;
		this.canSendCount = 0;
		for (int i = 0; i < maxMessageCount; i++)
		{
			this.message_time[i] = SaveManager.GetLong(challenge_save + "_mt" + i, 0L);
			this.message_id[i] = PlayerPrefs.GetString(challenge_save + "_mi" + i, string.Empty);
			// A slot whose expiry has passed is wiped in storage and counted as free; for example,
			// two expired slots give canSendCount 2.
			if (this.message_time[i] < Define.server_date.Ticks)
			{
				this.message_time[i] = 0L;
				this.message_id[i] = string.Empty;
				SaveManager.SetLong(challenge_save + "_mt" + i, this.message_time[i]);
				PlayerPrefs.SetString(challenge_save + "_mi" + i, this.message_id[i]);
				this.canSendCount++;
			}
		}
		this.page = 0;
		// A non-null scrollList means the view is already showing, so calling Show again does not
		// start a second load.
		if (this.scrollList == null)
		{
			gameObject.SetActiveRecursively(true);
			ViewRecommend.instanse.QueryLineFriends();
			this.LoadRanking();
			StartCoroutine(this.LoadFriends(0));
		}
	}

	public void Hide()
	{
		// Stops LoadFriends, including any wait loop, before the list it builds is destroyed.
		StopAllCoroutines();
		if (this.scrollList != null)
		{
			UnityEngine.Object.DestroyImmediate(this.scrollList.gameObject);
			this.scrollList = null;
		}
		gameObject.SetActiveRecursively(false);
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Starts a fresh current-week load unless one has already finished; OnRankingLoad continues
	/// the chain.
	/// </summary>
	public void LoadRanking()
	{
		if (!this.loadedRanking)
		{
			Debug.Log("LoadRanking____ " + this.loadedRanking);
			this.sScores.Clear();
			this.queriedScores = 0;
			HSPRanking.LoadRanking(HSPCore.GetInstance().GetGameNo(), 1, this);
		}
	}

	/// <summary>
	/// Sorts with EvvetiaScoreComparer and numbers the entries 1, 2, 3... in that order, so entries
	/// with equal scores still get distinct grades. The player's own entry copies its grade into
	/// sMyScore.
	/// </summary>
	public void SortRanking()
	{
		this.sScores.Sort(this.orderComparer);
		int grade = 1;
		foreach (EvvetiaScore current in this.sScores)
		{
			current.grade = grade;
			if (current.memberNo == this.sMyScore.memberNo)
			{
				this.sMyScore.grade = current.grade;
			}
			grade++;
		}
	}

	/// <summary>
	/// On success, requests the first 50 friend scores for the week starting at rank 1. On failure,
	/// both wait flags are set so LoadFriends can go on with empty data.
	/// </summary>
	public void OnRankingLoad(HSPRanking ranking, HSPResult result)
	{
		if (result.IsSuccess())
		{
			this.previousRainkingCall = false;
			this.cRanking = ranking;
			this.cRanking.QueryScoresByScope(HSPRanking.HSPRankingScope.FRIENDS, HSPRanking.HSPRankingPeriod.WEEK, 1, cQueryCountMax, this);
			Debug.Log("------------------OnRankingLoad-----------");
		}
		else
		{
			Debug.Log(result.GetDetail());
			this.loadedRanking = true;
			this.previousRainkingCalled = true;
		}
	}

	/// <summary>
	/// Handles both kinds of score reply. A previous-week reply fills sLastScores and returns
	/// early. A current-week reply records the player's score and adds friend scores. It then
	/// requests the next page while full pages keep coming, and after the first finished load
	/// issues the previous-week query for ranks 1 to 3.
	/// </summary>
	public void OnScoresReceive(HSPScore myScore, List<HSPScore> scores, HSPResult result)
	{
		if (this.previousRainkingCall)
		{
			this.previousRainkingCalled = true;
		}
		if (result.IsSuccess())
		{
			if (this.previousRainkingCall)
			{
				foreach (HSPScore current in scores)
				{
					EvvetiaScore lastScore = new EvvetiaScore();
					lastScore.grade = current.GetGrade();
					lastScore.score = current.GetScore();
					lastScore.memberNo = current.GetMemberNo();
					int friendIndex = -1;
					lastScore.name = ViewRecommend.instanse.GetFriendName(lastScore.memberNo, ref friendIndex);
					// An entry matching no friend is taken as the player's own when its name
					// equals the profile name; other unknown entries are dropped.
					if (friendIndex == -1 && V3Manager.sMyProfile.name == lastScore.name)
					{
						lastScore.photoPath = V3Manager.sMyProfile.photoPath;
						this.sLastScores.Add(lastScore);
					}
					else if (friendIndex != -1 && lastScore.name.Length > 0)
					{
						lastScore.photoPath = ViewRecommend.instanse.sLineFriends[friendIndex].GetPhotoUrl(true);
						this.sLastScores.Add(lastScore);
					}
				}
				this.previousRainkingCall = false;
				return;
			}
			if (myScore != null)
			{
				this.sMyScore.grade = myScore.GetGrade();
				this.sMyScore.score = myScore.GetScore();
				this.sMyScore.memberNo = myScore.GetMemberNo();
				this.sMyScore.photoPath = V3Manager.sMyProfile.photoPath;
				this.sMyScore.name = V3Manager.sMyProfile.name;
			}
			else
			{
				// When the server has no score for the player, the own entry shows rank "-" and
				// "NO SCORE" in LoadFriends.
				this.sMyScore.grade = 0;
				this.sMyScore.score = 0.0;
				this.sMyScore.memberNo = V3Manager.sMyProfile.memberNo;
				this.sMyScore.photoPath = V3Manager.sMyProfile.photoPath;
				this.sMyScore.name = V3Manager.sMyProfile.name;
			}
			this.queriedScores += scores.Count;
			foreach (HSPScore current in scores)
			{
				EvvetiaScore friendScore = new EvvetiaScore();
				friendScore.grade = current.GetGrade();
				friendScore.score = current.GetScore();
				friendScore.memberNo = current.GetMemberNo();
				int friendIndex = -1;
				friendScore.name = ViewRecommend.instanse.GetFriendName(friendScore.memberNo, ref friendIndex);
				// An entry with a name but no friend index gets the player's own photo; entries
				// with an empty name are not added.
				if (friendIndex == -1 && friendScore.name.Length > 0)
				{
					friendScore.photoPath = V3Manager.sMyProfile.photoPath;
					this.sScores.Add(friendScore);
				}
				else if (friendIndex != -1 && friendScore.name.Length > 0)
				{
					friendScore.photoPath = ViewRecommend.instanse.sLineFriends[friendIndex].GetPhotoUrl(true);
					friendScore.mid = ViewRecommend.instanse.sLineFriends[friendIndex].GetMid();
					this.sScores.Add(friendScore);
				}
			}
			// Stops paging once more than 200 entries are kept, even if the server has more.
			if (this.sScores.Count > 200)
			{
				this.loadedRanking = true;
			}
			else
			{
				// A full page of 50 implies more may follow: after 50 the next query starts at 51,
				// and a shorter page ends the load.
				if (scores.Count != 0 && scores.Count >= cQueryCountMax)
				{
					this.cRanking.QueryScoresByScope(HSPRanking.HSPRankingScope.FRIENDS, HSPRanking.HSPRankingPeriod.WEEK, this.queriedScores + 1, cQueryCountMax, this);
				}
				else
				{
					this.loadedRanking = true;
				}
			}
		}
		else
		{
			this.loadedRanking = true;
		}
		// Runs in the same reply that ends the current-week load, because previousRainkingCall is
		// still false at that point.
		if (this.loadedRanking && this.bFirstPreviousRainkingCall)
		{
			this.bFirstPreviousRainkingCall = false;
			this.previousRainkingCall = true;
			this.cRanking.QueryPreviousScoresByScope(HSPRanking.HSPRankingScope.FRIENDS, HSPRanking.HSPRankingPeriod.WEEK, 1, 3, this);
		}
	}

	public void OnMessageSend(HSPResult result)
	{
		Debug.Log("-------------------------OnMessageSend ----" + result);
	}

	/// <summary>
	/// Rebuilds the scroll list for the page that starts at in_start, once all loads are done. Page
	/// 0 also prepares the player's row and tempScore. Each page adds up to 30 rows and a
	/// navigation row when there are earlier or later pages. Input unlocks at the end.
	/// </summary>
	private IEnumerator LoadFriends(int in_start)
	{
		if (this.scrollList != null)
		{
			UnityEngine.Object.DestroyImmediate(this.scrollList.gameObject);
			this.scrollList = null;
		}
		this.scrollList = UnityEngine.Object.Instantiate(this.objScrollList) as UIScrollList;
		this.scrollList.transform.parent = transform;
		this.scrollList.transform.localPosition = new Vector3(0f, -46f, -3f);
		bool makeFrontPage = false;
		// Checked before the waits; a previous-page button is needed on every page after the
		// first.
		if (this.page > 0)
		{
			makeFrontPage = true;
		}
		while (!ViewRecommend.instanse.sLineFriendsLoaded)
		{
			yield return 0;
		}
		while (!this.loadedRanking)
		{
			yield return 0;
		}
		while (!this.previousRainkingCalled)
		{
			yield return 0;
		}
		this.SortRanking();
		V3Manager.instanse.HideLoadPoppup();
		if (ViewRanking.instanse.sLastScores.Count > 0)
		{
			bool showLastWeek = false;
			for (int i = 0; i < ViewRanking.instanse.sLastScores.Count; i++)
			{
				// Saved pairs per index (member number and score, both cast to int) record the
				// last-week result already shown; a missing or different pair shows the popup
				// again.
				if (PlayerPrefs.GetInt("sdsorelas1#t_" + i, -1) == -1 && PlayerPrefs.GetInt("sdsoreldaas1#t_" + i, -1) == -1)
				{
					showLastWeek = true;
				}
				else
				{
					if (PlayerPrefs.GetInt("sdsorelas1#t_" + i, -1) == (int)ViewRanking.instanse.sLastScores[i].memberNo && PlayerPrefs.GetInt("sdsoreldaas1#t_" + i, -1) == (int)ViewRanking.instanse.sLastScores[i].score)
					{
						continue;
					}
					showLastWeek = true;
				}
			}
			if (showLastWeek)
			{
				for (int i = 0; i < ViewRanking.instanse.sLastScores.Count; i++)
				{
					// Stores the shown result so the same last-week top list is not shown again on
					// the next open.
					PlayerPrefs.SetInt("sdsorelas1#t_" + i, (int)ViewRanking.instanse.sLastScores[i].memberNo);
					PlayerPrefs.SetInt("sdsoreldaas1#t_" + i, (int)ViewRanking.instanse.sLastScores[i].score);
				}
				UIManager.instance.UnlockInput();
				ViewRankingWeek.instanse.Show();
				// Waits while bWorkerEnd is true; input is unlocked meanwhile so the popup can be
				// used.
				while (ViewRankingWeek.instanse.bWorkerEnd)
				{
					yield return 0;
				}
				UIManager.instance.LockInput();
			}
		}
		if (this.sMyScore != null && in_start == 0)
		{
			// 604800 seconds is one week. DateTime ticks count from Monday 0001-01-01, so rounding
			// down to a week boundary and adding one week gives the next Monday 00:00 in server
			// time.
			long week = TimeSpan.TicksPerSecond;
			week *= 604800L;
			long tick = Define.server_date.Ticks % week;
			tick = Define.server_date.Ticks - tick;
			tick += week;
			DateTime reset_date = new DateTime(tick);
			TimeSpan delta_date = reset_date - Define.server_date;
			// Example: on Wednesday 12:00 the delta is 4 days 12 hours, which shows 4 days; below
			// one day hours are shown, then minutes.
			if (delta_date.Days > 0)
			{
				if (Define.systemLanguage == SystemLanguage.Japanese)
				{
					this.textLeftTime.Text = "残り\n" + delta_date.Days + "日";
				}
				else
				{
					this.textLeftTime.Text = delta_date.Days + "D\nLEFT";
				}
			}
			else if (delta_date.Hours > 0)
			{
				if (Define.systemLanguage == SystemLanguage.Japanese)
				{
					this.textLeftTime.Text = "残り\n" + delta_date.Hours + "時間";
				}
				else
				{
					this.textLeftTime.Text = delta_date.Hours + "H\nLEFT";
				}
			}
			else if (delta_date.Minutes >= 0)
			{
				if (Define.systemLanguage == SystemLanguage.Japanese)
				{
					this.textLeftTime.Text = "残り\n" + delta_date.Minutes + "分";
				}
				else
				{
					this.textLeftTime.Text = delta_date.Minutes + "M\nLEFT";
				}
			}
			if (Define.systemLanguage == SystemLanguage.Japanese)
			{
				this.textLeftTime.SetCharacterSize(28f);
			}
			PackedSprite back = this.myRanking.transform.FindChild("back").GetComponent<PackedSprite>();
			SimpleSprite photoFront = this.myRanking.transform.FindChild("photo front").GetComponent<SimpleSprite>();
			photoFront.SetColor(new Color(0.2627451f, 0.7294118f, 1f));
			// Own row background: frame 0 for grades 0 to 2, else frame 2; the score check below
			// sets the frame again from the score.
			if (this.sMyScore.grade < 3)
			{
				back.startFrame_evvetia = 0;
				back.SetFrame(0, 0);
			}
			else
			{
				back.startFrame_evvetia = 2;
				back.SetFrame(0, 2);
			}
			if (this.sMyScore.grade == 0)
			{
				this.myRanking.transform.FindChild("ranking").GetComponent<SpriteText>().Text = "-";
			}
			else
			{
				this.myRanking.transform.FindChild("ranking").GetComponent<SpriteText>().Text = this.sMyScore.grade.ToString();
			}
			if (this.sMyScore.score == 0.0)
			{
				this.myRanking.transform.FindChild("score").GetComponent<SpriteText>().Text = "NO SCORE";
			}
			else
			{
				// Stored scores are divided by 10 before ViewGameUI.toString_Distance formats
				// them.
				this.myRanking.transform.FindChild("score").GetComponent<SpriteText>().Text = ViewGameUI.toString_Distance((float)this.sMyScore.score / 10f);
			}
			if (this.sMyScore.score == 0.0)
			{
				this.myRanking.transform.FindChild("back").GetComponent<PackedSprite>().SetFrame(0, 2);
			}
			else
			{
				this.myRanking.transform.FindChild("back").GetComponent<PackedSprite>().SetFrame(0, 0);
			}
			ItemPhotoLoader photoLoader = this.myRanking.gameObject.GetComponent<ItemPhotoLoader>();
			photoLoader.userName = V3Manager.sMyProfile.name;
			photoLoader.photoURL = V3Manager.sMyProfile.photoPath;
			photoLoader.delay = 0.1f;
			photoLoader.endLoad = false;
			photoLoader.LoadStart();
			// Ranked entries keep their sorted order. An entry that matches no friend is kept only
			// when it is the player's own, and it is marked as sent so its challenge button shows
			// frame 2.
			this.tempScore = new List<EvvetiaScore>();
			foreach (EvvetiaScore score in this.sScores)
			{
				EvvetiaScore s = new EvvetiaScore();
				s.grade = score.grade;
				s.score = score.score;
				s.sendChallengeMessage = false;
				int index = -1;
				s.name = ViewRecommend.instanse.GetFriendName(score.memberNo, ref index);
				if (index == -1)
				{
					if (score.memberNo == V3Manager.sMyProfile.memberNo)
					{
						s.memberNo = V3Manager.sMyProfile.memberNo;
						s.photoPath = V3Manager.sMyProfile.photoPath;
						s.mid = string.Empty;
						s.sendChallengeMessage = true;
						this.tempScore.Add(s);
					}
				}
				else
				{
					s.memberNo = ViewRecommend.instanse.sLineFriends[index].GetMemberNo();
					s.photoPath = ViewRecommend.instanse.sLineFriends[index].GetPhotoUrl(true);
					s.mid = ViewRecommend.instanse.sLineFriends[index].GetMid();
					for (int j = 0; j < maxMessageCount; j++)
					{
						// A friend whose mid is in an active send slot is marked as already
						// challenged.
						if (this.message_id[j].Length > 0 && string.Equals(this.message_id[j], s.mid))
						{
							s.sendChallengeMessage = true;
						}
					}
					this.tempScore.Add(s);
				}
			}
			foreach (HSPLine.HSPLineProfile friend in ViewRecommend.instanse.sLineFriends)
			{
				// Friends with member number -1 are skipped; every other friend without a weekly
				// score is appended with grade -1, which shows as "-" and "NO SCORE".
				if (friend.GetMemberNo() != -1L)
				{
					bool haveScore = false;
					foreach (EvvetiaScore score in this.sScores)
					{
						if (score.memberNo == friend.GetMemberNo())
						{
							haveScore = true;
							break;
						}
					}
					if (!haveScore)
					{
						EvvetiaScore s = new EvvetiaScore();
						s.grade = -1;
						s.score = -1.0;
						s.name = friend.GetDisplayName();
						s.photoPath = friend.GetPhotoUrl(true);
						s.memberNo = friend.GetMemberNo();
						s.mid = friend.GetMid();
						s.sendChallengeMessage = false;
						for (int j = 0; j < maxMessageCount; j++)
						{
							if (this.message_id[j] == s.mid)
							{
								s.sendChallengeMessage = true;
							}
						}
						this.tempScore.Add(s);
					}
				}
			}
			yield return 0;
		}
		int count = 0;
		// Builds up to maxItems rows from in_start. Example: with 70 entries on page 1, rows 30 to
		// 59 are built.
		for (int i = in_start; i < this.tempScore.Count; i++)
		{
			if (count >= maxItems)
			{
				break;
			}
			IUIListObject item = this.scrollList.CreateItem(this.objListItem.gameObject);
			UIListItemContainer item_ = (UIListItemContainer)item;
			PackedSprite itemBack = item.transform.FindChild("back").GetComponent<PackedSprite>();
			UIButton button = item.transform.FindChild("button").GetComponent<UIButton>();
			// The row stores its tempScore index and the button stores its position within the
			// page; ChallengeButton uses both to reach the entry.
			item_.index_evvetia = i;
			button.index_evvetia = count;
			button.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
			Define.SetButtonAction(ref button, null, null);
			button.SetValueChangedDelegate(new EZValueChangedDelegate(this.ChallengeButton));
			button.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
			button.startFrame_evvetia = 0;
			button.SetFrame(0, 0);
			// Button frames: 0 means the friend can be challenged, 1 means no sends are left, and
			// 2 means already challenged; frame 2 takes priority.
			if (this.canSendCount < 1)
			{
				button.startFrame_evvetia = 1;
				button.SetFrame(0, 1);
			}
			if (this.tempScore[i].sendChallengeMessage)
			{
				button.startFrame_evvetia = 2;
				button.SetFrame(0, 2);
			}
			if (this.tempScore[i].grade == -1)
			{
				item.transform.FindChild("ranking").GetComponent<SpriteText>().Text = "-";
				item.transform.FindChild("score").GetComponent<SpriteText>().Text = "NO SCORE";
			}
			else
			{
				item.transform.FindChild("ranking").GetComponent<SpriteText>().Text = this.tempScore[i].grade.ToString();
				item.transform.FindChild("score").GetComponent<SpriteText>().Text = ViewGameUI.toString_Distance((float)this.tempScore[i].score / 10f);
			}
			ItemPhotoLoader itemPhotoLoader = item.gameObject.GetComponent<ItemPhotoLoader>();
			itemPhotoLoader.userName = this.tempScore[i].name;
			itemPhotoLoader.photoURL = this.tempScore[i].photoPath;
			// Staggers photo loads in groups of six: delays 0, 0.2 ... 1.0 s, then again from 0.
			itemPhotoLoader.delay = (count % 6) * 0.2f;
			// Background frame 0 marks grades 1 to 3; every other grade, including -1 for no
			// score, uses frame 1.
			if (this.tempScore[i].grade < 4 && this.tempScore[i].grade > 0)
			{
				itemBack.startFrame_evvetia = 0;
				itemBack.SetFrame(0, 0);
			}
			else
			{
				itemBack.startFrame_evvetia = 1;
				itemBack.SetFrame(0, 1);
			}
			count++;
		}
		bool makeNextPage = false;
		// Example: 70 entries on page 1 gives 70 > 60, so a next-page button is added.
		if (this.tempScore.Count > (this.page + 1) * maxItems)
		{
			makeNextPage = true;
		}
		if (makeFrontPage || makeNextPage)
		{
			IUIListObject item = this.scrollList.CreateItem(this.objListNextItem.gameObject);
			UIButton buttonFront = item.transform.FindChild("buttonFront").GetComponent<UIButton>();
			UIButton buttonNext = item.transform.FindChild("buttonNext").GetComponent<UIButton>();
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
		UIManager.instance.UnlockInput();
	}

	/// <summary>
	/// Moves back one page and rebuilds the list from tempScore, which stays as built on page 0.
	/// </summary>
	private void FrontPage()
	{
		this.page--;
		StartCoroutine(this.LoadFriends(this.page * maxItems));
	}

	private void NextPage()
	{
		this.page++;
		StartCoroutine(this.LoadFriends(this.page * maxItems));
	}

	/// <summary>
	/// Looks up the pressed row through the button's page position, then reaches the tempScore
	/// entry through the row's stored index. A sent entry, or a button already in frame 2, does
	/// nothing.
	/// </summary>
	private void ChallengeButton(IUIObject del)
	{
		UIButton button = del.gameObject.GetComponent<UIButton>();
		this._button = button.index_evvetia;
		UIListItemContainer item = (UIListItemContainer)this.scrollList.GetItem(button.index_evvetia);
		this._index = item.index_evvetia;
		if (!this.tempScore[this._index].sendChallengeMessage && button.startFrame_evvetia != 2)
		{
			this.invite_Id = this.tempScore[this._index].mid;
			ViewSending.instanse.getCherry = true;
			// With no free slot the sending popup is opened with getCherry false.
			if (this.canSendCount == 0)
			{
				ViewSending.instanse.getCherry = false;
			}
			// The "up" challenge is used when the player is unranked or has a worse (higher) grade
			// than the friend; for example, grade 5 against grade 2 gives eChallengeUp.
			if (this.sMyScore.grade == 0 || this.sMyScore.grade > this.tempScore[this._index].grade)
			{
				ViewSending.instanse.Show(ViewSendingTypeEnum.eChallengeUp, ViewSendingEnum.eSendQuest, new ViewPopupDelegate(this.InvitePopupDelegate_SendQuest), null);
			}
			else
			{
				ViewSending.instanse.Show(ViewSendingTypeEnum.eChallenge, ViewSendingEnum.eSendQuest, new ViewPopupDelegate(this.InvitePopupDelegate_SendQuest), null);
			}
		}
	}

	/// <summary>
	/// After a confirmed send, marks the entry as sent, uses one free slot, and stores the first
	/// expired slot with a one-day expiry and the recipient mid.
	/// </summary>
	private void InvitePopupDelegate_SendEnd(PopupButtonType ptr)
	{
		if (ptr == PopupButtonType.eYes)
		{
			UIListItemContainer item = (UIListItemContainer)this.scrollList.GetItem(this._button);
			UIButton button = item.transform.FindChild("button").GetComponent<UIButton>();
			button.startFrame_evvetia = 1;
			button.SetFrame(0, 1);
			this.tempScore[this._index].sendChallengeMessage = true;
			if (this.canSendCount > 0)
			{
				this.canSendCount--;
			}
			for (int i = 0; i < maxMessageCount; i++)
			{
				// Only the first expired slot is taken, and the method returns right after filling
				// it.
				if (this.message_time[i] < Define.server_date.Ticks)
				{
					this.message_time[i] = Define.server_date.AddDays(1.0).Ticks;
					this.message_id[i] = this.invite_Id;
					SaveManager.SetLong(challenge_save + "_mt" + i, this.message_time[i]);
					PlayerPrefs.SetString(challenge_save + "_mi" + i, this.message_id[i]);
					button.startFrame_evvetia = 2;
					button.SetFrame(0, 2);
					// When the slot taken is the last index, the send count becomes zero and every
					// button on the page not in frame 2 switches to frame 1.
					if (i == maxMessageCount - 1)
					{
						this.canSendCount = 0;
						for (int j = 0; j < this.scrollList.Count; j++)
						{
							UIListItemContainer otherItem = (UIListItemContainer)this.scrollList.GetItem(j);
							UIButton otherButton = otherItem.transform.FindChild("button").GetComponent<UIButton>();
							if (otherButton.startFrame_evvetia != 2)
							{
								otherButton.startFrame_evvetia = 1;
								otherButton.SetFrame(0, 1);
							}
						}
					}
					return;
				}
			}
		}
	}

	/// <summary>
	/// The second step of a challenge: after confirmation, the sending popup opens with the
	/// friend's mid, and InvitePopupDelegate_SendEnd handles the result.
	/// </summary>
	private void InvitePopupDelegate_SendQuest(PopupButtonType ptr)
	{
		if (ptr == PopupButtonType.eSendQuest)
		{
			ViewSending.instanse.Show(ViewSendingTypeEnum.eChallengeUp, ViewSendingEnum.eSending, new ViewPopupDelegate(this.InvitePopupDelegate_SendEnd), this.invite_Id);
		}
	}
}
