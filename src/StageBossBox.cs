/*
 * Shows one stage boss slot in one of three looks by enabling a single entry of states: 0 for
 * hidden, 1 for disabled and 2 for active. The boss is shown in the last two.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageBossBox : MonoBehaviour {
	public int bossIndex = 1;
	public Text indexTxt;
	public GameObject[] states;
	public GameObject boss;

	// Use this for initialization
	void Start () {
		// bossIndex counts from zero, so index 1 is shown as 2.
		indexTxt.text = (bossIndex + 1).ToString();
	}

	public void setHidden ()
	{
		hideAll();
		states[0].SetActive(true);
	}

	public void setActive ()
	{
		hideAll();
		states[2].SetActive(true);
		boss.SetActive(true);
	}

	public void setDisabled ()
	{
		hideAll();
		states[1].SetActive(true);
		boss.SetActive(true);
	}

	/// <summary>
	/// Every state and the boss are switched off first, so only the state enabled afterwards stays
	/// visible.
	/// </summary>
	void hideAll(){
		int len = states.Length;
		for(int i = 0; i < len; i++){
			states[i].SetActive(false);
		}
		boss.SetActive(false);
	}

}
