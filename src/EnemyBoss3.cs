/*
 * Each attack fires one weapon-3 shot at once, then four weapon-2 shots delayed randomly between
 * 0.1 and 0.5 s. Each shot's height is picked within one unit of the boss's height at the moment
 * it fires.
 */
using UnityEngine;

public class EnemyBoss3 : EnemyBoss {
	protected override void startAutoFire(){
		SoundManager.instance.playWeaponFire();
		float y = Random.Range(transform.position.y-1f, transform.position.y+1f);
		EnemyWeaponManager.instance.fireWeapon3(new Vector3(transform.position.x,y,transform.position.z));
		for(int i=0; i<4; i++){
			Invoke("fire", Random.Range(0.1f, 0.5f));
		}
	}	
	
	void fire(){
		float y = Random.Range(transform.position.y-1f, transform.position.y+1f);
		EnemyWeaponManager.instance.fireWeapon2(new Vector3(transform.position.x,y,transform.position.z));
	}
}
