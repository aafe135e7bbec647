/*
 * When the scene starts, stores the "buttons" object in GameManager as the bandage buttons, except
 * in scene 4.
 */
using UnityEngine;
using System.Collections;

public class DressupDialogScene : MonoBehaviour
{
	public tk2dSpriteCollectionData collection;
	private tk2dSprite bgSprite;
	private tk2dSprite crossSprite;
	string gameObjName;
	GameObject dialogBgGO;
	GameObject dialogCrossGO;
	GameObject sparkles;
	GameObject sparklesSound;
	public int sortOrder;
	// Item Prefab Custom properties
	float startX;
	float startY;
	float horPad;
	float verPad;
	int rows;
	int cols;
	ArrayList ItemList;
	int numberofElements;
	bool itemsFinished;
	float xIncrement;
	private GameObject mParentGm;
	public static Vector2 itemPos;
	public static GameObject itemObj = null;
	private GameObject buttonClickSoundObject;
	GameObject BtnNext = null;
	tk2dSprite _SBanadage;
	
	// Use this for initialization
	void Start()
	{
		// GameObject.Find returns null when no active object is named "buttons", and in that case
		// buttonsBandage is set to null.
		if(GameManager.Instance.i_SceneNo != 4){
			GameManager.Instance.buttonsBandage = GameObject.Find("buttons");
		}
	}
	
}
