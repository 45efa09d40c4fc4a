/*
 * Plays levels in the MainGame scene through the Play helper and checks GameManager's counters
 * (m_bleed lives, m_scoreNum and the saved m_UserInfo) together with the text the views show. Each
 * test begins with Play.Fresh, and most reach play with Play.StartLevel. Play.Miss costs a life
 * and Play.ClearLevel1 wins the first level, as the asserts below show. Level, gift count or best
 * score are set straight on m_UserInfo before the level starts, and Play.Restart checks what
 * survives a reload from saved data.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>Playing a level: the MainGame scene and GameManager's rules.</summary>
    [Collection("Game")]
    public class GameTests
    {
        [Fact]
        public void TapStartsLevelOneWithGuide()
        {
            Play.Fresh();
            // A tap on the menu loads MainGame within 0.2 s, and a first-time player sees the
            // guide, a score of 0, two lives and a weapon ready to throw.
            Play.Do("tap", "wait 0.2");
            Assert.Equal("MainGame", Host.ActiveScene);
            Assert.True(Play.View.m_guidView.gameObject.activeSelf);
            Assert.Contains("Score: 0", Play.Show());
            Assert.Equal(2, Play.Game.m_bleed);
            Assert.NotNull(Play.View.m_weaspon);
            // The wheel's angle is read now and compared after the guide closes, to show that the
            // wheel starts turning once the guide is done.
            Transform wheel = Play.View.m_fruitGrpBg.GetChild(0);
            float angle = wheel.eulerAngles.z;
            // The guide has three steps, so three clicks close it, and GuidStap is recorded as 1
            // so it is not shown again.
            Play.Do("click GuidView.clickDone", "click GuidView.clickDone", "click GuidView.clickDone", "wait 0.1");
            Assert.NotEqual(angle, wheel.eulerAngles.z);
            Assert.False(Play.View.m_guidView.gameObject.activeSelf);
            Assert.Equal(1, Play.Game.m_UserInfo.GuidStap);
        }

        [Fact]
        public void CutScoresAndFillsTheCup()
        {
            Play.Fresh();
            Play.StartLevel();
            WeaponsView first = Play.View.m_weaspon;
            // One tap is one cut: a hit sound whose name begins with ev_hit_, a score of 1 and a
            // +1 popup.
            string printed = Play.Printed("tap", "wait 0.3");
            Assert.Contains("[audio] ev_hit_", printed);
            Assert.Contains("Score: 1", Play.Show());
            Assert.Contains("ScoreShow(Clone): +1", Play.Show());
            // The weapon that cut no longer exists, and a new one has taken its place.
            Assert.True(first == null);
            Assert.NotNull(Play.View.m_weaspon);
            Play.Do("wait 0.7");
            // After 0.7 s the cup shows one mark and the slider reads one sixth, so six cuts fill
            // it; 1/6 is compared to three decimals, about 0.167.
            Assert.Equal(1, Play.View.m_CupView.m_keduNum);
            Assert.Equal(1f / 6, Play.View.m_ExpSlider.value, 3);
            Assert.Equal(1, Play.Game.m_UserInfo.BestScore);
        }

        [Fact]
        public void MissesCostLivesThenTheLevelFails()
        {
            Play.Fresh();
            Play.StartLevel();
            Play.Miss();
            Assert.Equal(1, Play.Game.m_bleed);
            Assert.NotNull(Play.View.m_weaspon);
            Play.Miss();
            Play.Do("wait 1");
            Assert.Equal(0, Play.Game.m_bleed);
            string show = Play.Show();
            Assert.Contains("FailScore: 0", show);
            // The fail texts must match what is shown character for character, including the
            // full-width colon after Max Score.
            Assert.Contains("FailBest: Max Score： 0", show);
            Assert.Contains("FailLv: Lv 1", show);
        }

        [Fact]
        public void MissInUnlimitedWindowCostsNothing()
        {
            Play.Fresh();
            Play.StartLevel();
            // The unlimited window is switched on directly rather than through its button, so only
            // the rule that a miss is free gets tested.
            Play.View.m_isREnd = true;
            Play.Miss();
            Assert.Equal(2, Play.Game.m_bleed);
        }

        [Fact]
        public void ClearedWheelPaysAndWinsThenNextAndBack()
        {
            Play.Fresh();
            Play.StartLevel();
            Play.ClearLevel1();
            Play.Do("wait 3");
            UserBaseModels user = Play.Game.m_UserInfo;
            // A win pays either 5 coins or 4 diamonds, so the test accepts either one and then
            // looks for the counter that matches it.
            Assert.True(user.Gold == 5 || user.Diamond == 4);
            Assert.Contains((user.Gold == 5 ? "Coin: 5" : "Diamond: 4"), Play.Show());
            Assert.Contains("WinLv: LEVEL1COMPLETED！", Play.Show());
            Assert.Contains("Gift: 1/4", Play.Show());
            Play.Do("click WinView.ClickNext", "wait 0.1");
            Assert.Equal("MainGame", Host.ActiveScene);
            Assert.Contains("Lv: LV:2", Play.Show());
            // Level 2 must load the second wheel prefab.
            Assert.Equal("Fruit_2(Clone)", Play.View.m_fruitGrpBg.GetChild(0).name);
        }

        [Fact]
        public void FailScreenSkipRestartAndHome()
        {
            Play.Fresh();
            Play.StartLevel();
            // A cut comes first so that the restart has a score of 1 to reset.
            Play.Do("tap", "wait 0.3");
            Play.Miss();
            Play.Miss();
            // Skipping the ad offer leaves the fail view showing its Restart label.
            Play.Do("wait 1", "click FaileView.ClickSkip");
            Assert.Contains("RestartLabel: Restart", Play.Show());
            // A restart puts the score back to 0 and refills both lives.
            Play.Do("click FaileView.ClickRestart", "wait 0.1");
            Assert.Contains("Score: 0", Play.Show());
            Assert.Equal(2, Play.Game.m_bleed);
            Play.Miss();
            Play.Miss();
            Play.Do("wait 1", "click FaileView.ClickHome", "wait 0.1");
            Assert.Equal("MainMenu", Host.ActiveScene);
        }

        [Fact]
        public void PauseNoClosesYesGoesHome()
        {
            Play.Fresh();
            Play.StartLevel();
            // Escape opens the pause view; No only closes it, and Yes returns to the menu.
            Play.Do("key Escape");
            Assert.Contains("PauseTitle: Pause", Play.Show());
            Play.Do("click PauseView.ClickNo");
            Assert.DoesNotContain("Pause", Play.Show());
            Play.Do("key Escape", "click PauseView.ClickYes", "wait 0.1");
            Assert.Equal("MainMenu", Host.ActiveScene);
            MainMenuView menu = Play.Find<MainMenuView>();
            // The menu has its own pause view, and there Yes asks the host to quit rather than
            // change scene.
            menu.m_pauseView.gameObject.SetActive(true);
            Play.Do("click PauseView.ClickYes");
            Assert.True(Host.QuitRequested);
        }

        [Fact]
        public void FourGiftsOpenThePrizeWheel()
        {
            Play.Fresh();
            Play.Game.m_UserInfo.GiftNum = 3;
            Play.StartLevel();
            Play.ClearLevel1();
            Play.Do("wait 3", "click WinView.ClickGetGift", "wait 2");
            long coins = Play.Game.m_UserInfo.Gold;
            long diamonds = Play.Game.m_UserInfo.Diamond;
            Play.Do("click DialView.ClickZhuan", "wait 5.5");
            // Each diamond counts as 100 coins so that one number covers both kinds of prize: 20
            // or 40 coins, or 1000 (ten diamonds, or a thousand coins).
            long won = (Play.Game.m_UserInfo.Gold - coins) + 100 * (Play.Game.m_UserInfo.Diamond - diamonds);
            Assert.Contains(won, new long[] { 20, 40, 1000 });
            // Collecting the prize empties the gift counter back to 0 of 4.
            Play.Do("click DialView.ClickGetGift", "wait 0.1");
            Assert.Contains("Gift: 0/4", Play.Show());
        }

        [Fact]
        public void ProgressIsKeptAfterRestart()
        {
            Play.Fresh();
            Play.StartLevel();
            Play.ClearLevel1();
            Play.Do("wait 3", "click WinView.ClickBack", "wait 0.1");
            Assert.Equal("MainMenu", Host.ActiveScene);
            long gold = Play.Game.m_UserInfo.Gold;
            // After the reload, level 2, the gold, one gift and a best score of 6 (the six cuts of
            // level 1) must all come back from saved data.
            Play.Restart();
            UserBaseModels user = Play.Game.m_UserInfo;
            Assert.Equal(2, user.Lv);
            Assert.Equal(gold, user.Gold);
            Assert.Equal(1, user.GiftNum);
            Assert.Equal(6, user.BestScore);
            // The guide already done before the restart is not shown again.
            Play.Do("tap", "wait 0.1");
            Assert.False(Play.View.m_guidView.gameObject.activeSelf);
        }

        [Fact]
        public void LevelPicksWheelAndTurn()
        {
            Play.Fresh();
            // Level 47 must pick wheel 7 and the fg2 turning component.
            Play.Game.m_UserInfo.Lv = 47;
            Play.Do("tap", "wait 0.1");
            Transform wheel = Play.View.m_fruitGrpBg.GetChild(0);
            Assert.Equal("Fruit_7(Clone)", wheel.name);
            Assert.NotNull(wheel.GetComponent<Ani_Rotate_fg2>());
        }

        [Fact]
        public void GiftSlotsStopAtFour()
        {
            Play.Fresh();
            // With all four gift slots full, a win adds no gift and leaves the slot values
            // unchanged.
            Play.Game.m_UserInfo.GiftNum = 4;
            Play.Game.m_UserInfo.GiftInd = new[] { 1, 2, 3, 4 };
            Play.StartLevel();
            Play.ClearLevel1();
            Assert.Equal(4, Play.Game.m_UserInfo.GiftNum);
            Assert.Equal(new[] { 1, 2, 3, 4 }, Play.Game.m_UserInfo.GiftInd);
        }

        [Fact]
        public void BestScoreOnlyRises()
        {
            Play.Fresh();
            // A run scoring 1 under a best of 10 must leave the best at 10.
            Play.Game.m_UserInfo.BestScore = 10;
            Play.StartLevel();
            Play.Do("tap", "wait 0.3");
            Assert.Equal(1, Play.Game.m_scoreNum);
            Assert.Equal(10, Play.Game.m_UserInfo.BestScore);
        }
    }
}
