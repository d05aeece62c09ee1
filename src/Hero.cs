/*
 * A singleton hero that shows its power-up effect for one second.
 */
using UnityEngine;

public class Hero : MonoBehaviour {
	public static Hero instance = null;
	public GameObject powerUpEffect;

	void Awake(){
		if(instance == null){
			instance = this;
		}else if(instance != this){
			Destroy(gameObject);
		}
	}

	public void showPowerUpEffect(){
		powerUpEffect.SetActive(true);
		// A second call within the second queues another hide, but the first queued hide still
		// ends the effect early.
		Invoke("hidePowerUpEffect", 1f);
	}

	void hidePowerUpEffect(){
		powerUpEffect.SetActive(false);
	}
}
