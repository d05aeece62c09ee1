/*
 * Pop-up offering another app. show opens it only while the install flag is unsaved. ClickInstall
 * saves that flag and opens a platform-specific store link, then half a second later adds 1000
 * coins to the saved total and locks the button. Sound effects follow the shared sound_on
 * preference.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpecialOfferBox : MonoBehaviour {
	public Text coinTxt;
	public AudioSource touchSound;
	public AudioSource refillSound;
	public Button installBtn;
	public Button closeBtn;
	public Text infoTxt;

	private bool isSound = true;
	private string androidURL = "market://details?id=com.peltalor.megachick";
	private string iosURL = string.Empty;
	private string otherURL = "https://play.google.com/store/apps/details?id=com.peltalor.megachick";

	void Awake(){
		initSound();
	}

	private bool isNeedToShow(){
		if(PlayerPrefs.GetInt("is_install_megachick", 0)==1){
			return false;
		}
		return true;
	}

	public void initSound(){
		string isOn = PlayerPrefs.GetString("sound_on", "empty");
		// A missing preference reads as "empty" and counts as sound on.
		if(isOn=="empty" || isOn=="on"){
			isSound = true;
		}else{
			isSound = false;
		}
	}

	private void playButtonTouch(){
		if(isSound){
			touchSound.Play();
		}
	}

	private void playPowerRefill(){
		if(isSound){
			refillSound.Play();
		}
	}

	public void show(){
		if(isNeedToShow()){
			gameObject.SetActive(true);
			playButtonTouch();
		}
	}

	public void ClickInstall(){
		// The flag is saved before the link opens, so the offer stays hidden afterwards whether or
		// not anything gets installed.
		PlayerPrefs.SetInt("is_install_megachick", 1);
		if(Config.isAndroid()){
			Application.OpenURL(androidURL);
		}else if(Config.isIOS()){
			Application.OpenURL(iosURL);
		}else{
			Application.OpenURL(otherURL);
		}

		Invoke("showGot1000coins", 0.5f);
	}

	private void showGot1000coins(){
		infoTxt.text = "YOU GOT 1000 COINS!";
		int totalCoin = PlayerPrefs.GetInt("total_coin", 0);
		totalCoin+=1000;
		PlayerPrefs.SetInt("total_coin", totalCoin);
		// Example: 1234567 displays as "1 234 567".
		coinTxt.text = totalCoin.ToString("### ### ###");
		playPowerRefill();
		installBtn.interactable = false;
	}

	public void ClickClose(){
		playButtonTouch();
		gameObject.SetActive(false);
	}
}
