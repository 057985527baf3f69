// Stand-in for Unity Ads (UnityEngine.Advertisements): no network and no real ads; an ad is ready
// once the service is initialized, and showing it prints its game ID.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static string gameId;

        public static void Initialize(string gameId) => Advertisement.gameId = gameId;
        public static bool IsReady() => gameId != null;
        public static void Show() => Console.WriteLine("[ad] unity " + gameId);
    }
}
