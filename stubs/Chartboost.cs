// Stand-in for the Chartboost ad SDK (ChartboostSDK.Chartboost): the members the game calls; it shows no ads.
using UnityEngine;

namespace ChartboostSDK
{
    public class Chartboost : MonoBehaviour
    {
        private static Chartboost instance;

        public static Chartboost Create()
        {
            if (!instance)
            {
                GameObject singleton = new GameObject();
                singleton.name = "Chartboost";
                DontDestroyOnLoad(singleton);
                instance = singleton.AddComponent<Chartboost>();
            }
            return instance;
        }

        public static void setAutoCacheAds(bool autoCacheAds)
        {
            // No ad is ever fetched, so there is nothing to cache.
        }
    }
}
