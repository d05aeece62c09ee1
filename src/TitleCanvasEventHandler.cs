/*
 * Title screen controller. Awake creates GAPrefab once per run. Start loads the sound and music
 * settings into the two toggles, plays the current stage's music track and initializes ads.
 * Buttons load other scenes after a click sound, and the toggles write their state back to player
 * preferences.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitleCanvasEventHandler : MonoBehaviour {
	public GameObject GAPrefab;
	public AudioSource touchSound;
	public AudioSource[] backgrounds;
	public GameObject toggleSoundOb;
	public GameObject toggleMusicOb;

	private bool isSound = true;
	private bool isMusic = true;

	public static bool isInitedGA = false;
	void Awake(){
		// The static flag outlives scene reloads, so returning to the title screen does not create
		// a second GAPrefab instance.
		if(!isInitedGA){
			Instantiate(GAPrefab);
			isInitedGA = true;
		}
	}

	void Start () {
		initSound();
		playBgMusic();
		AdsManager.initAds();
		AdsManager.initVideoAds();
	}

	public void initSound(){
		string isOn = PlayerPrefs.GetString("sound_on", "empty");
		if(isOn=="empty" || isOn=="on"){
			isSound = true;
		}else{
			isSound = false;
		}

		string musicIsOn = PlayerPrefs.GetString("music_on", "empty");
		if(musicIsOn=="on" || musicIsOn=="empty"){
			isMusic = true;
		}else{
			isMusic = false;
		}
		Toggle sToggle = toggleSoundOb.GetComponent<Toggle>();
		Toggle mToggle = toggleMusicOb.GetComponent<Toggle>();
		sToggle.isOn = isSound;
		mToggle.isOn = isMusic;
	}

	public void playBgMusic(){
		if(isMusic){
			backgrounds[getBackgroundMusicIndex()].Play();
		}
	}

	private int getBackgroundMusicIndex(){
		// Example: stage 5 with 3 tracks plays index 2. An empty array makes the modulo throw.
		return Config.getCurrentStage()%backgrounds.Length;
	}

	public void pauseBgMusic(){
		// Only the current stage's track is checked, so any other track that is playing keeps
		// running.
		if(backgrounds[getBackgroundMusicIndex()].isPlaying){
			backgrounds[getBackgroundMusicIndex()].Pause();
		}
	}

	public void ClickPlay(){
		playTouch();
		Application.LoadLevel("Stage");
	}

	public void ClickFree(){
		playTouch();
		Application.LoadLevel("FreeCoin");
	}

	public void ClickStore(){
		playTouch();
		Application.LoadLevel("Market");
	}

	public void playTouch(){
		if(isSound){
			touchSound.Play();
		}
	}

	public void toggleSound(bool onOff){
		isSound = onOff;
		if(isSound){
			PlayerPrefs.SetString("sound_on", "on");
		}else{
			PlayerPrefs.SetString("sound_on", "off");
		}
	}

	public void toggleMusic(bool onOff){
		isMusic = onOff;
		if(isMusic){
			PlayerPrefs.SetString("music_on", "on");
			playBgMusic();
		}else{
			PlayerPrefs.SetString("music_on", "off");
			pauseBgMusic();
		}
	}

	public void ClickToggleSound(){
		Toggle sToggle = toggleSoundOb.GetComponent<Toggle>();
		toggleSound(sToggle.isOn);
		// The click plays after the new state is applied, so switching sound off is silent and
		// switching it on is heard.
		playTouch();
	}

	public void ClickToggleMusic(){
		Toggle mToggle = toggleMusicOb.GetComponent<Toggle>();
		toggleMusic(mToggle.isOn);
		playTouch();
	}
}
