/*
 * Shows one store item at a time. The static item_Number survives the scene reloads that Next and
 * Back trigger, and Start hides Back at item 0 and Next at item 7. Buying looks up the good by the
 * clicked object's tag.
 */
using UnityEngine;


public class Store_Scene : MonoBehaviour {
	public GameObject Btn_Back;
	public GameObject Btn_Next;
	public GameObject StoreItems;
	public static int item_Number = 0;
	// Use this for initialization
	void Start () {
		if (item_Number == 0) {
			Btn_Back.SetActive(false);
		}
		if (item_Number == 7) {
			Btn_Next.SetActive(false);
		}
		SetScene ();
		ConsoliAds.Instance.ShowAd (6);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	private void SetScene()
	{
		for (int i =0;i < StoreItems.transform.childCount;i++) {
			StoreItems.transform.GetChild(i).gameObject.SetActive(false);
		}
		// Needs a child at index item_Number, so StoreItems must have at least item_Number + 1
		// children.
		StoreItems.transform.GetChild (item_Number).gameObject.SetActive (true);
	}
	void On_Purches_Item_Click(GameObject gm)
	{
		PlayPartical (gm);
		Soomla.Store.StoreInventory.BuyItem (Soomla.SoomlaTest.goods[int.Parse (gm.tag)].ItemId);
	}
	void On_Btn_Next_Click()
	{
		item_Number ++;
		Application.LoadLevel (Application.loadedLevel);
	}

	void On_Btn_Back_Click()
	{
		item_Number --;
		Application.LoadLevel (Application.loadedLevel);

	}
	void Goto_GamePlay()
	{
		print ("Screan No ="+GameManager.Instance.sceneNo);

		Application.LoadLevel(GameManager.Instance.sceneNo);
	}
	void PlayPartical(GameObject gm)
	{
		// Child 0 of Particals is skipped both when moving and when picking; Random.Range(1,
		// count) chooses among the rest.
		for (int i=1; i<GameObject.Find("Particals").transform.childCount; i++) {
			GameObject.Find("Particals").transform.GetChild(i).transform.position=gm.transform.position;
		}
		GameObject.Find("Particals").transform.GetChild(Random.Range(1, GameObject.Find("Particals").transform.childCount)).gameObject.GetComponent<ParticleSystem>().Play();
	}
}
