using UnityEngine;

public class MyMenuItem : MonoBehaviour
{
    public string option = string.Empty;


    // Use this for initialization
    void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	   // Escape (the Android back button) returns to the main menu from any scene that has a menu
	   // item.
	   if (Input.GetKeyDown (KeyCode.Escape))
       {
           Application.LoadLevel ("LongCatMenu");
       }
	}

    void Clicked ()
    {
        Application.LoadLevel (option);
    }
}
