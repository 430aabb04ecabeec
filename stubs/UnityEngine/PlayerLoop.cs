/*
 * Stand-in for Unity's own player loop and loaded scene. Frame runs one frame of dt seconds:
 * Start once on each behaviour of an active object that has not started, then Update on the
 * behaviours that were active when the frame began, then the Invokes that came due. A key pressed
 * for the next frame is down during that frame only, and a click reaches IPointerClickHandler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
            public float rate;
        }

        internal static readonly List<Transform> roots = new List<Transform>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static double time;
        internal static KeyCode down, pressed;

        // Set by Application.Quit: the host stops after this frame.
        public static bool quit;

        // Every object in the scene, inactive ones too, parents before their children.
        public static IEnumerable<GameObject> All() => roots.ToList().SelectMany(Tree);

        static IEnumerable<GameObject> Tree(Transform t) => new[] { t.gameObject }.Concat(t.children.ToList().SelectMany(Tree));

        public static void Press(KeyCode key) => pressed = key;

        public static void Click(GameObject target)
        {
            PointerEventData data = new PointerEventData { pointerPress = target };
            foreach (IPointerClickHandler handler in target.components.OfType<IPointerClickHandler>().ToList())
                handler.OnPointerClick(data);
        }

        public static void Frame(float dt)
        {
            Time.deltaTime = dt;
            time += dt;
            down = pressed;
            pressed = KeyCode.None;
            List<MonoBehaviour> running = All().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.isActiveAndEnabled).ToList();
            foreach (MonoBehaviour b in running.Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in running.Where(b => b.isActiveAndEnabled))
                Call(b, "Update");
            foreach (Invocation i in invokes.Where(i => i.due <= time).OrderBy(i => i.due).ToList())
            {
                if (!invokes.Contains(i))
                    continue;
                if (i.rate > 0)
                    i.due += i.rate;
                else
                    invokes.Remove(i);
                Call(i.owner, i.method);
            }
            down = KeyCode.None;
        }

        // Clears the scene, the clock and the loaded resources for a fresh start.
        public static void Clear()
        {
            roots.Clear();
            invokes.Clear();
            Resources.assets.Clear();
            time = 0;
            quit = false;
            pressed = KeyCode.None;
        }

        static void Call(MonoBehaviour b, string method)
        {
            try
            {
                b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }
}
