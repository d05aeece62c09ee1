/*
 * Shows one character's super saiyan level and whether that character is the chosen one, switching
 * between the normal and selected backgrounds and enabling or disabling the select button.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeroSelectBox : MonoBehaviour {
	public int characterIndex;

	public Text levelTxt;
	public Text selectTxt;

	public Button selectButton;

	public GameObject bg;
	public GameObject bgSelected;

	// Use this for initialization
	void Start () {
		this.updateUI();
	}

	public void updateUI(){
		int saiyanLevel = Config.getSuperSaiyanLevelByIndex(characterIndex);
		this.levelTxt.text = "LEVEL: " + saiyanLevel;

		if(characterIndex == Config.getCharacterIndex()){
			this.setSelected();
		} else {
			this.setNormal();
		}
	}

	/// <summary>
	/// Only when setRef is true is the choice saved to Config; updateUI passes nothing, so the look
	/// changes without saving.
	/// </summary>
	public void setSelected (bool setRef = false)
	{
		this.bg.SetActive(false);
		this.bgSelected.SetActive(true);
		this.selectTxt.text = "SELECTED";
		this.selectButton.interactable = false;

		if(setRef){
			Config.setCharacterIndex(this.characterIndex);
		}
	}

	public void setNormal ()
	{
		this.bg.SetActive(true);
		this.bgSelected.SetActive(false);
		this.selectTxt.text = "SELECT !";
		this.selectButton.interactable = true;
	}

	public void ClickSelect ()
	{
		MarketEventHandler.instance.playShiftSound();
		// resetHeroBox runs before setSelected, so this box's selected look is the one applied
		// last.
		MarketEventHandler.instance.resetHeroBox();
		this.setSelected(true);
	}

	public void ClickUpgrade ()
	{
		MarketEventHandler.instance.playShiftSound();
		MarketEventHandler.instance.selectCharacterUpgradeBox(this.characterIndex);
	}
}
