/*
 * Boss that aims before attacking: startAutoFire moves its target to the hero's height, and 0.3 s
 * later it fires four weapon-3 shots within 0.5 s. It also spawns blackDragonRecall at its
 * position every 5 s.
 */
using UnityEngine;

public class EnemyBoss5 : EnemyBoss {
	public GameObject blackDragonRecall;
	
	// Use this for initialization
	void Start () {
		InvokeRepeating("fireDragonGhostRecall", 5f, 5f);
	}
	
	protected override void startAutoFire(){
		if(Hero.instance){
			SoundManager.instance.playWeaponFire();
			Vector3 heroPos = Hero.instance.transform.position;
			// Only y changes, so the boss slides vertically toward the hero until the next
			// startAutoFly picks a new target.
			targetPos = new Vector3(transform.position.x, heroPos.y, transform.position.z);
			Invoke("startFiringIntel", 0.3f);
		}
	}
	
	void startFiringIntel(){
		SoundManager.instance.playWeaponFire();
		for(int i=0; i<4; i++){
			Invoke("fire", Random.Range(0f, 0.5f));
		}
	}
	
	void fire(){
		float y = Random.Range(transform.position.y-1f, transform.position.y+1f);
		EnemyWeaponManager.instance.fireWeapon3(new Vector3(transform.position.x,y,transform.position.z));
	}
	
	void fireDragonGhostRecall(){
		SoundManager.instance.playDragonRecall();
		Instantiate(blackDragonRecall, transform.position, Quaternion.identity);
	}
}
