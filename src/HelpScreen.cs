using UnityEngine;

public class HelpScreen : MonoBehaviour
{
    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Any stored value counts, because the main menu only checks that the key exists.
            PlayerPrefs.SetString("Introduced", "Yes");
            Application.LoadLevel("LongCatMenu");
        }
    }
}
