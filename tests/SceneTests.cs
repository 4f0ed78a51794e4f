/*
 * Plays scenes through text commands and checks the screen text that comes back. The first line of
 * that text names the scene as "== Name", and a "showing:" list names the visible objects. State
 * carries over between Play calls within one test, so a later Play continues in the same scene.
 * Program.Execute runs a single command and returns its message. The class-level Zombies helper
 * counts zombie handlers at an exact z position.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StoreTests : GameTest
{
	[Fact]
	public void YesBuysTheChosenItemAndSavesIt()
	{
		PlayerPrefs.SetFloat(Constants.PLAYER_PREF_COINS, 20);
		// Both purchases come out of 20 coins, leaving 10. The new coin total and both item counts
		// are written to PlayerPrefs.
		string screen = Play("load Store1", "click Buy_HealthKitButton", "click YesButton",
			"click AirStrikeButton_StoreMenu", "click Buy_AirStrikeButton", "click YesButton");

		Assert.Contains("PlayerHealthPackCount: 2", screen);
		Assert.Contains("PlayerAirStrikeCount: 2", screen);
		Assert.Equal(10f, Game.Player.coins);
		Assert.Equal(10f, PlayerPrefs.GetFloat(Constants.PLAYER_PREF_COINS));
		Assert.Equal(2, PlayerPrefs.GetInt(Constants.PLAYER_PREF_HELTH_KIT_COUNT));
		Assert.Equal(2, PlayerPrefs.GetInt(Constants.PLAYER_PREF_AIRSTRIKE_COUNT));
	}

	[Fact]
	public void TooFewCoinsOpensTheNotEnoughCoinsPopup()
	{
		// No coins are saved here, so a health kit can't be bought and the not-enough-coins popup
		// opens instead of the confirmation.
		string screen = Play("load Store1", "click Buy_HealthKitButton");

		Assert.Contains("showing: HealthPackItem, NotEnoughCoinsPopup", screen);
	}

	[Fact]
	public void NoClosesTheConfirmationWithoutBuying()
	{
		PlayerPrefs.SetFloat(Constants.PLAYER_PREF_COINS, 20);
		Assert.Contains("HealthKitConfirmationPopup", Play("load Store1", "click Buy_HealthKitButton"));

		string screen = Play("click NoButton");

		Assert.DoesNotContain("Popup", screen);
		Assert.Equal(20f, Game.Player.coins);
	}

	[Fact]
	public void BackAndEscapeGoToTheMenuAndGunsToTheGunStore()
	{
		Assert.StartsWith("== MainMenu", Play("load Store1", "click BackButton"));
		Assert.StartsWith("== MainMenu", Play("load Store1", "key Escape"));
		Assert.StartsWith("== StoreGuns", Play("load Store1", "click GunsButton_StoreMenu"));
	}

	[Fact]
	public void TheDescriptionBarFollowsADragUpToItsClamp()
	{
		Assert.Contains("description bar at x 100", Play("load Store1", "drag BottomDescriptionBar 200", "wait 2"));
		// The second drag starts from x 100. However far it goes, the bar stops at its clamp of x
		// 250.
		Assert.Contains("description bar at x 250", Play("drag BottomDescriptionBar 2000", "wait 2"));
	}
}

public class TopMenuTests : GameTest
{
	[Fact]
	public void ShowsSavedCoinsAndUnlockedLevels()
	{
		PlayerPrefs.SetFloat(Constants.PLAYER_PREF_COINS, 42);
		PlayerPrefs.SetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED, 3);

		string screen = Play("load LevelSelection");

		// With three levels unlocked, only the locks for levels 4 to 10 are shown.
		Assert.Contains("Coins: 42\nLevels: 3\nshowing: Lock4, Lock5, Lock6, Lock7, Lock8, Lock9, Lock10\n", screen);
	}
}

public class HudTests : GameTest
{
	static int Zombies(float z) => Object.FindObjectsOfType<ZombieHandler>().Count(h => h.transform.position.z == z);

	[Fact]
	public void SixHitsKillTheZombieWhichIsGoneTwoSecondsLater()
	{
		// One shot leaves 7 of the M9's 8 rounds. Five hits still count 0 of level 1's 5 enemies,
		// and the sixth hit kills the zombie at z 2. Its body stays in the scene for another 2 s.
		Assert.Contains("BulletCount: x 7", Play("level 1", "touch FireButtonStriker"));
		string screen = Play("touch FireButtonStriker", "touch FireButtonStriker", "touch FireButtonStriker", "touch FireButtonStriker");
		Assert.Contains("EnemyCounter: 0/5", screen);

		Assert.Contains("EnemyCounter: 1/5", Play("touch FireButtonStriker"));
		Assert.Equal(1, Zombies(2));
		Play("wait 2");
		Assert.Equal(0, Zombies(2));
	}

	[Fact]
	public void AnEmptyClipShowsTheReloadPrompt()
	{
		Play("level 1");
		// Seven shots leave one round and no prompt. The eighth shot empties the clip, and the
		// ninth shows ReloadText.
		Assert.DoesNotContain("ReloadText", Play(Enumerable.Repeat("touch FireButtonStriker", 7).ToArray()));

		string screen = Play("touch FireButtonStriker", "touch FireButtonStriker");

		Assert.Contains("BulletCount: x 0", screen);
		Assert.Contains("ReloadText", screen);
	}

	[Fact]
	public void PauseBlocksTheSwapUntilResume()
	{
		// While paused, the swap button is ignored. After resuming, the swap selects the AK47 and
		// shows 15 rounds.
		Assert.Contains("gun M9 | level 1 | paused True", Play("level 1", "click PauseButton", "click SwapGunButton"));

		string screen = Play("click ResumeButton", "click SwapGunButton");

		Assert.Contains("BulletCount: x 15", screen);
		Assert.Contains("showing: Gun2Icon", screen);
		Assert.Contains("gun AK47 | level 1 | paused False", screen);
	}

	[Fact]
	public void AirStrikeAndHealthKitUseAnItem()
	{
		Play("level 1");
		Game.Player.health = 40;
		Assert.Contains("Blast x6", Play("click AirStrikeButton", "click HealthKitButton", "wait 1"));

		Assert.Equal(4, PlayerPrefs.GetInt(Constants.PLAYER_PREF_AIRSTRIKE_COUNT));
		Assert.Equal(4, Game.Player.storeItems[ItemType.HealthKit].count);
		Assert.Equal(100f, Game.Player.health);
	}

	[Fact]
	public void RetryReloadsTheLevelsScene()
	{
		// Retry maps levels to scenes in a cycle of three: level 1 goes to Scene1, 4 to Scene1
		// again, 10 to Scene1. Both level fields are set before each click.
		string[] scenes = { "Scene1", "Scene2", "Scene3", "Scene1", "Scene2", "Scene3", "Scene1", "Scene2", "Scene3", "Scene1" };
		Play("level 1");
		for(int level = 1; level <= 10; level++)
		{
			Constants.selectedLevel = level;
			Game.Game.currenLevel = level;
			Assert.StartsWith("== " + scenes[level - 1], Play("click RetryButton"));
		}
	}

	[Fact]
	public void HomeClearsTheFlagsAndContinueGoesToLevelSelection()
	{
		Play("level 1", "click PauseButton");
		Game.Game.isGameOver = true;
		Assert.StartsWith("== MainMenu", Play("click HomeButton"));
		Assert.False(Game.Game.isGamePaused || Game.Game.isGameOver);

		Assert.StartsWith("== LevelSelection", Play("level 2", "click ContinueButton"));
	}

	[Fact]
	public void AZombieCloseByHitsEveryTwoSecondsUntilTheGameIsOver()
	{
		// One hit at 2 s costs 10 health. Ten hits two seconds apart, landing by 20.1 s, take all
		// 100 health and end the game.
		Play("level 1", "wait 2.1");
		Assert.Equal(90f, Game.Player.health);
		Assert.False(Game.Game.isGameOver);

		Play("wait 18");

		Assert.Equal(0f, Game.Player.health);
		Assert.True(Game.Game.isGameOver);
	}

	[Fact]
	public void AZombieStopsHittingOnceThePlayerWalksAway()
	{
		Play("level 1", "wait 2.1");
		// Moving the player to z -10 puts him out of reach, so health stays at 90 after the first
		// hit.
		GameObject.Find("First Person Controller").transform.position = new Vector3(0, 1, -10);

		Play("wait 4");

		Assert.Equal(90f, Game.Player.health);
	}

	[Fact]
	public void TheCreatorSpawnsZombiesAndTenAtOnceOnSpace()
	{
		// After 1.1 s the creator has placed one zombie at z 40. Pressing Space adds exactly ten
		// more.
		Play("level 1", "wait 1.1");
		Assert.Equal(1, Zombies(40));
		int before = Object.FindObjectsOfType<ZombieHandler>().Length;

		Play("key Space");

		Assert.Equal(10, Object.FindObjectsOfType<ZombieHandler>().Length - before);
	}

	[Fact]
	public void UnknownCommandsScenesAndTagsAreSaid()
	{
		Assert.Equal("unknown scene: Nowhere", Program.Execute("load Nowhere"));
		Assert.Equal("unknown tag: Nope", Program.Execute("click Nope"));
		Assert.Equal("unknown command: fly", Program.Execute("fly"));
	}
}
