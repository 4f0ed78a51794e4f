/*
 * Holds the shared game model as a lazily created singleton: player, game flags, stats, current
 * level, level table, guns and store. The constructor fills everything with built-in defaults.
 * InitializeGame_FromPlayerPrefernces then overwrites chosen fields with saved values, so it must
 * run after Instance exists. Scene scripts read CurrentGun and Level every frame, so both must be
 * set before those scripts update.
 */
using UnityEngine;
using System.Collections.Generic;


public class MainGame{

	[HideInInspector]
	private Dictionary<GunType,Gun> _gunsDictionary;
	private Store _store;
	private Player _player;
	private Gun _currentGun;
	private Game _game;
	private Stats _stats;
	private Level _level;
	private Dictionary<int , Level> _levelsDictionary;

	/// <summary>
	/// Kept in a static field, so the same state persists across scene loads.
	/// </summary>
	private static MainGame _instance;


	/// <summary>
	/// Each Initialize step writes only its own fields, so their order does not matter. _level
	/// starts as an empty Level until a scene assigns Level.
	/// </summary>
	public MainGame()
	{
		_stats = new Stats();
		_level = new Level();
		InitializePlayer();
		InitializeGame();
		InitializeLevels();
		InitializeGuns();
		InitializeStore();
	}
	/// <summary>
	/// Gets the _instance of the singleton class
	/// </summary>
	/// <value>The _instance.</value>
	public static MainGame Instance
	{
		get
		{
			if(_instance==null)
			{
				_instance = new MainGame();
			}
			return _instance;
		}
	}
	/// <summary>
	/// Gets the levels dictionary.
	/// </summary>
	/// <value>The levels dictionary.</value>
	public Dictionary<int , Level> LevelsDictionary
	{
		get
		{
			return _levelsDictionary;
		}
	}

	public Game Game
	{
		get
		{
			return _game;
		}
		set
		{
			_game = value;
		}
	}

	public Level Level
	{
		get
		{
			return _level;
		}
		set
		{
			_level = value;
		}
	}

	/// <summary>
	/// Replacing the dictionary leaves CurrentGun pointing at the old Gun object until
	/// UpdateCurrentGun fetches it again by type.
	/// </summary>
	public Dictionary<GunType,Gun> GunsDictionary
	{
		get
		{
			return _gunsDictionary;
		}
		set
		{
			_gunsDictionary=value;
		}
	}
	/// <summary>
	/// Gets and sets the store for reference
	/// </summary>
	public Store Store
	{
		get
		{
			return _store;
		}
		set
		{
			_store = value;
		}
	}
	/// <summary>
	/// Gets and sets the player for reference
	/// </summary>
	public Player Player
	{
		get
		{
			return _player;
		}
		set
		{
			_player = value;
		}
	}
	/// <summary>
	/// Gets the current gun.
	/// </summary>
	/// <value>The current gun.</value>
	public Gun CurrentGun{
		get
		{
			return _currentGun;
		}
	}
	/// <summary>
	/// Sets the current gun.
	/// </summary>
	/// <param name="gunType">Gun type.</param>
	public void SetCurrentGun(GunType gunType)
	{
		// Throws KeyNotFoundException for a type that is not in GunsDictionary. InitializeGuns
		// registers Gun1, Gun2 and Gun3. Until this runs, CurrentGun is null.
		_currentGun = _gunsDictionary[gunType];
	}
	/// <summary>
	/// Updates the current gun.
	/// </summary>
	public void UpdateCurrentGun()
	{
		// Looks up the current gun again by its Type, so CurrentGun follows new Gun objects
		// swapped in by InitializeGuns or the setter. SetCurrentGun must have run first; otherwise
		// _currentGun is null and reading Type throws.
		_currentGun = _gunsDictionary[_currentGun.Type];
	}
	/// <summary>
	/// Gets or sets the stats.
	/// </summary>
	/// <value>The stats.</value>
	public Stats Stats
	{
		get
		{
			return _stats;
		}
		set
		{
			_stats = value;
		}
	}
	
	/// <summary>
	/// Initializes the player.
	/// </summary>
	void InitializePlayer()
	{
		//initialize player items 
		Dictionary<ItemType, StoreItem> items = new Dictionary<ItemType, StoreItem>();
		// The saved-preferences loader indexes both entries directly, so they must exist even
		// though it overwrites their counts.
		items.Add(ItemType.Airstrike,new StoreItem{item=ItemType.Airstrike,count = 5,isEnabled = true});
		items.Add(ItemType.HealthKit,new StoreItem{item=ItemType.HealthKit,count = 5,isEnabled = true});
		
		// Health starts at 0 out of a totalHealth of 100. Coins default to 10 until saved values
		// are loaded.
		_player = new Player{coins = 10f,health = 0f,totalHealth = 100f ,isDead = false,score=0,
			storeItems = items};
	}
	/// <summary>
	/// Initializes the store items Availibility.
	/// </summary>
	void InitializeStore()
	{
		Dictionary<ItemType, StoreItem> storeItems = new Dictionary<ItemType, StoreItem>();
		// These are new StoreItem objects, separate from the player's, so store counts and player
		// counts change independently.
		storeItems.Add(ItemType.Airstrike,new StoreItem{item=ItemType.Airstrike,count = 2,price = 5,isEnabled = true});
		storeItems.Add(ItemType.HealthKit,new StoreItem{item=ItemType.HealthKit,count = 2,price = 5,isEnabled = true});
		_store = new Store();
		_store.storeItems = new Dictionary<ItemType, StoreItem>();
		_store.storeItems = storeItems;
	}
	/// <summary>
	/// Initializes all the guns.
	/// </summary>
	public void InitializeGuns()
	{
		_gunsDictionary = new Dictionary<GunType, Gun>();
		// ClipSize is the value the bullet counter subtracts fired shots from. For example, the M9
		// shows "x 8" on a full clip.
		_gunsDictionary.Add(GunType.Gun1,new Gun{Type=GunType.Gun1,GunName="M9",Speed = 0.2f,IsLocked = false,
												Price=200,ClipSize = 8,Damage = 50,RecoileStabilty = 90,Accuracy = 92,Range = 1000f,
												 ReloadSpeed= 1.2f});
		_gunsDictionary.Add(GunType.Gun2,new Gun{Type=GunType.Gun2,GunName="AK47",Speed = 0.2f,IsLocked = false,
			Price=1500,ClipSize = 15,Damage = 100,RecoileStabilty = 95,Accuracy = 95,Range = 2000f,ReloadSpeed = 1f});
		
		_gunsDictionary.Add(GunType.Gun3,new Gun{Type=GunType.Gun3,GunName="M16",Speed = 0.2f,IsLocked = false,
			Price=2500,ClipSize = 20,Damage = 100,RecoileStabilty = 98,Accuracy = 99,Range = 3000f,ReloadSpeed = .8f});
	}
	/// <summary>
	/// Initializes all the levels.
	/// </summary>
	void InitializeLevels()
	{
		_levelsDictionary = new Dictionary<int, Level>();
		// Keys match LevelNumber, 1 to 10. Every level is TimeBased, enemy totals rise from 5 to
		// 50, LevelTime rises from 60 to 220, and MaxNumberOfEnemiesAtATime rises from 2 to 5.
		_levelsDictionary.Add(1, new Level{LevelNumber =1,EnviromentType = LevelEnvironment.Environment1,
										   LevelType = LevelType.TimeBased,LevelTime=60,NumberOfEnemies =5,MaxNumberOfEnemiesAtATime=2,
										   TargetText="Eliminate all Zombies.",bonus=5});

        _levelsDictionary.Add(2, new Level { LevelNumber = 2, EnviromentType = LevelEnvironment.Environment2,
											LevelType = LevelType.TimeBased, LevelTime = 60, NumberOfEnemies = 10, MaxNumberOfEnemiesAtATime = 3,
											TargetText = "Kill all Zombies in 60 sec.",bonus=10});

        _levelsDictionary.Add(3, new Level { LevelNumber = 3, EnviromentType = LevelEnvironment.Environment3,
											LevelType = LevelType.TimeBased, LevelTime = 60, NumberOfEnemies = 12, MaxNumberOfEnemiesAtATime = 3,
											TargetText = "Clear the area in 60 sec.",bonus=10});

        _levelsDictionary.Add(4, new Level { LevelNumber =4 ,EnviromentType = LevelEnvironment.Environment1,
											LevelType = LevelType.TimeBased, LevelTime = 120, NumberOfEnemies = 20, MaxNumberOfEnemiesAtATime = 4,
											TargetText = "Eliminate all Zombies in 2 min",bonus=15});

        _levelsDictionary.Add(5, new Level { LevelNumber = 5, EnviromentType = LevelEnvironment.Environment2, 
											LevelType = LevelType.TimeBased, LevelTime = 120, NumberOfEnemies = 25, MaxNumberOfEnemiesAtATime = 4,
											TargetText = "Clear the area in 2 min",bonus=15});

        _levelsDictionary.Add(6, new Level { LevelNumber = 6, EnviromentType = LevelEnvironment.Environment3, 
			LevelType = LevelType.TimeBased, LevelTime = 120, NumberOfEnemies = 30, MaxNumberOfEnemiesAtATime = 4,
			TargetText = "Kill them all.",bonus=15});

        _levelsDictionary.Add(7, new Level { LevelNumber = 7, EnviromentType = LevelEnvironment.Environment1,
			LevelType = LevelType.TimeBased, LevelTime = 180, NumberOfEnemies = 35, MaxNumberOfEnemiesAtATime = 5,
			TargetText = "Eliminate all Zombies",bonus=20});

	    
        _levelsDictionary.Add(8, new Level { LevelNumber = 8, EnviromentType = LevelEnvironment.Environment2,
			LevelType = LevelType.TimeBased, LevelTime = 180, NumberOfEnemies = 40, MaxNumberOfEnemiesAtATime = 5,
			TargetText = "Clear the area",bonus=20});

        _levelsDictionary.Add(9, new Level { LevelNumber = 9, EnviromentType = LevelEnvironment.Environment3,
			LevelType = LevelType.TimeBased, LevelTime = 180, NumberOfEnemies = 45, MaxNumberOfEnemiesAtATime = 5,
			TargetText = "Kill all Zombies",bonus=20});

        _levelsDictionary.Add(10, new Level { LevelNumber = 10, EnviromentType = LevelEnvironment.Environment3, 
			LevelType = LevelType.TimeBased, LevelTime = 220, NumberOfEnemies = 50, MaxNumberOfEnemiesAtATime = 5,
			TargetText = "Destroy them all.",bonus=30});
	}

	/// <summary>
	/// Initializes the game state.
	/// </summary>
	void InitializeGame()
	{
		//define game state
		_game = new Game{levelsUnlocked = 1, currenLevel=1,isMusic = true, isSound = true,
			isSharedOnFacebook = false, isPlayingFirstTime = false , isGamePaused = false,
			isGameOver = false,isLevelCompleted = false,mainMenuAdDisplayed = false,isRemovedAds = false};
	}
	/// <summary>
	/// Initializes the game state from player prefernces.
	/// </summary>
	public void InitializeGame_FromPlayerPrefernces()
	{
		//load data
		_game.levelsUnlocked =PlayerPrefs.GetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED);
		// Booleans are stored as ints, and only 1 means true. A missing key reads as 0, so it
		// means false. The same default sets levelsUnlocked, read just above, to 0 instead of the
		// constructor's 1.
		_game.isMusic = ((PlayerPrefs.GetInt(Constants.PLAYER_PREF_MUSIC)== 1)?true:false);
		_game.isSound = ((PlayerPrefs.GetInt(Constants.PLAYER_PREF_SOUND)== 1)?true:false);
		_game.isSharedOnFacebook = ((PlayerPrefs.GetInt(Constants.PLAYER_PREF_SHARED_ON_FACEBOOK)== 1)?true:false);
		_game.isPlayingFirstTime = (PlayerPrefs.GetInt(Constants.PLAYER_PREF_PLAYING_FIRST_TIME)== 1)?true:false;
		_game.isRemovedAds = ((PlayerPrefs.GetInt(Constants.PLAYER_PREF_STORE_REMOVE_ADS)==1)?true:false);
		// The saved unlock flags act only when set to 1. Otherwise IsLocked keeps whatever value
		// it already has.
		if(PlayerPrefs.GetInt(Constants.PLAYER_PREF_GUN2_UNLOCKED)==1){
			_gunsDictionary[GunType.Gun2].IsLocked = false;
		}
		if(PlayerPrefs.GetInt(Constants.PLAYER_PREF_GUN3_UNLOCKED)==1){
			_gunsDictionary[GunType.Gun3].IsLocked =false;
		}

		// PlayerPrefs returns 0 for absent keys. On a fresh install, coins therefore drop from 10
		// to 0 and both item counts drop from 5 to 0 unless those keys were saved first.
		_player.coins = PlayerPrefs.GetFloat(Constants.PLAYER_PREF_COINS);
		_player.storeItems[ItemType.Airstrike].count = PlayerPrefs.GetInt(Constants.PLAYER_PREF_AIRSTRIKE_COUNT);
		_player.storeItems[ItemType.HealthKit].count = PlayerPrefs.GetInt(Constants.PLAYER_PREF_HELTH_KIT_COUNT);
	}
}
