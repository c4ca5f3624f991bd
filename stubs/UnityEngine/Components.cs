// Stand-in for the Unity engine: the engine components the game sets values on. They hold the
// values; nothing is drawn or heard.
namespace UnityEngine
{
    public class Light : Behaviour
    {
        public float intensity = 1;
    }
}
