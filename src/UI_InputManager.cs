/*
 * Turns HUD taps into game actions by raycasting through the HUD camera and acting on the hit
 * collider's tag. Every touch is checked against the fire button on every frame, so firing
 * continues while a touch is held and works alongside other touches. The other buttons respond
 * only to a mouse-down. Most actions go through the EventBroadcaster component found by name,
 * while retry, continue and home load scenes directly. IsPopupActive blocks the gameplay buttons
 * while the game is paused, over or completed.
 */
using UnityEngine;


public class UI_InputManager : MonoBehaviour
{
	int times;
	public Camera hudCamera;
	private Ray ray;
	private RaycastHit hit;

	// Use this for initialization
	void Start()
	{
		    
	}

	// Update is called once per frame
	void Update()
	{
		// Loops over every touch, not just the first, and fires on each frame that a touch rests
		// on the button.
		if(Input.touchCount>0)
		{
				for(int i =0; i < Input.touchCount ; i++ )
				{
						Touch touch = Input.GetTouch(i);
						ray = hudCamera.ScreenPointToRay (touch.position);
						if (Physics.Raycast (ray, out hit)) 
						{
							if(hit.collider.transform.tag == "FireButtonStriker")
							{
								GameObject.Find ("EventBroadcaster").GetComponent<EventBroadcaster> ().FireButtonClicked ();
							}
						}
				}
		}
	
	
		//for computer version of the game
		if (Input.GetMouseButtonDown (0)) 
		{
			ray = hudCamera.ScreenPointToRay (Input.mousePosition);

			if (Physics.Raycast (ray, out hit)) 
			{
				if(hit.collider.transform.tag == "SwapGunButton" && !IsPopupActive())
				{
					GameObject.Find ("EventBroadcaster").GetComponent<EventBroadcaster> ().SwapGunButtonClicked ();
				}
				
				if(hit.collider.transform.tag == "PauseButton" && !IsPopupActive())
				{
					GameObject.Find ("EventBroadcaster").GetComponent<EventBroadcaster> ().GamePaused ();
				}

				// Levels 1 to 10 cycle through three scenes: level n loads Scene((n-1)%3+1), so
				// level 5 loads Scene2 and level 10 loads Scene1; any other level loads nothing.
				if(hit.transform.tag == "RetryButton")
				{
					if (MainGame.Instance.Game.currenLevel == 1||MainGame.Instance.Game.currenLevel == 4||MainGame.Instance.Game.currenLevel == 7||MainGame.Instance.Game.currenLevel == 10) 
					{
						Application.LoadLevel("Scene1");
					}
					if (MainGame.Instance.Game.currenLevel == 2||MainGame.Instance.Game.currenLevel == 5||MainGame.Instance.Game.currenLevel == 8) 
					{
						Application.LoadLevel("Scene2");
					}
					if (MainGame.Instance.Game.currenLevel == 3||MainGame.Instance.Game.currenLevel == 6||MainGame.Instance.Game.currenLevel == 9) 
					{
						Application.LoadLevel("Scene3");
					}
				}
				if(hit.transform.tag == "AirStrikeButton" && MainGame.Instance.Player.storeItems[ItemType.Airstrike].count > 0 && !IsPopupActive())
				{
					//use the airstrike power
					GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().AirStrike();	
				}

				if(hit.transform.tag == "HealthKitButton" && MainGame.Instance.Player.storeItems[ItemType.HealthKit].count > 0 && !IsPopupActive())
				{
					//use the health kit
					GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().HealthPackButtonClicked();	
				}
				
				if(hit.transform.tag == "ContinueButton")
				{
					Application.LoadLevel("LevelSelection");
				}
				// Resets the three flags IsPopupActive reads, so they are false when the menu
				// loads.
				if (hit.collider.transform.tag == "HomeButton") 
				{
					MainGame.Instance.Game.isGamePaused = false;
					MainGame.Instance.Game.isGameOver = false;
					MainGame.Instance.Game.isLevelCompleted = false;
					Application.LoadLevel("MainMenu");
					
				}
				// Not gated by IsPopupActive, so it still works while the game is paused.
				if(hit.transform.tag == "ResumeButton")
				{
					//resume
					GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().GameResumed();
				}
			}
		}
	}
	
	/// <summary>
	/// True while the game is paused, over or completed; the gameplay buttons check it so taps
	/// meant for a popup don't reach them.
	/// </summary>
	bool IsPopupActive()
	{
		if(MainGame.Instance.Game.isGamePaused || MainGame.Instance.Game.isGameOver || MainGame.Instance.Game.isLevelCompleted)
			return true;
		
		return false;
	}
}
