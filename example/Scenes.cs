// The host's part of the editor: builds each scene in code, as the scene files would, from the game's own
// classes. Art is a blank GameObject; prefabs stay out of the scene.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	// what each toggle of the current scene calls when it flips
	public static Dictionary<string, Action> toggles = new Dictionary<string, Action>();

	/// <summary>
	/// Clears the old scene's toggles first, so a toggle command can't call a handler left over
	/// from the previous scene.
	/// </summary>
	public static void build(string name){
		toggles.Clear();
		switch(name){
		case "Title": title(); break;
		case "Stage": stage(); break;
		case "Market": market(); break;
		case "FreeCoin": freeCoin(); break;
		case "Main": main(); break;
		// Help and unknown names build nothing; they only print a line.
		case "Help": Console.WriteLine("the Help scene has no script in this project: load Main to play"); break;
		default: Console.WriteLine("no scene named " + name); break;
		}
	}

	/// <summary>
	/// Every scene object is made here, at z 0, with active state applied last; the other helpers
	/// nest calls to this one.
	/// </summary>
	static GameObject ob(string name, float x = 0f, float y = 0f, GameObject parent = null, bool active = true){
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0f);
		if(parent != null) g.transform.parent = parent.transform;
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// Returns the new component rather than its object; callers use .gameObject when they need the
	/// object.
	/// </summary>
	static T add<T>(string name, GameObject parent = null) where T : Component {
		return ob(name, 0f, 0f, parent).AddComponent<T>();
	}

	/// <summary>
	/// Passes g to Host.prefab and returns the same object, so the call can wrap ob inside other
	/// helpers.
	/// </summary>
	static GameObject prefab(GameObject g){
		Host.prefab(g);
		return g;
	}

	/// <summary>
	/// The tag is what trigger handlers test: EnemyWeapon reacts only to objects tagged hero.
	/// </summary>
	static GameObject collide(GameObject g, string tag, float radius){
		g.tag = tag;
		g.AddComponent<CircleCollider2D>().radius = radius;
		return g;
	}

	/// <summary>
	/// Every weapon gets a 0.4 collider and speed on x alone; how the speed is applied depends on
	/// the weapon class.
	/// </summary>
	static T weapon<T>(string name, string tag, float speed) where T : Weapon {
		T w = collide(prefab(ob(name)), tag, 0.4f).AddComponent<T>();
		w.moveSpeed = new Vector3(speed, 0f, 0f);
		return w;
	}

	/// <summary>
	/// Program's toggle command flips a toggle's isOn and then calls the handler stored for it
	/// here.
	/// </summary>
	static void title(){
		TitleCanvasEventHandler c = add<TitleCanvasEventHandler>("Canvas");
		c.GAPrefab = prefab(ob("GameAnalytics"));
		c.touchSound = add<AudioSource>("TouchSound");
		c.backgrounds = new AudioSource[] { add<AudioSource>("Music1"), add<AudioSource>("Music2"), add<AudioSource>("Music3") };
		c.toggleSoundOb = add<Toggle>("SoundToggle").gameObject;
		c.toggleMusicOb = add<Toggle>("MusicToggle").gameObject;
		toggles["SoundToggle"] = c.ClickToggleSound;
		toggles["MusicToggle"] = c.ClickToggleMusic;
	}

	/// <summary>
	/// Builds twelve boss boxes, stacked 2.5 apart upward, so Box12 sits at y 27.5. Each box starts
	/// with only its Hidden state active.
	/// </summary>
	static void stage(){
		StageCanvasHandler c = add<StageCanvasHandler>("Canvas");
		c.playBtn = add<Button>("PlayButton");
		c.storeBtn = add<Button>("StoreButton");
		c.heroBox = ob("HeroBox", 0f, -3f);
		c.bossPanel = ob("BossPanel");
		c.touchSound = add<AudioSource>("TouchSound");
		c.matchSound = add<AudioSource>("MatchSound");
		c.bossBoxes = new StageBossBox[12];
		for(int i = 0; i < 12; i++){
			StageBossBox b = ob("BossBox" + (i + 1), 0f, 2.5f * i, c.bossPanel).AddComponent<StageBossBox>();
			b.bossIndex = i;
			b.indexTxt = add<Text>(b.gameObject.name + "Number", b.gameObject);
			b.states = new GameObject[] { ob("Hidden", 0f, 0f, b.gameObject), ob("Disabled", 0f, 0f, b.gameObject, false), ob("Active", 0f, 0f, b.gameObject, false) };
			b.boss = ob("Boss", 0f, 0f, b.gameObject, false);
			c.bossBoxes[i] = b;
		}
	}

	/// <summary>
	/// Builds three hero boxes for characters 0 to 2, and three upgrade boxes at the root, all of
	/// them inactive.
	/// </summary>
	static void market(){
		MarketEventHandler m = add<MarketEventHandler>("Canvas");
		m.shiftSound = add<AudioSource>("ShiftSound");
		m.heroBoxes = new HeroSelectBox[3];
		m.upgradeBoxes = new GameObject[3];
		for(int i = 0; i < 3; i++){
			HeroSelectBox h = add<HeroSelectBox>("HeroBox" + (i + 1));
			h.characterIndex = i;
			h.levelTxt = add<Text>(h.gameObject.name + "Level", h.gameObject);
			h.selectTxt = add<Text>(h.gameObject.name + "Select", h.gameObject);
			h.selectButton = add<Button>(h.gameObject.name + "SelectButton", h.gameObject);
			h.bg = ob("Background", 0f, 0f, h.gameObject);
			h.bgSelected = ob("BackgroundSelected", 0f, 0f, h.gameObject, false);
			m.heroBoxes[i] = h;
			m.upgradeBoxes[i] = ob("UpgradeBox" + (i + 1), 0f, 0f, null, false);
		}
		// Adds a Store object whose text field is a separate root Text object.
		add<StoreEventHandler>("Store").txt = add<Text>("StoreText");
	}

	/// <summary>
	/// The offer box starts inactive. Its buttons and info text are its children, while the coin
	/// text and sounds stay at the root.
	/// </summary>
	static void freeCoin(){
		SpecialOfferBox s = ob("OfferBox", 0f, 0f, null, false).AddComponent<SpecialOfferBox>();
		s.coinTxt = add<Text>("CoinText");
		s.touchSound = add<AudioSource>("TouchSound");
		s.refillSound = add<AudioSource>("RefillSound");
		s.installBtn = add<Button>("InstallButton", s.gameObject);
		s.closeBtn = add<Button>("CloseButton", s.gameObject);
		s.infoTxt = add<Text>("InfoText", s.gameObject);
	}

	static void main(){
		// The hero starts at x -6 on the middle lane, y 0, and its power-up effect is its child.
		GameObject hero = collide(ob("Hero", -6f, Config.heroLinesY[1]), "hero", 0.6f);
		hero.AddComponent<Hero>().powerUpEffect = ob("PowerUpEffect", -6f, Config.heroLinesY[1], hero, false);
		add<GameManager>("GameManager").hero = hero;

		WeaponManager w = add<WeaponManager>("WeaponManager");
		w.weaponKiBlast = weapon<WeaponKiBlast>("KiBlast", "weapon_kiblast", 0.3f).gameObject;
		w.weaponKiBlastPower = 10;
		w.weaponConKameha = weapon<WeaponConKameha>("ConKameha", "weapon_conkameha", 0.3f).gameObject;
		w.weaponConKamehaPower = 5;
		w.weaponKamehamehaStart = add<Animation>("KamehamehaStart").gameObject;
		// The Kamehameha line is a scene object, not a prefab, with the widest collider, of 1.5.
		w.weaponKamehamehaLine = collide(ob("KamehamehaLine"), "weapon_kamehameha", 1.5f);
		w.weaponKamehamehaBomp = ob("KamehamehaBomp");
		w.weaponKamehamehaPower = 50;
		w.weaponDragonRecall = weapon<WeaponDragonRecall>("DragonRecall", "weapon_dragonrecall", 0.2f).gameObject;
		w.weaponDragonRecallPower = 60;
		w.weaponMonkeyRecall = weapon<WeaponMonkeyRecall>("MonkeyRecall", "weapon_monkeyrecall", 0.2f).gameObject;
		w.weaponMonkeyRecallPower = 40;
		w.weaponFinalFlashBomp = weapon<FinalFlashBomp>("FinalFlashBomp", "weapon_finalflash", 0.1f).gameObject;
		w.weaponFinalFlashPower = 100;

		EnemyWeaponManager e = add<EnemyWeaponManager>("EnemyWeaponManager");
		e.enemyWeapon1 = weapon<EnemyWeapon>("EnemyWeapon1", "enemy_weapon", 0.15f).gameObject;
		e.enemyWeapon2 = weapon<EnemyWeapon>("EnemyWeapon2", "enemy_weapon", 0.2f).gameObject;
		e.enemyWeapon3 = weapon<EnemyWeapon>("EnemyWeapon3", "enemy_weapon", 0.25f).gameObject;
		// One shared black Dragon Recall shot with power 30, given from Boss5 onward.
		WeaponDragonRecallEnemy black = weapon<WeaponDragonRecallEnemy>("BlackDragonRecall", "enemy_weapon", 0.15f);
		black.power = 30;
		e.bosses = new EnemyBoss[12];
		for(int i = 0; i < 12; i++){
			// Bosses start inactive at x 12, and boss i takes lane i % 3: for example, Boss5 (i =
			// 4) takes lane 1, at y 0.
			GameObject g = collide(ob("Boss" + (i + 1), 12f, Config.heroLinesY[i % 3], null, false), "enemy", 1f);
			// The class is looked up by name in the Game assembly, so EnemyBoss1 to EnemyBoss12
			// must exist there for this cast to work.
			EnemyBoss b = (EnemyBoss)g.AddComponent(Type.GetType("EnemyBoss" + (i + 1) + ", Game"));
			// Life grows 50 and reward 10 per stage: Boss1 has 100 life and gives 30 coins, and
			// Boss12 has 650 life and gives 140.
			b.life = 100 + 50 * i;
			b.coinReward = 30 + 10 * i;
			// GetField finds only public fields, so each boss from index 4 must declare a public
			// blackDragonRecall, or SetValue is called on null.
			if(i >= 4) b.GetType().GetField("blackDragonRecall").SetValue(b, black.gameObject);
			e.bosses[i] = b;
		}

		add<EffectManager>("EffectManager").bomp = prefab(ob("Bomp"));
		SoundManager s = add<SoundManager>("SoundManager");
		s.weaponBomp = add<AudioSource>("WeaponBompSound");
		s.weaponFire = add<AudioSource>("WeaponFireSound");
		s.dragonRecall = add<AudioSource>("DragonRecallSound");
		s.kamehameha = add<AudioSource>("KamehamehaSound");
		// Program.status reads the x scale of both bars as the life shown.
		PowerManager p = add<PowerManager>("PowerManager");
		p.heroLifeBar = ob("HeroLifeBar");
		p.bossLifeBar = ob("BossLifeBar");

		collide(ob("EnemyFly"), "enemy", 0.6f).AddComponent<EnemyFly>();
		EnemyFly iron = collide(ob("EnemyFlyIron"), "enemy", 0.6f).AddComponent<EnemyFlyIron>();
		iron.life = 30;
		iron.power = 20;
		EnemyFly ship = collide(ob("EnemyFlyShip"), "enemy", 0.6f).AddComponent<EnemyFlyShip>();
		ship.life = 20;
		ship.power = 15;
		collide(ob("UFO"), "enemy", 0.8f).AddComponent<EnemyFireUFO>();
	}
}
