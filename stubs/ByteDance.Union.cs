// Plain stand-in for the ad SDK (ByteDance.Union): no ad network is here, so no ad is shown; each
// request, with its arguments, and each toast is printed.
using System;

namespace ByteDance.Union
{
    public static class SDK
    {
        public static void LoadRewardAD(string rewardName, int rewardAmount, string callbackObject)
        {
            Console.WriteLine("[ad] reward ad requested: " + rewardName + ", " + rewardAmount + ", " + callbackObject);
        }

        public static void LoadFullScreenAD(string callbackObject)
        {
            Console.WriteLine("[ad] full-screen ad requested: " + callbackObject);
        }

        public static void ToastText(string text)
        {
            Console.WriteLine("[toast] " + text);
        }
    }
}
