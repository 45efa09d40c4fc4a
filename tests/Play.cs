using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Runs the game as the host example does: its scenes, its frames, its input commands.
    /// </summary>
    public static class Play
    {
        /// <summary>A new player: an empty prefs file, the menu loaded.</summary>
        public static void Fresh()
        {
            PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid() + ".json");
            AndroidSide.RewardedOutcome = "AdCompleteCallback";
            AndroidSide.AdCached = true;
            Start();
        }

        /// <summary>The program ends and starts again on the same prefs file.</summary>
        public static void Restart()
        {
            Host.Shutdown();
            Start();
        }

        static void Start()
        {
            Host.Reset();
            foreach (Type t in typeof(GameManager).Assembly.GetTypes())
            {
                for (Type b = t.BaseType; b != null; b = b.BaseType)
                {
                    if (b.IsGenericType && b.GetGenericTypeDefinition() == typeof(Util.Singleton<>) && b.GetGenericArguments()[0] == t)
                    {
                        b.GetField("m_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                    }
                }
            }
            AudioManager.m_isStop = false;
            Scenes.Register();
            Host.LoadScene("MainMenu");
            Host.Step();
        }

        /// <summary>Player actions, one a line, as on the example's standard input.</summary>
        public static void Do(params string[] lines)
        {
            foreach (string line in lines)
            {
                string[] parts = line.Split(' ', 2);
                Assert.True(Program.Command(parts[0], parts.Length > 1 ? parts[1] : string.Empty), line);
            }
        }

        /// <summary>What the actions printed.</summary>
        public static string Printed(params string[] lines)
        {
            TextWriter old = Console.Out;
            StringWriter w = new StringWriter();
            Console.SetOut(w);
            try
            {
                Do(lines);
            }
            finally
            {
                Console.SetOut(old);
            }
            return w.ToString();
        }

        public static string Show()
        {
            return string.Join("\n", Host.Texts());
        }

        /// <summary>The first active T in the scene's canvas.</summary>
        public static T Find<T>() where T : MonoBehaviour
        {
            return GameObject.Find("Canvas").GetComponentInChildren<T>();
        }

        public static GameManager Game
        {
            get { return GameManager.Instance; }
        }

        public static MainGameView View
        {
            get { return GameManager.Instance.m_MainGameView; }
        }

        /// <summary>From a new player's menu into level 1 with the guide closed.</summary>
        public static void StartLevel()
        {
            Do("tap", "wait 0.2", "click GuidView.clickDone", "click GuidView.clickDone", "click GuidView.clickDone");
        }

        /// <summary>Six throws timed to the level 1 wheel: each cuts a fruit, the last clears it.</summary>
        public static void ClearLevel1()
        {
            for (int i = 0; i < 6; i++)
            {
                Do("tap", "wait 0.3");
            }
        }

        /// <summary>Throws at a hidden wheel, so each throw misses.</summary>
        public static void Miss()
        {
            View.m_fruitGrpBg.gameObject.SetActive(false);
            Do("tap", "wait 0.3");
            View.m_fruitGrpBg.gameObject.SetActive(true);
        }
    }
}
