/*
 * Tracks the hero's life and shows it, and the boss's life, as the x scale of two bars.
 */
using UnityEngine;

public class PowerManager : MonoBehaviour {
	public static PowerManager instance = null;
	public int life = 100;
	public GameObject heroLifeBar;
	public GameObject bossLifeBar;

	private int currentLife;

	void Awake(){
		if(instance == null){
			instance = this;
		}else if(instance != this){
			Destroy(gameObject);
		}
		// Life is copied at Awake, so changing life after that has no effect on the current game.
		currentLife = life;
	}

	public void setBossLife(float rate){
		// rate is the fraction of width shown, so 0.5 draws a half bar.
		bossLifeBar.transform.localScale = new Vector3(rate, 1f, 1f);
	}

	// answers whether the hero is dead, which ends the game
	public bool decreaseLife(int power){
		// Life is clamped at zero: with life 100, a hit of 30 leaves 70 and sets the bar to 0.70,
		// and a hit of 200 leaves 0.
		currentLife = currentLife > power ? currentLife - power : 0;
		heroLifeBar.transform.localScale = new Vector3((float)currentLife/life, 1f, 1f);
		if(currentLife == 0){
			Config.isPlaying = false;
			return true;
		}
		return false;
	}
}
