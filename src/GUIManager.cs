/*
 * Manages the score screen texts. Create looks up the YourScore, BestScore and PlayAgain children
 * and moves the scene's BackButton under PlayAgain. StartGame hides PlayAgain and Reset shows all
 * three again, while ScoreText and SetBestScoreText fill in their text.
 */
using UnityEngine;
using System.Collections.Generic;

public class GUIManager : MonoBehaviour {
	
	private GameObject startScreen;
	private GameObject endGameAnimations;
	List<Texture> textureList = new List<Texture>();

	private GUIText startGameText;
	private GUIText endGameText;
	private GUIText powerUpText;
	private GUIText scoreText;

	private GUIText yourScore;
	private GUIText bestScore;
	private GUIText playAgain;
	private GameObject menuText;
	private GameObject powerUpImage;
	
	private Material transparentMaterial;
	private Material powerUpIconMaterial;
	private Texture transparent;
	
	private GameObject backButton;

	private int bonusMode = 0;

	private string path = "Graphics/";
	
	public void Reset() {
		yourScore.gameObject.SetActive (true);
		bestScore.gameObject.SetActive (true);
		playAgain.gameObject.SetActive (true);
	}
	
	public void Create () {
		yourScore = transform.Find ("YourScore").gameObject.GetComponent<GUIText>();
		yourScore.gameObject.SetActive (true);
		bestScore = transform.Find ("BestScore").GetComponent<GUIText>();
		bestScore.gameObject.SetActive (true);
		playAgain = transform.Find ("PlayAgain").GetComponent<GUIText>();
		playAgain.gameObject.SetActive (true);

		backButton = GameObject.Find ("BackButton");
		// With PlayAgain as its parent, the back button is hidden and shown along with it.
		backButton.transform.parent = playAgain.transform;
		
		// A scene containing a SugarRush-tagged object uses the shorter Best: label.
		if(GameObject.FindGameObjectWithTag("SugarRush") != null) {
			bonusMode = 1;
		}
	}

	public void StartGame() {
		playAgain.gameObject.SetActive (false);
	}
	
	public void PlayToEnd(string newScore, string highScore) {
		
	}

	public void ScoreText(string text) {
		yourScore.text = text;
	}

	public void SetBestScoreText(string text) {
		// The exact string New Best Score! is shown unchanged. Any other text gets a prefix, so 42
		// becomes Best Score: 42 in normal mode.
		if (text == "New Best Score!") {
			bestScore.text = text;
		} else if (bonusMode == 0) {
			bestScore.text = "Best Score: " + text;
		} else if (bonusMode == 1) {
			bestScore.text = "Best: " + text;
		}
	}
}
