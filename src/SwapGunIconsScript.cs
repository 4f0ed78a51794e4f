/*
 * Keeps the swap-gun HUD in step with the current gun. At start it counts unlocked guns and shows
 * the disabled container sprite when exactly one is available. While enabled, it listens for the
 * swap event and shows only the icon that matches the current gun's Type.
 */
using UnityEngine;

public class SwapGunIconsScript : MonoBehaviour {
	public GameObject swapGunContainer;
	public Sprite swapGunContainer_Disabled;

	private SpriteRenderer spriteRenderer;


	public GameObject gun1_icon;
	public GameObject gun2_icon;
	public GameObject gun3_icon;

	// Use this for initialization
	void Start () 
	{
		int gunCount = 0;
		if((MainGame.Instance.GunsDictionary !=null) && MainGame.Instance.GunsDictionary.Count > 0)
		{
			foreach(Gun gun in MainGame.Instance.GunsDictionary.Values)
			{
				if(!gun.IsLocked)
				{
					gunCount++;
				}
			}
		}

		// With zero or several unlocked guns, the container keeps its normal sprite.
		if(gunCount == 1)
		{
			swapGunContainer.GetComponent<SpriteRenderer>().sprite = swapGunContainer_Disabled;
		}
	}

	void OnEnable()
	{	
		// Subscribing here and unsubscribing in OnDisable stops the static event from calling a
		// disabled or destroyed object.
		EventBroadcaster.SwapGun_Event += new EventBroadcaster.EventAction (HandleSwapGun_Event);		
	}

	void OnDisable()
	{
		EventBroadcaster.SwapGun_Event -= new EventBroadcaster.EventAction (HandleSwapGun_Event);		
	}
	
	void HandleSwapGun_Event ()
	{
		gun1_icon.SetActive(false);
		gun2_icon.SetActive(false);
		gun3_icon.SetActive(false);
		
		if(MainGame.Instance.CurrentGun.Type == GunType.Gun1)
		{
			gun1_icon.SetActive(true);
		}
		if(MainGame.Instance.CurrentGun.Type == GunType.Gun2)
		{
			gun2_icon.SetActive(true);
		}
		if(MainGame.Instance.CurrentGun.Type == GunType.Gun3)
		{
			gun3_icon.SetActive(true);
		}
	}

	// Update is called once per frame
	void Update () 
	{
	}
}
