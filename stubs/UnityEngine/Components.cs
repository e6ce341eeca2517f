// Stand-in for the Unity engine: the physics, rendering and audio parts that the game's scripts
// touch. Nothing is simulated or drawn; each member holds or hands back plain values.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class Collision
    {
        public GameObject gameObject;
        public ContactPoint[] contacts;
    }

    public class Texture : Object
    {
    }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public Material()
        {
        }

        public Material(Material source)
        {
            name = source.name + " (Instance)";
            textures = new Dictionary<string, Texture>(source.textures);
        }

        public Texture GetTexture(string name) => textures.GetValueOrDefault(name);

        public void SetTexture(string name, Texture value) => textures[name] = value;
    }

    public class Renderer : Component
    {
        Material[] shared = { };
        bool ownCopies;

        public Material[] sharedMaterials
        {
            get => shared;
            set { shared = value; ownCopies = false; }
        }

        public Material material
        {
            get => materials[0];
            set => sharedMaterials = new[] { value };
        }

        // The renderer's own copies, made once, so a change to one leaves the shared material alone.
        public Material[] materials
        {
            get
            {
                if (!ownCopies)
                {
                    shared = Array.ConvertAll(shared, m => new Material(m));
                    ownCopies = true;
                }
                return shared;
            }
        }
    }

    public static class RenderSettings
    {
        public static Material skybox;
        public static bool fog;
        public static float fogDensity;
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }
}
