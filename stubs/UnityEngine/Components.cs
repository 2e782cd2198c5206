// Stand-in for Unity's built-in values and components (not Unity itself): each holds only the state
// the scripts read and set; what would be seen or heard is printed as a line.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public class Material
    {
        public Color color;
    }

    public class Collider : Behaviour
    {
    }

    public class BoxCollider : Collider
    {
    }

    public class WheelCollider : Collider
    {
        public float rpm;
    }

    public class MeshRenderer : Behaviour
    {
    }

    public class Animator : Behaviour
    {
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
    }

    public class AnimationState
    {
        public float length;
    }

    public class Animation : Behaviour
    {
        public readonly Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();

        public AnimationState this[string name] => clips[name];

        public void Play(string animation) => Debug.Log(gameObject.name + " plays " + animation);
    }

    public class AudioClip
    {
        public string name;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        public void Play() => Debug.Log("sound: " + clip.name + (loop ? " (looping)" : ""));

        public void PlayOneShot(AudioClip oneShot) => Debug.Log("sound: " + oneShot.name);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    /// <summary>
    /// The click handler is a plain Action here, set by assignment, unlike Unity's Button.onClick,
    /// which is a UnityEvent that takes listeners through AddListener.
    /// </summary>
    public class Button : Behaviour
    {
        public bool interactable = true;

        // What the scene wired to a click.
        public Action onClick;
    }
}
