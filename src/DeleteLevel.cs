/*
 * On start, deletes the saved PlayerPrefs key Level plus number, if present.
 */
using UnityEngine;

public class DeleteLevel : MonoBehaviour {
	public string number = string.Empty;

	void Start () {
		if(PlayerPrefs.HasKey("Level" + number)) {
			PlayerPrefs.DeleteKey("Level" + number);
		}
	}
	
	void Update () {
		
	}
}
