/*
 * When the game's mode is above 0 this does nothing. Otherwise it collects the positions of direct
 * children tagged Point, orders them by the number in their names from 1 upward, and hands the
 * queue to the Missile.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Segment : MonoBehaviour {

    Missile m;
    Game game;

    int maxPoints = 15;
    Queue<Vector2> pointsQueue = new Queue<Vector2>();

    void Start()
    {
        Create();
    }
    void Update()
    {

    }
    
    public void Create()
    {
        game = GameObject.Find("Game").GetComponent<Game>();
        if (game.mode > 0)
        {
            return;
        }
        m = GameObject.Find("Missile").GetComponent<Missile>();

        Dictionary<string, Vector2> d = new Dictionary<string, Vector2>();
        foreach (Transform t in transform)
        {
            if (t.CompareTag("Point"))
            {
                // The key is the name from its sixth character on; two children with the same
                // suffix make Add throw.
                d.Add(t.name.Substring(5), t.position);
            }
        }
        // Numbers 1 to 14 are taken in order, stopping at the first missing one, so points after a
        // gap are left out.
        for (int i = 1; i < maxPoints; i++)
        {
            if (!d.ContainsKey(i.ToString()))
            {
                break;
            }
            pointsQueue.Enqueue(d[i.ToString()]);
        }
        m.Enqueue(pointsQueue);
    }
}
