/*
 * Drives a fresh game through the shared Play helper with the commands a player would give (taps,
 * misses, clicks on view methods, waits in seconds and keys), then checks GameManager and view
 * state or the text that Play.Show and Play.Printed return. The rewarded-ad tests choose how the
 * ad ends through AndroidSide.RewardedOutcome before clicking. The last test builds an
 * AndroidControl on its own and calls its answer methods by reflection. All of these sit in the
 * Game collection, so xUnit never runs them alongside the other game tests, which use the same
 * static Host state.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>Ads and the Android bridge.</summary>
    [Collection("Game")]
    public class AdTests
    {
        /// <summary>
        /// Two misses use up the two lives a level starts with (m_bleed goes from 2 to 0, as
        /// GameTests shows), and the wait lets the fail screen come up before the caller clicks on
        /// it.
        /// </summary>
        static void FailLevel()
        {
            Play.Miss();
            Play.Miss();
            Play.Do("wait 1");
        }

        [Fact]
        public void WatchedAdContinuesOnce()
        {
            Play.Fresh();
            Play.StartLevel();
            FailLevel();
            // After the ad the fail view closes with one life back and a weapon ready, so play
            // goes on from where it failed.
            Play.Do("click FaileView.ClickSaveGame", "wait 0.1");
            Assert.False(Play.View.m_FaileView.gameObject.activeSelf);
            Assert.Equal(1, Play.Game.m_bleed);
            Assert.NotNull(Play.View.m_weaspon);
            // With one life left, a single miss fails the level again; this time the fail view
            // offers only restart, because the continue has been spent.
            Play.Miss();
            Play.Do("wait 1");
            FaileView faile = Play.Find<FaileView>();
            Assert.False(faile.m_SaveBtn.gameObject.activeSelf);
            Assert.True(faile.m_restartBtn.gameObject.activeSelf);
        }

        [Fact]
        public void SkippedOrFailedAdLeavesFailScreen()
        {
            Play.Fresh();
            Play.StartLevel();
            FailLevel();
            // Both a skipped ad and a failed ad must leave the player on the fail screen with no
            // save and no life given back, so the same click is tried once for each outcome.
            foreach (string outcome in new[] { "AdSkipCallback", "AdErrorCallback" })
            {
                AndroidSide.RewardedOutcome = outcome;
                Play.Do("click FaileView.ClickSaveGame", "wait 0.1");
                Assert.True(Play.View.m_FaileView.gameObject.activeSelf);
                Assert.False(Play.Game.m_isSave);
                Assert.Equal(0, Play.Game.m_bleed);
            }
        }

        [Fact]
        public void UnlimitedWindowRunsSixSeconds()
        {
            Play.Fresh();
            Play.StartLevel();
            Play.Do("wait 1");
            Assert.True(Play.View.m_btnTool1.interactable && Play.View.m_btnTool2.interactable);
            // After 1 s of the 6 s window the counter reads 5 and a fraction, which is why the
            // check matches only the prefix "Unlimited: 5.".
            Play.Do("click MainGameView.clickREnd", "wait 1");
            Assert.Contains("Unlimited: 5.", Play.Show());
            // A miss inside the window costs no life, so m_bleed stays at 2.
            Play.Miss();
            Assert.Equal(2, Play.Game.m_bleed);
            // Five more seconds brings the total past six, and the window must be over.
            Play.Do("wait 5");
            Assert.False(Play.View.m_isREnd);
            // Sixteen seconds after the click, the first tool button is still off while the second
            // is still on.
            Play.Do("wait 10");
            Assert.False(Play.View.m_btnTool1.interactable);
            Assert.True(Play.View.m_btnTool2.interactable);
        }

        [Fact]
        public void VolleyThrowsFourWeaponsThatCut()
        {
            Play.Fresh();
            Play.StartLevel();
            // The tap after the volley button should put four weapons with m_isSpWp among the
            // children of m_weasponBg.
            Play.Do("click MainGameView.clickPW", "wait 0.1", "tap");
            int volley = 0;
            for (int i = 0; i < Play.View.m_weasponBg.childCount; i++)
            {
                volley += Play.View.m_weasponBg.GetChild(i).GetComponent<WeaponsView>().m_isSpWp ? 1 : 0;
            }
            Assert.Equal(4, volley);
            // Half a second later the volley has scored without costing a life, and volley mode
            // has ended.
            Play.Do("wait 0.5");
            Assert.True(Play.Game.m_scoreNum > 0);
            Assert.Equal(2, Play.Game.m_bleed);
            Assert.False(Play.View.m_isPW);
        }

        [Fact]
        public void InterstitialsOnWinAndPrize()
        {
            Play.Fresh();
            Play.StartLevel();
            Play.ClearLevel1();
            Play.Do("wait 3");
            // Printed returns the console output of the given commands, and the interstitial call
            // shows up in it: code 2 when leaving the win screen.
            Assert.Contains("showIntAd(2)", Play.Printed("click WinView.ClickBack", "wait 0.1"));
            Assert.Equal("MainMenu", Host.ActiveScene);
            Play.Fresh();
            // Three gifts already held plus the one this win brings make four, which opens the
            // prize wheel; spinning it must show interstitial code 3.
            Play.Game.m_UserInfo.GiftNum = 3;
            Play.StartLevel();
            Play.ClearLevel1();
            Play.Do("wait 3", "click WinView.ClickGetGift", "wait 2");
            Assert.Contains("showIntAd(3)", Play.Printed("click DialView.ClickZhuan", "wait 5.5"));
            Assert.True(Play.Find<DialView>().m_getGiftBtn.gameObject.activeSelf);
        }

        [Fact]
        public void TipsDialogShowsItsText()
        {
            Play.Fresh();
            // The two callbacks do nothing; only the dialog's text is checked.
            PopDialogControl.Instance.popTipsDialog("network unstable", () => { }, () => { });
            Assert.Contains("TipsContent: network unstable", Play.Show());
        }

        [Fact]
        public void AndroidAnswersRunTheWaitingCallbackOnce()
        {
            AndroidControl android = new AndroidControl();
            string ran = string.Empty;
            // Each answer lines up with the callback that must run for it: Complete and Ready run
            // success, Skip and Error run failure, and Close runs close.
            string[] answers = { "Complete", "Skip", "Error", "Close", "Ready" };
            string[] expected = { "s", "f", "f", "c", "s" };
            for (int i = 0; i < answers.Length; i++)
            {
                ran = string.Empty;
                // Registers fresh callbacks before each answer, since one answer consumes the
                // callbacks that are waiting.
                android.CallAndroidFunc("none", string.Empty, () => ran += "s", () => ran += "f", () => ran += "c");
                // Each answer method is called twice, and ran must still hold one letter; for
                // Skip, "f" passes and "ff" fails.
                typeof(AndroidControl).GetMethod(answers[i] + "Callback").Invoke(android, null);
                typeof(AndroidControl).GetMethod(answers[i] + "Callback").Invoke(android, null);
                Assert.Equal(expected[i], ran);
            }
        }
    }
}
