// Stand-in for the Neocortex ad SDK: there is no ad server here, so its download is done at once,
// and each ad call logs the ad it would show.
using UnityEngine;

namespace NeocortexData
{
    public class Neocortex
    {
        public enum AdPlacement
        {
            INTERSTITIAL_ONE,
            CROSS_PROMO,
        }

        static Neocortex instance;

        public static Neocortex getInstance()
        {
            return instance ?? (instance = new Neocortex());
        }

        public bool isHttpDone()
        {
            return true;
        }

        public static void onMainMenuG()
        {
            Debug.Log("Neocortex: main menu ad");
        }

        public static void onMainMenuG(AdPlacement placement)
        {
            Debug.Log("Neocortex: main menu ad " + placement);
        }

        public static void onPauseMenuG()
        {
            Debug.Log("Neocortex: pause menu ad");
        }

        public static void onGameoverG(AdPlacement placement)
        {
            Debug.Log("Neocortex: game over ad " + placement);
        }
    }
}
