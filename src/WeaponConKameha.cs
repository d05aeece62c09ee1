using UnityEngine;

public class WeaponConKameha : Weapon {
	// Update is called once per frame
	void Update () {
		if(Config.isPlayingGame()){
			// Moves per frame, not per second. Removed once 1 unit past the right edge.
			transform.position += moveSpeed * Config.platformRate;
			//destroy when out of screen
			if(transform.position.x > Config.vBottomRight.x+1f){
				destroyMe();
			}
		}

	}

	void destroyMe(){
		Destroy(this.gameObject);
	}
}
