/*
 * Drives a respawning enemy that drifts toward a random point on one of the hero lines, picks a
 * new point every timeChangePos seconds and fires every timeFire seconds through the overridable
 * startAutoFire. Hero weapon hits subtract the weapon's power from currentLife. When a hit's power
 * reaches the remaining life, the object is deactivated, every scheduled call is cancelled, life
 * is reset and startEnemyAgain is scheduled ten seconds later; that restores the same repeating
 * schedules that Start sets up.
 */
using UnityEngine;

public class EnemyFire : MonoBehaviour {

	Vector3 targetPos;
	protected int 	currentLife;

	public float 	speed = 7f;
	public int 		life = 30;

	protected float timeChangePos = 3f;
	protected float timeFire = 4f;

	// Use this for initialization
	void Start () {
		GameHelper.hideWeapon(gameObject);
		startAutoFly();
		resetLife();
		// These schedules are invoked by method name, so renaming startAutoFly or startAutoFire
		// stops them without a compile error.
		InvokeRepeating("startAutoFly", timeChangePos, timeChangePos);
		InvokeRepeating("startAutoFire", timeFire, timeFire);
	}

	public virtual void dieEnemy(){
		gameObject.SetActive(false);
		// CancelInvoke runs before the respawn Invoke is added; in the reverse order it would also
		// cancel the respawn.
		this.CancelInvoke();
		resetLife();
		Invoke("startEnemyAgain", 10f);
	}

	public void startEnemyAgain(){
		gameObject.SetActive(true);
		GameHelper.hideWeapon(gameObject);
		startAutoFly();
		this.InvokeRepeating("startAutoFly", timeChangePos, timeChangePos);
		this.InvokeRepeating("startAutoFire", timeFire, timeFire);
	}

	public void removeEnemy(){
		this.dieEnemy();
	}

	public void resetLife(){
		this.currentLife = life;
	}

	void startAutoFly(){
		// Get position
		int lineIndex = (int)Random.Range(0f, 3f);
		// X is drawn from 3 up to the right screen edge, and the current z is kept so the depth
		// never changes.
		var toX		= Random.Range(3f, Config.vBottomRight.x);
		var toY 	= Config.heroLinesY[lineIndex];

		// update target Vector
		targetPos = new Vector3(toX, toY, this.transform.position.z);
	}

	protected virtual void startAutoFire (){
		
	}

	// Update is called once per frame
	void Update () {
		if(Config.isPlayingGame()){
			float step = speed * Time.deltaTime;
			this.transform.position = Vector3.MoveTowards(this.transform.position, targetPos, step);
		}
	}

	void OnTriggerEnter2D(Collider2D other) {
		var tag = other.gameObject.tag;
		
		// Va chạm với vũ khí của Hero
		if (tag.Length > 7){
			if (tag.Substring(0,6) == "weapon") {
				// Chỉ chịu vụ chạm trong màn hình game
				if(other.gameObject.transform.position.x <= Config.vBottomRight.x){
					int power = WeaponManager.instance.getPowerByTag(other.gameObject.tag);
					EffectManager.instance.showBomp(this.transform.position);
					SoundManager.instance.playWeaponBomp();
					
					// Example: with currentLife 30, power 10 leaves 20 and pushes the enemy back,
					// while power 30 kills it. A kamehameha beam is ended, not destroyed; other
					// projectiles are destroyed.
					if(currentLife <= power){
						this.dieEnemy();
					}else {
						if(tag == "weapon_kamehameha"){
							WeaponManager.instance.fireKamehamehaEnd();
						}else {
							Destroy(other.gameObject);
						}
					
						currentLife -= power;
						GameHelper.pushEnemyBack(this.gameObject);
					}
				}
			}
		}
	}	
}
