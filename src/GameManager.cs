/*
 * Holds shared game state in one lazily created object that any script reaches through
 * GameManager.Instance. It is a plain class rather than a component, so the static instance
 * belongs to no scene and its fields keep their values across scene loads for as long as the app
 * runs. Scene scripts write flags and selections here and read them elsewhere; for example,
 * DragSwipe sets touchDown while pressed and FadeIn sets helpScreenHide. It also provides
 * alpha-fade helpers that work one call at a time, the reset for a cube round, and the hook that
 * loads a native Android class.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Class for creating a Singleton object in Unity
/// </summary>
public class GameManager
{
    #region PRIVATE MEMBERS

    /// <summary>
    /// Static instance of GameManager which allows it to be accessed by any other script.
    /// </summary>
    private static GameManager instance;

    #endregion



    #region PROPERTIES

    /// <summary>
    /// Name of an image
    /// </summary>
    public string imgName;
	/// <summary>
	/// temperary sprite for splitting
	/// </summary>
	/// <value>The TempSprite.</value>
	public Sprite tempSprite;


	public bool TracingCompleated;

	public int dots;
	public bool pencil_throw_out;
	public bool Activity_Complete;
	public bool rateUsAppear;
	public bool ParentModeOn;
	public GameObject targetObject;
	
	private GameObject gameSound;
	public bool gameSoundCheck = true;
	public bool restoreButtonClicked;
	public bool FirstTimeInitialization;
	public bool firtsTimeClick;
	public GameObject characterObject;
	public string s_DialogObjectName;
	public bool b_isStickerSelected;
	public GameObject buttonsStickers;
	public int i_SelectedMask = 1;
	public int i_SelectedSticker;
	public GameObject buttonsDressup;
	public bool b_isBandageSelected;
	public GameObject buttonsBandage;
	public int i_SelectedBandage;
	public int i_Selectedbandage = 1;
	public int i_SelectedCloth = 1;
	public bool b_isDressSelected;
	public bool eat;
	public int i_selectedItem;
	public int selectedStick;
	public int selectedwing;
	public int selectedtiara = 1;
	public int selecteddress = 1;
	public int selectednacles = 1;
	public bool b_itemSelected;
	public int sceneNo;
	public int i_SceneNo = 1;
	public int characterNo = 1;
	public string characterName = "girl";
	public bool isAdsOnScreen1;
	public bool isAdsOnScreen2;
	public bool adsChk;
	public bool adsChk2;

	public string SelectColor = string.Empty;
	public bool isStickerDialogClicked;
	public bool onceLaterPressed;

	public bool isDialogVisible;

	public int falvorSelected = 1;
	public int moldSelected = 1;
	public bool bonePlaceDone;
	public int selectedFun;
	public int selectedCandies;
	public int selectedAddon;
	public int selectedWallpapper;
	public int blush;
	public int liner;
	public int mascara;
	public int lipstick;
	public int hairs;
	public int eyeShade;
	public int lens;
	public bool dusterDone = false;
	public bool brushDone;
	public bool spoungeDone;
	/// <summary>
	/// Set true by DragSwipe on press and false on release.
	/// </summary>
	public bool touchDown;
	public bool handBrushDone;

	public bool isIceToApply;

	public bool isPatch3;
	public bool isPatch2;
	public bool isPatch1;
	public bool istouchUp;
	public int selectedFlavour;
	public int juiceSelected;
	public bool tableSceneCleared;
	public bool b_IsDialogClicked;
	public Color EggColor = new Color(1,1,1,1f);


	public int stickSelected = 1;
	
	public int selectedTopping = 1;

	public GameObject cube;
	
	public GameObject gameObjec1;
	public GameObject gameObjec2;
	public GameObject gameObjec3;
	
	public bool startGame;
	public bool gameOver;
	public int scoreCounter;
	public bool cubeMovementStart;
	
	/// <summary>
	/// setCubeObject restores these same defaults.
	/// </summary>
	public float zOrderCube = -0.79f;
	public string rotateAngle = "Left";
	
	public ArrayList objectsArray;
	public ArrayList obsticlesArray;
	
	public bool helpScreenHide;
	/// <summary>
	/// These three stay null until loadAndroidNative runs.
	/// </summary>
	public AndroidJavaClass adTest = null;
	public AndroidJavaObject _adTestObj  = null;
	public AndroidJavaObject obj = null;
	public string callBack = string.Empty;
	public float yPos=0;

	#endregion

    #region CONSTRUCTORS

    /// <summary>
    /// The private constructor leaves Instance as the only way to get an object.
    /// </summary>
    private GameManager() {}

    #endregion



    #region STATIC METHODS

    /// <summary>
    /// Accessor method for instance variable - The getter automatically
    /// creates the object if it does not exist
    /// </summary>
    public static GameManager Instance
    {
        get
        {
            // Created on first access; every later call returns the same object.
            if (instance == null)
            {
                instance = new GameManager();
            }

            return instance;
        }
    }

    #endregion


	/// <summary>
	/// Zeroes five selection fields, three of which start at 1 in their initializers.
	/// </summary>
	public void loaddefaults(){

		selectedStick = 0;
		selectedwing = 0;
		selectedtiara = 0;
		selecteddress = 0;
		selectednacles = 0;

	}
	public static void unlock2ndLevel() {
	}
	
	/// <summary>
	/// Each call moves opacity worth of alpha from currentObj to nextObject and returns true only
	/// once currentObj is at or below 0. With opacity 0.25 from alpha 1, four calls return false
	/// and the fifth returns true; with 0.3 the alpha ends at -0.2, because nothing clamps it.
	/// </summary>
	public bool FadeInOut(GameObject currentObj, GameObject nextObject, float opacity) {
		if(currentObj.GetComponent<tk2dSprite>().color.a <= 0f) {
			return true;
		} else {
			// Both colours are rebuilt as white, so any earlier tint is lost.
			currentObj.GetComponent<tk2dSprite>().color = new Color(1,1,1, currentObj.GetComponent<tk2dSprite>().color.a - opacity);
			nextObject.GetComponent<tk2dSprite>().color = new Color(1,1,1, nextObject.GetComponent<tk2dSprite>().color.a + opacity);
			return false;
		}
	}
	
	/// <summary>
	/// Lowers only currentObj's alpha, with the same return rule as FadeInOut.
	/// </summary>
	public bool FadeIn(GameObject currentObj, float opacity) {
		if(currentObj.GetComponent<tk2dSprite>().color.a <= 0f) {
			return true;
		} else {
			currentObj.GetComponent<tk2dSprite>().color = new Color(1,1,1, currentObj.GetComponent<tk2dSprite>().color.a - opacity);
			return false;
		}
	}
	
	public void setGameObject1(GameObject obj){
		this.gameObjec1 = obj;
	}
	
	public void setGameObject2(GameObject obj){
		this.gameObjec2 = obj;
	}
	
	public void setGameObject3(GameObject obj){
		this.gameObjec3 = obj;
	}
	
	/// <summary>
	/// Resets all per-round state: score 0, fresh object and obstacle lists, flags cleared, and
	/// cube z, yPos and rotation back to their defaults.
	/// </summary>
	public void setCubeObject(GameObject obj){
		this.cube = obj;
		this.scoreCounter = 0;
		
		this.objectsArray = new ArrayList();
		this.obsticlesArray = new ArrayList();
		
		this.startGame = false;
		this.gameOver = false;
		this.zOrderCube = -0.79f;
		this.yPos = 0;
		this.rotateAngle = "Left";
		this.helpScreenHide = false;
	}
	
	public void addObjectInArray(GameObject obj){
		// objectsArray is created only by setCubeObject, so calling this first throws a
		// NullReferenceException.
		objectsArray.Add(obj);
	}
	
	/// <summary>
	/// Uses Unity's AndroidJavaClass, so it needs the Android player; it loads the named Java
	/// class, calls its static instance method and reads its static _instance field, keeping all
	/// three references for later native calls.
	/// </summary>
	public void loadAndroidNative(){

		Debug.Log ("LOAD ECLIPSE JAR FILE");
		adTest = new AndroidJavaClass ("com.plum.androidlib.AdsClass");
		_adTestObj = adTest.CallStatic<AndroidJavaObject> ("instance");
		obj = adTest.GetStatic<AndroidJavaObject> ("_instance");
	}
}
