/*
 * An enemy shot that moves left each frame while a game is playing, is destroyed once past the
 * left screen edge, and costs the hero life when it touches an object tagged hero.
 */
using UnityEngine;

public class EnemyWeapon : Weapon {
	public int power = 10;

	// Update is called once per frame
	void Update () {
		if(Config.isPlayingGame()){
			// Because moveSpeed is subtracted, a positive x speed moves the shot left: 0.15 per
			// frame at platformRate 1.
			transform.position -= moveSpeed * Config.platformRate;
			//destroy when out of screen
			if(transform.position.x < Config.vBottomLeft.x-1f){
				Destroy(this.gameObject);
			}
		}
	}

	void OnTriggerEnter2D(Collider2D other) {
		if(other.gameObject.tag == "hero"){
			EffectManager.instance.showBomp(this.transform.position);
			SoundManager.instance.playWeaponBomp();
			// The hero is pushed back only when decreaseLife returns true, which it does when life
			// has just reached zero.
			if(PowerManager.instance.decreaseLife(this.power)){
				GameHelper.pushHeroBack(other.gameObject);
			}
			Destroy(this.gameObject);
		}
	}
}
