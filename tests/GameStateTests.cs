/*
 * Drives the game's shared state (Game, Timer, Utils and EventBroadcaster) straight through their
 * methods and checks what each call leaves behind. Each class derives from GameTest, and the tests
 * expect a fresh state every time: default coins, item counts and unlocked guns. xUnit builds a
 * new class instance per test, so each field initializer here also gives every test its own fresh
 * component. Wait moves the clock that Timer reads. Screen and Application members are plain
 * settable values here.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MainGameTests : GameTest
{
	[Fact]
	public void StartsWithTenLevelsThreeGunsAndDefaults()
	{
		// The levels are keyed 1 to 10. The keys are sorted before comparing, so the dictionary's
		// own order does not matter.
		Assert.Equal(Enumerable.Range(1, 10), Game.LevelsDictionary.Keys.OrderBy(k => k));
		Assert.Equal(5, Game.LevelsDictionary[1].NumberOfEnemies);
		Assert.Equal(220, Game.LevelsDictionary[10].LevelTime);
		Assert.Equal(new[] { "M9", "AK47", "M16" }, Game.GunsDictionary.Values.Select(g => g.GunName));
		Assert.Equal(5, Game.Store.storeItems[ItemType.Airstrike].price);
		Assert.Equal(2, Game.Store.storeItems[ItemType.HealthKit].count);
		Assert.Equal(10f, Game.Player.coins);
		Assert.Equal(5, Game.Player.storeItems[ItemType.HealthKit].count);
		Assert.Equal(1, Game.Game.levelsUnlocked);
	}

	[Fact]
	public void LoadsSavedProgressAndOnlyUnlocksGuns()
	{
		PlayerPrefs.SetFloat(Constants.PLAYER_PREF_COINS, 42.5f);
		PlayerPrefs.SetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED, 4);
		PlayerPrefs.SetInt(Constants.PLAYER_PREF_AIRSTRIKE_COUNT, 3);
		PlayerPrefs.SetInt(Constants.PLAYER_PREF_HELTH_KIT_COUNT, 7);
		PlayerPrefs.SetInt(Constants.PLAYER_PREF_GUN2_UNLOCKED, 1);
		PlayerPrefs.SetInt(Constants.PLAYER_PREF_MUSIC, 1);
		Game.GunsDictionary[GunType.Gun2].IsLocked = true;
		Game.GunsDictionary[GunType.Gun3].IsLocked = true;

		// Loading only clears locks. Gun3 has no saved flag and stays locked, and the missing
		// sound setting reads as false.
		Game.InitializeGame_FromPlayerPrefernces();

		Assert.Equal(42.5f, Game.Player.coins);
		Assert.Equal(4, Game.Game.levelsUnlocked);
		Assert.Equal(3, Game.Player.storeItems[ItemType.Airstrike].count);
		Assert.Equal(7, Game.Player.storeItems[ItemType.HealthKit].count);
		Assert.False(Game.GunsDictionary[GunType.Gun2].IsLocked);
		Assert.True(Game.GunsDictionary[GunType.Gun3].IsLocked);
		Assert.True(Game.Game.isMusic);
		Assert.False(Game.Game.isSound);
	}

	[Fact]
	public void UpdateCurrentGunRefetchesAfterInitializeGuns()
	{
		Game.SetCurrentGun(GunType.Gun2);
		Gun before = Game.CurrentGun;
		// InitializeGuns builds new Gun objects, but CurrentGun keeps the old reference until
		// UpdateCurrentGun looks the type up again.
		Game.InitializeGuns();
		Assert.Same(before, Game.CurrentGun);

		Game.UpdateCurrentGun();

		Assert.Same(Game.GunsDictionary[GunType.Gun2], Game.CurrentGun);
		Assert.NotSame(before, Game.CurrentGun);
	}
}

public class TimerTests : GameTest
{
	Timer timer = new GameObject("Timer").AddComponent<Timer>();

	[Fact]
	public void ElapsedLeavesOutPausedTime()
	{
		timer.StartTimer();
		// The assertions read 2 s of elapsed time. The 3 s spent paused are left out, so the later
		// total is 2 + 1 = 3.
		Wait(2);
		Assert.Equal(2, timer.GetElapsedTime());
		timer.pause();
		Wait(3);
		Assert.Equal(2, timer.GetElapsedTime());
		timer.resume();
		Wait(1);
		timer.StartTimer();
		Assert.Equal(3f, timer.GetElapsedSeconds());
	}

	[Fact]
	public void ToggleReportsEachIntervalOnce()
	{
		// With a 1 s duration, Toggle stays false at 0.5 s and turns true at 1 s. An immediate
		// second call is false again, because each interval is reported once.
		timer.SetTimeDuration(1);
		timer.StartTimer();
		Wait(0.5f);
		Assert.False(timer.Toggle());
		Wait(0.5f);
		Assert.True(timer.Toggle());
		Assert.False(timer.Toggle());
		Wait(1);
		Assert.True(timer.Toggle());
	}

	[Fact]
	public void IncrementAndDecrementResetPastTheirBounds()
	{
		// The clock already stands at 3 s when the timer starts. Increment(1) lowers the elapsed
		// time from 3 to 2 and Decrement(2) raises it to 4. An increment past the elapsed time, or
		// a huge decrement, stops the timer.
		Wait(3);
		timer.StartTimer();
		Wait(3);
		timer.Increment(1);
		Assert.Equal(2, timer.GetElapsedTime());
		timer.Decrement(2);
		Assert.Equal(4, timer.GetElapsedTime());
		timer.Increment(10);
		Assert.False(timer.isStarted);

		timer.StartTimer();
		timer.Decrement(100000);
		Assert.False(timer.isStarted);
	}
}

public class UtilsTests : GameTest
{
	[Fact]
	public void ScalesToAScreenOtherThanTheReference()
	{
		// The expected values imply a 960×640 reference, because 480 maps to 960 and 320 maps to
		// 540. makeMultiresObject scales only x, by 3.5556/3 = 1.7778/1.5 ≈ 1.185, and leaves y
		// alone.
		Screen.width = 1920;
		Screen.height = 1080;
		Assert.Equal(960f, Utils.getX(480), 3);
		Assert.Equal(540f, Utils.getY(320), 3);
		Assert.Equal(3.5556f, Utils.getVector3(new Vector3(3, 1, 2)).x, 3);
		Transform item = new GameObject("Item").transform;
		item.localScale = new Vector3(3, 2, 1);
		item.localPosition = new Vector3(1.5f, 4, 0);
		Assert.Equal(5.3333f, Utils.getMultiObjectY(item), 3);

		Utils.makeMultiresObject(item);

		Assert.Equal(3.5556f, item.localScale.x, 3);
		Assert.Equal(2f, item.localScale.y);
		Assert.Equal(1.7778f, item.localPosition.x, 3);
		Assert.Equal(4f, item.localPosition.y);
	}

	[Fact]
	public void InternetIsConnectedOverEitherNetwork()
	{
		Application.internetReachability = NetworkReachability.NotReachable;
		Assert.False(Utils.isInternetConnected());
		Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
		Assert.True(Utils.isInternetConnected());
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Assert.True(Utils.isInternetConnected());
	}
}

public class EventBroadcasterTests : GameTest
{
	EventBroadcaster broadcaster = new GameObject("EventBroadcaster").AddComponent<EventBroadcaster>();
	int raised;

	void Count()
	{
		raised++;
	}

	[Fact]
	public void FiresOnlyWhileTheClipHasRounds()
	{
		Game.SetCurrentGun(GunType.Gun1);
		EventBroadcaster.Firing_Event += Count;
		// Nine presses give only eight shots and eight events, because the M9 clip holds eight
		// rounds.
		for(int i = 0; i < 9; i++)
		{
			broadcaster.FireButtonClicked();
		}
		EventBroadcaster.Firing_Event -= Count;

		Assert.Equal(8, Game.CurrentGun.NumberOfBulletsFired);
		Assert.Equal(8, raised);
	}

	[Fact]
	public void SwapsToTheNextUnlockedGunAndWrapsRound()
	{
		Game.SetCurrentGun(GunType.Gun1);
		// With Gun3 locked, the swap goes from Gun1 to Gun2, then skips Gun3 and wraps round to
		// Gun1.
		Game.GunsDictionary[GunType.Gun3].IsLocked = true;
		EventBroadcaster.SwapGun_Event += Count;
		broadcaster.SwapGunButtonClicked();
		Assert.Equal(GunType.Gun2, Game.CurrentGun.Type);
		broadcaster.SwapGunButtonClicked();
		EventBroadcaster.SwapGun_Event -= Count;

		Assert.Equal(GunType.Gun1, Game.CurrentGun.Type);
		Assert.Equal(2, raised);
	}

	[Fact]
	public void ItemsAreUsedAndSaved()
	{
		Game.Player.health = 30;
		EventBroadcaster.AirStrikeButtonClicked_Event += Count;
		// Only the air strike is counted. Both items drop from 5 to 4 in PlayerPrefs, and the
		// health kit restores health to 100.
		broadcaster.AirStrike();
		EventBroadcaster.AirStrikeButtonClicked_Event -= Count;
		broadcaster.HealthPackButtonClicked();

		Assert.Equal(1, raised);
		Assert.Equal(4, PlayerPrefs.GetInt(Constants.PLAYER_PREF_AIRSTRIKE_COUNT));
		Assert.Equal(4, Game.Player.storeItems[ItemType.HealthKit].count);
		Assert.Equal(4, PlayerPrefs.GetInt(Constants.PLAYER_PREF_HELTH_KIT_COUNT));
		Assert.Equal(100f, Game.Player.health);
	}

	[Fact]
	public void TheHitThatTakesTheLastHealthEndsTheGame()
	{
		// With 10 damage per hit, 20 health survives the first hit at 10. The second hit brings it
		// to 0, which kills the player and ends the game.
		Game.Game.enemyDamageFactor = 10;
		Game.Player.health = 20;
		broadcaster.EnemyBulletHitPlayer();
		Assert.False(Game.Player.isDead);
		Assert.False(Game.Game.isGameOver);

		broadcaster.EnemyBulletHitPlayer();

		Assert.Equal(0f, Game.Player.health);
		Assert.True(Game.Player.isDead);
		Assert.True(Game.Game.isGameOver);
	}
}
