/*
 * A market screen singleton that plays the shift sound if sound is on, resets every hero box to
 * normal, and shows only the chosen upgrade box.
 */
using UnityEngine;

public class MarketEventHandler : MonoBehaviour {
	public static MarketEventHandler instance = null;
	public AudioSource shiftSound;
	public HeroSelectBox[] heroBoxes;
	public GameObject[] upgradeBoxes;

	private bool isSound = true;

	void Awake(){
		if(instance == null){
			instance = this;
		}else if(instance != this){
			Destroy(gameObject);
		}
		string isOn = PlayerPrefs.GetString("sound_on", "empty");
		// Sound is on when the key is unset, which reads as "empty", or when it is saved as "on".
		isSound = isOn=="empty" || isOn=="on";
	}

	public void playShiftSound(){
		if(isSound){
			shiftSound.Play();
		}
	}

	public void resetHeroBox(){
		for(int i = 0; i < heroBoxes.Length; i++){
			heroBoxes[i].setNormal();
		}
	}

	public void selectCharacterUpgradeBox(int index){
		for(int i = 0; i < upgradeBoxes.Length; i++){
			// Only the box at index stays active; an index outside 0 to 2 hides all three boxes.
			upgradeBoxes[i].SetActive(i == index);
		}
	}
}
