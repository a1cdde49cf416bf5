using UnityEngine;

/// <summary>
/// Font size is screen width / fontRatio, e.g. 720 px / 10 = 72.
/// </summary>
public class MyFont : MonoBehaviour
{
	public int fontRatio = 10;

	// Use this for initialization
	void Start ()
	{
		var textComp = gameObject.GetComponent<GUIText> ();
		textComp.fontSize = Screen.width / fontRatio;
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
}
