using UnityEngine;

public class FinalFlashBomp : Weapon {
	// Update is called once per frame
	void Update () {
		if(Config.isPlayingGame()){
			// moveSpeed comes from Weapon. It is scaled by platformRate each frame but not by
			// Time.deltaTime.
			this.transform.position += moveSpeed * Config.platformRate;
		}
	}
}
