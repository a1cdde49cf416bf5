/*
 * Reuses a fixed set of scene objects named Segment1 to SegmentN as the player climbs. The
 * spawner's own transform marks the next spawn height. Once the player rises above that mark, a
 * random segment is activated at the mark and the mark moves up by spawnDistance. Only the current
 * and previous segments stay active. Create must run once before Perform or Reset.
 */
using UnityEngine;
using System.Collections.Generic;

public class Spawner : MonoBehaviour {

    Transform player;
    float screenHeight = 7.5f;

    string path = "Segments/";
    public int segmentsCount = 4;

    int currentSegment = -1;
    int lastSegment = -1;

    float spawnDistance = 30f;
    List<GameObject> segments = new List<GameObject>();

    public void Create(Vector2 bottomLeft)
    {
        // The spacing scales with the view's lower edge; a bottomLeft.y of -10 doubles 30 to 60.
        spawnDistance *= Mathf.Abs(bottomLeft.y / 5f);
        player = GameObject.FindGameObjectWithTag("Player").transform;
        for (int i = 1; i <= segmentsCount; i++)
        {
            segments.Add(GameObject.Find("Segment" + i.ToString()));
            segments[i - 1].SetActive(false);
        }
        Reset();
    }

    public void Perform()
    {
        if (transform.position.y < player.transform.position.y)
        {
            SpawnSegment();
        }
    }

    public void Reset()
    {
        // The mark starts half a spacing below zero, so the two spawns place segments at 0.5 and
        // 1.5 spacings.
        transform.position = new Vector3(0, -spawnDistance * 0.5f, 0);
        foreach (GameObject g in segments)
        {
            g.SetActive(false);
        }
        SpawnSegment();
        SpawnSegment();
    }

    void SpawnSegment()
    {
        // This hides the segment from two spawns back, before the indexes shift.
        if (lastSegment != -1)
        {
            segments[lastSegment].SetActive(false);
        }
        lastSegment = currentSegment;
        currentSegment = UnityEngine.Random.Range(0, segmentsCount);
        // A repeat pick moves to the next index, wrapping around; with 4 segments, a repeat of 3
        // becomes 0.
        if (lastSegment == currentSegment)
        {
            currentSegment = (currentSegment + 1) % segmentsCount;
        }
        transform.position += new Vector3(0, spawnDistance, 0);

        segments[currentSegment].SetActive(true);
        Transform t = segments[currentSegment].transform;
        t.position = new Vector3(t.position.x, transform.position.y, 0);
        for (int i = 0; i < segmentsCount; i++)
        {
            if (i != currentSegment && i != lastSegment)
            {
                segments[i].SetActive(false);
            }
        }
    }
}
