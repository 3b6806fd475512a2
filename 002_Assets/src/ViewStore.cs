using UnityEngine;
using System.Collections;

public class ViewStore : MonoBehaviour, HSPItemDelivery.HSPRequestItemDeliveryCB, HSPPayment.HSPPurchaseCB {
	public static ViewStore instanse;
	public UIButton buttonClose;
	public SpriteText textTitle;
	public GameObject itemCherry;
	public GameObject itemCherryE;
	public GameObject itemInfoList;
	public GameObject itemClover;
	public CloverStore[] cloverInfo;
	public UIButton loadingPopup;
	public PackedSprite loadingPopupRing;
	[System.NonSerialized]
	public UIScrollList scrollList;
	CoinStore[][] coinInfo = new CoinStore[2][];

	string[] productID = new string[]{"_10170_g_0001", "_10170_g_0002", "_10170_g_0003", "_10170_g_0004", "_10170_g_0005"};
	int market_index = 1;

	void Awake(){
		instanse = this;
		
		DontDestroyOnLoad(this);
		
		if(Application.platform == RuntimePlatform.IPhonePlayer){
			market_index = 0;
			for(int i=0; i<productID.Length; i++){
				productID[i] = "i"+productID[i];
			}
		}else{
			market_index = 1;
			if(Define.release){
				for(int i=0; i<productID.Length; i++){
					productID[i] = "a"+productID[i];
				}
			}else{
				for(int i=0; i<productID.Length; i++){
					productID[i] = "t"+productID[i];
				}
			}
		}

		coinInfo[0] = new CoinStore[5];
		coinInfo[1] = new CoinStore[5];
		coinInfo[0][0] = new CoinStore();
		coinInfo[0][0].bouns = 0;
		coinInfo[0][0].coinCount = 8500;
		coinInfo[0][0].cost = "￥85";
		coinInfo[0][0].itemID = "8500Cherry";
		coinInfo[0][1] = new CoinStore();
		coinInfo[0][1].bouns = 1;
		coinInfo[0][1].coinCount = 30000;
		coinInfo[0][1].cost = "￥250";
		coinInfo[0][1].itemID = "30000Cherry";
		coinInfo[0][2] = new CoinStore();
		coinInfo[0][2].bouns = 3;
		coinInfo[0][2].coinCount = 60000;
		coinInfo[0][2].cost = "￥500";
		coinInfo[0][2].itemID = "60000Cherry";
		coinInfo[0][3] = new CoinStore();
		coinInfo[0][3].bouns = 6;
		coinInfo[0][3].coinCount = 100000;
		coinInfo[0][3].cost = "￥850";
		coinInfo[0][3].itemID = "100000Cherry";
		coinInfo[0][4] = new CoinStore();
		coinInfo[0][4].bouns = 20;
		coinInfo[0][4].coinCount = 300000;
		coinInfo[0][4].cost = "￥2,600";
		coinInfo[0][4].itemID = "300000Cherry";
		
		coinInfo[1][0] = new CoinStore();
		coinInfo[1][0].bouns = 0;
		coinInfo[1][0].coinCount = 10000;
		coinInfo[1][0].cost = "￥100";
		coinInfo[1][0].itemID = "10000Cherry";
		coinInfo[1][1] = coinInfo[0][1];
		coinInfo[1][2] = coinInfo[0][2];
		coinInfo[1][3] = coinInfo[0][3];
		coinInfo[1][4] = coinInfo[0][4];
	}
	public static bool cloverMode = true;

	public static string toString_CoinCount(int in_count){
		return string.Format("{0:N0}", in_count);
	}
	void Start() {
		scrollList = GetComponent<UIScrollList>();
		scrollList.enabled = false;
		Define.SetButtonAction(ref buttonClose, this, "CloseChangedDelegate");
		
		textTitle.renderer.material.renderQueue = 3200;
		
		itemCherry.transform.FindChild("button").GetChild(0).renderer.material.renderQueue = 3200;
		itemCherry.transform.FindChild("count").renderer.material.renderQueue = 3200;
		itemCherry.transform.FindChild("coin").renderer.material.renderQueue = 3200;
		itemCherry.transform.FindChild("bonus").renderer.material.renderQueue = 3200;
		
		itemInfoList.transform.FindChild("count").renderer.material.renderQueue = 3200;
		
		loadingPopup.renderer.sharedMaterial.renderQueue = 4000;
		
		if(Define.systemLanguage == SystemLanguage.Japanese){
			itemCherry.transform.FindChild("button").GetChild(0).GetComponent<SpriteText>().Text = "購入";
			itemClover.transform.FindChild("button").GetChild(0).GetComponent<SpriteText>().Text = "購入";
		}
		
		itemCherryE.transform.FindChild("button").GetChild(0).renderer.material.renderQueue = 3200;
		itemCherryE.transform.FindChild("count").renderer.material.renderQueue = 3200;
		itemCherryE.transform.FindChild("bonus").renderer.material.renderQueue = 3200;

		itemClover.transform.FindChild("button").GetChild(0).renderer.material.renderQueue = 3200;
		itemClover.transform.FindChild("count").renderer.material.renderQueue = 3200;
		itemClover.transform.FindChild("coin").renderer.material.renderQueue = 3200;
	}
	
	void CloseChangedDelegate(){
		V3Manager.instanse.Hide(V3ViewState.eStore);
	}

	void ButtonCloverDelegate(){
		if(Define.coinAllCount >= cloverInfo[UIButton.index_static_evvetia].cost){
			Define.cloverCount += cloverInfo[UIButton.index_static_evvetia].count;
			Define.coinAllCount -= cloverInfo[UIButton.index_static_evvetia].cost;
			
			SaveManager.SetInt("Clover", Define.cloverCount);
			SaveManager.SetInt("Coin", Define.coinAllCount);

			if(Define.cloverCount >= 5){
				V3Manager.instanse.cloverReloadTime = 0;
				SaveManager.SetLong("CloverTimer", V3Manager.instanse.cloverReloadTime);
			}
			
			V3Manager.instanse.CloverStateUpdata();
			V3Manager.instanse.StateUpdata();
		}else{
			ViewPopup.instanse.ShowOk(V3Manager._EmptyCoin);
		}
	}
		
	public void RequestItemDelivery()
	{
		HSPItemDelivery.RequestItemDelivery(this);
	}
	
	public void OnPurchase(HSPResult result)
	{
		if(result.IsSuccess()){
			HSPItemDelivery.RequestItemDelivery(this);
		}else{
			HideLoadPoppup();
			ViewPopup.instanse.ShowOk(Define._store_fail);
		}
	}
	
	public void OnRequestItemDelivery(HSPResult result, long transactionId, System.Collections.Generic.List<HSPItemDelivery.HSPItemInfo> itemInfoList, string receipt)
	{
		if(result.IsSuccess() && itemInfoList.Count > 0){
			var sequenceList = new System.Collections.Generic.List<long>();
			bool getItemID = false;
			for (int i = 0; i < itemInfoList.Count; i++) {
				for(int j=0; j<coinInfo[market_index].Length; j++){
					if(coinInfo[market_index][j].itemID == itemInfoList[i].GetItemId()){
						getItemID = true;
						sequenceList.Add(itemInfoList[i].GetItemSequence());
						
						if(SaveManager.HasKey("itemSequences"+itemInfoList[i].GetItemSequence())){
						}else{
							Define.coinAllCount += coinInfo[market_index][j].coinCount;
							SaveManager.SetInt("Coin", Define.coinAllCount);
							
							Define.thunderboltCount += coinInfo[market_index][j].bouns;
							SaveManager.SetInt("Thunderbolt", Define.thunderboltCount);
						}
						SaveManager.SetInt("itemSequences"+itemInfoList[i].GetItemSequence(), 1);
						break;
					}
				}
			}
			if(getItemID){
				SaveManager.Save();
				V3Manager.instanse.StateUpdata();
				HSPItemDelivery.FinishItemDelivery(transactionId, sequenceList);
			}
		}
		HideLoadPoppup();
	}

	void ButtonHelp1(){
		HSPUiUri uri = HSPUiFactory.GetUiUri("webview");
		
		uri.SetParameter("weburl", "http://support.example/help/notice/index.nhn?m=read&bbsid=1758&docid=3283884&fdate=0&fcate=0&ftitle=1");
		HSPUiLauncher.GetInstance().Launch(uri);
	}
	
	void ButtonHelp2(){
		HSPUiUri uri = HSPUiFactory.GetUiUri("webview");
		
		uri.SetParameter("weburl", "http://legal.example/ebiz_rules/ja/");
		HSPUiLauncher.GetInstance().Launch(uri);
	}
	
	IEnumerator ShowLoadingPopup(){
		loadingPopup.gameObject.SetActiveRecursively(true);
		loadingPopupRing.gameObject.SetActiveRecursively(true);
		loadingPopupRing.transform.rotation = Quaternion.identity;
		float timer = 0;
		while(true){
			timer += Define.deltaTimeNoScale;
			if(timer > 0.2f){
				timer = 0;
				loadingPopupRing.transform.Rotate(0, 0, -45, Space.Self);
			}
			yield return null;
		}
	}

	void HideLoadPoppup(){
		StopCoroutine("ShowLoadingPopup");
		loadingPopup.gameObject.SetActiveRecursively(false);
		loadingPopupRing.gameObject.SetActiveRecursively(false);
	}
	
	void ButtonChangedDelegate(){
		if(!cloverMode && Define.coinAllCount + coinInfo[market_index][UIButton.index_static_evvetia].coinCount > 600000){
			if(Define.audioEnable){
				AudioSource.PlayClipAtPoint(ViewSending.instanse.errorAudio, Vector3.zero);
			}
			if(Define.systemLanguage == SystemLanguage.Japanese){
				ViewPopup.instanse.ShowOk("チェリー購入限度額に達しました。これ以上購入することはできません。");
			}else{
				ViewPopup.instanse.ShowOk("You have reached the purchase limit for buying additional cherry.");
			}
			return;
		}
		if(!Define.release){
			Define.coinAllCount += coinInfo[market_index][UIButton.index_static_evvetia].coinCount;
			SaveManager.SetInt("Coin", Define.coinAllCount);
			
			Define.thunderboltCount += coinInfo[market_index][UIButton.index_static_evvetia].bouns;
			SaveManager.SetInt("Thunderbolt", Define.thunderboltCount);
			
			V3Manager.instanse.StateUpdata();
        }else if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
			if(HSPCore.GetInstance() != null){
				StartCoroutine("ShowLoadingPopup");
				Define.bCallPurchase = true;
				Define.bHspLoginSuccess = false;
				V3Manager.instanse.HSP_login();
			}
        }
	}

	public void Purchase(){
#if UNITY_ANDROID || UNITY_IPHONE
		HSPPayment.Purchase(productID[UIButton.index_static_evvetia], this);
#endif
	}
	
	public void PurchaseFail(){
		HideLoadPoppup();
	}

	public void ReShow(){
		scrollList.PositionItems();
	}

	public void Show(){		
		scrollList.enabled = true;

		gameObject.SetActiveRecursively(true);
		
		scrollList.ClearList(true);
		
		loadingPopup.gameObject.SetActiveRecursively(false);
		loadingPopupRing.gameObject.SetActiveRecursively(false);
		
		if(cloverMode && Define.cloverMode){
			if(Define.systemLanguage == SystemLanguage.Japanese){
				scrollList.itemSpacing = 1;
				textTitle.Text = "クローバー ショップ";
			}else{
				scrollList.itemSpacing = 8;
				textTitle.Text = "CLOVER SHOP";
			}
			
			for(int i=0; i<5; i++){
				
				IUIListObject item = scrollList.CreateItemEvvetia(itemClover, i);
				
				UIButton btn = item.gameObject.GetComponentInChildren<UIButton>();
				
				btn.index_evvetia = i;
				
				Define.SetButtonAction(ref btn, this, "ButtonCloverDelegate");
				
				SpriteText count = item.transform.FindChild("count").GetComponent<SpriteText>();
				count.Text = "x "+toString_CoinCount(cloverInfo[i].count);
				
				SpriteText cost = item.transform.FindChild("coin").GetComponent<SpriteText>();
				cost.Text = toString_CoinCount(cloverInfo[i].cost);
			}
		}else if(Define.systemLanguage == SystemLanguage.Japanese){

			scrollList.itemSpacing = 2;
			textTitle.Text = "チェリー ショップ";
			
			for(int i=0; i<5; i++){
				
				IUIListObject item = scrollList.CreateItemEvvetia(itemCherry, i);
				
				UIButton btn = item.gameObject.GetComponentInChildren<UIButton>();
				
				btn.index_evvetia = i;
				
				Define.SetButtonAction(ref btn, this, "ButtonChangedDelegate");
				
				item.transform.FindChild("bonus").GetComponent<SpriteText>().Text = coinInfo[market_index][i].bouns.ToString();
				
				item.transform.FindChild("count").GetComponent<SpriteText>().Text = toString_CoinCount(coinInfo[market_index][i].coinCount);
				item.transform.FindChild("coin").GetComponent<SpriteText>().Text = coinInfo[market_index][i].cost;
			}
			
			IUIListObject itemInfo = scrollList.CreateItemEvvetia(itemInfoList.gameObject, scrollList.Count);
			itemInfo.transform.FindChild("count").GetComponent<SpriteText>().Text = "特定商取引法の表記";
			UIButton btn1 = itemInfo.gameObject.GetComponentInChildren<UIButton>();
			Define.SetButtonAction(ref btn1, this, "ButtonHelp2");
			
			IUIListObject itemInfo2 = scrollList.CreateItemEvvetia(itemInfoList.gameObject, scrollList.Count);
			itemInfo2.transform.FindChild("count").GetComponent<SpriteText>().Text = "資金決済法に基づく表示";
			UIButton btn2 = itemInfo2.gameObject.GetComponentInChildren<UIButton>();
			Define.SetButtonAction(ref btn2, this, "ButtonHelp1");
		}else{
			scrollList.itemSpacing = 8;
			textTitle.Text = "CHERRY SHOP";
			
			for(int i=0; i<5; i++){
				
				IUIListObject item = scrollList.CreateItemEvvetia(itemCherryE, i);
				
				UIButton btn = item.gameObject.GetComponentInChildren<UIButton>();
				
				btn.index_evvetia = i;
				
				Define.SetButtonAction(ref btn, this, "ButtonChangedDelegate");
				
				item.transform.FindChild("bonus").GetComponent<SpriteText>().Text = coinInfo[market_index][i].bouns.ToString();
				
				item.transform.FindChild("count").GetComponent<SpriteText>().Text = toString_CoinCount(coinInfo[market_index][i].coinCount);
			}
		}
		scrollList.UpdateCamera();
	}

	public void Hide(){
		cloverMode = false;
		scrollList.ClearList(true);
		
		scrollList.enabled = false;
		
		gameObject.SetActiveRecursively(false);
	}

}

public class UpgradeItem{
	public string info;
	public int[] cost = new int[5];
}
