/*
 * Moves the object to a random x within plus or minus rightSpawn, keeping its y, at Start and on
 * each re-enable after Start.
 */
using UnityEngine;

public class RandomShifter : MonoBehaviour {

	float lastUpdatedTime;
    bool spawned;

    float rightSpawn = 2.0f;

    void Start()
    {
        // With the base of 2 and a scale factor of 1.5, x falls within plus or minus 3.
        rightSpawn *= Constants.scaleFactor;
        spawned = true;
        MoveRandom();
    }
    void Update()
    {

    }
    void OnEnable()
    {
        if (spawned)
        {
            MoveRandom();
        }
    }
    void MoveRandom()
    {
        Vector2 pos = new Vector2(0, transform.position.y);
        pos.x = Random.Range(-rightSpawn, rightSpawn);
        // Assigning a Vector2 to the position sets z to 0.
        transform.position = pos;
    }
}
