/*
 * Runs a timed bonus level. Walls and collectables are laid out in a shuffled vertical column, and
 * the timer starts when the player begins moving. The elapsed time is reported to the shared
 * Score. The layout respawns when the player wins, dies, or stays idle past the wait time. Eaten
 * collectables are hidden and queued so Respawn can restore them; each one raises the player's
 * bonus speed, which Respawn resets to 0.8.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SugarRush : MonoBehaviour {

    GameObject level;
    PlayerD p;

    bool playing;
    float stretchingWaitStopTime;
    float stretchingWaitTime = 3f;
    float gameStartTime;

    float seperationDistance = 3f;

    List<Transform> collectables = new List<Transform>();
    List<Transform> walls = new List<Transform>();

    Queue<GameObject> eaten = new Queue<GameObject>();

    void Start()
    {
        p = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerD>();
        level = GameObject.FindGameObjectWithTag("Level");
        seperationDistance *= Constants.scaleFactor;

        Init();
        Respawn();
    }

    void Update()
    {
        // While the player has not moved, the layout is reshuffled every 3 s.
        if (!p.StartedMoving() && Time.time > stretchingWaitStopTime)
        {
            Respawn();
            stretchingWaitStopTime = Time.time + stretchingWaitTime;
            playing = false;
        }
        else if (p.StartedMoving() && !playing && !p.Won())
        {
            playing = true;
            gameStartTime = Time.time;
        }
        if (!playing || p.Dead())
        {
            return;
        }
        // Movement began at 12 s and it is now 19.5 s, so the score is 7.5.
        LevelHolder.score.SetScore(Time.time - gameStartTime);
        if (p.Won())
        {
            playing = false;
            Respawn();
        }
        if (p.Dead())
        {
            print("Dead");
            playing = false;
            Respawn();
        }
    }

    void Respawn()
    {
        p.SetBonusSpeed(0.8f);
        while (eaten.Count > 0)
        {
            GameObject o = eaten.Dequeue();
            o.SetActive(true);
        }
        Shuffle(collectables);
        Shuffle(walls);

        float newY = transform.position.y;
        int intervals = collectables.Count + walls.Count;
        // Walls are spread evenly, with the slot step rounded up. For 5 collectables and 3 walls,
        // that gives 8 slots and a step of 3, so walls go at slots 0, 3 and 6. At least one wall
        // child is needed for this division.
        int differences = intervals / walls.Count;
        if (intervals % walls.Count != 0)
        {
            differences += 1;
        }

        int count = 0;
        int difCount = 0;
        for (int i = 0; i < intervals; i++)
        {
            if (i % differences == 0)
            {
                Transform current = walls[count];
                count++;
                newY = SetNewY(current, newY);
            }
            else
            {
                if (difCount >= collectables.Count)
                {
                    // Once collectables run out, the remaining slots are skipped without moving y
                    // up.
                    continue;
                }
                Transform current = collectables[difCount];
                difCount++;
                newY = SetNewY(current, newY);
            }
        }
        // Walls not placed this round are destroyed and removed from the list, so the wall count
        // can only shrink across respawns. For example, 1 collectable and 3 walls give a step of
        // 2, walls at slots 0 and 2, and the third wall is destroyed.
        for (int i = walls.Count - 1; i >= count; i--)
        {
            Transform t = walls[walls.Count - 1];
            walls.RemoveAt(walls.Count - 1);
            Destroy(t.gameObject);
        }
    }
    float SetNewY(Transform current, float y)
    {
        current.position = new Vector3(current.position.x, y, 0);
        // Each placement moves the next y up by the separation, 3 times the scale factor.
        return y + seperationDistance;
    }
    void Init()
    {
        foreach (Transform t in transform)
        {
            // Only direct children are checked, and names must match exactly.
            if (t.name == "Sub")
            {
                collectables.Add(t);
            }
            else if (t.name == "Wall")
            {
                walls.Add(t);
            }
        }
    }

    void Shuffle(List<Transform> list)
    {
        // Swaps each slot with a random slot at or after it; the upper bound of the integer Range
        // is exclusive, so next stays within the list.
        for (int i = 0; i < list.Count - 1; i++)
        {
            int next = UnityEngine.Random.Range(i, list.Count);
            Transform temp = list[i];
            list[i] = list[next];
            list[next] = temp;
        }
    }

    public void Eaten(GameObject g)
    {
        eaten.Enqueue(g);
        g.SetActive(false);
        p.AddBonusSpeed(0.03f);
    }
}
