// Stand-in for Unity's UnityEngine.Events and UnityEngine.Networking namespaces, which src/ names
// in using lines: a plain replacement, since no registry serves the Unity engine.
namespace UnityEngine.Events
{
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}

namespace UnityEngine.Networking
{
    public class UnityWebRequest { }
}
