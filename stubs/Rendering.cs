// Stand-ins for Unity's renderers and audio (UnityEngine): no drawing and no sound device here; the
// values are kept and a played clip is logged.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }

    public class ParticleSystem : Component { }

    public class TextMesh : Component
    {
        public string text;
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip)
        {
            Debug.Log("AudioSource.PlayOneShot: " + clip.name);
        }
    }
}
