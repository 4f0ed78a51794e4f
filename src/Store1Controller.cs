/*
 * Runs the consumables store screen: on start it loads saved player data into the shared game
 * singleton, fills the price and count labels and stops ads. Each frame it refreshes the owned
 * counts. A click is raycast through the HUD camera and handled by the hit collider's tag: it can
 * switch the selected item, open a confirmation or not-enough-coins popup, change scene or buy.
 * Buying uses currentItem, which the item tabs set, and saves the new coin total and item count to
 * PlayerPrefs.
 */
using UnityEngine;

public class Store1Controller : MonoBehaviour 
{
	//buying items
	public TextMesh airStrikePriceText;
	public TextMesh airStrikeBuyQuantityText;
	public TextMesh healthPackPriceText;
	public TextMesh healthPackBuyQunatityText;
	
	public TextMesh playerHealthPackCountText;
	public TextMesh playerAirStrikeCountText;

	public GameObject airStrikeGameObject;
	public GameObject healthPackGameObject;
	public GameObject airStrikeConfirmationPopup;
	public GameObject healthKitConfirmationPopup;
	public GameObject notEnoughCoinsPopup;
	
	public Camera hudCamera;

	private Ray ray;
	private RaycastHit hit;

	/// <summary>
	/// Only the two item tab buttons set this; BuyItem reads it to decide what the Yes button
	/// purchases.
	/// </summary>
	private ItemType currentItem;

	void Start () 
	{
		// Runs before every Store and Player lookup on this screen.
		MainGame.Instance.InitializeGame_FromPlayerPrefernces();

		currentItem = ItemType.HealthKit;

		airStrikePriceText.text			 = MainGame.Instance.Store.storeItems[ItemType.Airstrike].price.ToString();
		healthPackPriceText.text		 = MainGame.Instance.Store.storeItems[ItemType.HealthKit].price.ToString();

		playerHealthPackCountText.text   = MainGame.Instance.Player.storeItems[ItemType.HealthKit].count.ToString();
		playerAirStrikeCountText.text    = MainGame.Instance.Player.storeItems[ItemType.Airstrike].count.ToString();

		// The store count is the quantity one purchase adds to the player's stock (see BuyItem); a
		// count of 3 shows as "x 3".
		healthPackBuyQunatityText.text   = "x " + MainGame.Instance.Store.storeItems[ItemType.HealthKit].count; 
		airStrikeBuyQuantityText.text    = "x " + MainGame.Instance.Store.storeItems[ItemType.Airstrike].count; 

		// Matches the HealthKit default of currentItem, so at start the visible panel and the item
		// that would be bought agree.
		airStrikeGameObject.SetActive(false);
		healthPackGameObject.SetActive(true);

		Debug.Log("in store1 player coins = " + MainGame.Instance.Player.coins + " PlayerPrefs= " + PlayerPrefs.GetFloat(Constants.PLAYER_PREF_COINS));
		ManageAds();
	}

	/// <summary>
	/// it manages the ads to be displayed on this scene
	/// </summary>
	private void ManageAds ()
	{
		// stop displaying the ads
		AdMob.StopAdMob();
	}

	// Update is called once per frame
	void Update () 
	{
		// Refreshed every frame, so the counts change right after BuyItem with no further wiring.
		playerHealthPackCountText.text   = MainGame.Instance.Player.storeItems[ItemType.HealthKit].count.ToString();
		playerAirStrikeCountText.text    = MainGame.Instance.Player.storeItems[ItemType.Airstrike].count.ToString();

		// Escape, which is also the Android back key, returns to the main menu; because of the
		// else-if, a click in the same frame is ignored.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("MainMenu");
		}
		else if(Input.GetMouseButtonDown(0))
		{
			ray = hudCamera.ScreenPointToRay (Input.mousePosition);
			// The tags are tested with separate ifs rather than else-if, but one hit collider has
			// one tag, so at most one branch runs.
			if (Physics.Raycast (ray, out hit)) 
			{
				if (hit.collider.transform.tag == "BackButton") 
				{
					Application.LoadLevel("MainMenu");
				}
				if(hit.collider.transform.tag == "HeathKitButton_StoreMenu")
				{
					currentItem = ItemType.HealthKit;
					airStrikeGameObject.SetActive(false);
					healthPackGameObject.SetActive(true);
				}
				if(hit.collider.transform.tag == "AirStrikeButton_StoreMenu")
				{
					currentItem = ItemType.Airstrike;
					airStrikeGameObject.SetActive(true);
					healthPackGameObject.SetActive(false);
				}
				if(hit.collider.transform.tag == "GunsButton_StoreMenu")
				{
					Application.LoadLevel("StoreGuns");
				}
				if(hit.collider.transform.tag == "Buy_HealthKitButton")
				{
					// Coins are checked only here; BuyItem subtracts without checking again. For
					// example, 100 coins against a price of 100 passes and leaves 0.
					if(MainGame.Instance.Player.coins >= MainGame.Instance.Store.storeItems[ItemType.HealthKit].price)
					{
						healthKitConfirmationPopup.SetActive(true);
					}
					else
					{
						notEnoughCoinsPopup.SetActive(true);
					}

				}
				if(hit.collider.transform.tag == "Buy_AirStrikeButton")
				{
					if(MainGame.Instance.Player.coins >= MainGame.Instance.Store.storeItems[ItemType.Airstrike].price)
					{
						airStrikeConfirmationPopup.SetActive(true);
					}
					else
					{
						notEnoughCoinsPopup.SetActive(true);
					}
				}
				// Closes both confirmation popups whichever is showing; the not-enough-coins popup
				// is left as it is.
				if(hit.collider.transform.tag == "NoButton")
				{
					airStrikeConfirmationPopup.SetActive(false);
					healthKitConfirmationPopup.SetActive(false);
				}
				// The popups are hidden before buying; BuyItem acts on currentItem, not on which
				// popup was open.
				if(hit.collider.transform.tag == "YesButton")
				{
					airStrikeConfirmationPopup.SetActive(false);
					healthKitConfirmationPopup.SetActive(false);
					BuyItem();
				}
			}
		}
	}
	/*
	 * buy the item
	 */
	private void BuyItem()
	{
		// Each branch deducts the price, adds the store count to the player's stock and mirrors
		// both values to PlayerPrefs, storing coins as a float.
		if(currentItem == ItemType.Airstrike)
		{
			MainGame.Instance.Player.coins -= MainGame.Instance.Store.storeItems[ItemType.Airstrike].price;
			MainGame.Instance.Player.storeItems[ItemType.Airstrike].count += MainGame.Instance.Store.storeItems[ItemType.Airstrike].count;
			PlayerPrefs.SetFloat(Constants.PLAYER_PREF_COINS, MainGame.Instance.Player.coins);
			PlayerPrefs.SetInt(Constants.PLAYER_PREF_AIRSTRIKE_COUNT, MainGame.Instance.Player.storeItems[ItemType.Airstrike].count);
		}
		if(currentItem == ItemType.HealthKit)
		{
			MainGame.Instance.Player.coins -= MainGame.Instance.Store.storeItems[ItemType.HealthKit].price;
			MainGame.Instance.Player.storeItems[ItemType.HealthKit].count += MainGame.Instance.Store.storeItems[ItemType.HealthKit].count;
			PlayerPrefs.SetFloat(Constants.PLAYER_PREF_COINS, MainGame.Instance.Player.coins);
			PlayerPrefs.SetInt(Constants.PLAYER_PREF_HELTH_KIT_COUNT, MainGame.Instance.Player.storeItems[ItemType.HealthKit].count);
		}
		// Writes PlayerPrefs to disk once, after whichever branch ran.
		PlayerPrefs.Save();
	}
}
