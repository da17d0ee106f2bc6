using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// The part of a physics engine the game needs: each frame, colliders whose boxes start or stop
// overlapping are reported to the engine stand-in as trigger contacts.
static class Contacts
{
    static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

    public static void Step()
    {
        var live = Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled).ToArray();
        var now = new HashSet<(Collider2D, Collider2D)>();
        for (int i = 0; i < live.Length; i++)
            for (int j = i + 1; j < live.Length; j++)
                if (Overlap(live[i].bounds, live[j].bounds))
                    now.Add((live[i], live[j]));
        foreach (var pair in now.Where(p => !touching.Contains(p)).ToArray())
            Engine.TriggerEnter(pair.Item1, pair.Item2);
        foreach (var pair in touching.Where(p => !now.Contains(p) && p.Item1 && p.Item2).ToArray())
            Engine.TriggerExit(pair.Item1, pair.Item2);
        touching = now;
    }

    static bool Overlap(Bounds a, Bounds b)
    {
        return a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y;
    }
}
