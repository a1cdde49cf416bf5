/*
 * Multiplies the object's local scale by the global scale factor once, at Start.
 */
using UnityEngine;

public class ScaleMe : MonoBehaviour {

    void Start()
    {
        transform.localScale *= Constants.scaleFactor;
    }
}
