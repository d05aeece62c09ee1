/*
 * Base boss behaviour: startEnemy activates the boss and sets up repeating lane changes and
 * attacks, and Update glides it toward the chosen target. Weapon hits drain currentLife and send
 * the remaining fraction to the boss life bar. A hit whose power reaches the remaining life calls
 * dieEnemy, which cancels all timers, pays coins while playing, queues the next boss and destroys
 * the object. Subclasses supply the attack by overriding startAutoFire.
 */
using UnityEngine;

public class EnemyBoss : MonoBehaviour {
	public float speed = 10f;
	public float timeChangePos = 4f;
	public float timeFire = 3f;
	public int life = 100;
	public int coinReward = 30;
	
	protected Vector3 targetPos;
	protected int currentLife;
	
	public virtual void dieEnemy(){
		CancelInvoke();
		resetLife();
		EnemyWeaponManager.instance.scheduleActivateNextBoss(1f);
		if(Config.isPlayingGame()){
			GameManager.instance.rewardCoin(coinReward);
		}
		//show effect
		EffectManager.instance.showManyBomp(transform.position);
		Destroy(gameObject);
	}
	
	public void startEnemy(){
		CancelInvoke();
		gameObject.SetActive(true);
		GameHelper.hideWeapon(gameObject, false);
		startAutoFly();
		resetLife();
		// The first target was already picked above, so these repeats start only after one full
		// interval.
		InvokeRepeating("startAutoFly", timeChangePos, timeChangePos);
		InvokeRepeating("startAutoFire", timeFire, timeFire);
		PowerManager.instance.setBossLife(1f);
	}
	
	public void removeEnemy(){
		dieEnemy();
	}
	
	public void resetLife(){
		currentLife = life;
	}
	
	void startAutoFly(){
		int lineIndex = (int)Random.Range(0f, 3f);
		// Target x lies within the 3 units left of the screen's right edge.
		float x = Random.Range(Config.vBottomRight.x-3f, Config.vBottomRight.x);
		float y = Config.heroLinesY[lineIndex];
		targetPos = new Vector3(x,y,transform.position.z);
	}
	
	protected virtual void startAutoFire(){
	}
	
	// Update is called once per frame
	void Update () {
		if(Config.isPlayingGame()){
			float step =  speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position, targetPos, step);
		}
	}
	
	void OnTriggerEnter2D(Collider2D other){
		string tagName = other.gameObject.tag;
		if(tagName.Length > 7){
			if(tagName.Substring(0,6)=="weapon"){
				int power = WeaponManager.instance.getPowerByTag(other.gameObject.tag);
				EffectManager.instance.showBomp(transform.position);
				SoundManager.instance.playWeaponBomp();
				// Example: currentLife 100 and power 30 leave 70 and set the bar to 0.7, while a
				// hit of power 100 or more kills.
				if(currentLife <= power){
					dieEnemy();
					PowerManager.instance.setBossLife(0);
				}else{
					if(tagName=="weapon_kamehameha"){
						WeaponManager.instance.fireKamehamehaEnd();
					}else{
						Destroy(other.gameObject);
					}
					currentLife -= power;
					GameHelper.pushEnemyBack(gameObject);
					PowerManager.instance.setBossLife((float)currentLife/life);
				}
			}
		}
	}
	
}
