// Stand-in for the Unity engine (UnityEngine): colliders, bodies, materials, particles and audio as
// plain values, only the members that the scripts and the player call. Nothing is drawn or heard.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // A box at its object's position, localScale wide (see Motor).
    public class Collider : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider { }

    // Forces are only recorded.
    public class Rigidbody : Component
    {
        public Vector3 fuerza, torque;

        public void AddForce(float x, float y, float z) { fuerza += new Vector3(x, y, z); }

        public void AddTorque(float x, float y, float z) { torque += new Vector3(x, y, z); }
    }

    public class Collision
    {
        public Collision(GameObject otro) { gameObject = otro; }

        public GameObject gameObject { get; }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        readonly Dictionary<string, Color> colores = new Dictionary<string, Color>();

        public Material() { }

        public Material(Material source)
        {
            color = source.color;
            colores = new Dictionary<string, Color>(source.colores);
        }

        public void SetColor(string name, Color value) { colores[name] = value; }
    }

    public class Renderer : Component
    {
        public Material[] sharedMaterials = new Material[0];
        bool propios;

        // As in Unity, reading materials gives this renderer its own copies of the shared ones.
        public Material[] materials
        {
            get
            {
                if (!propios)
                {
                    sharedMaterials = sharedMaterials.Select(m => new Material(m)).ToArray();
                    propios = true;
                }
                return sharedMaterials;
            }
        }
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
        public float startLifetime, startSpeed, startSize, emissionRate;
        public Color startColor = Color.white;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = enabled; }

        public void Stop() { isPlaying = false; }
    }
}
