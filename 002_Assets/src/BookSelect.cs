/*
 * Chapter selection menu backed by the save data in Define. Start sizes the backgrounds to the
 * screen aspect, creates one scroll item per book with its handlers, then calls Reflesh, which
 * totals each book's stage scores and stars and switches each item's lock, open, star, score and
 * medal children. Define.saveBookState sets each book's look and behavior: -1 locked, 0 buyable
 * for chapterCost coins through OpenButton, and any other value playable through BookSelectButton.
 * The handlers read UIButton.index_static_evvetia as the pressed book's index, and Back stores the
 * current book index before returning to the main menu.
 */
using System.Collections;
using UnityEngine;

public class BookSelect : MonoBehaviour {
    enum EventState {
        eNormal,
        eChangeBookPress,
        eChangeBook,
    }
    #region ビューモデルのフィールド定義
    //================ ビューモデルのフィールド定義 ================

    public static BookSelect instanse;

    /// <summary>
    /// Coin price per book, indexed by book number in Reflesh and OpenButton, so it needs at least
    /// Define.bookNum entries.
    /// </summary>
    public int[] chapterCost;

    public SimpleSprite spriteBack;
    public PackedSprite spriteBack0;
    public PackedSprite spriteBack1;
    public PackedSprite spriteLight0;
    public PackedSprite spriteLight1;

    public UIScrollList scrollList;
    public UIListItemContainer scrollItem;

    public SpriteText textTitle;
    /// <summary>
    /// Per-book totals that Reflesh rebuilds.
    /// </summary>
    private int[] allScore = new int[Define.bookNum];
    private int[] allStar = new int[Define.bookNum];
    private bool[] allClear = new bool[Define.bookNum];

    public UIButton buttonBack;
    public GUISkin mySkin;
    public GameObject menuBGMAudio;
    public GameObject buttonAudio;
    public GameObject bookAudio;
    public AudioClip bookLockAudio;
    
    private Matrix4x4 guiMatrix;
    public Texture starGUI;
    private Sprite2 spriteGrass;

    private bool enableTouch = false;

    private Sprite2[] spriteBooks;
    private Sprite2[] spriteLocks;
    private Sprite2[] spriteMark;

    private float bookSizeX;
    private float bookSizeY;
    private float lockSizeX;
    private float lockSizeY;
    private float markSizeX;
    private float markSizeY;

    private float bookPos;
    [System.NonSerialized]
    public float movePowerRatio;

    private float bookHopePos;
    private float bookVel;
    private System.Collections.ArrayList slideVelSmooth = new System.Collections.ArrayList();
    private Vector3 mouseStartPos = Vector3.zero;
    private Vector3 mouseBeforePos = Vector3.zero;
    private float startPos;
    int bookIndex;

    private float shadowSizeW;
    private float shadowSizeH;
    private float touchTime;
    private Vector3 firstPos = Vector3.zero;
    private Sprite2 spriteShadowR;
    private Sprite2 spriteShadowL;
    private Sprite2 spriteChapter;
    private Sprite2[] pointCount = new Sprite2[8];
    private Sprite2 [] levelNum1 = new Sprite2[2];
    private Sprite2 [] levelNum3 = new Sprite2[2];
    private Vector3 pointPos;

    private Vector3 pointIconPos;
    private Sprite2 pointIcon;

    private Sprite2 levelNum2;
    #endregion


    #region ビューモデルのメソッド定義
    //================ ビューモデルのメソッド定義 ================
    void Awake() {
        // Static handle for other views.
        BookSelect.instanse = this;

        // The view sits at the origin only when the menu opens on the chapter screen; otherwise it
        // is parked 3000 units up, out of view.
        if (Define.startMenuState == MenuState.eChapter) {
            transform.position = Vector3.zero;
        } else {
            transform.position = Vector3.up * 3000;
        }
    }


    /// <summary>
    /// Rebuilds every item from save data; the scroll items must already exist, so this runs after
    /// Start has created them.
    /// </summary>
    public void Reflesh() {
        bookIndex = Define.bookIndex;
        for (int i = 0; i < Define.bookNum; i++) {
            allScore[i] = 0;
            allStar[i] = 0;
            allClear[i] = true;
        }
        // Score sums every stage; a stage adds stars only for a positive state, and any state of 0
        // or below marks the book as not fully cleared.
        for (int i = 0; i < Define.bookNum; i++) {
            for (int j = 0; j < Define.MaxStageCount; j++) {
                allScore[i] += Define.saveStageScore[i, j];
                int state = Define.saveStageState[i, j];
                if (state > 0) {
                    allStar[i] += state;
                }
                if (state <= 0) {
                    allClear[i] = false;
                }
            }
        }
        for (int i = 0; i < Define.bookNum; i++) {
            IUIListObject data = scrollList.GetItem(i);
            UIButton button = data.transform.FindChild("button").GetComponent<UIButton>();
            UIButton openButton = button.transform.FindChild("open").GetComponent<UIButton>();
            SpriteText starCountLabel = button.transform.FindChild("star count").GetComponent<SpriteText>();
            SpriteText scoreLabel = button.transform.FindChild("score").GetComponent<SpriteText>();
            // All optional children are hidden first, then re-enabled to match the book's state.
            starCountLabel.gameObject.SetActiveRecursively(false);
            scoreLabel.gameObject.SetActiveRecursively(false);

            openButton.gameObject.SetActiveRecursively(false);
            button.transform.FindChild("lock").gameObject.SetActiveRecursively(false);
            button.transform.FindChild("star").gameObject.SetActiveRecursively(false);
            button.transform.FindChild("medal").gameObject.SetActiveRecursively(false);
            // -1: locked; 0: the open button shows with its coin price; any other value: score and
            // star totals show.
            if (Define.saveBookState[i] == -1) {
                button.transform.FindChild("lock").gameObject.SetActiveRecursively(true);
            
            } else if (Define.saveBookState[i] == 0) {
                openButton.gameObject.SetActiveRecursively(true);
                SpriteText coinLabel = openButton.transform.FindChild("coin").GetComponent<SpriteText>();
                coinLabel.Text = ViewStore.toString_CoinCount(chapterCost[i]);
                button.transform.FindChild("lock").gameObject.SetActiveRecursively(false);
            } else {
                starCountLabel.gameObject.SetActiveRecursively(true);
                scoreLabel.gameObject.SetActiveRecursively(true);
                button.transform.FindChild("star").gameObject.SetActiveRecursively(true);
                
                if (Define.systemLanguage == SystemLanguage.Japanese) {
                    scoreLabel.Text = "[#FFEF00]スコア [#FFFFFF]" + allScore[i].ToString();
                } else {
                    scoreLabel.Text = "[#FFEF00]Score [#FFFFFF]" + allScore[i].ToString();
                }
                // The star maximum is fixed at 36, and a full 36 turns the label red.
                starCountLabel.Text = allStar[i].ToString() + "/36";
                if (allStar[i] == 36) {
                    starCountLabel.Color = Color.red;
                }

                button.transform.FindChild("lock").gameObject.SetActiveRecursively(false);

                // A medal shows only when every stage is cleared: frame 0 for 36 stars, 1 for 30
                // to 35, 2 below that; e.g. 32 stars gives frame 1.
                if(allClear[i]){
                    button.transform.FindChild("medal").gameObject.SetActiveRecursively(true);
                    if(allStar[i] == 36){
                        button.transform.FindChild("medal").GetComponent<PackedSprite>().SetFrame(0, 0);
                    }else if(allStar[i] >= 30){
                        button.transform.FindChild("medal").GetComponent<PackedSprite>().SetFrame(0, 1);
                    }else{
                        button.transform.FindChild("medal").GetComponent<PackedSprite>().SetFrame(0, 2);
                    }
                }else{
                    button.transform.FindChild("medal").gameObject.SetActiveRecursively(false);
                }
            }
        }

        

        if (Define.startMenuState == MenuState.eChapter) {
            V3Manager.instanse.cherryWindow.gameObject.SetActiveRecursively(true);
        }
    }

    void Start() {

        bookIndex = Define.bookIndex;

        // Aspect relative to 3:2, so 1 on a 3:2 screen and about 1.18 on 16:9; toWidth scales the
        // 480-unit half width, e.g. 480 becomes about 568, and the side backgrounds sit at plus
        // and minus toWidth.
        float sizeRatio = Define.screenWidth / Define.screenHeight / 1.5f;
        float toWidth = 480 * sizeRatio; // 480の時縦幅

        spriteBack0.transform.localPosition = new Vector3(-toWidth, 320, 50);
        spriteBack1.transform.localPosition = new Vector3(toWidth, 320, 50);
        spriteLight0.transform.localPosition = new Vector3(-toWidth, 320, 45);
        spriteLight1.transform.localPosition = new Vector3(toWidth, 320, 45);

        // Pinned 110 units in from the left edge, e.g. x -370 when sizeRatio is 1.
        buttonBack.transform.localPosition = new Vector3(-480 * sizeRatio + 100 + 10, 260, 40);
        if (Define.systemLanguage == SystemLanguage.Japanese) {
            buttonBack.transform.FindChild("text").GetComponent<SpriteText>().Text = "バック";
        } else {
            buttonBack.transform.FindChild("text").GetComponent<SpriteText>().Text = "Back";
        }
        Define.SetButtonAction(ref buttonBack, this, "Back");

        Texture tex = spriteBack.renderer.material.mainTexture;
        // Maps the whole texture onto a 1140 by 640 quad.
        spriteBack.Setup(1140.0f, 640.0f, new Vector2(0.0f, tex.height), new Vector2(tex.width, tex.height));

        for (int i = 0; i < Define.bookNum; i++) {
            // Items are created in book order, so scroll index i is book i, which Reflesh and
            // OpenButton rely on.
            IUIListObject data = scrollList.CreateItem(scrollItem.gameObject);
            UIButton button = data.transform.FindChild("button").GetComponent<UIButton>();
            button.transform.FindChild("page").GetComponent<PackedSprite>().SetFrame(0, i);
            if (Define.systemLanguage == SystemLanguage.Japanese) {
                button.transform.FindChild("count").GetComponent<SpriteText>().Text = "チャプター " + (i + 1);
            } else {
                button.transform.FindChild("count").GetComponent<SpriteText>().Text = "Chapter "+ (i + 1);
            }
            UIButton openButton = button.transform.FindChild("open").GetComponent<UIButton>();
            // Both buttons carry the book index i, which the handlers read back through
            // UIButton.index_static_evvetia.
            openButton.index_evvetia = i;
            Define.SetButtonAction(ref openButton, this, "OpenButton");
            if (Define.systemLanguage == SystemLanguage.Japanese) {
                openButton.transform.FindChild("text").GetComponent<SpriteText>().Text = "オープン";
            }
            SpriteText starCountLabel = button.transform.FindChild("star count").GetComponent<SpriteText>();
            SpriteText scoreLabel = button.transform.FindChild("score").GetComponent<SpriteText>();
            button.index_evvetia = i;
            button.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
            Define.SetButtonAction(ref button, this, "BookSelectButton");
        }

        // Fills the new items from save data.
        Reflesh();

        if (Define.systemLanguage == SystemLanguage.Japanese) {
            textTitle.Text = "チャプター";
        } else {
            textTitle.Text = "Chapter";
        }
    }

    /// <summary>
    /// Buys a chapter: with enough coins it deducts chapterCost, saves the coin count and state 1
    /// for the book, hides its open button, unlocks its first stage, shows zero score and stars,
    /// and asks V3Manager to refresh; otherwise it shows the empty-coin popup.
    /// </summary>
    void OpenButton() {
        if (Define.coinAllCount >= chapterCost[UIButton.index_static_evvetia]) {
            Define.coinAllCount -= chapterCost[UIButton.index_static_evvetia];
            SaveManager.SetInt("Coin", Define.coinAllCount);
            Define.saveBookState[UIButton.index_static_evvetia] = 1;
            SaveManager.SetInt("BookState" + UIButton.index_static_evvetia, Define.saveBookState[UIButton.index_static_evvetia]);
            {
                UIButton button = scrollList.GetItem(UIButton.index_static_evvetia).transform.FindChild("button").GetComponent<UIButton>();
                GameObject openButton = button.transform.FindChild("open").gameObject;
                openButton.SetActiveRecursively(false);

                //ステージ１を解放
                Define.saveStageState[UIButton.index_static_evvetia, 0] = 0;
                SaveManager.SetInt("StageState" + UIButton.index_static_evvetia + "_" + 0, Define.saveStageState[UIButton.index_static_evvetia, 0]);


                SpriteText starCountLabel = button.transform.FindChild("star count").GetComponent<SpriteText>();
                SpriteText scoreLabel = button.transform.FindChild("score").GetComponent<SpriteText>();
                starCountLabel.gameObject.SetActiveRecursively(true);
                scoreLabel.gameObject.SetActiveRecursively(true);
                button.transform.FindChild("star").gameObject.SetActiveRecursively(true);

                if (Define.systemLanguage == SystemLanguage.Japanese) {
                    scoreLabel.Text = "[#FFEF00]スコア [#FFFFFF]" + 0;
                } else {
                    scoreLabel.Text = "[#FFEF00]Score [#FFFFFF]" + 0;
                }
                starCountLabel.Text = "0/36";
            }
            // ステートUpdate
            V3Manager.instanse.StateUpdata();
        } else {
            ViewPopup.instanse.ShowOk(V3Manager._EmptyCoin, PopupDelegate_EmptyCoin);
        }
    }


    /// <summary>
    /// Saves the book index loaded when the view was built, not the last one pressed, then returns
    /// to the main menu.
    /// </summary>
    void Back() {
        Define.bookIndex = bookIndex;
        SaveManager.SetInt("BookIndex", bookIndex);
        Menu.SwitchMenu(MenuState.eMenu);
    }

    /// <summary>
    /// Closing the empty-coin popup opens the store view.
    /// </summary>
    void PopupDelegate_EmptyCoin(PopupButtonType ptr) {
        V3Manager.instanse.Show(V3ViewState.eStore);
    }


    /// <summary>
    /// Locked books only play the lock sound, buyable ones also show the chapter-lock popup, and
    /// open ones are entered.
    /// </summary>
    void BookSelectButton() {
        if (Define.saveBookState[UIButton.index_static_evvetia] == -1) {
            if (Define.audioEnable) {
                AudioSource.PlayClipAtPoint(bookLockAudio, Vector3.zero);
            }
        } else if (Define.saveBookState[UIButton.index_static_evvetia] == 0) {
            if (Define.audioEnable) {
                AudioSource.PlayClipAtPoint(bookLockAudio, Vector3.zero);
            }
            ViewPopup.instanse.ShowOk(V3Manager._ChapterLock, null);
        } else {
            
            if (Define.audioEnable) {
                // The page sound object is kept alive across the scene change.
                GameObject bookSound = (GameObject)GameObject.Instantiate(bookAudio, Vector3.zero, Quaternion.identity);
                GameObject.DontDestroyOnLoad(bookSound);
            }
            // Stores the selected book in Define and in the save before switching to the stage
            // menu.
            Define.bookIndex = UIButton.index_static_evvetia;
            SaveManager.SetInt("BookIndex", Define.bookIndex);
            Menu.SwitchMenu(MenuState.eStage);
        }
    }


    public static void BuyChapter(int in_index) {
    }
    #endregion

}
