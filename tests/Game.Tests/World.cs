using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace Game.Tests
{
    /// <summary>
    /// Starts the game as the host does, in a world of its own: a data folder, a cleared engine
    /// world and every static field of the program back at its first value, as in a new process.
    /// </summary>
    public static class World
    {
        static readonly Dictionary<FieldInfo, object> s_Initial = new Dictionary<FieldInfo, object>();
        static readonly Assembly s_Game = typeof(MainContext).Assembly;

        public static string DataDir { get; private set; }

        [ModuleInitializer]
        internal static void TakeInitialStatics()
        {
            foreach (Type t in s_Game.GetTypes().Where(t => !t.ContainsGenericParameters))
            {
                RuntimeHelpers.RunClassConstructor(t.TypeHandle);
                foreach (FieldInfo f in Statics(t)) s_Initial[f] = Copy(f.GetValue(null));
            }
        }

        /// <summary>Starts the game on a new data folder, or on the given one as a restart, and runs frames.</summary>
        public static GameObject Start(string dataDir = null, int frames = 3)
        {
            foreach (var pair in s_Initial)
            {
                if (!pair.Key.IsInitOnly) pair.Key.SetValue(null, Copy(pair.Value));
                else if (pair.Key.GetValue(null) is IList list && !list.IsFixedSize && pair.Value is IList first) { list.Clear(); foreach (object o in first) list.Add(o); }
                else if (pair.Key.GetValue(null) is IDictionary map && pair.Value is IDictionary firstMap) { map.Clear(); foreach (DictionaryEntry e in firstMap) map[e.Key] = e.Value; }
            }
            EngineLoop.Reset();
            DataDir = dataDir ?? Directory.CreateTempSubdirectory("game").FullName;
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", DataDir);
            UnityEngine.Random.InitState(1);
            GameObject root = new GameObject("Canvas", typeof(RectTransform));
            ((RectTransform)root.transform).sizeDelta = new Vector2(Screen.width, Screen.height);
            root.AddComponent<MainContext>();
            Tick(frames);
            return root;
        }

        /// <summary>Starts again on the same data folder, as a new run of the program.</summary>
        public static GameObject Restart(int frames = 3) => Start(DataDir, frames);

        public static void Tick(int frames = 1)
        {
            for (int i = 0; i < frames; i++) EngineLoop.Tick(1f / 30f);
        }

        public static void Wait(float seconds) => Tick((int)Math.Ceiling(seconds * 30f));

        /// <summary>A tap: the button's listeners run if it is active and interactable.</summary>
        public static void Tap(Button button) => button.OnPointerClick(null);

        public static T Popup<T>() where T : class => ScreenHolder.Instance._openedPopups.OfType<T>().LastOrDefault();

        static IEnumerable<FieldInfo> Statics(Type t) => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
            .Where(f => !f.IsLiteral);

        // Collections and the program's own objects are copied, so a start never sees what an earlier one changed.
        static object Copy(object v)
        {
            if (v == null || v is string || v is Delegate || v is Type || v.GetType().IsValueType) return v;
            if (v is Array a) { Array c = (Array)a.Clone(); for (int i = 0; i < c.Length; i++) c.SetValue(Copy(a.GetValue(i)), i); return c; }
            Type t = v.GetType();
            if (t.IsGenericType && t.Namespace == "System.Collections.Generic")
            {
                if (v is IDictionary d) { var n = (IDictionary)Activator.CreateInstance(t); foreach (DictionaryEntry e in d) n[e.Key] = Copy(e.Value); return n; }
                if (v is IList l) { var n = (IList)Activator.CreateInstance(t); foreach (object o in l) n.Add(Copy(o)); return n; }
                return Activator.CreateInstance(t, v);
            }
            if (t.Assembly != s_Game || v is UnityEngine.Object) return v;
            object copy = RuntimeHelpers.GetUninitializedObject(t);
            for (Type b = t; b != null && b != typeof(object); b = b.BaseType)
                foreach (FieldInfo f in b.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(copy, Copy(f.GetValue(v)));
            return copy;
        }
    }
}
