// A stand-in for Unity's engine: the inspector's attributes, which change nothing here.
using System;

namespace UnityEngine
{
    public class HideInInspector : Attribute
    {
    }

    public class SerializeField : Attribute
    {
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}
