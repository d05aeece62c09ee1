using UnityEngine;

public class WeaponDragonRecallEnemy : EnemyWeapon {
	void Awake(){
		Quaternion rot = transform.rotation;
		// Turns the object to face left.
		rot.eulerAngles = new Vector3(0f, 180f, 0f);
		transform.rotation = rot;
	}

	// Update is called once per frame
	void Update () {
		if(Config.isPlayingGame()){
			// Subtracting moves it right to left for positive moveSpeed.x. Removed 15 units past
			// the left edge.
			transform.position -= moveSpeed * Config.platformRate;
			//destroy when out of screen
			if(transform.position.x < Config.vBottomLeft.x-15f){
				destroyMe();
			}
		}
	}

	void destroyMe(){
		Destroy(this.gameObject);
	}
}
