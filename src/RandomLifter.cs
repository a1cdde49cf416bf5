/*
 * Places the object at a random vertical offset from the position it had at Start, once at Start
 * and again on each re-enable after Start has run.
 */
using UnityEngine;

public class RandomLifter : MonoBehaviour {

	float lastUpdatedTime;
    bool spawned;

    Vector2 startPosition;
    float rightSpawn = 2.0f;
    float spawnHeightRange = 1f;

    void Start()
    {
        startPosition = transform.position;
        spawned = true;
        spawnHeightRange *= Constants.scaleFactor;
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
        // Resetting to the recorded start first keeps offsets from piling up over repeated
        // re-enables.
        transform.position = startPosition;
        var r = new Vector3();
        r.y = Random.Range(-spawnHeightRange, spawnHeightRange);
        transform.position += r;
    }
}
