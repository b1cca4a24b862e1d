/*
 * Stand-in for the FMOD Studio runtime (no FMOD package can be had here): no audio. Each event
 * instance is recorded with its path, whether it is playing and its parameter values, and each
 * start and stop prints one line; a released instance leaves the record. A handle that was never
 * set does nothing, as in FMOD's API.
 */
using System;
using System.Collections.Generic;
using FMOD.Studio;

namespace FMOD.Studio
{
    public enum STOP_MODE { ALLOWFADEOUT, IMMEDIATE }

    public class Sound
    {
        public string path;
        public bool playing;
        public readonly Dictionary<string, float> parameters = new Dictionary<string, float>();
    }

    public struct EventInstance
    {
        internal Sound sound;

        public void start()
        {
            if (sound == null)
                return;
            sound.playing = true;
            Console.WriteLine("sound start " + sound.path);
        }

        public void stop(STOP_MODE mode)
        {
            if (sound == null)
                return;
            sound.playing = false;
            Console.WriteLine("sound stop " + sound.path);
        }

        public void release()
        {
            if (sound != null)
                FMODUnity.RuntimeManager.Instances.Remove(sound);
        }

        public void getParameter(string name, out ParameterInstance instance)
        {
            instance = new ParameterInstance { sound = sound, name = name };
        }
    }

    public struct ParameterInstance
    {
        internal Sound sound;
        internal string name;

        public void setValue(float value)
        {
            if (sound != null)
                sound.parameters[name] = value;
        }
    }
}

namespace FMODUnity
{
    public static class RuntimeManager
    {
        public static readonly List<Sound> Instances = new List<Sound>();

        public static EventInstance CreateInstance(string path)
        {
            var sound = new Sound { path = path };
            Instances.Add(sound);
            return new EventInstance { sound = sound };
        }
    }
}
