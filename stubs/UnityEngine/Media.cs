// Stand-in for the Unity engine's rendering and audio types: renderers, materials, textures,
// clips, audio sources, particle systems and cameras hold their state and draw or play nothing.
namespace UnityEngine
{
    public class Texture : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] materials = new Material[0];

        public Material material
        {
            get { return materials.Length > 0 ? materials[0] : null; }
            set { if (materials.Length > 0) materials[0] = value; else materials = new[] { value }; }
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true until Stop, even for a clip that does not loop, unlike Unity, where
        /// it turns false once such a clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            Host.Record("PlayClipAtPoint " + clip.name + " at " + position + " volume " + volume);
        }
    }

    public class ParticleSystem : Component
    {
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }
    }
}
