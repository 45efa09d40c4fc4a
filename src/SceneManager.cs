/// <summary>
/// Loads the game's scenes and tells the network layer which one is on (MainMenu 0, MainGame 1).
/// </summary>
public class SceneManager : Util.Singleton<SceneManager>
{
    public void LoadSceneAsync(string name)
    {
        Net.NetworkMsgManager.Instance.m_sceneInd = name == "MainGame" ? 1 : 0;
        UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(name);
    }
}
