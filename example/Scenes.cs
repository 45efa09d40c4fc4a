// The host's scenes and prefabs, as Unity's scene and prefab files would hold them: only the objects,
// components and references the scripts use. Art and effects stay blank placeholders.
using System;
using System.Reflection;
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Radius of the ring on which FruitList spaces each wheel's fruit places, in local units
    /// around the wheel's centre; for example, place 0 sits at (0, -150).
    /// </summary>
    const float RingRadius = 150;

    /// <summary>Registers both scenes and the prefabs the scripts load.</summary>
    public static void Register()
    {
        // Scene builders are registered under the names that Program and GameManager pass to the
        // scene loaders.
        Host.RegisterScene("MainMenu", BuildMainMenu);
        Host.RegisterScene("MainGame", BuildMainGame);
        // Only the first weapon name gets a prefab, and AppConst.WeaponPath holds just that one
        // entry.
        Host.RegisterPrefab("Prefab/Weapons/" + AppConst.WeaponPath[0], () => Weapon(AppConst.WeaponPath[0]));
        for (int k = 1; k <= 40; k++)
        {
            // A fresh copy for each pass, because the lambda would otherwise capture the single
            // loop variable k and every factory would see its final value, 41.
            int ind = k;
            // Forty wheels match startGame's (lv-1) % 40 + 1, so level 41 loads Fruit_1 again.
            Host.RegisterPrefab("Prefab/FruitList/Fruit_" + ind, () => FruitList(ind));
        }
        for (int i = 1; i <= 7; i++)
        {
            int ind = i;
            // Seven fruit kinds, the range 1 to 7 that FruitList's m_fruitInd takes.
            Host.RegisterPrefab("Prefab/FruitData/f" + ind, () => FruitData(ind));
        }
        Host.RegisterPrefab("Prefab/Drink_Ani", DrinkAni);
        Host.RegisterPrefab("Prefab/Ui/ScoreShow", ScoreShow);
        Host.RegisterPrefab("Prefab/Ui/TipsDialog", TipsDialog);
    }

    /// <summary>
    /// Objects built with active false exist but stay hidden, which is how the panels start closed.
    /// </summary>
    static GameObject Obj(string name, Transform parent, float x = 0, float y = 0, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        go.transform.localPosition = new Vector3(x, y, 0);
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, Transform parent, float x = 0, float y = 0, bool active = true) where T : Component
    {
        return Obj(name, parent, x, y, active).AddComponent<T>();
    }

    static Text Label(string name, Transform parent, string text)
    {
        Text t = Add<Text>(name, parent);
        t.text = text;
        return t;
    }

    /// <summary>Every unset public Unity reference of mb gets a new child named after the field, holding that component.</summary>
    static void Fill(MonoBehaviour mb)
    {
        // Only public instance fields are seen, so private references are never filled.
        foreach (FieldInfo f in mb.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // A GameObject, or a component type from Unity's own assembly; component types from
            // the game's scripts fail this test and are left as they are.
            bool unity = f.FieldType == typeof(GameObject) || (typeof(Component).IsAssignableFrom(f.FieldType) && f.FieldType.Assembly == typeof(Component).Assembly);
            // Fields already set keep their objects, which is why each builder assigns its
            // specific references before calling Fill.
            if (!unity || f.GetValue(mb) != null)
            {
                continue;
            }
            // The child takes the field's name with m_ removed; for example, m_giftBg1 becomes
            // giftBg1.
            GameObject child = Obj(f.Name.Replace("m_", string.Empty), mb.transform);
            // A GameObject field gets the child itself, and a Transform field gets the child's
            // transform. Any other component field gets a new component of the field's type added
            // to the child.
            f.SetValue(mb, f.FieldType == typeof(GameObject) ? child : f.FieldType == typeof(Transform) ? child.transform : (object)child.AddComponent(f.FieldType));
        }
    }

    /// <summary>A counter (CoinView, DiamondView, LvView, GiftView) on an object with its Text.</summary>
    static Text Counter<T>(string name, Transform parent) where T : MonoBehaviour
    {
        Text text = Add<Text>(name, parent);
        // The field is found by name through reflection, so T needs a public instance field m_Txt
        // that a Text can be stored in.
        typeof(T).GetField("m_Txt").SetValue(text.gameObject.AddComponent<T>(), text);
        return text;
    }

    static void Counters(Transform parent)
    {
        Counter<CoinView>("Coin", parent);
        Counter<DiamondView>("Diamond", parent);
        Counter<LvView>("Lv", parent);
    }

    static void BuildMainMenu()
    {
        // The canvas has no parent and is a root of the scene.
        GameObject canvas = new GameObject("Canvas");
        GameObject menuObj = Obj("MainMenu", canvas.transform);
        menuObj.AddComponent<Image>();
        MainMenuView menu = menuObj.AddComponent<MainMenuView>();
        // The background image is the Image on the menu object itself.
        menu.m_GgImage = menuObj.GetComponent<Image>();
        Counters(canvas.transform);
        menu.m_Gift = Counter<GiftView>("Gift", canvas.transform);

        // The settings panel starts hidden, and its m_sysView points at its own transform.
        SysView sys = Add<SysView>("SysView", menuObj.transform, 0, 0, false);
        sys.m_sysView = sys.transform;
        // The sound label is set before Fill, so Fill keeps it instead of adding a blank child.
        sys.m_SoundTxt = Label("SoundTxt", sys.transform, "On");
        Fill(sys);
        menu.m_sysView = sys.transform;
        menu.m_shopView = Obj("Customise", menuObj.transform, 0, 0, false).transform;
        Label("CustomiseTitle", menu.m_shopView, "Customise");
        // This panel uses the same PauseView type as the game's pause panel, and m_ind = 1 sets it
        // apart from that panel.
        PauseView exit = Add<PauseView>("ExitView", menuObj.transform, 0, 0, false);
        exit.m_pauseView = exit.transform;
        exit.m_ind = 1;
        menu.m_pauseView = exit.transform;
        Fill(menu);
        // AndroidHelper sits at the scene root; AndroidControl's answers come back through it.
        Add<AndroidHelper>("AndroidHelper", null);
    }

    static void BuildMainGame()
    {
        GameObject canvas = new GameObject("Canvas");
        GameObject gameObj = Obj("MainGame", canvas.transform);
        MainGameView game = gameObj.AddComponent<MainGameView>();
        // The wheel sits above the centre at y 250, and the weapon sits below it at y -450.
        game.m_fruitGrpBg = Obj("fruitGrpBg", gameObj.transform, 0, 250).transform;
        game.m_weasponBg = Obj("weasponBg", gameObj.transform, 0, -450).transform;
        game.m_cartoonBg = Obj("cartoonBg", gameObj.transform).transform;
        // cartoonBg lies at the game object's origin, so this end point falls on the cup's own
        // spot at (250, -550).
        game.m_cartEndPos = Obj("cartEndPos", game.m_cartoonBg, 250, -550).transform;
        game.m_endCoin = Obj("endCoin", gameObj.transform, -250, 600).transform;
        game.m_endDiamond = Obj("endDiamond", gameObj.transform, -100, 600).transform;
        game.m_faileEffect = Obj("faileEffect", gameObj.transform, 0, 0, false);
        game.m_CutSrc = Label("Score", gameObj.transform, "0");
        game.m_wuxianSp = Add<Image>("wuxianSp", gameObj.transform, 0, 0, false);
        game.m_wuxianTxt = Add<Text>("Unlimited", gameObj.transform, 0, 0, false);
        game.m_CupView = Add<CupView>("Cup", gameObj.transform, 250, -550);
        game.m_CupView.m_Juice = Add<Image>("Juice", game.m_CupView.transform);
        // The cup starts empty; CupView.showKedu raises the fill to m_keduNum / m_ShowMax, so 3 of
        // 6 gives 0.5.
        game.m_CupView.m_Juice.fillAmount = 0;
        Counters(canvas.transform);
        // This Gift counter is shown but is not stored in any field.
        Counter<GiftView>("Gift", canvas.transform);

        GuidView guid = Add<GuidView>("GuidView", gameObj.transform, 0, 0, false);
        guid.m_guidBg = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            // The three guide pages start hidden under the hidden GuidView.
            guid.m_guidBg[i] = Obj("Guide" + (i + 1), guid.transform, 0, 0, false).transform;
        }
        game.m_guidView = guid;

        PauseView pause = Add<PauseView>("PauseView", gameObj.transform, 0, 0, false);
        pause.m_pauseView = pause.transform;
        Label("PauseTitle", pause.transform, "Pause");
        game.m_pauseView = pause.transform;

        WinView win = Add<WinView>("WinView", gameObj.transform, 0, 0, false);
        win.m_nextBtn = Add<Button>("Next", win.transform);
        Label("NextLabel", win.m_nextBtn.transform, "Next");
        win.m_getGiftBtn = Add<Button>("GetGift", win.transform);
        Label("GetGiftLabel", win.m_getGiftBtn.transform, "Open the prize wheel");
        win.m_LvTxt = Add<Text>("WinLv", win.transform);
        // Fill creates the gift slot objects, and the loop below then hides them so the win panel
        // opens with empty slots.
        Fill(win);
        foreach (GameObject bg in new[] { win.m_giftBg1, win.m_giftBg2, win.m_giftBg3, win.m_giftBg4 })
        {
            bg.SetActive(false);
        }
        game.m_WinView = win;

        game.m_DialView = BuildDial(gameObj.transform).transform;
        game.m_FaileView = BuildFaile(gameObj.transform).transform;
        // Fill runs last, so every reference assigned above stays and only the rest get blank
        // children.
        Fill(game);
        Add<AndroidHelper>("AndroidHelper", null);
    }

    static DialView BuildDial(Transform parent)
    {
        DialView dial = Add<DialView>("DialView", parent, 0, 0, false);
        // The wheel is placed 100 above the dial's centre.
        dial.m_zhuanpan = Obj("zhuanpan", dial.transform, 0, 100);
        // Pegs on the wheel's rim tip the pointer as they pass it.
        for (int i = 0; i < 4; i++)
        {
            double a = i * Math.PI / 2;
            // The pegs sit 90 degrees apart at radius 200: i = 0 gives (0, 200), i = 1 gives (200,
            // 0), i = 2 gives (0, -200) and i = 3 gives (-200, 0). With the wheel at y 100, peg 0
            // starts at dial (0, 300), the pointer's own spot.
            GameObject peg = Obj("peg" + i, dial.m_zhuanpan.transform, (float)(200 * Math.Sin(a)), (float)(200 * Math.Cos(a)));
            peg.AddComponent<Collider>().radius = 10;
            peg.AddComponent<ZhuanLogoView>();
        }
        GameObject pointer = Obj("zhizhen", dial.transform, 0, 300);
        pointer.AddComponent<Collider>().radius = 10;
        pointer.AddComponent<ZhizhenView>();
        dial.m_zhuanBtn = Add<Button>("Spin", dial.transform);
        Label("SpinLabel", dial.m_zhuanBtn.transform, "Spin");
        // The Collect button starts hidden.
        dial.m_getGiftBtn = Add<Button>("Collect", dial.transform, 0, 0, false);
        Label("CollectLabel", dial.m_getGiftBtn.transform, "Collect");
        Fill(dial);
        // The gift and jl slots that Fill creates all start hidden.
        foreach (GameObject go in new[] { dial.m_giftBg1, dial.m_giftBg2, dial.m_giftBg3, dial.m_giftBg4, dial.m_jl1, dial.m_jl2, dial.m_jl3, dial.m_jl4 })
        {
            go.SetActive(false);
        }
        return dial;
    }

    static FaileView BuildFaile(Transform parent)
    {
        FaileView faile = Add<FaileView>("FaileView", parent, 0, 0, false);
        faile.m_corsNum = Add<Text>("FailScore", faile.transform);
        faile.m_corsMaxNum = Add<Text>("FailBest", faile.transform);
        faile.m_Lv = Add<Text>("FailLv", faile.transform);
        // The failure panel's buttons are plain objects with a label and no Button component.
        faile.m_SaveBtn = Obj("Continue", faile.transform).transform;
        Label("ContinueLabel", faile.m_SaveBtn, "Continue (watch an ad)");
        faile.m_SkipBtn = Obj("Skip", faile.transform).transform;
        Label("SkipLabel", faile.m_SkipBtn, "Skip");
        faile.m_restartBtn = Obj("Restart", faile.transform).transform;
        Label("RestartLabel", faile.m_restartBtn, "Restart");
        Fill(faile);
        return faile;
    }

    static GameObject Weapon(string name)
    {
        GameObject go = new GameObject(name);
        go.AddComponent<Image>();
        // The weapon's collider radius is 20, half that of a fruit's, which is 40.
        go.AddComponent<Collider>().radius = 20;
        go.AddComponent<WeaponsView>();
        return go;
    }

    /// <summary>Wheel k: a FruitGroupMain with 6, 8, 9 or 6 fruit places on a ring, as addFruitGp counts them.</summary>
    static GameObject FruitList(int k)
    {
        // k from 1 to 10 gives 6 places, 11 to 20 gives 8, 21 to 30 gives 9, and 31 to 40 gives 6.
        int count = k <= 10 ? 6 : k <= 20 ? 8 : k <= 30 ? 9 : 6;
        GameObject go = new GameObject("Fruit_" + k);
        FruitGroupMain main = go.AddComponent<FruitGroupMain>();
        for (int j = 0; j < count; j++)
        {
            // Places are spaced evenly from the bottom and run counterclockwise; with 6 places, j
            // = 1 lands near (129.9, -75).
            double a = 2 * Math.PI * j / count;
            FruitGroup place = Add<FruitGroup>("FruitGroup" + j, go.transform, (float)(RingRadius * Math.Sin(a)), (float)(-RingRadius * Math.Cos(a)));
            // Fruit kinds rotate through 1 to 7: wheel 1 gets kinds 2 to 7, and wheel 6 at j = 1
            // gets (6+1) % 7 + 1 = 1.
            place.m_fruitInd = (k + j) % 7 + 1;
            place.m_FruitGroupMain = main;
        }
        return go;
    }

    static GameObject FruitData(int ind)
    {
        GameObject go = new GameObject("f" + ind);
        go.AddComponent<Image>();
        go.AddComponent<Collider>().radius = 40;
        // m_ind equals the number in the prefab's name, f1 to f7.
        go.AddComponent<FruitDataView>().m_ind = ind;
        return go;
    }

    static GameObject DrinkAni()
    {
        GameObject go = new GameObject("Drink_Ani");
        SkeletonAnimation skeleton = go.AddComponent<SkeletonAnimation>();
        skeleton.skeleton = new Skeleton("10001");
        go.AddComponent<DrinkView>().m_SkeletonAnimation = skeleton;
        return go;
    }

    static GameObject ScoreShow()
    {
        GameObject go = new GameObject("ScoreShow");
        // The score text lives on the same object as its view.
        go.AddComponent<ScoreShowView>().m_Txt = go.AddComponent<Text>();
        return go;
    }

    static GameObject TipsDialog()
    {
        GameObject go = new GameObject("TipsDialog");
        TipsDialogView view = go.AddComponent<TipsDialogView>();
        // The content starts empty, and Fill then adds the view's other references.
        view.m_Content = Label("TipsContent", go.transform, string.Empty);
        Fill(view);
        return go;
    }
}
