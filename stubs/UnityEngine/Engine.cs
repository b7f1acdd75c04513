// Stand-in for the Unity player itself: the scene's objects, the scene load that fills Inspector fields,
// the frame loop that sends the MonoBehaviour messages, coroutines, and the input of each frame.
// The host example and the tests drive it; it is not part of Unity's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameStep = 1f / 30f;
        public const int DragFrames = 10;

        private static readonly List<GameObject> s_Objects = new List<GameObject>();
        private static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        private static readonly Dictionary<string, MethodInfo> s_Messages = new Dictionary<string, MethodInfo>();
        private static List<MonoBehaviour> s_Loading;
        private static List<GUIDraw> s_Drawing;

        public static bool QuitRequested { get; internal set; }
        public static int FrameCount { get; private set; }

        // What the last frame drew, in order.
        public static List<GUIDraw> Draws { get; private set; } = new List<GUIDraw>();

        // A new empty world: no objects, no input, no prefs, time at scale 1, the services as at start.
        public static void Reset()
        {
            s_Objects.Clear();
            s_Coroutines.Clear();
            Draws = new List<GUIDraw>();
            QuitRequested = false;
            Time.timeScale = 1;
            Input.s_Held = Input.s_Down = Input.s_Up = false;
            Input.s_Keys.Clear();
            PlayerPrefs.Clear();
            Screen.SetResolution(640, 960, true);
            GUI.skin = new GUISkin();
            GoogleIAB.Reset();
        }

        // Unity's scene load: components added inside build get their Inspector fields filled with blank
        // placeholders, then Awake (and OnEnable) in the order they were added.
        public static void LoadScene(Action build)
        {
            s_Loading = new List<MonoBehaviour>();
            List<MonoBehaviour> loaded = s_Loading;
            try
            {
                build();
            }
            finally
            {
                s_Loading = null;
            }
            foreach (MonoBehaviour behaviour in loaded)
            {
                Wake(behaviour);
            }
        }

        public static void RunFrame()
        {
            if (QuitRequested) return;
            FrameCount++;
            foreach (MonoBehaviour behaviour in ActiveBehaviours().Where(b => !b.m_Started))
            {
                behaviour.m_Started = true;
                Send(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in ActiveBehaviours())
            {
                // Only the object's active state is checked here; Unity also skips Update for a
                // behaviour that is disabled.
                if (behaviour.gameObject.activeInHierarchy) Send(behaviour, "Update");
            }
            foreach (Coroutine routine in s_Coroutines.ToList())
            {
                Step(routine);
            }
            s_Coroutines.RemoveAll(c => c.m_Done);

            s_Drawing = new List<GUIDraw>();
            GUI.color = Color.white;
            foreach (Component element in ActiveComponents().Where(c => c is GUIElement))
            {
                GUITexture texture = element as GUITexture;
                Record(texture != null ? "guitexture" : "guitext", element.name, texture != null ? null : ((GUIText)element).text,
                    texture != null ? texture.pixelInset : new Rect());
            }
            // Each active behaviour gets OnGUI once a frame here; Unity calls it at least twice a
            // frame, for layout and then repaint, and again for input events.
            foreach (MonoBehaviour behaviour in ActiveBehaviours())
            {
                Send(behaviour, "OnGUI");
            }
            Draws = s_Drawing;
            s_Drawing = null;
            Input.s_Down = Input.s_Up = false;
            Input.s_Keys.Clear();
        }

        // Quitting: OnApplicationQuit to every behaviour, then the prefs are saved.
        public static void Quit()
        {
            foreach (MonoBehaviour behaviour in ActiveBehaviours())
            {
                Send(behaviour, "OnApplicationQuit");
            }
            PlayerPrefs.Save();
        }

        // Input, at a screen point with the origin top-left as the host's commands give it.
        public static void Click(float x, float y)
        {
            Mouse(x, y, true);
            RunFrame();
            Mouse(x, y, false);
            RunFrame();
        }

        public static void Drag(float x1, float y1, float x2, float y2)
        {
            for (int i = 0; i <= DragFrames; i++)
            {
                Mouse(x1 + (x2 - x1) * i / DragFrames, y1 + (y2 - y1) * i / DragFrames, true);
                RunFrame();
            }
            Mouse(x2, y2, false);
            RunFrame();
        }

        public static void Key(KeyCode key)
        {
            Input.s_Keys.Add(key);
            RunFrame();
        }

        public static void Wait(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameStep); i > 0; i--)
            {
                RunFrame();
            }
        }

        private static void Mouse(float x, float y, bool held)
        {
            Input.mousePosition = new Vector3(x, Screen.height - y, 0);
            Input.s_Down = held && !Input.s_Held;
            Input.s_Up = !held && Input.s_Held;
            Input.s_Held = held;
        }

        internal static void Register(GameObject go)
        {
            s_Objects.Add(go);
        }

        internal static void Forget(GameObject go)
        {
            s_Objects.Remove(go);
            foreach (Transform child in go.transform.m_Children)
            {
                Forget(child.gameObject);
            }
            s_Coroutines.RemoveAll(c => c.m_Owner.gameObject == go);
        }

        internal static IEnumerable<GameObject> Objects()
        {
            return s_Objects.ToList();
        }

        internal static IEnumerable<Component> ActiveComponents()
        {
            return s_Objects.Where(go => go.activeInHierarchy).SelectMany(go => go.m_Components).ToList();
        }

        private static IEnumerable<MonoBehaviour> ActiveBehaviours()
        {
            return ActiveComponents().OfType<MonoBehaviour>();
        }

        internal static Component Added(Component component)
        {
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (s_Loading != null)
            {
                SceneLoad.Fill(component, null, 0);
                if (behaviour != null) s_Loading.Add(behaviour);
            }
            else if (behaviour != null)
            {
                Wake(behaviour);
            }
            return component;
        }

        private static void Wake(MonoBehaviour behaviour)
        {
            Send(behaviour, "Awake");
            Send(behaviour, "OnEnable");
        }

        internal static void Record(string kind, string name, string text, Rect rect)
        {
            if (s_Drawing != null && GUI.color.a > 0)
            {
                s_Drawing.Add(new GUIDraw { Kind = kind, Name = name, Text = text, Rect = rect });
            }
        }

        // StartCoroutine runs to the first yield at once, then one step a frame.
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { m_Owner = owner, m_Routine = routine, m_StartFrame = FrameCount };
            Advance(coroutine);
            if (!coroutine.m_Done) s_Coroutines.Add(coroutine);
            return coroutine;
        }

        private static void Step(Coroutine coroutine)
        {
            // A coroutine whose object is inactive is only paused here and resumes when the object
            // is reactivated; Unity stops coroutines when their object is deactivated.
            if (coroutine.m_Done || coroutine.m_StartFrame == FrameCount || !coroutine.m_Owner.gameObject.activeInHierarchy) return;
            coroutine.m_WaitLeft -= Time.deltaTime;
            if (coroutine.m_WaitLeft <= 0.0001f) Advance(coroutine);
        }

        private static void Advance(Coroutine coroutine)
        {
            coroutine.m_Done = !Invoke(() => coroutine.m_Routine.MoveNext());
            WaitForSeconds wait = coroutine.m_Done ? null : coroutine.m_Routine.Current as WaitForSeconds;
            coroutine.m_WaitLeft = wait != null ? wait.m_Seconds : 0;
        }

        // Sends a message by name, whatever its access, as the engine does.
        private static void Send(MonoBehaviour behaviour, string message)
        {
            Type type = behaviour.GetType();
            string key = type.FullName + "." + message;
            MethodInfo method;
            if (!s_Messages.TryGetValue(key, out method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                s_Messages[key] = method;
            }
            // An exception from a message propagates out of RunFrame and ends the frame; Unity
            // logs it and goes on with the other behaviours.
            if (method != null) Invoke(() => method.Invoke(behaviour, null));
        }

        private static T Invoke<T>(Func<T> call)
        {
            try
            {
                return call();
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }

    // Fills what the scene would hold: each public instance field left null gets a blank placeholder.
    internal static class SceneLoad
    {
        private const int MaxDepth = 7;

        internal static void Fill(object target, string owner, int depth)
        {
            if (depth > MaxDepth) return;
            for (Type t = target.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    if (field.IsInitOnly || field.IsNotSerialized) continue;
                    object value = field.GetValue(target);
                    if (value == null)
                    {
                        field.SetValue(target, Make(field.FieldType, field.Name, owner, depth));
                    }
                    else if (value is Array)
                    {
                        Array array = (Array)value;
                        for (int i = 0; i < array.Length; i++)
                        {
                            if (array.GetValue(i) == null) array.SetValue(Make(field.FieldType.GetElementType(), field.Name + "[" + i + "]", owner, depth), i);
                        }
                    }
                    else if (IsSerializableClass(field.FieldType))
                    {
                        Fill(value, field.Name, depth + 1);
                    }
                }
            }
        }

        private static object Make(Type type, string name, string owner, int depth)
        {
            // An unset string field gets the owning field's name when it is nested and is empty
            // otherwise; Unity gives an empty string.
            if (type == typeof(string)) return owner ?? "";
            // Unity leaves an unassigned reference field null; from here on, asset, object and
            // component fields get a fresh blank one instead, so they are not null after load.
            if (type == typeof(Texture2D) || type == typeof(Texture)) return new Texture2D(64, 64) { name = name };
            if (type == typeof(Font)) return new Font(name);
            if (type == typeof(AudioClip)) return new AudioClip { name = name };
            if (type == typeof(Material)) return new Material { name = name };
            if (type == typeof(GUISkin)) return new GUISkin { name = name };
            if (type == typeof(GUIStyle)) return new GUIStyle { name = name };
            if (type == typeof(GameObject)) return new GameObject(name);
            if (type == typeof(Transform)) return new GameObject(name).transform;
            if (typeof(Component).IsAssignableFrom(type)) return new GameObject(name).AddComponent(type);
            if (type.IsArray && Kept(type.GetElementType())) return Array.CreateInstance(type.GetElementType(), 0);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) && Kept(type.GetGenericArguments()[0])) return Activator.CreateInstance(type);
            if (!IsSerializableClass(type) || type.GetConstructor(Type.EmptyTypes) == null) return null;
            object instance = Activator.CreateInstance(type);
            Fill(instance, name, depth + 1);
            return instance;
        }

        // What a scene keeps: values, strings, assets and styles, and [Serializable] classes; not the GUI controls.
        private static bool Kept(Type type)
        {
            return type.IsValueType || type == typeof(string) || typeof(Object).IsAssignableFrom(type) || type == typeof(GUIStyle) || IsSerializableClass(type);
        }

        private static bool IsSerializableClass(Type type)
        {
            return type.IsClass && type.IsSerializable && !type.IsAbstract && !typeof(Delegate).IsAssignableFrom(type)
                && type.Assembly != typeof(Object).Assembly && type.Assembly != typeof(object).Assembly;
        }
    }
}
