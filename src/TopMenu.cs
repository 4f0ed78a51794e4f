/*
 * Shows the player's coins and the count of unlocked levels, hides one lock block per unlocked
 * level at start, and re-reads both values from PlayerPrefs every frame.
 */
using UnityEngine;

public class TopMenu : MonoBehaviour 
{
	public TextMesh playerCoinsText;
	public TextMesh levelsCountText;

	public GameObject[] disableBlocks;


	void Start () 
	{
		playerCoinsText.text = MainGame.Instance.Player.coins.ToString();
		levelsCountText.text = PlayerPrefs.GetInt (Constants.PLAYER_PREF_LEVELS_UNLOCKED).ToString ();
		
		int levelsUnlocked = PlayerPrefs.GetInt (Constants.PLAYER_PREF_LEVELS_UNLOCKED);

		// Hides the first levelsUnlocked blocks; for example, 3 unlocked levels hide blocks 0 to
		// 2, so disableBlocks needs at least that many entries.
		for (int i = 0; i < levelsUnlocked; i++) 
		{
			if(i<levelsUnlocked)
			{
				disableBlocks[i].SetActive(false);
			}
			else
			{
				disableBlocks[i].SetActive(true);
			}
		}


	}

	void Update () 
	{
		// Replaces the Player.coins value set in Start with the saved float from the next frame
		// on.
		playerCoinsText.text = PlayerPrefs.GetFloat (Constants.PLAYER_PREF_COINS).ToString ();
		levelsCountText.text = PlayerPrefs.GetInt (Constants.PLAYER_PREF_LEVELS_UNLOCKED).ToString ();
	}
}
