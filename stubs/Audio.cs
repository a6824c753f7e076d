// Stand-in for Unity's sound, a device: a clip is a named object, and a source prints what it plays.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;

        public void Play() { Debug.Log("AudioSource.Play " + clip.name); }
        public void Stop() { Debug.Log("AudioSource.Stop " + clip.name); }
        public void PlayOneShot(AudioClip clip) { Debug.Log("AudioSource.PlayOneShot " + clip.name); }
    }
}
