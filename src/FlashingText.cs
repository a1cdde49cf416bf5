/*
 * Cycles a TextMesh through six colours, one step every 0.08 seconds while Perform is called.
 * Begin picks a new DogeWords phrase and restarts the timing. Begin does nothing until Create has
 * fetched the TextMesh.
 */
using UnityEngine;

public class FlashingText : MonoBehaviour {
	private TextMesh textMesh;
	private float waitTime = 0.08f;
	private float startTime;
	private int currentColor;
	private int maxColors = 6;
	private bool initialized;
	private string currentWord = string.Empty;

	public void Create() {
		textMesh = GetComponent<TextMesh>();
		initialized = true;
	}

	public void Perform () {
		// Moves at most one colour step per call, even if several intervals have passed.
		if (Time.time > startTime + waitTime) {
			startTime = Time.time;
			updateCurrentColor();
			SetColor();
		}
	}

	public void Begin() {
		if(!initialized)
			return;
		startTime = Time.time;
		currentWord = DogeWords.GetRandomWord();
		textMesh.text = currentWord;
	}

	private void updateCurrentColor() {
		// Wraps from index 5 back to 0, matching the six cases in SetColor.
		currentColor++;
		if (currentColor >= maxColors)
			currentColor = 0;
	}

	private void SetColor() {
		if (currentColor == 0)
			textMesh.color = Color.blue;
		else if (currentColor == 1)
			textMesh.color = Color.red;
		else if (currentColor == 2)
			textMesh.color = Color.yellow;
		else if (currentColor == 3)
			textMesh.color = Color.cyan;
		else if (currentColor == 4)
			textMesh.color = Color.magenta;
		else if (currentColor == 5)
			textMesh.color = Color.green;
	}


}
