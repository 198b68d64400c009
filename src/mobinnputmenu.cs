/*
 * Runs the main menu screen: it sets the allowed screen orientations, wires button handlers, and
 * fades a full-screen overlay by changing its alpha. While infomod is set, the fade also covers
 * the info panel's text, background and ok label. The coroutines only set a start alpha in transp
 * and a direction in darc, and show or hide objects. FixedUpdate then steps transp each tick until
 * it reaches 0 or 255, and sets darc to 3 to stop. A help panel pages through the helpimtext
 * sprites with wraparound.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class mobinnputmenu : MonoBehaviour {

	public Button Garage;
	public Button Startg;
	public Button Exit;
	public Button settings;
	public Button help;
	public Button more;

	//осветление перехода
	public int darc; // 1 - осветляет, 2 - затемняет; 

	/// <summary>
	/// Index into helpimtext of the sprite shown in the help panel; Helpvoid resets it to 0.
	/// </summary>
	public int currentimg;

	/// <summary>
	/// Alpha from 0 to 255, shared between the coroutines, which set its starting value, and
	/// FixedUpdate, which steps and clamps it.
	/// </summary>
	public float transp;
	public ScreenOrientation screenRot = ScreenOrientation.LandscapeLeft;
	public Image blackscr;
	public Text infotext;
	public Text ok;
	public Image backinf;
	public GameObject helpim;
	public Sprite[] helpimtext;
	public GameObject infob;
	public GameObject helpob;
	public GameObject menu;
	public bool infomod;
	public string resourceName;
	
	// Use this for initialization
	void Start () {
		Screen.autorotateToPortrait = screenRot == ScreenOrientation.Portrait || screenRot == ScreenOrientation.AutoRotation;
		Screen.autorotateToPortraitUpsideDown = screenRot == ScreenOrientation.PortraitUpsideDown || screenRot == ScreenOrientation.AutoRotation;
		// A LandscapeLeft setting also allows autorotation to LandscapeRight, so the device can
		// turn to either landscape side.
		Screen.autorotateToLandscapeRight = screenRot == ScreenOrientation.LandscapeRight || screenRot == ScreenOrientation.LandscapeLeft || screenRot == ScreenOrientation.AutoRotation;
		Screen.autorotateToLandscapeLeft = screenRot == ScreenOrientation.LandscapeLeft || screenRot == ScreenOrientation.AutoRotation;
		Screen.orientation = screenRot;

		StartCoroutine (counter ());

		// Sprites are loaded from Resources only when resourceName is non-empty; otherwise the
		// array assigned in the Inspector is kept.
		if (resourceName != string.Empty)
        {
            helpimtext = Resources.LoadAll<Sprite>("scrins");
        }
	}
	void Update () {

		// Handlers are re-added every frame; clearing first keeps one runtime listener per button,
		// so a click runs its action once instead of once per elapsed frame.
		Garage.onClick.RemoveAllListeners ();
		Garage.onClick.AddListener (() => {
			Debug.Log("button clicked");
		});

		Exit.onClick.RemoveAllListeners ();
		Exit.onClick.AddListener (() => {
			Application.Quit();
		});

		more.onClick.RemoveAllListeners ();
		more.onClick.AddListener (() => {
			Application.OpenURL("https://play.google.com/store/apps/dev?id=1000000000000000001");
		});

		help.onClick.RemoveAllListeners ();
		help.onClick.AddListener (() => {
			Helpvoid();
		});
	}

	void FixedUpdate(){
		if (darc == 1) { //осветление
			// At 150 alpha units per second, a full fade between 0 and 255 takes about 1.7
			// seconds, which fits inside the coroutines' two-second waits.
			transp += Time.deltaTime * 150;
			blackscr.color = new Color32(255, 255, 255, (byte)transp);
			if (infomod == true) {
				infotext.color = new Color32 (255, 255, 255, (byte)transp);
				backinf.color = new Color32 (255, 255, 255, (byte)transp);
				ok.color = new Color32 (255, 255, 255, (byte)transp);
			}
		}
		if (darc == 2) { //затемнение
			transp -= Time.deltaTime * 150;
			blackscr.color = new Color32(255, 255, 255, (byte)transp);
			if (infomod == true) {
				infotext.color = new Color32 (255, 255, 255, (byte)transp);
				backinf.color = new Color32 (255, 255, 255, (byte)transp);
				ok.color = new Color32 (255, 255, 255, (byte)transp);
			}
		}

		// Once transp passes either bound it is clamped and darc becomes 3, so later ticks leave
		// the colours alone until a coroutine sets darc again.
		if (darc != 3) { // без анимации
			if (transp >= 255) { //полностью непрозрачный
				transp = 255;
				blackscr.color = new Color32(255, 255, 255, 255);
				darc=3;
				if (infomod == true) {
					infotext.color = new Color32 (255, 255, 255, 255);
					backinf.color = new Color32 (255, 255, 255, 255);
					ok.color = new Color32 (255, 255, 255, 255);
				}
			}

			if (transp <= 0) { //полностью видно
				transp = 0;
				blackscr.color = new Color32(255, 255, 255, 0);
				darc=3;
				if (infomod == true) {
					// When the fade ends fully transparent, the info elements are left at alpha 3,
					// not 0.
					infotext.color = new Color32 (255, 255, 255, 3);
					backinf.color = new Color32 (255, 255, 255, 3);
					ok.color = new Color32 (255, 255, 255, 3);
				}
			}
		}
	}
	

	public void launch(){
		StartCoroutine (lch ());
	}

	public void info(){
		StartCoroutine (infogame ());
	}

	public void back(){
		StartCoroutine (backinfogame ());
	}

	public void Helpvoid(){
		currentimg = 0;
		// Needs at least one sprite in helpimtext.
		helpim.GetComponent<Image>().overrideSprite = helpimtext[currentimg];
		menu.gameObject.SetActive (false);
		helpob.gameObject.SetActive (true);
	}

	public void BackHelpvoid(){
		menu.gameObject.SetActive (true);
		helpob.gameObject.SetActive (false);
	}


	public void nextimg(){
		currentimg += 1;
		if (currentimg == -1) { 
			currentimg = helpimtext.Length;
		} else {
			// Stepping past the last sprite wraps to the first: with 4 sprites, index 3 becomes 4,
			// then 0.
			if (currentimg > helpimtext.Length-1){
				currentimg = 0;
			}
		}
		helpim.GetComponent<Image>().overrideSprite = helpimtext[currentimg];
	}

	public void prewimg(){
		currentimg -= 1;
		// Stepping before the first sprite wraps to the last: with 4 sprites, index 0 becomes -1,
		// then 3.
		if (currentimg == -1) { 
			currentimg = helpimtext.Length-1;
		} else {
			if (currentimg > helpimtext.Length-1){
				currentimg = 0;
			}
		}
		helpim.GetComponent<Image>().overrideSprite = helpimtext[currentimg];
	}
		
	/// <summary>
	/// Called from Start: the overlay begins opaque, fades out, and is hidden after two seconds.
	/// </summary>
	IEnumerator counter()
	{ //таймер
		transp = 255;
		darc = 2; //затемнить
		blackscr.gameObject.SetActive (true);
		yield return new WaitForSeconds(2);
		blackscr.gameObject.SetActive (false);
		StopCoroutine("counter");	
	}

	IEnumerator lch()
	{ //таймер
		transp = 0;
		darc = 1; //осветлить
		blackscr.gameObject.SetActive (true);
		yield return new WaitForSeconds(2);
		// Loads the scene at build index 1 once the overlay has fully faded in.
		SceneManager.LoadSceneAsync (1);
		StopCoroutine("lch");	
	}

	IEnumerator infogame()
	{ //таймер
		transp = 0;
		darc = 1; //осветлить
		infomod = true;
		blackscr.gameObject.SetActive (true);
		infob.gameObject.SetActive (true);
		yield return new WaitForSeconds(2);
		StopCoroutine("infogame");	
	}

	/// <summary>
	/// Fades the overlay and info panel from opaque to transparent, then hides both and clears
	/// infomod so FixedUpdate stops changing the info elements.
	/// </summary>
	IEnumerator backinfogame()
	{ //таймер
		transp = 255;
		darc = 2; //затемнить
		infomod = true;
		blackscr.gameObject.SetActive (true);
		infob.gameObject.SetActive (true);
		yield return new WaitForSeconds(2);
		infomod = false;
		infob.gameObject.SetActive (false);
		blackscr.gameObject.SetActive (false);
		StopCoroutine("infogame");	
	}

}
