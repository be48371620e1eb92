// Plain stand-in for the Unity engine (UnityEngine): the built-in components the scripts touch.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        public Color color = Color.white;
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        public Material() { }
        public Material(Material source) { name = source.name; color = source.color; foreach (var t in source.textures) textures[t.Key] = t.Value; }
        public void SetTexture(string property, Texture texture) { textures[property] = texture; }
        public Texture GetTexture(string property) { Texture t; return textures.TryGetValue(property, out t) ? t : null; }
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;
        [SerializeField] bool instanced;
        public bool enabled = true;
        /// <summary>The first read gives this renderer its own copy of the shared material.</summary>
        public Material material
        {
            get
            {
                if (!instanced) { sharedMaterial = sharedMaterial == null ? new Material() : new Material(sharedMaterial) { name = sharedMaterial.name + " (Instance)" }; instanced = true; }
                return sharedMaterial;
            }
            set { sharedMaterial = value; instanced = true; }
        }
    }
    public class MeshRenderer : Renderer { }

    public class Light : Behaviour
    {
        public float intensity = 1;
        public Color color = Color.white;
    }

    public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }
    public class Rigidbody : Component
    {
        public Vector3 velocity, centerOfMass;
        public RigidbodyConstraints constraints;
    }

    public class Collider : Component { }
    public class BoxCollider : Collider { }
    public class WheelCollider : Collider
    {
        /// <summary>No solver here: the wheel rests where its collider is.</summary>
        public void GetWorldPose(out Vector3 pos, out Quaternion quat) { pos = transform.position; quat = transform.rotation; }
    }

    public class Projector : Behaviour { }

    public class Animator : Behaviour
    {
        public string state;
        public float speed = 1;
        public readonly List<string> triggers = new List<string>();
        public void Play(string stateName, int layer, float normalizedTime) { state = stateName; }
        public void Play(string stateName) { state = stateName; }
        public void CrossFade(string stateName, float transitionDuration) { state = stateName; }
        public void SetTrigger(string name) { triggers.Add(name); }
    }

    public class AudioClip : Object { }
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, playOnAwake = true;
        /// <summary>
        /// Play only writes a log line with the clip's name, or the source's name when no clip is
        /// set; Unity plays the sound and writes nothing to the log.
        /// </summary>
        public void Play() { Debug.Log("Sound " + (clip == null ? name : clip.name)); }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Any live camera can come back here, whatever its tag; Unity's Camera.main gives only an
        /// enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main { get { return (Camera)Object.FindObjectOfType(typeof(Camera)); } }
        /// <summary>No projection here: one world unit for every hundred pixels.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p) { return new Vector3(p.x / 100, p.y / 100, p.z); }
    }
}
