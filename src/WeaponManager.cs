/*
 * Scene singleton that spawns the hero's projectiles, runs the kamehameha beam as a timed sequence
 * of three reused scene objects, and maps collider tags to damage. Start caches the hero from
 * GameManager, and methods testing that cached reference do nothing until it is set.
 * isWeaponFiring is true only while a beam sequence runs.
 */
using UnityEngine;

public class WeaponManager : MonoBehaviour {
	public static WeaponManager instance = null;
	private GameObject hero;
	private int weaponConKamehaNum = 7;
	
	public GameObject weaponKiBlast;
	public int weaponKiBlastPower;
	
	public GameObject weaponConKameha;
	public int weaponConKamehaPower;
	
	public GameObject weaponKamehamehaStart;
	public GameObject weaponKamehamehaBomp;
	public GameObject weaponKamehamehaLine;
	public int weaponKamehamehaPower;
	
	public GameObject weaponDragonRecall;
	public int weaponDragonRecallPower;

	public GameObject weaponMonkeyRecall;
	public int weaponMonkeyRecallPower;

	public GameObject weaponFinalFlashBomp;
	public int weaponFinalFlashPower;

	private bool isWeaponFiring;
	
	void Awake(){
		// A second copy destroys its own GameObject, which leaves instance pointing at the first.
		if(instance == null){
			instance = this;
		}else if(instance != this){
			Destroy(gameObject);
		}
	}

	// Use this for initialization
	void Start () {
		weaponKamehamehaStart.SetActive(false);
		weaponKamehamehaBomp.SetActive(false);
		weaponKamehamehaLine.SetActive(false);
		hero = GameManager.instance.getHeroGameObject();
	}
	
	public bool isFiring(){
		return isWeaponFiring;
	}
	
	public int getKiBlastPower(){
		return weaponKiBlastPower;
	}

	/// <summary>
	/// These getters report scaled values, while getPowerByTag returns the raw fields. For example,
	/// a weaponConKamehaPower of 10 reports 40 here but deals 10 per boss hit.
	/// </summary>
	public int getConKamehamehaPower(){
		return weaponConKamehaPower*4;
	}
	
	public int getKamehamehaPower(){
		return weaponKamehamehaPower;
	}

	public int getFinalflashPower(){
		return weaponFinalFlashPower;
	}
	
	public int getDragonRecallPower(){
		return weaponDragonRecallPower + 50;
	}

	public int getMonkeyRecallPower(){
		return weaponMonkeyRecallPower + 50;
	}

	public void fireKamehameha(){

		if(hero != null){
			// Ending first cancels any pending start or end from an earlier beam and hides its
			// parts, so a repeat call restarts the timeline from zero.
			fireKamehamehaEnd();

			isWeaponFiring = true;
			weaponKamehamehaLine.transform.localScale = new Vector3(1, weaponKamehamehaLine.transform.localScale.y, 1);
			
			//fire kamehameha weapon
			Vector3 heroPos = hero.transform.position;
			// The firing x is stored in Config so the delayed line and blast stay anchored there,
			// while their y follows the hero's height at that moment.
			Config.heroStartX = heroPos.x;
			GameHelper.showObject(weaponKamehamehaStart, new Vector3(Config.heroStartX+1.2f, heroPos.y, -3f));
			weaponKamehamehaStart.GetComponent<Animation>().Play();
			SoundManager.instance.playKamehameha();
			
			// Timeline from this call: the charge shows at 0 s, the line and blast at 1.2 s, and
			// everything is hidden at 3.2 s.
			Invoke("fireKamehamehaStart", 1.2f);
			Invoke("fireKamehamehaEnd", 3.2f);
		}
	}

	void fireKamehamehaStart(){
		if(hero != null){
			Vector3 heroPos = hero.transform.position;
			GameHelper.showObject(weaponKamehamehaLine, new Vector3(Config.heroStartX+1.2f, heroPos.y, -1f));
			GameHelper.showObject(weaponKamehamehaBomp, new Vector3(Config.heroStartX+2.2f, heroPos.y, -2f));
		}
	}
	
	public void fireKamehamehaEnd(){
		// Cancelling both timers lets an early call, such as a boss being hit, end the beam
		// without the line reappearing later.
		CancelInvoke("fireKamehamehaStart");
		CancelInvoke("fireKamehamehaEnd");
		isWeaponFiring = false;
		weaponKamehamehaStart.SetActive(false);
		weaponKamehamehaBomp.SetActive(false);
		weaponKamehamehaLine.SetActive(false);
	}

	public void fireFinalflash(){
		if(hero != null){
			Vector3 heroPos = hero.transform.position;
			Hero.instance.showPowerUpEffect();
			SoundManager.instance.playDragonRecall();

			GameObject go = Instantiate(weaponFinalFlashBomp, heroPos, Quaternion.identity) as GameObject;
			Destroy(go, 2.5f);
		}
	}

	public void fireDragonRecall(){
		if(Hero.instance != null){
			Instantiate(weaponDragonRecall, Hero.instance.transform.position, Quaternion.identity);
		}
	}

	public void fireMonkeyRecall(){
		if(Hero.instance != null){
			Vector3 heroPos = Hero.instance.transform.position;
			Vector3 monPos = new Vector3(heroPos.x-2f, heroPos.y, heroPos.z);
			Instantiate(weaponMonkeyRecall, monPos, Quaternion.identity);
		}
	}

	public void fireKiBlast(){
		if(hero != null){
			Vector3 p = new Vector3(hero.transform.position.x + 0.2f, hero.transform.position.y, -1);
			Instantiate(weaponKiBlast, p, Quaternion.identity);
		}
	}
	
	public int getPowerByTag(string weaponTag){
		// Unmatched tags return 0, so such a hit kills a boss only if its life is already 0 or
		// less.
		int power = 0;
		switch(weaponTag){
		case "weapon_kiblast":
			power = weaponKiBlastPower;
			break;
		case "weapon_conkameha":
			power = weaponConKamehaPower;
			break;
		case "weapon_kamehameha":
			power = weaponKamehamehaPower;
			break;
		case "weapon_finalflash":
			power = weaponFinalFlashPower;
			break;
		case "weapon_dragonrecall":
			power = weaponDragonRecallPower;
			break;
		case "weapon_monkeyrecall":
			power = weaponMonkeyRecallPower;
			break;
		}
		
		return power;
	}

	public void fireContinuousKamehameha(){
		// Seven shots are queued with random delays of up to 0.5 s. Each spawns up to one unit
		// ahead of the hero and within one unit above or below.
		for(int i=0; i<weaponConKamehaNum; i++){
			float r = Random.Range(0f, 0.5f);
			Invoke("fireConKamehamehaStart", r);
		}
	}

	public void fireConKamehamehaStart(){
		if(hero != null){
			//fire kamehameha weapon
			float x = Random.Range(hero.transform.position.x, hero.transform.position.x + 1f);
			float y = Random.Range(hero.transform.position.y-1f, hero.transform.position.y+1f);
			Vector3 weaponPos = new Vector3(x,y,-2f);
			Instantiate(weaponConKameha, weaponPos, Quaternion.identity);
			SoundManager.instance.playWeaponFire();
		}
	}

	private int _getNextIndex(int currentIndex, int total){
		int newIndex = 0;
		// Wraps to 0 after the last index: with total 3, an index of 1 gives 2 and an index of 2
		// gives 0.
		if(currentIndex < total-1){
			newIndex = currentIndex+1;
		}else{
			newIndex = 0;
		}
		return newIndex;
	}

}
