/*
 * Toggles a help panel: showing it reveals the text and exit button and hides the help button, and
 * exit reverses this.
 */
using UnityEngine;

public class HelpTutorial : MonoBehaviour {

	public GameObject HelpBtn;
	public GameObject ExitBtn;
	public GameObject HelpText;

	
	void Start () {
	
	}

	
	void Update () {
	
	}

	/// <summary>
	/// After each of the two methods, exactly one of the help and exit buttons is active.
	/// </summary>
	public void HelpBtnClick() {
		HelpText.SetActive (true);
		ExitBtn.SetActive (true);
		HelpBtn.SetActive (false);
	}


	public void ExitBtnclick() {
		HelpBtn.SetActive (true);
		HelpText.SetActive (false);
		ExitBtn.SetActive (false);
	}

}
