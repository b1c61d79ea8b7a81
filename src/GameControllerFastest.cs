/*
 * Runs one round of a wall-dodging mode. Start resets the UI and calls Coro, which starts the
 * SpawnWalls coroutine; that loop clones prefabs from walls in waves until the gameOver flag is
 * set. AddScore and GameOver are the public ways the score and the end of a round reach this
 * class. Update watches the score for fixed values and calls speed-up methods on the three
 * MoveWallsFastest objects, while FixedUpdate saves a new best under memoryName, picks the next
 * prefab index and wave delay, and refreshes medals.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.IO;
using System;

[System.Serializable]
public class GameControllerFastest : MonoBehaviour {

	public Text scoreInover;

	public GameObject wallnN1;
	public GameObject wallnN2;
	public GameObject wallnN3;

    int highScore;
    /// <summary>
    /// PlayerPrefs key for the best score; it is read at start, in Medal and in GameOver, and
    /// written in FixedUpdate.
    /// </summary>
    public string memoryName;

    public Text hightScore;

	int score;
	public Text scoreText;
	public Text gameOverText;

	bool gameOver;

    public GameObject restartButton;

	/// <summary>
	/// Must hold at least one prefab, since SpawnWalls indexes it with wallNum.
	/// </summary>
	public GameObject[] walls;

	public float startWait;
	/// <summary>
	/// Rolled again on every FixedUpdate; SpawnWalls uses whatever value is current when it starts
	/// waiting.
	/// </summary>
	float waveWait;

	int wallNum;
	/// <summary>
	/// Copies spawned per wave; all copies in a wave are the same prefab, because wallNum cannot
	/// change inside the loop, which never yields.
	/// </summary>
	public int wallCount = 1;

	/// <summary>
	/// Bounds for waveWait; Update narrows them to 0.25–0.5 at score 25.
	/// </summary>
	float rangewavewait1 = 0.3f;
	float rangewavewait2 = 0.6f;

	public GameObject destroyBox;

	public GameObject overCanvas;

    public GameObject menuButton;

    // medals
    public Text newScore;
    public GameObject bronzeMedal;
    public GameObject silverMedal;
    public GameObject goldmedal;

    private GoogleMobileAdsDemoScript googleMobileAdsDemoScript;

    public GameObject muteButton;

    public GameObject shootButton;

    public GameObject score200panel;

    public GameObject scoreParticals;

    public GameObject firework;

	// Use this for initialization
	void Start () {
		// If no object has the Admob tag, the ad script reference stays null and only a log
		// message is written here.
		GameObject ad = GameObject.FindWithTag ("Admob");
		if (ad != null)
		    googleMobileAdsDemoScript = ad.GetComponent <GoogleMobileAdsDemoScript>();
		
		if (googleMobileAdsDemoScript == null){
			Debug.Log ("Cannot find 'GoogleMobileAdsDemoScript' script");
		}

        menuButton.SetActive(false);

		destroyBox.SetActive (false);

        // GetInt returns 0 when the key is unset; Coro, called below, blanks this text again, so
        // the best score next appears when GameOver writes it.
        hightScore.text = "Best:" + PlayerPrefs.GetInt(memoryName);
		restartButton.SetActive (false);
		gameOver = false;
		gameOverText.text = string.Empty;
		scoreText.text = string.Empty;
		score = 0;
		overCanvas.SetActive (false);

		Coro ();

        // Medals
        newScore.text = string.Empty;
        bronzeMedal.SetActive(false);
        silverMedal.SetActive(false);
        goldmedal.SetActive(false);

        // Runs after all three medals are hidden, so only the stored best decides which ones show.
        Medal();
        score200panel.SetActive(false);

        scoreParticals.SetActive(false);

        firework.SetActive(false);
	}

	/// <summary>
	/// Starts the spawn loop, shows the current score and returns the three walls to their base
	/// speed via RestSpeed.
	/// </summary>
	public void Coro(){
		StartCoroutine (SpawnWalls());

		hightScore.text = string.Empty;
		UpdateScore ();
		scoreText.text = string.Empty + score;
		wallnN1.GetComponent<MoveWallsFastest>().RestSpeed();
		wallnN2.GetComponent<MoveWallsFastest>().RestSpeed();
		wallnN3.GetComponent<MoveWallsFastest>().RestSpeed();
	}

    // medals
    void Medal()
    {
        // Thresholds stack: a stored best of 60 shows bronze and silver, and 100 shows all three.
        // Medals are only switched on here, never off.
        if (PlayerPrefs.GetInt(memoryName) >= 25)
        {
            bronzeMedal.SetActive(true);
        }
        if (PlayerPrefs.GetInt(memoryName) >= 50)
        {
            silverMedal.SetActive(true);
        }

        if (PlayerPrefs.GetInt(memoryName) >= 100)
        {
            goldmedal.SetActive(true);
        }
    }

	/// <summary>
	/// Runs every physics step. The best is saved during the round as soon as the score passes it:
	/// with a stored 40, reaching 41 writes 41 and shows NEW.
	/// </summary>
	void FixedUpdate(){
        // score 
        if (score > PlayerPrefs.GetInt(memoryName))
        {
            PlayerPrefs.SetInt(memoryName, score);
            newScore.text = "NEW";
        }

		// Integer Random.Range excludes the upper bound, giving 0 to walls.Length-1.
		wallNum = UnityEngine.Random.Range (0, walls.Length);

		waveWait = UnityEngine.Random.Range (rangewavewait1, rangewavewait2);

		scoreInover.text = "score:" + score;

        // medals
        Medal();
	}

	/// <summary>
	/// Waits startWait, then repeats: spawn a wave, wait waveWait, and check the flag. A GameOver
	/// call during a wait ends the loop without another wave, and the end-of-round buttons appear
	/// up to one waveWait later.
	/// </summary>
	IEnumerator SpawnWalls(){
		yield return new WaitForSeconds (startWait);
		while (true) {
			for (int i = 0; i < wallCount; i++) {
				Instantiate (walls [wallNum]);
				}
			yield return new WaitForSeconds (waveWait);

			if (gameOver == true) {
				scoreText.text = string.Empty;
                muteButton.SetActive(false);

                shootButton.SetActive(false);

				restartButton.SetActive (true);

				destroyBox.SetActive (true);

                menuButton.SetActive(true);

                // Hides the banner and shows a full-screen ad when the round ends.
                googleMobileAdsDemoScript.HideBannerrr();
                googleMobileAdsDemoScript.ShowInterstitial();
				break;
			}
		}
	}

	/// <summary>
	/// Adds to the running score and redraws its text; Update and FixedUpdate pick up the new value
	/// on their next run.
	/// </summary>
	public void AddScore(int newScoreValue)		{
		score += newScoreValue;

		UpdateScore();
	}

	public void UpdateScore()	{
		scoreText.text = string.Empty + score;
	}

	/// <summary>
	/// Only sets the flag and the overlay; SpawnWalls shows the buttons after its current wait
	/// ends. The best shown here already includes any value FixedUpdate saved this round.
	/// </summary>
	public void GameOver()	{
		gameOverText.text = "Game Over!";

		gameOver = true;

		hightScore.text = "Best:" + PlayerPrefs.GetInt (memoryName);

		overCanvas.SetActive (true);

        // score200panel
        if (score >= 100)
        {
            score200panel.SetActive(true);
            firework.SetActive(true);
        }
	}

	/// <summary>
	/// PlayClipAtPoint plays from a temporary object, so the sound is not cut off when the scene at
	/// build index 3 is loaded.
	/// </summary>
	public void RestartButton(){
        shootButton.SetActive(true);
        AudioSource.PlayClipAtPoint(audcliprest, transform.position);
		Application.LoadLevel (3);

        googleMobileAdsDemoScript.ShowBannerrr();
        googleMobileAdsDemoScript.RequestInterstitial();
	}
	 public AudioClip audcliprest;

    public void MenuButton()
    {
        // Loads the scene at build index 0.
        Application.LoadLevel(0);
        googleMobileAdsDemoScript.ShowInterstitial();
    }

    public void RatingGame()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.fallgame");
    }


    public void ShareScreenshot()
    {
        StartCoroutine(ShareAtEndOfFrame());
    }

    /// <summary>
    /// Waits for the end of the frame, copies the screen into an RGB24 texture, encodes it as PNG
    /// and frees the texture. The file name uses local time to the second, so two shares in the
    /// same second write to the same file.
    /// </summary>
    IEnumerator ShareAtEndOfFrame()
    {
        // The screen can be read only once the frame is drawn.
        yield return new WaitForEndOfFrame();
        Texture2D screenTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
        screenTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        screenTexture.Apply();

        byte[] dataToSave = screenTexture.EncodeToPNG();
        Destroy(screenTexture);
        string destination = Path.Combine(Application.persistentDataPath, System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");
        File.WriteAllBytes(destination, dataToSave);

        // Builds an Android ACTION_SEND intent that carries the PNG as a file URI plus a text with
        // the score, then starts it from Unity's current activity. These Java bridge classes only
        // work in an Android build.
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
        AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + destination);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), "O.MG! I Made  " + score + " Fastest Rapid Fall Score https://play.google.com/store/apps/details?id=com.example.fallgame");
        intentObject.Call<AndroidJavaObject>("setType", "image/png");
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }

	/// <summary>
	/// Runs every frame, so a step's speed method is called on every frame while the score equals
	/// that value, not just once. Steps come every 5 up to 70, then at 80, 90 and 100, which call
	/// DoubleSpeed75, 80 and 85. A score that jumps past a value skips that step: AddScore(2) going
	/// from 4 to 6 never triggers 5.
	/// </summary>
	void Update () {
	
		if (score == 5)
		{
			wallnN1.GetComponent<MoveWallsFastest>().DoubleSpeed5();
			wallnN2.GetComponent<MoveWallsFastest>().DoubleSpeed5();
			wallnN3.GetComponent<MoveWallsFastest>().DoubleSpeed5();
		}
		else if (score == 10)
		{
			wallnN1.GetComponent<MoveWallsFastest>().DoubleSpeed10();
			wallnN2.GetComponent<MoveWallsFastest>().DoubleSpeed10();
			wallnN3.GetComponent<MoveWallsFastest>().DoubleSpeed10();
		}
		else if (score == 15)
		{
			wallnN1.GetComponent<MoveWallsFastest>().DoubleSpeed15();
			wallnN2.GetComponent<MoveWallsFastest>().DoubleSpeed15();
			wallnN3.GetComponent<MoveWallsFastest>().DoubleSpeed15();
		}
		else if (score == 20)
		{
			wallnN1.GetComponent<MoveWallsFastest>().DoubleSpeed20();
			wallnN2.GetComponent<MoveWallsFastest>().DoubleSpeed20();
			wallnN3.GetComponent<MoveWallsFastest>().DoubleSpeed20();
		}
		else if (score == 25)
		{
			wallnN1.GetComponent<MoveWallsFastest>().DoubleSpeed25();
			wallnN2.GetComponent<MoveWallsFastest>().DoubleSpeed25();
			wallnN3.GetComponent<MoveWallsFastest>().DoubleSpeed25();
            // star
            scoreParticals.SetActive(true);

            // From here on, waves come 0.25 to 0.5 seconds apart.
            rangewavewait1 = 0.25f;
            rangewavewait2 = 0.5f;

        }
        else if (score == 30)
        {
            wallnN1.GetComponent<MoveWallsFastest>().DoubleSpeed30();
            wallnN2.GetComponent<MoveWallsFastest>().DoubleSpeed30();
            wallnN3.GetComponent<MoveWallsFastest>().DoubleSpeed30();

                // star
            scoreParticals.SetActive(false);

        }
		else if (score == 35)
		{
			wallnN1.GetComponent<MoveWallsFastest>().DoubleSpeed35();
			wallnN2.GetComponent<MoveWallsFastest>().DoubleSpeed35();
			wallnN3.GetComponent<MoveWallsFastest>().DoubleSpeed35();
		}
		else if (score == 40)
		{
			wallnN1.GetComponent<MoveWallsFastest>().DoubleSpeed40();
			wallnN2.GetComponent<MoveWallsFastest>().DoubleSpeed40();
			wallnN3.GetComponent<MoveWallsFastest>().DoubleSpeed40();
		}
		else if (score == 45)
		{
			wallnN1.GetComponent<MoveWallsFastest>().DoubleSpeed45();
			wallnN2.GetComponent<MoveWallsFastest>().DoubleSpeed45();
			wallnN3.GetComponent<MoveWallsFastest>().DoubleSpeed45();
		}
		else if (score == 50)
		{
			wallnN1.GetComponent<MoveWallsFastest>().DoubleSpeed50();
			wallnN2.GetComponent<MoveWallsFastest>().DoubleSpeed50();
			wallnN3.GetComponent<MoveWallsFastest>().DoubleSpeed50();

                // star
            scoreParticals.SetActive(true);

        }
        else if (score == 55)
        {
            wallnN1.GetComponent<MoveWallsFastest>().DoubleSpeed55();
            wallnN2.GetComponent<MoveWallsFastest>().DoubleSpeed55();
            wallnN3.GetComponent<MoveWallsFastest>().DoubleSpeed55();

                // star
            scoreParticals.SetActive(false);

        }
        else if (score == 60)
		{
			wallnN1.GetComponent<MoveWallsFastest>().DoubleSpeed60();
			wallnN2.GetComponent<MoveWallsFastest>().DoubleSpeed60();
			wallnN3.GetComponent<MoveWallsFastest>().DoubleSpeed60();
		}
		else if (score == 65)
		{
			wallnN1.GetComponent<MoveWallsFastest>().DoubleSpeed65();
			wallnN2.GetComponent<MoveWallsFastest>().DoubleSpeed65();
			wallnN3.GetComponent<MoveWallsFastest>().DoubleSpeed65();
		}
		else if (score == 70)
		{
			wallnN1.GetComponent<MoveWallsFastest>().DoubleSpeed70();
			wallnN2.GetComponent<MoveWallsFastest>().DoubleSpeed70();
			wallnN3.GetComponent<MoveWallsFastest>().DoubleSpeed70();
		}
		else if (score == 80)
		{
			wallnN1.GetComponent<MoveWallsFastest>().DoubleSpeed75();
			wallnN2.GetComponent<MoveWallsFastest>().DoubleSpeed75();
			wallnN3.GetComponent<MoveWallsFastest>().DoubleSpeed75();
		}
		else if (score == 90)
		{
			wallnN1.GetComponent<MoveWallsFastest>().DoubleSpeed80();
			wallnN2.GetComponent<MoveWallsFastest>().DoubleSpeed80();
			wallnN3.GetComponent<MoveWallsFastest>().DoubleSpeed80();
		}
		else if (score == 100)
		{
			wallnN1.GetComponent<MoveWallsFastest>().DoubleSpeed85();
			wallnN2.GetComponent<MoveWallsFastest>().DoubleSpeed85();
			wallnN3.GetComponent<MoveWallsFastest>().DoubleSpeed85();

            // star
            scoreParticals.SetActive(true);

        }
       else if (score == 110)
        {
            // star
            scoreParticals.SetActive(false);

        }
		
	}

    /// <summary>
    /// Hides only the high-score panel; the firework stays active.
    /// </summary>
    public void CLosePanel()
    {
        score200panel.SetActive(false);
    }
}
