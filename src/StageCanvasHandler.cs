/*
 * Runs the stage-select screen. On start it marks earlier bosses disabled and the current stage's
 * boss active. Each frame it then slides the boss panel down by boxMovingSpeed until that boss box
 * reaches the hero box height. At that point it snaps the panel to a target computed in Start,
 * shows the play and store buttons and plays the match sound. Button handlers play a touch sound,
 * gated by the saved sound option, and then load another scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageCanvasHandler : MonoBehaviour {

	public Button 		playBtn;
	public Button 		storeBtn;
	public GameObject 	heroBox;
	public StageBossBox[] bossBoxes;
	public GameObject 	bossPanel;
	public AudioSource touchSound;
	public AudioSource matchSound;

	public float 		boxMovingSpeed = 0.5f;

	bool 				isStopMoving;
	float 				heroBoxY;

	int activatedBossIndex;

	Vector3 target;
	bool isSound = true;
	float tmp;

	// Use this for initialization
	void Start () {
		heroBoxY = this.heroBox.transform.position.y;

		this.activatedBossIndex = Config.getCurrentStage();

		this.playBtn.gameObject.SetActive(false);
		this.storeBtn.gameObject.SetActive(false);

		// Gives the panel y that lines the active box up with the hero box. For example, a panel
		// at 10, a box at 16 and a hero box at 4 give 10 - 12 = -2, and the snap target adds 2 to
		// that.
		float toY = this.bossPanel.transform.position.y - (this.bossBoxes[activatedBossIndex].transform.position.y - this.heroBoxY);

		this.target = new Vector3 (this.bossPanel.transform.position.x, toY + 2, this.bossPanel.transform.position.z);
		
		for(int i = 0; i < activatedBossIndex; i++){
			this.bossBoxes[i].setDisabled();
		}

		this.bossBoxes[activatedBossIndex].setActive();

		initSound ();
		Config.resetTimeScale();
	}

	public void initSound(){
		// A missing key reads as "empty" and counts as on, so sound starts enabled.
		string optionSound = PlayerPrefs.GetString ("sound_on", "empty");
		
		if (optionSound == "empty" || optionSound == "on") {
			isSound	= true;
		} else {
			isSound = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(!this.isStopMoving){
			// The panel moves a fixed amount per frame. If the box already starts at or below the
			// hero box, the panel snaps on the first frame.
			if(this.bossBoxes[activatedBossIndex].transform.position.y > this.heroBoxY){
				this.bossPanel.transform.position -= new Vector3(0, this.boxMovingSpeed, 0);
			} else {
				this.isStopMoving = true;
				this.playBtn.gameObject.SetActive(true);
				this.storeBtn.gameObject.SetActive(true);
				this.bossPanel.transform.position = this.target;
				this.playMatch ();
			}
		}
	}

	public void ClickPlay ()
	{
		this.playTouch ();
		
		// Players with at most one recorded play are sent to the Help scene before the main game.
		if (Config.numOfPlay <= 1) {
			Application.LoadLevel("Help");
		} else {
			Application.LoadLevel("Main");
		}
	}

	public void ClickHome ()
	{
		this.playTouch ();
		Application.LoadLevel("Title");
	}	

	public void ClickStore ()
	{
		this.playTouch ();
		Application.LoadLevel("Market");
	}	

	public void playTouch ()
	{
		if(isSound){
			this.touchSound.Play();
		}
		
	}

	public void playMatch ()
	{
		if(isSound){
			this.matchSound.Play();
		}
		
	}
}
