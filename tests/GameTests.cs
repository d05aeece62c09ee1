using System;
using System.IO;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the scenes that the start builds, through the game's own scripts.
public class GameTests {
	public GameTests(){
		PlayerPrefs.DeleteAll();
		Config.isPlaying = false;
		Config.numOfPlay = 0;
		Application.platform = RuntimePlatform.LinuxPlayer;
		UnityEngine.Random.InitState(7);
		Host.buildScene = Scenes.build;
	}

	// what the player sees and hears while a runs
	static string play(Action a){
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { a(); } finally { Console.SetOut(console); }
		return output.ToString();
	}

	static void load(string scene){
		Application.LoadLevel(scene);
		Host.step();
	}

	static void press(string name, string method){
		GameObject.Find(name).SendMessage(method);
		Host.step();
	}

	static GameObject find(string name){ return GameObject.Find(name); }

	static bool active(string name){ return find(name).activeSelf; }

	static string text(string name){ return find(name).GetComponent<Text>().text; }

	static float x(string name){ return find(name).transform.position.x; }

	static void place(string name, float x, int lane = 1){ find(name).transform.position = new Vector3(x, Config.heroLinesY[lane], 0f); }

	static float heroLife(){ return PowerManager.instance.heroLifeBar.transform.localScale.x; }

	static float bossLife(){ return PowerManager.instance.bossLifeBar.transform.localScale.x; }

	// Main with only the named enemies left in it
	static void loadMain(params string[] keep){
		load("Main");
		foreach(string name in new[] { "EnemyFly", "EnemyFlyIron", "EnemyFlyShip", "UFO", "Boss" + (Config.getCurrentStage() + 1) }){
			if(Array.IndexOf(keep, name) < 0) UnityEngine.Object.Destroy(find(name));
		}
		Host.step();
	}

	[Fact]
	public void kiBlastHitsTheBossAndLowersItsLifeBar(){
		loadMain("Boss1");
		find("Boss1").GetComponent<EnemyBoss>().speed = 0f;
		place("Boss1", 2f);
		WeaponManager.instance.fireKiBlast();
		Host.run(1f);
		Assert.Equal(0.9f, bossLife(), 3);
		Assert.Null(find("KiBlast(Clone)"));
	}

	[Fact]
	public void titlePlaysTheStageMusicAsksForAdsAndOpensEachMenu(){
		Config.setCurrentStage(4);
		TitleCanvasEventHandler.isInitedGA = false;
		string output = play(() => load("Title"));
		Assert.Contains("sound plays: Music2", output);
		Assert.Contains("log: ads asked to start", output);
		Assert.Contains("log: video ads asked to start", output);
		Assert.NotNull(find("GameAnalytics(Clone)"));
		load("Title");
		Assert.Null(find("GameAnalytics(Clone)"));
		foreach((string button, string scene) in new[] { ("ClickPlay", "Stage"), ("ClickFree", "FreeCoin"), ("ClickStore", "Market") }){
			load("Title");
			press("Canvas", button);
			Assert.Equal(scene, Application.loadedLevelName);
		}
	}

	static string toggle(string name){
		return play(() => {
			Toggle t = find(name).GetComponent<Toggle>();
			t.isOn = !t.isOn;
			Scenes.toggles[name]();
		});
	}

	[Fact]
	public void titleTogglesAreSavedAndRestoredAndSilenceTheGame(){
		load("Title");
		Assert.DoesNotContain("TouchSound", toggle("SoundToggle"));
		Assert.Equal("off", PlayerPrefs.GetString("sound_on"));
		Assert.Contains("sound paused: Music1", toggle("MusicToggle"));
		Assert.Equal("off", PlayerPrefs.GetString("music_on"));
		string output = play(() => load("Title"));
		Assert.DoesNotContain("sound plays", output);
		Assert.False(find("SoundToggle").GetComponent<Toggle>().isOn);
		Assert.False(find("MusicToggle").GetComponent<Toggle>().isOn);
		Assert.DoesNotContain("TouchSound", play(() => press("Canvas", "ClickFree")));
		load("Title");
		output = toggle("MusicToggle");
		Assert.Contains("sound plays: Music1", output);
		Assert.DoesNotContain("TouchSound", output);
		Assert.Contains("sound plays: TouchSound", toggle("SoundToggle"));
		Assert.Equal("on", PlayerPrefs.GetString("sound_on"));
	}

	[Fact]
	public void stageLadderScrollsToTheCurrentBossAndPlaysOrHelps(){
		Config.setCurrentStage(3);
		load("Stage");
		Assert.False(active("PlayButton"));
		string output = play(() => Host.run(2f));
		Assert.Contains("sound plays: MatchSound", output);
		Assert.True(active("PlayButton") && active("StoreButton"));
		Assert.Equal("1", text("BossBox1Number"));
		Assert.Equal("12", text("BossBox12Number"));
		StageBossBox[] boxes = find("Canvas").GetComponent<StageCanvasHandler>().bossBoxes;
		for(int i = 0; i < 3; i++) Assert.True(boxes[i].states[1].activeSelf && boxes[i].boss.activeSelf);
		Assert.True(boxes[3].states[2].activeSelf && !boxes[3].states[1].activeSelf);
		Assert.True(boxes[4].states[0].activeSelf && !boxes[4].boss.activeSelf);
		Assert.Equal(find("HeroBox").transform.position.y + 2f, boxes[3].transform.position.y, 3);
		press("Canvas", "ClickPlay");
		Assert.Equal("Help", Application.loadedLevelName);
		Config.numOfPlay = 2;
		foreach((string button, string scene) in new[] { ("ClickPlay", "Main"), ("ClickHome", "Title"), ("ClickStore", "Market") }){
			load("Stage");
			press("Canvas", button);
			Assert.Equal(scene, Application.loadedLevelName);
		}
	}

	[Fact]
	public void marketSelectsAndSavesAHeroAndShowsOneUpgradeBox(){
		Config.setCharacterIndex(1);
		PlayerPrefs.SetInt("super_saiyan_level_2", 3);
		load("Market");
		Assert.Equal("LEVEL: 3", text("HeroBox3Level"));
		Assert.Equal("SELECTED", text("HeroBox2Select"));
		Assert.False(find("HeroBox2SelectButton").GetComponent<Button>().interactable);
		Assert.Equal("SELECT !", text("HeroBox1Select"));
		Assert.Contains("sound plays: ShiftSound", play(() => press("HeroBox3", "ClickSelect")));
		Assert.Equal("SELECT !", text("HeroBox2Select"));
		Assert.True(find("HeroBox2SelectButton").GetComponent<Button>().interactable);
		load("Market");
		Assert.Equal("SELECTED", text("HeroBox3Select"));
		Assert.Equal("SELECT !", text("HeroBox2Select"));
		Assert.Contains("sound plays: ShiftSound", play(() => press("HeroBox1", "ClickUpgrade")));
		Assert.True(active("UpgradeBox1") && !active("UpgradeBox2") && !active("UpgradeBox3"));
	}

	[Fact]
	public void storePurchaseStartsAndIsBoughtOnlyWhenTheMarketPays(){
		load("Market");
		press("Store", "ClickBuyNoAds");
		Host.run(1f);
		Assert.Equal("B2", text("StoreText"));
		StoreInventory.marketPays();
		Assert.Equal("B1", text("StoreText"));
	}

	[Fact]
	public void storePurchaseBeforeTheStoreIsSetUpIsLogged(){
		SoomlaStore.Initialize(null);
		Application.LoadLevel("Market");
		string output = play(() => find("Store").SendMessage("ClickBuyNoAds"));
		Assert.Contains("log: SOOMLA/UNITY the store has no item muffins_400", output);
		Assert.Null(text("StoreText"));
	}

	[Fact]
	public void freeCoinsOfferGivesCoinsOnceAfterInstall(){
		load("FreeCoin");
		Assert.False(active("OfferBox"));
		press("OfferBox", "show");
		Assert.True(active("OfferBox"));
		string output = play(() => press("OfferBox", "ClickInstall"));
		Assert.Contains("URL opened: https://play.google.com/store/apps/details?id=com.peltalor.megachick", output);
		Host.run(0.4f);
		Assert.Equal(0, PlayerPrefs.GetInt("total_coin"));
		output = play(() => Host.run(0.2f));
		Assert.Equal(1000, PlayerPrefs.GetInt("total_coin"));
		Assert.Contains("InfoText shows: YOU GOT 1000 COINS!", output);
		Assert.Contains("sound plays: RefillSound", output);
		Assert.Equal(1000.ToString("### ### ###"), text("CoinText"));
		Assert.False(find("InstallButton").GetComponent<Button>().interactable);
		press("OfferBox", "ClickClose");
		Assert.False(active("OfferBox"));
		press("OfferBox", "show");
		Assert.False(active("OfferBox"));
		foreach((RuntimePlatform platform, string url) in new[] { (RuntimePlatform.Android, "market://details?id=com.peltalor.megachick"), (RuntimePlatform.IPhonePlayer, "") }){
			Application.platform = platform;
			Assert.Contains("URL opened: " + url + Environment.NewLine, play(() => press("OfferBox", "ClickInstall")));
		}
		PlayerPrefs.SetInt("is_install_megachick", 0);
		PlayerPrefs.SetString("sound_on", "off");
		load("FreeCoin");
		Assert.DoesNotContain("sound plays", play(() => press("OfferBox", "show")));
	}

	[Fact]
	public void kiBlastsAndKamehamehaFireAndEnd(){
		loadMain();
		WeaponManager.instance.fireKiBlast();
		Assert.Equal(-5.8f, x("KiBlast(Clone)"), 3);
		Host.run(1f);
		Assert.Null(find("KiBlast(Clone)"));
		Assert.Equal(7, play(() => {
			WeaponManager.instance.fireContinuousKamehameha();
			Host.run(0.55f);
		}).Split("WeaponFireSound").Length - 1);
		string output = play(() => WeaponManager.instance.fireKamehameha());
		Assert.Contains("sound plays: KamehamehaSound", output);
		Assert.True(WeaponManager.instance.isFiring() && active("KamehamehaStart") && !active("KamehamehaLine"));
		Host.run(1.25f);
		Assert.True(active("KamehamehaLine") && active("KamehamehaBomp"));
		Host.run(2f);
		Assert.False(WeaponManager.instance.isFiring() || active("KamehamehaStart") || active("KamehamehaLine") || active("KamehamehaBomp"));
	}

	[Fact]
	public void finalFlashAndRecallsFlyAndGo(){
		loadMain();
		string output = play(() => {
			WeaponManager.instance.fireFinalflash();
			WeaponManager.instance.fireDragonRecall();
			WeaponManager.instance.fireMonkeyRecall();
		});
		Assert.Contains("sound plays: DragonRecallSound", output);
		Assert.True(active("PowerUpEffect"));
		Assert.Equal(-8f, x("MonkeyRecall(Clone)"), 3);
		Host.run(2.4f);
		Assert.NotNull(find("FinalFlashBomp(Clone)"));
		Assert.NotNull(find("DragonRecall(Clone)"));
		Host.run(0.2f);
		Assert.Null(find("FinalFlashBomp(Clone)"));
		Host.run(1f);
		Assert.Null(find("DragonRecall(Clone)"));
		Assert.Null(find("MonkeyRecall(Clone)"));
	}

	[Fact]
	public void eachWeaponTagHasItsPower(){
		loadMain();
		foreach((string tag, int power) in new[] { ("weapon_kiblast", 10), ("weapon_conkameha", 5), ("weapon_kamehameha", 50), ("weapon_finalflash", 100), ("weapon_dragonrecall", 60), ("weapon_monkeyrecall", 40), ("enemy_weapon", 0) }){
			Assert.Equal(power, WeaponManager.instance.getPowerByTag(tag));
		}
	}

	[Fact]
	public void flyingEnemiesComeOnALaneAreHitKilledAndComeBack(){
		loadMain("EnemyFly", "EnemyFlyIron");
		Assert.InRange(x("EnemyFly"), 19f, 140f);
		Assert.Contains(find("EnemyFly").transform.position.y, Config.heroLinesY);
		float before = x("EnemyFly");
		Host.step();
		Assert.True(x("EnemyFly") < before);
		place("EnemyFly", -19.99f, 0);
		Host.run(0.1f);
		Assert.InRange(x("EnemyFly"), 19f, 140f);
		for(int shot = 1; shot <= 3; shot++){
			place("EnemyFlyIron", 0f);
			string output = play(() => {
				WeaponManager.instance.fireKiBlast();
				Host.run(0.5f);
			});
			Assert.Contains("sound plays: WeaponBompSound", output);
			Assert.Equal(shot < 3, x("EnemyFlyIron") < 0.5f);
			Assert.Equal(shot == 3, find("KiBlast(Clone)") != null);
		}
	}

	[Fact]
	public void kamehamehaStopsOnAnEnemyThatSurvivesAndEnemiesHurtTheHero(){
		loadMain("EnemyFly", "EnemyFlyIron");
		find("EnemyFlyIron").GetComponent<EnemyFly>().life = 100;
		find("EnemyFlyIron").GetComponent<EnemyFly>().resetLife();
		WeaponManager.instance.fireKamehameha();
		Host.run(1.25f);
		place("EnemyFlyIron", -3f);
		Host.step();
		Assert.False(WeaponManager.instance.isFiring() || active("KamehamehaLine"));
		place("EnemyFly", -5.5f);
		Host.step();
		Assert.Equal(0.9f, heroLife(), 3);
		Assert.True(Config.isPlayingGame());
		Host.step();
		Assert.True(x("EnemyFly") > 10f);
	}

	[Fact]
	public void ufoFliesInFiresCountsOnlyHitsOnScreenAndComesBack(){
		loadMain("UFO");
		Host.run(2f);
		Assert.InRange(x("UFO"), 3f, 8.9f);
		Assert.Contains("sound plays: WeaponFireSound", play(() => Host.run(2f)));
		Assert.NotNull(find("EnemyWeapon1(Clone)"));
		find("UFO").GetComponent<EnemyFire>().speed = 0f;
		place("UFO", 12f);
		WeaponManager.instance.fireKiBlast();
		place("KiBlast(Clone)", 12f);
		Assert.DoesNotContain("WeaponBompSound", play(() => Host.step()));
		place("UFO", 2f);
		for(int shot = 0; shot < 3; shot++){
			WeaponManager.instance.fireKiBlast();
			Host.run(0.6f);
		}
		Assert.False(active("UFO"));
		Host.run(9f);
		Assert.False(active("UFO"));
		Host.run(1.1f);
		Assert.True(active("UFO"));
	}

	[Fact]
	public void killedBossRewardsCoinsAndTheNextStageBossStarts(){
		loadMain("Boss1");
		Assert.False(active("Boss2"));
		Assert.Equal(1f, bossLife());
		find("Boss1").GetComponent<EnemyBoss>().speed = 0f;
		place("Boss1", 0f);
		Assert.Contains("sound plays: WeaponFireSound", play(() => Host.run(3.1f)));
		WeaponManager.instance.fireFinalflash();
		Host.run(1f);
		Assert.Null(find("Boss1"));
		Assert.Equal(30, PlayerPrefs.GetInt("total_coin"));
		Assert.NotNull(find("Bomp(Clone)"));
		Assert.Equal(0, Config.getCurrentStage());
		Host.run(1f);
		Assert.Equal(1, Config.getCurrentStage());
		Assert.True(active("Boss2"));
		Assert.Equal(1f, bossLife());
	}

	[Fact]
	public void laterBossesAimAtTheHeroAndSendBlackDragonRecalls(){
		Config.setCurrentStage(4);
		loadMain("Boss5");
		Host.run(2.9f);
		int lane = find("Boss5").transform.position.y == Config.heroLinesY[0] ? 2 : 0;
		place("Hero", -6f, lane);
		string output = play(() => Host.run(0.7f));
		Assert.Equal(Config.heroLinesY[lane], find("Boss5").transform.position.y, 3);
		Assert.Contains("sound plays: WeaponFireSound", output);
		Host.run(0.3f);
		Assert.NotNull(find("EnemyWeapon3(Clone)"));
		Assert.Contains("sound plays: DragonRecallSound", play(() => Host.run(1.2f)));
		Assert.Equal(180f, find("BlackDragonRecall(Clone)").transform.rotation.eulerAngles.y);
	}

	[Fact]
	public void lastBossDiesWithoutANextOne(){
		Config.setCurrentStage(11);
		loadMain("Boss12");
		find("Boss12").SendMessage("removeEnemy");
		Host.run(2f);
		Assert.Equal(11, Config.getCurrentStage());
	}

	[Fact]
	public void enemyWeaponsFlyLeftAndHurtTheHero(){
		loadMain();
		EnemyWeaponManager.instance.fireWeapon2(new Vector3(8f, Config.heroLinesY[0], 0f));
		EnemyWeaponManager.instance.fireWeapon1(new Vector3(0f, Config.heroLinesY[1], 0f));
		Host.run(1f);
		Assert.Equal(0.9f, heroLife(), 3);
		Assert.Null(find("EnemyWeapon1(Clone)"));
		Assert.NotNull(find("EnemyWeapon2(Clone)"));
		Host.run(1f);
		Assert.Null(find("EnemyWeapon2(Clone)"));
		GameObject black = ((EnemyBoss5)EnemyWeaponManager.instance.bosses[4]).blackDragonRecall;
		UnityEngine.Object.Instantiate(black, new Vector3(0f, Config.heroLinesY[1], 0f), Quaternion.identity);
		Host.run(1f);
		Assert.Equal(0.6f, heroLife(), 3);
		Assert.Null(find("BlackDragonRecall(Clone)"));
	}

	[Fact]
	public void heroKilledIsPushedBackAndTheGameStops(){
		loadMain("EnemyFlyIron", "EnemyFlyShip");
		find("EnemyFlyIron").GetComponent<EnemyFly>().power = 100;
		place("EnemyFlyIron", -5.5f);
		Host.step();
		Assert.Equal(0f, heroLife());
		Assert.False(Config.isPlayingGame());
		Assert.Equal(-7f, x("Hero"), 3);
		float ship = x("EnemyFlyShip");
		WeaponManager.instance.fireKiBlast();
		Host.run(1f);
		Assert.Equal(ship, x("EnemyFlyShip"));
		Assert.NotNull(find("KiBlast(Clone)"));
	}
}
