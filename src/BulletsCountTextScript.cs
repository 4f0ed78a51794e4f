/*
 * Keeps a bullet counter text in sync with the current gun's clip every frame. When the clip is
 * empty it starts a looping punch-scale animation and shows the reload prompt. Both are undone
 * once bullets are available again.
 */
using UnityEngine;

public class BulletsCountTextScript : MonoBehaviour {

	public GameObject bulletsCountContainer;
	public TextMesh bulletCountText;
	public GameObject reloadTextAnimation;
	int fireCount = 0;
	bool animationStarted = false;
	// Use this for initialization
	void Start () {

	}
	
	void OnEnable()
	{
		EventBroadcaster.Firing_Event += HandleFiring_Event;
	}
	
	void OnDisable()
	{
		EventBroadcaster.Firing_Event -= HandleFiring_Event;
	}
	
	void HandleFiring_Event ()
	{
		fireCount++;
	}

	void Update()
	{
		// The remaining count is ClipSize minus NumberOfBulletsFired. An M9 with 3 shots fired
		// shows "x 5".
		bulletCountText.text = "x " + (MainGame.Instance.CurrentGun.ClipSize - MainGame.Instance.CurrentGun.NumberOfBulletsFired).ToString();
		float scaleValue = .9f;
		if(MainGame.Instance.CurrentGun.ClipSize - MainGame.Instance.CurrentGun.NumberOfBulletsFired  <= 0)
		{
			// Without this flag a new looping punch tween would be added every frame while the
			// clip stays empty.
			if(!animationStarted)
			{
				iTween.PunchScale(bulletsCountContainer,iTween.Hash("x",scaleValue, "y",scaleValue , "z",scaleValue ,"looptype", "loop" ,"speed",4));	
				animationStarted = true;
				reloadTextAnimation.SetActive(true);
			}
		}
		else 
		{
			// This runs on every frame that has bullets left. Clearing the flag lets the
			// empty-clip animation start again after the next time the clip runs out.
			reloadTextAnimation.SetActive(false);
			animationStarted = false;
			scaleValue = 1f;
			iTween.ScaleTo(bulletsCountContainer,iTween.Hash("x",scaleValue, "y",scaleValue , "z",scaleValue));	
		}
	}
}
