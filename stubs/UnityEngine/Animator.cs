// A stand-in for Unity's engine: an animator's parameters, which the host's animation step reads.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<int, float> parameters = new Dictionary<int, float>();

        public static int StringToHash(string name) => name.GetHashCode();

        public void SetFloat(int id, float value)
        {
            parameters[id] = value;
        }

        public void SetBool(string name, bool value)
        {
            SetFloat(StringToHash(name), value ? 1 : 0);
        }

        public void SetTrigger(string name) => SetBool(name, true);
        public void ResetTrigger(string name) => SetBool(name, false);

        public float GetFloat(string name)
        {
            parameters.TryGetValue(StringToHash(name), out float value);
            return value;
        }

        /// <summary>
        /// A trigger reads true while it is set.
        /// </summary>
        public bool GetBool(string name) => GetFloat(name) != 0;
    }
}
