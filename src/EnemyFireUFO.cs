/*
 * On each scheduled firing, plays the fire sound and launches enemy weapon one from the UFO's
 * current position.
 */
using UnityEngine;

public class EnemyFireUFO : EnemyFire {
	protected override void startAutoFire (){		
		SoundManager.instance.playWeaponFire();
		EnemyWeaponManager.instance.fireWeapon1(this.transform.position);
	}
}
