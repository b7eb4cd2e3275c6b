// Stand-in for the Unity engine's components, UI, events, navigation, Android bridge and the two Standard Assets pieces.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetInteger(string name, int value) => parameters[name] = value;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public AudioClip clip;
        public bool isPlaying;

        /// <summary>
        /// Play only sets isPlaying here; Unity's AudioSource plays the clip, and its isPlaying is
        /// read-only.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class SpriteRenderer : Component
    {
        public bool enabled = true;
    }

    /// <summary>
    /// No Java here: each static call is printed
    /// </summary>
    public class AndroidJavaObject
    {
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        string _className;

        public AndroidJavaClass(string className) => _className = className;

        public T GetStatic<T>(string fieldName)
        {
            Console.WriteLine($"{_className}.{fieldName}");
            // Returns the type's default, so a reference type gives null; Unity reads the Java
            // static field.
            return default;
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Console.WriteLine($"{_className}.{methodName}({string.Join(", ", args.Select(a => a ?? "null"))})");
        }
    }
}

namespace UnityEngine.AI
{
    /// <summary>
    /// Walks in a straight line to its destination, facing its way, and stops on it
    /// </summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f, radius = 0.5f, height = 2f;
        public int avoidancePriority = 50;
        Vector3 _destination;
        bool _hasPath;

        public Vector3 velocity { get; private set; }

        public Vector3 destination
        {
            get => _destination;
            set
            {
                _destination = value;
                _hasPath = true;
            }
        }

        public void ResetPath()
        {
            _hasPath = false;
            velocity = Vector3.zero;
        }

        internal void Move()
        {
            var way = _destination - transform.position;
            // Arrival snaps onto the destination once it lies within one frame's step; Unity's
            // agent follows a NavMesh path with acceleration and a limited turning speed, where
            // this one moves straight and faces its way at once.
            if (!_hasPath || way.magnitude <= speed * Time.deltaTime)
            {
                transform.position = _hasPath ? _destination : transform.position;
                ResetPath();
                return;
            }
            velocity = way.normalized * speed;
            transform.position += velocity * Time.deltaTime;
            transform.eulerAngles = new Vector3(0, (float)Math.Atan2(way.x, way.z) * Mathf.Rad2Deg, 0);
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        List<UnityAction> _listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => _listeners.Add(call);
        public void Invoke() => _listeners.ToList().ForEach(l => l());
    }

    public class UnityEvent<T0>
    {
        List<UnityAction<T0>> _listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => _listeners.Add(call);
        public void Invoke(T0 arg0) => _listeners.ToList().ForEach(l => l(arg0));
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
        public Vector3 worldPosition;
    }

    public class PointerEventData
    {
        public enum InputButton
        {
            Left, Right, Middle
        }

        public InputButton button;
        public RaycastResult pointerCurrentRaycast;
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public UnityEvent onClick = new UnityEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            // Any pointer button fires onClick here; Unity's Button reacts only to the left
            // button, and only while active and interactable.
            if (interactable)
            {
                onClick.Invoke();
            }
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        public bool isOn;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        public void OnPointerClick(PointerEventData eventData)
        {
            isOn = !isOn;
            onValueChanged.Invoke(isOn);
        }
    }

    public class Slider : Selectable
    {
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();
        float _value;

        public float value
        {
            get => _value;
            set
            {
                // There is no clamping here; Unity's Slider clamps to minValue..maxValue, 0..1 by
                // default, so a value of 5 would read 1 there.
                if (_value != value)
                {
                    _value = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }
}

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        internal static Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string name) => axes.TryGetValue(name, out var value) ? value : 0f;
        public static void SetAxis(string name, float value) => axes[name] = value;
    }
}

namespace UnityStandardAssets.Characters.ThirdPerson
{
    /// <summary>
    /// Sends its object's NavMeshAgent to the target every frame
    /// </summary>
    public class AICharacterControl : UnityEngine.MonoBehaviour
    {
        public UnityEngine.Transform target;

        void Update()
        {
            if (target != null)
            {
                GetComponent<UnityEngine.AI.NavMeshAgent>().destination = target.position;
            }
        }
    }
}
