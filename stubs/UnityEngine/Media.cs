// Stand-in for Unity's animation, sound, light and sky components: each keeps the state that the scripts set, with no rendering or sound.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public string trigger;

        public void SetTrigger(string name) => trigger = name;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;

        public void Play() => isPlaying = true;

        public void Pause() => isPlaying = false;
    }

    public class Light : Behaviour
    {
    }

    public class Material : Object
    {
        public Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value) => floats[name] = value;
    }

    public class Skybox : Behaviour
    {
        public Material material = new Material();
    }
}
