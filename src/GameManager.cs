/*
 * A scene-wide singleton that counts each play, marks the game as playing on Start, and adds coin
 * rewards to the saved total.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	public static GameManager instance = null;
	public GameObject hero;

	void Awake(){
		if(instance == null){
			instance = this;
		}else if(instance != this){
			Destroy(gameObject);
		}
	}

	// Use this for initialization
	void Start () {
		Config.numOfPlay++;
		Config.isPlaying = true;
	}

	public GameObject getHeroGameObject(){
		return hero;
	}

	public void rewardCoin(int coin){
		// Reads the saved total, adds the reward and writes the result back; an unset total counts
		// as 0.
		PlayerPrefs.SetInt("total_coin", PlayerPrefs.GetInt("total_coin", 0) + coin);
	}
}
