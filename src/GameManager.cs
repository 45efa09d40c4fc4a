using UnityEngine;

/// <summary>
/// Runs the game: the player's data, the level's wheel, score, lives, gifts and rewards.
/// </summary>
public class GameManager : Util.Singleton<GameManager>
{
    public float m_speed = 1;
    public UserBaseModels m_UserInfo;
    public MainGameView m_MainGameView;
    public Transform m_FaileView;

    public bool m_isSave = false;   // the continue has been used this run
    public int m_scoreNum = 0;      // fruits cut
    public int m_bleed = 2;         // lives
    public bool m_isUseTool1 = false;
    public bool m_isUseTool2 = false;

    private int m_cutNum = 0;       // fruits cut on this wheel
    private int m_lastFruitInd = 1;

    public GameManager()
    {
        m_UserInfo = SaveDataManager.Instance.getUserInfo();
    }

    /// <summary>
    /// Builds level lv on the view: wheel Fruit_k, k = (lv-1) % 40 + 1, turning with style
    /// (lv-1) % 5 + 1, and a weapon. The guide shows until it has been finished once.
    /// </summary>
    public void startGame(int lv, MainGameView view, Transform faileView)
    {
        m_MainGameView = view;
        m_FaileView = faileView;
        m_isSave = false;
        m_isUseTool1 = false;
        m_isUseTool2 = false;
        m_cutNum = 0;
        int fruitInd = (lv - 1) % 40 + 1;
        view.Init(m_UserInfo.WeapsonInd, fruitInd);
        view.addFruitGp(fruitInd, (lv - 1) % 5 + 1);
        view.addWeaspon();
        if (m_UserInfo.GuidStap == 0)
        {
            view.m_guidView.showView();
        }
    }

    public void cutFruit(int ind, Vector3 pos)
    {
        m_scoreNum++;
        m_cutNum++;
        m_lastFruitInd = ind;
        if (m_scoreNum > m_UserInfo.BestScore)
        {
            m_UserInfo.BestScore = m_scoreNum;
        }
        m_MainGameView.flushScoreTxt(m_scoreNum + string.Empty);
        m_MainGameView.showScore(pos, 1);
        m_MainGameView.addFruitCartoon(ind, pos);
        m_MainGameView.addExp((double)m_cutNum / m_MainGameView.m_CupView.m_ShowMax);
    }

    /// <summary>
    /// The wheel is cleared: the drink is the kind of the last fruit cut, and it fills the next
    /// of the four gift slots while one is free.
    /// </summary>
    public void cutAllFruit()
    {
        int drink = m_lastFruitInd;
        if (m_UserInfo.GiftNum < 4)
        {
            m_UserInfo.GiftInd[m_UserInfo.GiftNum] = drink;
            m_UserInfo.GiftNum++;
        }
        Engine.EventsMgr.Instance.DispatchEvent("Gift_Reflush", null);
        m_MainGameView.createGift(drink);
    }

    /// <summary>
    /// Comes after the drink of a cleared wheel: the level is won.
    /// </summary>
    public void createFruit()
    {
        m_MainGameView.removeFruitGp();
        m_UserInfo.Lv++;
        Engine.EventsMgr.Instance.DispatchEvent("Lv_Reflush", null);
        m_MainGameView.showWinView();
    }

    public void nextGame()
    {
        m_bleed = 2;
        SceneManager.Instance.LoadSceneAsync("MainGame");
    }

    public void reStartGame()
    {
        m_bleed = 2;
        m_scoreNum = 0;
        SceneManager.Instance.LoadSceneAsync("MainGame");
    }

    /// <summary>
    /// The continue, paid by a rewarded ad: one life and a new weapon.
    /// </summary>
    public void saveGame()
    {
        m_isSave = true;
        m_bleed = 1;
        m_FaileView.gameObject.SetActive(false);
        m_MainGameView.flushBleed();
        m_MainGameView.addWeaspon();
    }

    public void addCoin(int num)
    {
        m_UserInfo.Gold += num;
        Engine.EventsMgr.Instance.DispatchEvent("Coin_Reflush", null);
    }

    public void addDiamond(int num)
    {
        m_UserInfo.Diamond += num;
        Engine.EventsMgr.Instance.DispatchEvent("Diamond_Reflush", null);
    }

    public void OnPause()
    {
        SaveDataManager.Instance.SaveData();
    }

    public void OnResume()
    {
        AudioManager.m_isStop = !m_UserInfo.SoundState;
    }
}
