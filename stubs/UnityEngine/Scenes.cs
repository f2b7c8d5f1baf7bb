// Stand-in for the Unity engine's scene manager and for Unity Ads.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { name = World.sceneName }; }
    }
}

namespace UnityEngine.Advertisements
{
    /// <summary>Unity Ads: never ready unless the host says so; Show only counts the call.</summary>
    public static class Advertisement
    {
        public static bool IsReady() { return Player.UnityAdsReady; }
        public static void Show() { Player.UnityAdsShown++; }
    }
}
