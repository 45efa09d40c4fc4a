// Stand-in for the Android side of the game and its ad SDK. AndroidJavaClass/AndroidJavaObject reach
// the activity; the activity answers as the Java side would, on a later frame, by sending a message to
// the GameObject named AndroidHelper: AdCompleteCallback when a rewarded ad was watched,
// AdCloseCallback when an interstitial closes, AdReadyCallback when an ad is cached; "doback" quits.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public void Call(string methodName, params object[] args)
        {
            AndroidSide.Call(methodName, args);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
        }

        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new()
        {
            return new T();
        }
    }

    /// <summary>The activity and its ad SDK. Tests may set how a rewarded ad ends and whether an ad is cached.</summary>
    public static class AndroidSide
    {
        /// <summary>The message a rewarded ad ends with: AdCompleteCallback, AdSkipCallback, AdCloseCallback or AdErrorCallback.</summary>
        public static string RewardedOutcome = "AdCompleteCallback";
        public static bool AdCached = true;

        internal static void Call(string methodName, object[] args)
        {
            Console.WriteLine("[android] " + methodName + "(" + string.Join(", ", args) + ")");
            switch (methodName)
            {
                case "showRwAd":
                    Answer(RewardedOutcome);
                    break;
                case "showIntAd":
                    Answer("AdCloseCallback");
                    break;
                case "isCatchAd":
                    Answer(AdCached ? "AdReadyCallback" : "AdErrorCallback");
                    break;
                case "doback":
                    Host.Post(Application.Quit);
                    break;
            }
        }

        static void Answer(string message)
        {
            Host.Post(() =>
            {
                GameObject helper = GameObject.Find("AndroidHelper");
                if (helper != null)
                {
                    helper.SendMessage(message);
                }
            });
        }
    }
}
