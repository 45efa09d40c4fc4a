/*
 * Checks the main menu scene and the parts around it: counters and art at start, the sound and
 * background switches and whether they last across Play.Restart, Escape handling, the animation
 * components, the event hub, saved user data and LocalDataManager's storage of bools. Most tests
 * start from Play.Fresh and act through Play.Do commands. The animation and event checks build
 * their objects directly and use waits only to let frames pass.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>The main menu, settings, saving and the helpers they rest on.</summary>
    [Collection("Game")]
    public class MenuTests
    {
        [Fact]
        public void StartShowsCountersAndWeaponPreview()
        {
            Play.Fresh();
            string show = Play.Show();
            // A fresh save starts with empty counters at level 1 and no gifts.
            Assert.Contains("Coin: 0", show);
            Assert.Contains("Diamond: 0", show);
            Assert.Contains("Lv: LV:1", show);
            Assert.Contains("Gift: 0/4", show);
            // The menu shows a weapon preview, and the first background is selected.
            Assert.NotNull(Play.Find<MainMenuView>().m_WeasponBg.GetComponentInChildren<WeaponsView>());
            Assert.Equal("background_1", Play.Find<MainMenuView>().m_GgImage.sprite.name);
        }

        [Fact]
        public void SoundSwitchSilencesEffectsAndIsKept()
        {
            Play.Fresh();
            Play.Do("click MainMenuView.ClickSys", "click SysView.ClickSound");
            Assert.Contains("SoundTxt: Off", Play.Show());
            // With sound off, opening the shop prints no audio line, as it would if a sound had
            // played.
            Assert.DoesNotContain("[audio]", Play.Printed("click MainMenuView.ClickCus"));
            Play.Restart();
            // The setting must come back after a restart: the label reads Off and AudioManager is
            // stopped.
            Play.Do("click MainMenuView.ClickSys", "wait 0.1");
            Assert.Contains("SoundTxt: Off", Play.Show());
            Assert.True(AudioManager.m_isStop);
            Play.Do("click SysView.ClickBack");
            Assert.False(Play.Find<MainMenuView>().m_sysView.gameObject.activeSelf);
        }

        [Fact]
        public void BackgroundSwitchIsKept()
        {
            Play.Fresh();
            // The switch changes the menu's own Image to the plain background, and the restart
            // shows that the choice was saved.
            Play.Do("click MainMenuView.ClickBgCg");
            Assert.Equal("background", Play.Find<MainMenuView>().GetComponent<Image>().sprite.name);
            Play.Restart();
            Assert.Equal("background", Play.Find<MainMenuView>().m_GgImage.sprite.name);
        }

        [Fact]
        public void EscapeClosesPanelsThenAsksAndroidToGoBack()
        {
            Play.Fresh();
            MainMenuView menu = Play.Find<MainMenuView>();
            Play.Do("click MainMenuView.ClickCus");
            Assert.True(menu.m_shopView.gameObject.activeSelf);
            // Escape closes whichever panel is open, the shop first and then the settings, without
            // asking to quit.
            Play.Do("key Escape");
            Assert.False(menu.m_shopView.gameObject.activeSelf);
            Play.Do("click MainMenuView.ClickSys", "key Escape");
            Assert.False(menu.m_sysView.gameObject.activeSelf);
            Assert.False(Host.QuitRequested);
            // With no panel open, Escape leads to a quit request once a short wait has passed.
            Play.Do("key Escape", "wait 0.1");
            Assert.True(Host.QuitRequested);
        }

        [Fact]
        public void AnimationComponentsMoveTheirObject()
        {
            Play.Fresh();
            Type[] types = { typeof(Ani_FOut), typeof(Ani_HLine), typeof(Ani_Rotate), typeof(Ani_Rotate_sq), typeof(Ani_Scale), typeof(Ani_ScaleShow), typeof(Ani_Rotate_fg1), typeof(Ani_Rotate_fg2), typeof(Ani_Rotate_fg3), typeof(Ani_Rotate_fg4), typeof(Ani_Rotate_fg5) };
            // Each animation is put on a new object that has an Image, so that a change of alpha
            // can be seen as well as movement.
            foreach (Type t in types)
            {
                GameObject go = new GameObject(t.Name);
                Image image = go.AddComponent<Image>();
                go.AddComponent(t);
                Play.Do("wait 0.05");
                Transform tr = go.transform;
                // Any one change from the defaults counts: y position, z rotation, x scale or
                // alpha; the assert message names the type that failed.
                bool moved = tr.localPosition.y != 0 || tr.localEulerAngles.z != 0 || tr.localScale.x != 1 || image.color.a != 1;
                Assert.True(moved, t.Name);
            }
            // The pointer and the peg each get a collider of the default radius 40, so they touch
            // only when their centres are within 80 of each other.
            GameObject pointer = new GameObject("zhizhen");
            pointer.AddComponent<Collider>();
            pointer.AddComponent<ZhizhenView>();
            GameObject peg = new GameObject("peg");
            // At 500 apart they do not touch, and the first wait records them as apart, since a
            // trigger fires only when a pair starts to overlap.
            peg.transform.localPosition = new Vector3(500, 0, 0);
            peg.AddComponent<Collider>();
            Play.Do("wait 0.1");
            // Moving the peg onto the pointer starts the overlap, and the pointer must turn in
            // response.
            peg.transform.localPosition = Vector3.zero;
            Play.Do("wait 0.1");
            Assert.NotEqual(0, pointer.transform.eulerAngles.z);

            DrinkView drink = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefab/Drink_Ani")).GetComponent<DrinkView>();
            // With drink index 3, slot 10001 must end up showing attachment 10003 after 0.6 s.
            drink.m_drinkInd = 3;
            GameObject pop = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefab/Ui/ScoreShow"));
            Play.Do("wait 0.6");
            Assert.Equal("10003", drink.m_SkeletonAnimation.skeleton.FindSlot("10001").Attachment.Name);
            // The score popup rises at first and removes itself by the time 1.6 s have passed.
            Assert.True(pop.transform.localPosition.y > 0);
            Play.Do("wait 1");
            Assert.True(pop == null);
        }

        [Fact]
        public void EventsReachAttachedHandlersUntilDetached()
        {
            Engine.EventsMgr events = new Engine.EventsMgr();
            int calls = 0;
            object got = null;
            // The handler counts its calls and keeps the last data it received.
            Engine.EventsMgr.EventHandler handler = data => { calls++; got = data; };
            events.AttachEvent("Coin_Reflush", handler);
            events.DispatchEvent("Coin_Reflush", 5);
            // An event under another name must not reach this handler.
            events.DispatchEvent("Other", 6);
            Assert.Equal(1, calls);
            Assert.Equal(5, got);
            events.DetachEvent("Coin_Reflush", handler);
            events.DispatchEvent("Coin_Reflush", 7);
            Assert.Equal(1, calls);
        }

        [Fact]
        public void UserIsNewOnFirstStartAndLoadedLater()
        {
            Play.Fresh();
            // A first start creates a level 1 user; its changed fields are saved and must come
            // back after a restart.
            UserBaseModels user = SaveDataManager.Instance.getUserInfo();
            Assert.Equal(1, user.Lv);
            user.Gold = 12;
            user.GiftNum = 2;
            user.GiftInd[1] = 5;
            SaveDataManager.Instance.SaveData();
            Play.Restart();
            user = GameManager.Instance.m_UserInfo;
            Assert.Equal(12, user.Gold);
            Assert.Equal(5, user.GiftInd[1]);
            Assert.Contains("Gift: 2/4", Play.Show());
        }

        [Fact]
        public void BoolsAreKeptAsOneOrZero()
        {
            Play.Fresh();
            LocalDataManager data = LocalDataManager.Instance;
            data.setBoolValue("b", true);
            Assert.Equal(1, data.getIntValue("b", 0));
            Assert.True(data.getBoolValue("b", false));
            // Only 1 reads as true; any other stored int, such as 2, reads as false.
            data.setIntValue("b", 2);
            Assert.False(data.getBoolValue("b", true));
            // A key that was never set gives back the default that was passed in.
            Assert.True(data.getBoolValue("missing", true));
        }
    }
}
