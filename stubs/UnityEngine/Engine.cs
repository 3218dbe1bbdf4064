// Stand-in for the Unity engine's own loop (not Unity itself): frames on a fixed step, the Invokes
// and Destroys they carry out, and clicks on buttons by name.
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        public const float Step = 0.02f;

        internal static readonly List<Transform> roots = new List<Transform>();
        static readonly List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<(Object target, double due)> destroys = new List<(Object, double)>();

        /// <summary>Game time in seconds since the scene was built.</summary>
        public static double Now { get; private set; }

        /// <summary>Empties the scene, as a new one is loaded.</summary>
        public static void Reset()
        {
            roots.Clear();
            invokes.Clear();
            destroys.Clear();
            Now = 0;
            Screen.width = 1920;
            Screen.height = 1080;
        }

        /// <summary>
        /// One frame: Start once on each active behaviour not yet started, Update on each, the
        /// Invokes that are due in the order they were made, then the Destroys that are due.
        /// </summary>
        public static void Frame()
        {
            Now += Step;
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject go in Active(roots))
            {
                foreach (Component c in go.components.ToArray())
                {
                    if (c is MonoBehaviour b)
                    {
                        behaviours.Add(b);
                    }
                }
            }
            foreach (MonoBehaviour b in behaviours)
            {
                if (!b.started)
                {
                    b.started = true;
                    b.Call("Start");
                }
            }
            foreach (MonoBehaviour b in behaviours)
            {
                b.Call("Update");
            }
            foreach (var call in invokes.FindAll(i => i.due <= Now + Step / 2))
            {
                invokes.Remove(call);
                if (!call.target.gameObject.destroyed)
                {
                    call.target.Call(call.method);
                }
            }
            foreach (var d in destroys.FindAll(d => d.due <= Now + Step / 2))
            {
                destroys.Remove(d);
                Remove(d.target);
            }
        }

        /// <summary>Runs frames for that many seconds of game time.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < (int)System.Math.Round(seconds / Step); i++)
            {
                Frame();
            }
        }

        /// <summary>Clicks the active, interactable button of that name; false when there is none.</summary>
        public static bool Click(string name)
        {
            foreach (GameObject go in Active(roots))
            {
                Button button = go.GetComponent<Button>();
                if (go.name == name && button != null && button.interactable)
                {
                    button.onClick.Invoke();
                    return true;
                }
            }
            return false;
        }

        /// <summary>The active objects, parents before their children; inactive ones hide their children.</summary>
        internal static IEnumerable<GameObject> Active(List<Transform> level)
        {
            foreach (Transform t in level.ToArray())
            {
                if (t.gameObject.activeSelf)
                {
                    yield return t.gameObject;
                    foreach (GameObject go in Active(t.children))
                    {
                        yield return go;
                    }
                }
            }
        }

        internal static void InvokeLater(MonoBehaviour target, string method, float seconds)
        {
            invokes.Add((target, method, Now + seconds));
        }

        internal static void DestroyLater(Object target, float seconds)
        {
            if (target != null)
            {
                destroys.Add((target, Now + seconds));
            }
        }

        static void Remove(Object target)
        {
            if (target is GameObject go)
            {
                (go.transform.parent?.children ?? roots).Remove(go.transform);
                MarkDestroyed(go);
            }
            else if (target is Component c)
            {
                c.gameObject.components.Remove(c);
            }
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Transform child in go.transform.children)
            {
                MarkDestroyed(child.gameObject);
            }
        }
    }
}
