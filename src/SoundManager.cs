/*
 * A singleton that plays four weapon sounds, but only when sound is on.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	public static SoundManager instance = null;
	public AudioSource weaponBomp;
	public AudioSource weaponFire;
	public AudioSource dragonRecall;
	public AudioSource kamehameha;

	private bool isSound = true;

	void Awake(){
		if(instance == null){
			instance = this;
		}else if(instance != this){
			Destroy(gameObject);
		}
		string isOn = PlayerPrefs.GetString("sound_on", "empty");
		// The setting is read once in Awake, so a change to sound_on takes effect only in the next
		// scene.
		isSound = isOn=="empty" || isOn=="on";
	}

	public void playWeaponBomp(){
		play(weaponBomp);
	}

	public void playWeaponFire(){
		play(weaponFire);
	}

	public void playDragonRecall(){
		play(dragonRecall);
	}

	public void playKamehameha(){
		play(kamehameha);
	}

	void play(AudioSource sound){
		if(isSound){
			sound.Play();
		}
	}
}
