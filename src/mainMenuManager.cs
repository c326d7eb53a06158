/*
 * Runs a main menu: an endless coroutine plays a spray sound at random 2 to 6 second gaps, and
 * FixedUpdate keeps the fullscreen button label matched to the current mode. The start and intro
 * buttons clear canChoose and run FadeTo, which darkens a black overlay, shows an icon, then loads
 * the chosen scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class mainMenuManager : MonoBehaviour {

	public AudioSource spraySource;

	public Text fullscreenText;

	public Image fadeout;

	public Image icon_can;

	/// <summary>
	/// Cleared by the start and intro buttons so further clicks during the fade are ignored;
	/// nothing here sets it back.
	/// </summary>
	private bool canChoose = true;

	/// <summary>
	/// Alpha gained per second, so the fade lasts about half a second.
	/// </summary>
	private float speed = 2f;

	// Use this for initialization
	private IEnumerator Start () {

		Cursor.visible = true;
		Cursor.lockState = CursorLockMode.None;

		// play a can sound
		while (true){
			yield return new WaitForSeconds(Random.Range(2f,6f));
			spraySource.Play();
		}
	}

	void FixedUpdate () {

		if (Screen.fullScreen){
			fullscreenText.text = "Go Windowed";
		} else{
			fullscreenText.text = "Go Fullscreen";
		}
	}

	void button_start(){
		
		if (canChoose){
			GetComponent<AudioSource>().Play();
			canChoose = false;

			staticc_variables.showIntro_pressedStart = true;

			// first time, show intro
			if (PlayerPrefs.GetInt("hasViewedIntro") == 0){
				PlayerPrefs.SetInt("hasViewedIntro", 1);
				StartCoroutine(FadeTo("intro"));

			// not first time, go directly to main game
			} else {
				StartCoroutine(FadeTo("scene_default"));
			}

		}

	}

	void button_whatIsThisPlace(){

		if (canChoose){
			GetComponent<AudioSource>().Play();
			canChoose = false;

			staticc_variables.showIntro_pressedStart = false;
			StartCoroutine(FadeTo("intro"));
		}
	}

	void button_fullscreen(){
		if (canChoose){
			
			Screen.fullScreen = (!Screen.fullScreen);
			GetComponent<AudioSource>().Play();

		}
	}

	void button_quit(){
		if (canChoose){
			
			Application.Quit();
			GetComponent<AudioSource>().Play();
		}
	}




	private IEnumerator FadeTo(string sceneName){

		fadeout.color = new Color(0,0,0,0);

		for (float a = 0; a < 1; ){
			yield return new WaitForEndOfFrame();
			a += Time.deltaTime * speed;
			fadeout.color = new Color(0,0,0,a);
		}
		// Pins alpha to exactly 1, since the last loop step can overshoot it.
		fadeout.color = new Color(0,0,0,1);
		icon_can.enabled = true;
		yield return new WaitForSeconds(0.3f);
		Application.LoadLevel(sceneName);
	}
}
