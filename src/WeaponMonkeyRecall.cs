using UnityEngine;

public class WeaponMonkeyRecall : Weapon {
	// Update is called once per frame
	void Update () {
		if(Config.isPlayingGame()){
			transform.position += moveSpeed * Config.platformRate;
			//destroy when out of screen
			if(transform.position.x > Config.vBottomRight.x+5f){
				destroyMe();
			}
		}
	}
	
	void destroyMe(){
		Destroy(this.gameObject);
	}
}
