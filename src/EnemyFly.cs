/*
 * Moves an enemy leftwards by a fixed step each frame while the game is playing, and re-spawns it
 * at a random distance and line once it passes x = -20. Weapon hits reduce life much as in
 * EnemyFire, but a kill hides the enemy and refills its life. Touching the hero costs the hero
 * this enemy's power through PowerManager and hides the enemy.
 */
using UnityEngine;

public class EnemyFly : MonoBehaviour {
	protected float 	startPositionX;
	protected Vector3 	moveSpeed;
	protected int 		currentLife;
	protected int 		line = 1;
	protected float 	distance = 20f;
	public 	  int 		life = 10;
	public 	  int 		power = 10;

	// Use this for initialization
	void Start () {
		this.randomPosition();
		this.resetLife();
	}
	
	// Update is called once per frame
	void Update () {
		if(Config.isPlayingGame()){
			if(this.transform.position.x > -20f){
				// The step is applied once per frame and is not scaled by Time.deltaTime.
				this.transform.position -= moveSpeed;
			} else {
				this.randomPosition();
			}
		}
	}

	public void resetLife(){
		this.currentLife = life;
	}

	public virtual void randomPosition (){
		// Get speed
		var speed = Random.Range(Config.enemyMinSpeed + Config.enemySpeedExtra/2f, Config.enemyMaxSpeed + Config.enemySpeedExtra);
		moveSpeed = new Vector3(speed * Config.platformRate, 0 , 0);

		// Get position
		int distanceX = (int)Random.Range(1f, 8f);
		startPositionX = distanceX * distance;

		// Get line
		line = (int)Random.Range(0f, 3f);
		this.transform.position = new Vector3(startPositionX, Config.heroLinesY[line], this.transform.position.z);
	}

	void OnTriggerEnter2D(Collider2D other) {
		var tag = other.gameObject.tag;
		
		// Va chạm với vũ khí của Hero
		if (tag.Length > 7 && tag.Substring(0,6) == "weapon"){
			int power = WeaponManager.instance.getPowerByTag(other.gameObject.tag);
			EffectManager.instance.showBomp(this.transform.position);
			SoundManager.instance.playWeaponBomp();
			
			if(currentLife <= power){
				// Life is refilled at once, so the enemy's next appearance starts at full life.
				GameHelper.hideEnemy(this.gameObject, false);
				this.resetLife();
			}else {
				if(tag == "weapon_kamehameha"){
					WeaponManager.instance.fireKamehamehaEnd();
				} else {
					Destroy(other.gameObject);
				}

				currentLife -= power;
				GameHelper.pushEnemyBack(this.gameObject);
			}
		} else if(tag == "hero"){
			EffectManager.instance.showBomp(this.transform.position);
			SoundManager.instance.playWeaponBomp();
			var isDead = PowerManager.instance.decreaseLife(this.power);
			// The hero is pushed back only when decreaseLife returns true; the enemy is hidden
			// either way.
			if (isDead){
				GameHelper.pushHeroBack(other.gameObject);	
			}
			GameHelper.hideEnemy(gameObject, false);
		}
	}	
}
