/*
 * Drives a popup that offers, sends and confirms an app-link message through HSPLine for an
 * invite, a ranking boast or a challenge, and grants the matching reward. Show moves the popup
 * between the request, sending and sent states. While it is sending, Update adds a dot each
 * second. Once OnMessageSend has flagged success and two seconds have passed, Update calls Show
 * again for the sent state; after five seconds without success it reports close, plays an error
 * sound and hides. Each outcome is reported to the caller's ViewPopupDelegate. ViewSlot, further
 * down, builds a scroll list of unlocked throwable items, counts down each slot's reload and picks
 * the item that StartThrow returns.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Single instance reached through the static instanse. It is also the HSPLine callback target, so
/// OnMessageSend runs on this object when a send finishes.
/// </summary>
public class ViewSending : MonoBehaviour, HSPLine.HSPSendAppLinkMessageCB
{
	/// <summary>
	/// Set in Awake, so the last instance to wake is the one stored.
	/// </summary>
	public static ViewSending instanse;
	
	public UIButton buttonYes;
	public UIButton buttonClose;
	public SpriteText textMessage;
	public SpriteText textTitle;
	public PackedSprite image;
	
	/// <summary>
	/// Caller's callback, replaced on every Show. It receives eYes on confirm or after a successful
	/// send, and eClose on close or timeout.
	/// </summary>
	private ViewPopupDelegate popupDelegate;
	/// <summary>
	/// Starts as eSended, so Update does nothing until Show puts the popup into eSending.
	/// </summary>
	private ViewSendingEnum state = ViewSendingEnum.eSended;
	private ViewSendingTypeEnum messageType;
	
	/// <summary>
	/// Localized in Start and used as the challenge title, with a send counter appended when one
	/// applies.
	/// </summary>
	private string titleString = string.Empty;
	
	/// <summary>
	/// These fragments are joined around the player's name, and for challenges the score, when Show
	/// builds a message; the alt variants become the alternate text argument of the send.
	/// </summary>
	private	string invite_messageText0;
	private	string invite_messageText1;
	private	string invite_subText;
	private	string invite_linkText;
	private	string invite_altText0;
	private	string invite_altText1;
	
	private	string ranking_messageText0;
	private	string ranking_messageText1;
	private	string ranking_subText;
	private	string ranking_linkText;
	private	string ranking_altText0;
	private	string ranking_altText1;
	
	private string challenge_altText;
	private	string challenge_messageText0;
	private	string challenge_messageText1;
	private	string challenge_messageText2;
	private	string challenge_subText;
	private	string challenge_linkText;
	private	string challenge_altText0;
	private	string challenge_altText1;
	private	string challenge_altText2;
	
	/// <summary>
	/// Set at runtime by other code rather than in the inspector. When true, challenge prompts
	/// mention 100 cherries, other image frames are used, and a successful challenge send adds 100
	/// coins.
	/// </summary>
	[System.NonSerialized]
	public bool getCherry = false;
	
	/// <summary>
	/// Played only when a send times out in Update.
	/// </summary>
	public AudioClip errorAudio;
	
	void Awake()
	{
		// Stored in Awake so other objects can reach it before any Start runs.
		instanse = this;
	}
	
	// Use this for initialization
	void Start () 
	{
		if(Define.systemLanguage == SystemLanguage.Japanese)
		{
			buttonYes.transform.FindChild("info").GetComponent<SpriteText>().Text = "はい";
		}
		else
		{
			buttonYes.transform.FindChild("info").GetComponent<SpriteText>().Text = "YES";
		}
		
		// Define.systemLanguage is read once here for every message fragment, so each text set
		// stays fixed for the life of this object.
		if(Define.systemLanguage == SystemLanguage.Japanese)
		{
			invite_altText0 = "★パタポコ招待状★\n\n";
			invite_altText1 = "さんからパタポコアニマルの招待状が届きました！\nキモかわアニマルたちが絵本の世界から襲ってきた！野菜を投げてパタポコ倒そう！\n"
				+"LINEの友だちと記録を競争することもできるよ！\n【詳細はこちら】http://link.example/99N";
			// On platforms other than iPhone, the alternate text is replaced by a version that
			// appends a notice to update the messaging app; the same pattern repeats for each
			// message type below.
			if(Application.platform != RuntimePlatform.IPhonePlayer)
			{
				invite_altText1 = "さんからパタポコアニマルの招待状が届きました！\nキモかわアニマルたちが絵本の世界から襲ってきた！野菜を投げてパタポコ倒そう！\n\n"
					+"最新版のLINEをインストールすると、正しくメッセージが表示されます。最新版のLINEはこちら！\n http://line.naver.jp/update";
			}
			
			invite_messageText0 = "★パタポコ招待状★\n\n";
			invite_messageText1 = "さんからパタポコアニマルの招待状が届きました！\n一緒にパタポコしてみてください。";
			invite_subText = "パタポコしてみよう！";
			invite_linkText = "ゲッツ！(URL：http://link.example/99N)";
		
			ranking_altText0 = "■LINE パタポコアニマルからのお知らせ■\n\n";
			ranking_altText1 = "さんがパタポコチャレンジであなたの記録を追いこしました！\n"
				+"くやしかったらパタポコリベンジすべし！";
			if(Application.platform != RuntimePlatform.IPhonePlayer)
			{
				ranking_altText1 = "さんがパタポコチャレンジであなたの記録を追いこしました！\n"
					+"くやしかったらパタポコリベンジすべし！\n\n"
					+"最新版のLINEをインストールすると、正しくメッセージが表示されます。最新版のLINEはこちら！\n http://line.naver.jp/update";
			}
			
			ranking_messageText0 = "■LINE パタポコアニマルからのお知らせ■\n\n";
			ranking_messageText1 = "さんがパタポコチャレンジであなたの記録を追いこしました！\n"
				+"くやしかったらパタポコリベンジすべし！";
			ranking_subText = "追いつき追いこせ！";
			ranking_linkText = string.Empty;
						
			challenge_altText0 = "■LINE パタポコアニマルからのお知らせ■\n\n";
			challenge_altText1 = "さんがパタポコチャレンジで";
			challenge_altText2 = "を達成しました！\n"
				+"くやしかったらパタポコリベンジするべし！";
			if(Application.platform != RuntimePlatform.IPhonePlayer)
			{
				challenge_altText2 = "を達成しました！\n"
					+"くやしかったらパタポコリベンジするべし！\n\n"
					+"最新版のLINEをインストールすると、正しくメッセージが表示されます。最新版のLINEはこちら！\n http://line.naver.jp/update";
			}
			
			challenge_messageText0 = "■LINE パタポコアニマルからのお知らせ■\n\n";
			challenge_messageText1 = "さんがパタポコチャレンジで";
			challenge_messageText2 = "を達成しました！\n"
				+"くやしかったらパタポコリベンジするべし！";
			challenge_subText = "追いつき追いこせ！";
			challenge_linkText = string.Empty;
			 
			titleString = "挑戦状";
		}
		else
		{
			// The English invite fragments put the name after "from", which is why the second
			// fragments begin with "!" to close the sentence.
			invite_altText0 = "★PATAPOKO Invitation★\n\nReceived PATAPOKO ANIMAL invitation from ";
			invite_altText1 = "!\n"+"Cute but nasty animals raided out from fairy tale book!  Throw out vegetable to take down nasty animals!\n"
				+ "You can compete against with your friends for best records.\n"
				+ "[For more details] http://link.example/99N";
			if(Application.platform != RuntimePlatform.IPhonePlayer)
			{
				invite_altText1 ="!\n"+ "Cute but nasty animals raided out from fairy tale book!  Throw out vegetable to take down nasty animals!\n"
					+ "\nLatest version of LINE is required to display the message correctly.  Please download latest version of LINE from here!\n http://line.naver.jp/update";
			}
				
			invite_messageText0 = "★PATAPOKO Invitation★\n\nReceived PATAPOKO ANIMAL invitation from ";
			invite_messageText1 = "!\nPlay PATAPOKO together with your friend.";
			invite_subText = "Let's play PATAPOKO ANIMAL!";
			invite_linkText = "Detail! (URL：http://link.example/99N)";
			
			ranking_altText0 = "■Message from LINE PATAPOKO ANIMAL■\n\n";
			ranking_altText1 = " broke your record at PATAPOKO Challenge mode.\n"
				+ "Challenge back to set new record.";
			if(Application.platform != RuntimePlatform.IPhonePlayer)
			{
				ranking_altText1 = " broke your record at PATAPOKO Challenge mode.\n"
					+ "Challenge back to set new record.\n\n"
					+ "Latest version of LINE is required to display the message correctly.  Please download latest version of LINE from here!\n http://line.naver.jp/update";
			}
			
			ranking_messageText0 = "■Message from LINE PATAPOKO ANIMAL■\n\n";
			ranking_messageText1 = " broke your record at PATAPOKO Challenge mode.\n"
				+ "Challenge back to set new record.";
			ranking_subText = "Aim for new record!";
			ranking_linkText = string.Empty;

			challenge_altText0 = "■Message from LINE PATAPOKO ANIMAL■\n\n";
			// Challenge texts use three fragments: prefix, then name, then middle, then score,
			// then suffix.
			challenge_altText1 = " has reached ";
			challenge_altText2 = " at PATAPOKO Challenge mode.\n"
				+ "Challenge back to break the new record.";
			if(Application.platform != RuntimePlatform.IPhonePlayer)
			{
				challenge_altText2 = " at PATAPOKO Challenge mode.\n"
					+ "Challenge back to break the new record.\n\n"
					+ "Latest version of LINE is required to display the message correctly.  Please download latest version of LINE from here!\n http://line.naver.jp/update";
			}
			
			challenge_messageText0 = "■Message from LINE PATAPOKO ANIMAL■\n\n";
			challenge_messageText1 = " has reached ";
			challenge_messageText2 = " at PATAPOKO Challenge mode.\n"
				+ "Challenge back to break the new record.";
			challenge_subText = "Aim for new record!";
			challenge_linkText = string.Empty;
			 
			titleString = "Challenge";
		}
		
		// Binds the buttons to the private handlers by method name, so renaming ButtonYes or
		// ButtonClose means changing these strings too.
		Define.SetButtonAction(ref  buttonYes, this, "ButtonYes");
		Define.SetButtonAction(ref buttonClose, this, "ButtonClose");
		
		// Hidden until a caller runs Show; this comes after the setup above, so the texts and
		// bindings are ready first.
		this.gameObject.SetActiveRecursively(false);
		
		// Higher render queues draw later, so the Yes label, message and title (3302) draw over
		// the button (3301); sharedMaterial changes the queue for every object using that
		// material.
		buttonYes.renderer.sharedMaterial.renderQueue = 3301;
		buttonYes.transform.FindChild("info").renderer.material.renderQueue = 3302;
		textMessage.renderer.material.renderQueue = 3302;
		textTitle.renderer.material.renderQueue = 3302;
	}
	
	/// <summary>
	/// Set by OnMessageSend on success; Update waits for it before showing the sent state.
	/// </summary>
	private bool sending_Message = false;
	/// <summary>
	/// Unscaled seconds spent in the sending state, reset by Show.
	/// </summary>
	private float sending_timer = 0.0f;
	
	/// <summary>
	/// Whole seconds already marked with a dot. Show sets it to -1, so the first Update frame adds
	/// a dot at once.
	/// </summary>
	private int pointCount = 0;
	
	// Update is called once per frame
	void Update () 
	{
		// Only the sending state is animated; the other states wait for button presses.
		if(state == ViewSendingEnum.eSending)
		{
			sending_timer += Define.deltaTimeNoScale;
			//パタポコパタポコと.をつける
			if(pointCount != (int)sending_timer)
			{
				pointCount = (int)sending_timer;
				textMessage.Text += ".";
			}
			
			// Success needs both the callback flag and two elapsed seconds, so the sending text
			// stays visible briefly even if the callback returns at once. Show then switches to
			// eSended with the same delegate.
			if(sending_Message == true && pointCount >= 2)
			{
				if(popupDelegate != null)
					popupDelegate(PopupButtonType.eYes);
				
				Show(messageType, ViewSendingEnum.eSended, popupDelegate, null);
			}
			else if(pointCount >= 5)
			{
				if(popupDelegate != null)
					popupDelegate(PopupButtonType.eClose);
				
				if(Define.audioEnable == true)
				{
					AudioSource.PlayClipAtPoint(errorAudio, Vector3.zero);
				}
				
				Hide();
			}
		}
	}
	
	/// <summary>
	/// Only notifies the caller and leaves the popup open; what happens next is up to the delegate.
	/// </summary>
	private void ButtonYes()
	{
		if(popupDelegate != null)
			popupDelegate(PopupButtonType.eYes);
	}
	
	/// <summary>
	/// Reports eClose first, then hides the popup.
	/// </summary>
	private void ButtonClose()
	{
		if(popupDelegate != null)
			popupDelegate(PopupButtonType.eClose);
		
		Hide();
	}
	
	/// <summary>
	/// Stores the type, state and delegate and clears the success flag, then activates the popup.
	/// It then fills the text, image frame and button visibility for the requested state and slides
	/// the panel in. in_id, the recipient, is read only in the sending state.
	/// </summary>
	public void Show(ViewSendingTypeEnum in_type, ViewSendingEnum in_state, ViewPopupDelegate in_delegate, string in_id)
	{
		messageType = in_type;
		sending_Message = false;
		
		state = in_state;
		popupDelegate = in_delegate;
		
		this.gameObject.SetActiveRecursively(true);
		
		// Asks for confirmation, with both Yes and Close shown.
		if(in_state == ViewSendingEnum.eRequest)
		{	
			if(messageType == ViewSendingTypeEnum.eInvite)
			{
				if(Define.systemLanguage == SystemLanguage.Japanese)
				{
					textMessage.Text = "友だちを招待しますか？";
				}
				else
				{
					textMessage.Text = "Inviting friend?";
				}
				
				image.SetFrame(0,0);
				// Invite and ranking prompts show no title.
				textTitle.gameObject.SetActiveRecursively(false);
			}
			else if(messageType == ViewSendingTypeEnum.eRankingUp)
			{
				if(Define.systemLanguage == SystemLanguage.Japanese)
				{
					textMessage.Text = "友だちの記録を追い抜きました！\n友だちに自慢しちゃいますか？";
				}
				else
				{
					textMessage.Text = "You’ve broke friend’s record!\nWould you like to show off your score to friend.";
				}
				
				image.SetFrame(0,4);
				textTitle.gameObject.SetActiveRecursively(false);
			}
			else if(messageType == ViewSendingTypeEnum.eChallengeUp)
			{	
				textTitle.Text = titleString;
				// With a positive send allowance, the title shows the attempt number out of five:
				// canSendCount 5 gives (1/5) and canSendCount 1 gives (5/5). At 0, only the plain
				// title shows.
				if(ViewRanking.instanse.canSendCount > 0)
				{
					textTitle.Text = titleString + " (" + (6 - ViewRanking.instanse.canSendCount) + "/5)";
				}
				
				if(Define.systemLanguage == SystemLanguage.Japanese)
				{
					// The stored score is divided by 10 before formatting, so a score of 1234 is
					// passed as 123.4. The [#...] tags colour the score, then switch back to
					// white.
					textMessage.Text = "ベストスコアは [#F5BF04]" + ViewGameUI.toString_Distance((float)ViewRanking.instanse.sMyScore.score / 10f) + "[#FFFFFF]です.\n友だちにこの記録をLINEで自慢しちゃいますか？";
					// challenge_altText keeps the same sentence without the colour tags.
					challenge_altText = "ベストスコアは" + ViewGameUI.toString_Distance((float)ViewRanking.instanse.sMyScore.score / 10f) + "です.";
				}
				else
				{
					// The cherry line appears only in the English prompt; the Japanese prompt
					// never adds it.
					if(getCherry == true)
						textMessage.Text = "My Best is [#F5BF04]" + ViewGameUI.toString_Distance((float)ViewRanking.instanse.sMyScore.score / 10f) + ".[#FFFFFF] Teach me a lesson.\nSend and get 100 cherries";
					else
						textMessage.Text = "My Best is [#F5BF04]" + ViewGameUI.toString_Distance((float)ViewRanking.instanse.sMyScore.score / 10f) + ".[#FFFFFF] Teach me a lesson.";
					
					challenge_altText = "My Best is " + ViewGameUI.toString_Distance((float)ViewRanking.instanse.sMyScore.score / 10f) + ". Teach me a lesson.";
				}
				
				// Cherry offers use frame 3 and the rest use frame 4, matching frames 5 and 6 in
				// the sent state.
				if(getCherry == true)
					image.SetFrame(0,3);
				else
					image.SetFrame(0,4);
			}
			else if(messageType == ViewSendingTypeEnum.eChallenge)
			{
				textTitle.Text = titleString;
				if(ViewRanking.instanse.canSendCount > 0)
				{
					textTitle.Text = titleString + " (" + (6 - ViewRanking.instanse.canSendCount) + "/5)";
				}
				
				if(Define.systemLanguage == SystemLanguage.Japanese)
				{
					textMessage.Text = "ベストスコアは[#F5BF04]" + ViewGameUI.toString_Distance((float)ViewRanking.instanse.sMyScore.score / 10f) + "[#FFFFFF]です.\n友だちにこの記録をLINEで自慢しちゃいますか？";
					challenge_altText = "ベストスコアは" + ViewGameUI.toString_Distance((float)ViewRanking.instanse.sMyScore.score / 10f) + "です.";
				}
				else
				{
					if(getCherry == true)
						textMessage.Text = "My Best is [#F5BF04]" + ViewGameUI.toString_Distance((float)ViewRanking.instanse.sMyScore.score / 10f) + ".[#FFFFFF] Bring it on.\nSend and get 100 cherries";
					else
						textMessage.Text = "My Best is [#F5BF04]" + ViewGameUI.toString_Distance((float)ViewRanking.instanse.sMyScore.score / 10f) + ".[#FFFFFF] Bring it on.";
					
					challenge_altText = "My Best is " + ViewGameUI.toString_Distance((float)ViewRanking.instanse.sMyScore.score / 10f) + ". Bring it on.";
				}

				if(getCherry == true)
					image.SetFrame(0,3);
				else
					image.SetFrame(0,4);
			}
			
			buttonYes.gameObject.SetActiveRecursively(true);
			buttonClose.gameObject.SetActiveRecursively(true);
		}
		else if(in_state == ViewSendingEnum.eSending)
		{	
			// Builds the message, sub text and alternate text from the fragments prepared in
			// Start, around the player's profile name.
			string sendtext = string.Empty;
			string sendSubText = string.Empty;
			string sendLinkText = string.Empty;
			string altText = string.Empty;
			
			if(Define.systemLanguage == SystemLanguage.Japanese)
			{
				textMessage.Text = "メッセージを送っています";
			}
			else
			{
				textMessage.Text = "Sending a message.";
			}
			
			if(messageType == ViewSendingTypeEnum.eInvite)
			{
				sendtext = invite_messageText0 + V3Manager.sMyProfile.name + invite_messageText1;
				sendSubText = invite_subText;
				sendLinkText = invite_linkText;
				altText = invite_altText0 + V3Manager.sMyProfile.name + invite_altText1;
				
				// In Japanese, the built texts are replaced by one fixed message used as both
				// message and alternate text, so the name is left out.
				if(Define.systemLanguage == SystemLanguage.Japanese)
				{
					sendtext = "【LINE パタポコアニマル】\nキモカワ動物がいっぱいのパタポコアニマルで一緒に遊ぼ！\nhttp://link.example/99n\n\n最新版のLINEはこちら！\nhttp://line.naver.jp/update";
					altText = sendtext;
				}
			}
			else if(messageType == ViewSendingTypeEnum.eRankingUp)
			{
				sendtext = ranking_messageText0 + V3Manager.sMyProfile.name + ranking_messageText1;
				sendSubText = ranking_subText;
				sendLinkText = ranking_linkText;
				altText = ranking_altText0 + V3Manager.sMyProfile.name + ranking_altText1;
				
				if(Define.systemLanguage == SystemLanguage.Japanese)
				{
					sendtext = "【LINE パタポコアニマル】\nパタポコチャレンジで記録を抜かしたよ！\nくやしかったらパタポコリベンジ！\nhttp://link.example/99n\n\n最新版のLINEはこちら！\nhttp://line.naver.jp/update";
					altText = sendtext;
				}
			}
			else if(messageType == ViewSendingTypeEnum.eChallengeUp 
				|| messageType == ViewSendingTypeEnum.eChallenge)
			{
				// Both challenge types share these texts; the name and the formatted score (score
				// / 10) sit between the three fragments.
				sendtext = challenge_messageText0 + V3Manager.sMyProfile.name 
					+ challenge_messageText1 + ViewGameUI.toString_Distance((float)ViewRanking.instanse.sMyScore.score / 10f) + challenge_messageText2;
				sendSubText = challenge_subText;
				sendLinkText = challenge_linkText;
				altText = challenge_altText0 + V3Manager.sMyProfile.name 
					+ challenge_altText1 + ViewGameUI.toString_Distance((float)ViewRanking.instanse.sMyScore.score / 10f) + challenge_altText2;
				
				if(Define.systemLanguage == SystemLanguage.Japanese)
				{
					sendtext = "【LINE パタポコアニマル】\nパタポコチャレンジで記録を抜かしたよ！\nくやしかったらパタポコリベンジ！\nhttp://link.example/99n\n\n最新版のLINEはこちら！\nhttp://line.naver.jp/update";
					altText = sendtext;
				}
			}
			
			image.SetFrame(0,1);
			textTitle.gameObject.SetActiveRecursively(false);
			
			// Both buttons are hidden so the send can't be interrupted; the outcome arrives only
			// through Update.
			buttonYes.gameObject.SetActiveRecursively(false);
			buttonClose.gameObject.SetActiveRecursively(false);
			
			// Restarts the dot counter that Update reads.
			pointCount = -1;
			sending_timer = 0.0f;
			
			//LINEにだけ送信する;
			
			List<string> idList = new List<string>();
			idList.Add(in_id);
			
			// This object is passed as the callback, so OnMessageSend receives the result.
			HSPLine.SendAppLinkMessageWithMid(idList, sendtext, string.Empty, sendSubText, altText,
				string.Empty, string.Empty, string.Empty, this);
		}
		else if(in_state == ViewSendingEnum.eSended)
		{
			if(Define.audioEnable == true)
			{
				AudioSource.PlayClipAtPoint(V3Manager.instanse.audioGood, Vector3.zero);
			}
			
			if(messageType == ViewSendingTypeEnum.eInvite)
			{
				// Matches the reward in OnMessageSend: a clover in clover mode, otherwise a
				// thunderbolt item.
				if(Define.cloverMode == true)
				{
					if(Define.systemLanguage == SystemLanguage.Japanese)
					{
						textMessage.Text = "招待メッセージを送りました。\n招待補償としてクローバーを受け取りました。";
					}
					else
					{
						textMessage.Text = "Sent invitation message \n and earned clover as a reward.";
					}
				}
				else
				{
					if(Define.systemLanguage == SystemLanguage.Japanese)
					{
						textMessage.Text = "招待メッセージを送りました。\n招待記念にドッカンかみなりを受け取りました。";
					}
					else
					{
						textMessage.Text = "Sent out the invitation.\nReceived Thunderbolt item as a reward\nfor sending out the invitation.";
					}
				}
				image.SetFrame(0,2);
			}
			else if(messageType == ViewSendingTypeEnum.eRankingUp)
			{
				if(Define.systemLanguage == SystemLanguage.Japanese)
				{
					textMessage.Text = "自慢しちゃいました！";
				}
				else
				{
					textMessage.Text = "Showed off my record!";
				}
				
				image.SetFrame(0,6);
			}
			else if(messageType == ViewSendingTypeEnum.eChallengeUp 
				|| messageType == ViewSendingTypeEnum.eChallenge)
			{
				if(Define.systemLanguage == SystemLanguage.Japanese)
				{
					// The cherry text matches the 100 coins that OnMessageSend added when
					// getCherry is set.
					if(getCherry == true)
						textMessage.Text = "自慢しちゃいました！\n記念に100チェリーを受け取りました！";
					else
						textMessage.Text = "自慢しちゃいました！";
				}
				else
				{
					if(getCherry == true)
						textMessage.Text = "Showed off my record!\nReceived 100 Cherries!";
					else
						textMessage.Text = "Showed off my record! .";
				}
				
				if(getCherry == true)
					image.SetFrame(0,5);
				else
					image.SetFrame(0,6);
			}
			
			textTitle.gameObject.SetActiveRecursively(false);
			
			buttonYes.gameObject.SetActiveRecursively(false);
			// Only Close remains; it reports eClose and hides.
			buttonClose.gameObject.SetActiveRecursively(true);
		}
		
		// Every state ends with the panel sliding up 30 units into place over 0.3 s with an
		// exponential ease-out, keeping z at -60.
		AnimatePosition.Do(gameObject, EZAnimation.ANIM_MODE.FromTo,
			new Vector3(0.0f, -30, -60),
			new Vector3(0.0f, 0, -60),
			EZAnimation.expOut, 0.3f, 0, null, null);
	}
	
	/// <summary>
	/// HSPLine callback. On success it sets sending_Message and grants the reward for the current
	/// type at once, before Update shows the sent state. On failure nothing changes, and Update
	/// times out after five seconds.
	/// </summary>
	public void OnMessageSend(HSPResult result)
	{
		Debug.Log("-------------------------OnMessageSend ----" + result.IsSuccess());

		
		if(messageType == ViewSendingTypeEnum.eInvite)
		{
			if(true == result.IsSuccess())
			{
				sending_Message = true;

				if(Define.cloverMode == true)
				{
					// Adds one clover and saves it. Reaching five or more also zeroes and saves
					// the reload timer, then the clover display is refreshed.
					++Define.cloverCount;
				
					SaveManager.SetInt("Clover", Define.cloverCount);
					
					if(Define.cloverCount >= 5)
					{
						V3Manager.instanse.cloverReloadTime = 0;
						SaveManager.SetLong("CloverTimer",V3Manager.instanse.cloverReloadTime);
					}
					
					V3Manager.instanse.CloverStateUpdata();
				}
				else
				{
					// Outside clover mode the invite reward is one thunderbolt, saved immediately.
					++Define.thunderboltCount;
					SaveManager.SetInt("Thunderbolt", Define.thunderboltCount);
				}
			}
		}
		else if(messageType == ViewSendingTypeEnum.eRankingUp)
		{
			if(true == result.IsSuccess())
			{
				// Ranking boasts only flag success and give no reward.
				sending_Message = true;
			}
		}
		else if(messageType == ViewSendingTypeEnum.eChallengeUp
			|| messageType == ViewSendingTypeEnum.eChallenge)
		{
			if(true == result.IsSuccess())
			{
				sending_Message = true;
				
				// Adds 100 coins only when getCherry is set; the count is saved and the display
				// refreshed either way.
				Define.coinAllCount += getCherry ? 100 : 0;
				SaveManager.SetInt("Coin", Define.coinAllCount);
				V3Manager.instanse.StateUpdata();
			}
		}
	}
	
	/// <summary>
	/// Deactivates the popup and leaves state unchanged; Update does not run while the object is
	/// inactive.
	/// </summary>
	public void Hide()
	{
		this.gameObject.SetActiveRecursively(false);
	}
}

/// <summary>
/// State for one throw slot: timer counts down the reload seconds left, reloadTimer holds the full
/// reload length, and enable is false while reloading.
/// </summary>
public class ItemSlot
{
	public UIButton button;
	
	public bool enable;
	
	public float timer = 0.0f;
	public float reloadTimer = 0.0f;
	public UIProgressBar gauge;
	
	public PackedSprite icon;
	public SpriteText text;
}

/// <summary>
/// Item bar that survives scene loads. It builds one slot per unlocked throwable item, counts down
/// reloads during play and tracks the chosen item in throwIndex.
/// </summary>
public class ViewSlot : MonoBehaviour 
{
	public static ViewSlot instanse;
	
	public PackedSprite spriteSelect;
	
	private float buttonSize = 100;
	
	private float GuiScale;
	
	/// <summary>
	/// Keyed by throw object index, so the keys have gaps when items are locked or filtered out.
	/// </summary>
	private Dictionary<int, ItemSlot> slotList = new Dictionary<int, ItemSlot>();
	
	[System.NonSerialized]
	public	UIScrollList scrollList;
	
	private Transform selectSlot;
	
	/// <summary>
	/// Index used by the next throw; beforeThrowIndex keeps the last accepted choice among indices
	/// 0 to 2.
	/// </summary>
	private int throwIndex = 0;
	private int beforeThrowIndex = 0;
	
	private bool bShow = false;
	
	void Awake()
	{
		instanse = this;
		// Keeps the bar across scene loads; Start calls this again.
		DontDestroyOnLoad(this);
		
		scrollList = GetComponent<UIScrollList>();
	}
	
	// Use this for initialization
	void Start () 
	{
		int x, y;
		x	= 520 + 290;
		y 	= 90;
		
		DontDestroyOnLoad(this);
		
		// Screen aspect relative to 3:2. A 960x640 screen gives 1, placing the bar at x = -480 +
		// 405 = -75 and y = -320 + 45 = -275.
		float aspect = Define.screenWidth/Define.screenHeight / 1.5f;
		
		transform.position = new Vector3(-aspect * 480.0f + x * 0.5f, -320 + y * 0.5f, 30);
		
		spriteSelect.gameObject.SetActiveRecursively(false);
		
		// Hidden until Show.
		this.gameObject.SetActiveRecursively(false);
		
		// Defaults to item 1 once it has a level.
		if(Define.levelThrow[1] > 0)
		{
			throwIndex = 1;
			beforeThrowIndex = throwIndex;
		}
	}
	
	void Update()
	{
		// Reload countdowns run only in play, so they pause in other stage states.
		if(Define.stageStage != StageState.ePlay)
			return;
		
		if(selectSlot != null)
		{
			// Keeps the selection marker 6 units toward negative z from the selected slot as the
			// list scrolls.
			spriteSelect.transform.position = selectSlot.position + Vector3.forward * -6;
		}
		
		foreach(KeyValuePair<int, ItemSlot> p in slotList) 
		{ 
			//リロード中
			if(p.Value.reloadTimer > 0.0f)
			{
				p.Value.timer -= Define.deltaTime;

				//リロード終了
				if(p.Value.timer < 0.0f)
				{
					if(p.Value.enable == false)
					{
						p.Value.enable = true;

						p.Value.gauge.Value = 0.0f;
						
						p.Value.text.active = false;
						
						p.Value.icon.SetColor(Color.white);
					}
				}
				else
				{
					// Shows whole seconds left and the remaining fraction, with the icon greyed: a
					// reload of 3 with 1.5 left shows 1 and a half-full gauge.
					p.Value.text.Text = ((int)p.Value.timer).ToString();
					p.Value.gauge.Value = p.Value.timer / p.Value.reloadTimer;
					
					p.Value.icon.SetColor(new Color(0.5f,0.5f,0.5f));
				}
			}
		} 
		
	}
	
	public void ListUpdata()
	{
		// Rebuilds the list and slots from scratch, dropping any running reload countdowns.
		scrollList.ClearList(true);
		
		slotList.Clear();

		// Default choice: item 2 if it has a level, else item 1 if it has one, else item 0.
		throwIndex = 0;

		if(Define.levelThrow[1] > 0)
			throwIndex = 1;

		if(Define.levelThrow[2] > 0)
			throwIndex = 2;
		
		for(int i = 0 ; i < V3Manager.instanse.throwObjs.Length ; ++i)
		{
			if(Define.levelThrow[i] > 0)
			{
				// In Bowling, Boss and Apple modes, only the three normal throw types get slots.
				if( Define.gameType == GameType.Bowling ||  Define.gameType == GameType.Boss || Define.gameType == GameType.Apple)
					if( V3Manager.instanse.throwObjs[i].type != ThrowType.eNormal_0 && V3Manager.instanse.throwObjs[i].type != ThrowType.eNormal
						&& V3Manager.instanse.throwObjs[i].type != ThrowType.eNormal_1)
						continue;
				
				ItemSlot slot = new ItemSlot();
				
				// Upgrade levels start at 1, so level 1 reads upgrade_callTime[0].
				slot.reloadTimer = V3Manager.instanse.throwObjs[i].upgrade_callTime[Define.levelThrow[i]-1];
				slot.timer = 0.0f;
				
				IUIListObject gItem = scrollList.CreateItem(V3Manager.instanse.objSlotListItem.gameObject);
				
				slot.button = gItem.transform.FindChild("button").GetComponent<UIButton>();
				// The button carries the throw index so the tap handler can find its slot.
				slot.button.index_evvetia = i;
				slot.button.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
				slot.button.SetValueChangedDelegate(ValueChangedDelegate);//select
				
				slotList.Add(i, slot);
				
				// Puts the marker on the default item.
				if(i ==throwIndex)
				{
					selectSlot = gItem.transform;
					spriteSelect.transform.position = selectSlot.position + Vector3.forward * -6;
				}
				
				slot.icon = gItem.transform.FindChild("image").GetComponent<PackedSprite>();
				slot.icon.SetFrame(0,i);
				
				slot.text = gItem.transform.FindChild("timer").GetComponent<SpriteText>();
				slot.text.active = false;
				
				slot.gauge = gItem.transform.FindChild("gauge").GetComponent<UIProgressBar>();
				slot.gauge.Value = 0.0f;
			}
		}

		scrollList.UpdateCamera();
		
		if( Define.gameType == GameType.Bowling)
		{
			// In Bowling the heart icon shows the chosen item: index 2 gives frame 3, and higher
			// indices are clamped to frame 3.
			ViewGameUI.instanse.iconHeart.SetFrame(0,Mathf.Clamp(throwIndex,0,2) + 1);
		}
	}
	
	public void Show()
	{
		// If already shown, the list is not rebuilt, so running reload countdowns are kept.
		if(bShow == true)
			return;
		
		spriteSelect.gameObject.SetActiveRecursively(true);
		
		bShow = true;
		
		this.gameObject.SetActiveRecursively(true);

		ListUpdata();
	}
	
	public void Hide()
	{
		bShow = false;
		
		this.gameObject.SetActiveRecursively(false);
		spriteSelect.gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Always allows a throw; reload checks happen in StartThrow.
	/// </summary>
	public bool CanThrow()
	{
		return true;
	}
	
	/// <summary>
	/// Returns the item index for this throw and starts that item's reload. throwIndex must have an
	/// entry in slotList.
	/// </summary>
	public int StartThrow()
	{
		// If the chosen item is still reloading, it falls back to beforeThrowIndex, replaced by 1
		// and then 2 when those items have a level; with item 2 unlocked, the fallback is always
		// 2.
		if(slotList[throwIndex].timer > 0.0f)//使用不可なアイテム、直前に選んだアイテムに戻す
		{
			throwIndex = beforeThrowIndex;

			if(Define.levelThrow[1] > 0)
				throwIndex = 1;
			
			if(Define.levelThrow[2] > 0)
				throwIndex = 2;

			selectSlot = slotList[throwIndex].gauge.transform;
			spriteSelect.transform.position = selectSlot.position + Vector3.forward * -6;
		}

		// Starts the reload. Items with zero reload stay enabled and show no counter.
		slotList[throwIndex].timer = slotList[throwIndex].reloadTimer;

		if(slotList[throwIndex].timer > 0.0f)
		{
			slotList[throwIndex].enable = false;
			slotList[throwIndex].text.active = true;
			slotList[throwIndex].text.Text = ((int)slotList[throwIndex].timer).ToString();
		}

		return throwIndex;
	}
	
	private void ValueChangedDelegate(IUIObject obj)
	{
		UIButton button = (UIButton)obj;
		
		// A tap selects only a slot that is enabled or has no reload; taps on reloading slots
		// leave the selection as it was.
		if(slotList[button.index_evvetia].enable == true || slotList[button.index_evvetia].reloadTimer == 0.0f)
		{
			selectSlot = obj.transform;
			spriteSelect.transform.position = selectSlot.position + Vector3.forward * -6;
			
			throwIndex = button.index_evvetia;
			// Only indices 0 to 2 update the fallback choice that StartThrow uses.
			if(throwIndex == 0 || throwIndex == 1 || throwIndex == 2)
				beforeThrowIndex = throwIndex;
		}

		// Runs on every tap in Bowling, including taps that changed nothing.
		if( Define.gameType == GameType.Bowling)
		{
			ViewGameUI.instanse.iconHeart.SetFrame(0,Mathf.Clamp(throwIndex,0,2) + 1);
		}
	}
}
