/*
 * Adds a random spin of 0 to 360 degrees about the z axis at Start and on each later re-enable;
 * because it adds to the current angle, turns accumulate.
 */
using UnityEngine;

public class RandomRotator : MonoBehaviour {

	float lastUpdatedTime;
    bool spawned;

    void Start()
    {
        spawned = true;
        RotateRandom();
    }
    void Update()
    {

    }
    void OnEnable()
    {
        if (spawned)
        {
            RotateRandom();
        }
    }
    void RotateRandom()
    {
        Vector3 random = new Vector3(0.0f, 0.0f, Random.Range(0f, 360f));
        transform.eulerAngles += random;
    }
}
