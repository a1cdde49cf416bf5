using UnityEngine;

public class FlashingText : MonoBehaviour {
	private TextMesh guiText;
	private float waitTime = 0.08f;
	private float startTime;
	private int currentColor;
	private int maxColors = 6;
	private bool initialized;
	private string currentWord = string.Empty;

	public void Create() {
		guiText = GetComponent<TextMesh>();
		initialized = true;
	}

	public void Perform () {
		// The colour changes every 0.08 s, so all six colours cycle about twice a second.
		if (Time.time > startTime + waitTime) {
			startTime = Time.time;
			updateCurrentColor();
			SetColor();
		}
	}

	public void Begin() {
		// Begin does nothing until Create has fetched the TextMesh.
		if(!initialized)
			return;
		startTime = Time.time;
		currentWord = DogeWords.GetRandomWord();
		guiText.text = currentWord;
	}

	private void updateCurrentColor() {
		currentColor++;
		if (currentColor >= maxColors)
			currentColor = 0;
	}

	private void SetColor() {
		if (currentColor == 0)
			guiText.color = Color.blue;
		else if (currentColor == 1)
			guiText.color = Color.red;
		else if (currentColor == 2)
			guiText.color = Color.yellow;
		else if (currentColor == 3)
			guiText.color = Color.cyan;
		else if (currentColor == 4)
			guiText.color = Color.magenta;
		else if (currentColor == 5)
			guiText.color = Color.green;
	}


}
