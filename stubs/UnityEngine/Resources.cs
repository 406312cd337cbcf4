// Stand-in for the engine's Resources: the prefabs the host added, by path.
namespace UnityEngine
{
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            GameObject prefab;
            return EngineHost.prefabs.TryGetValue(path, out prefab) ? prefab as T : null;
        }
    }
}
