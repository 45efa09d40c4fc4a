/*
 * Serves as a confirm panel. No hides m_pauseView; Yes quits the application when m_ind is 1 and
 * otherwise loads MainMenu asynchronously. Both play the click sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseView : MonoBehaviour
{
    public Transform m_pauseView;
    public int m_ind;
    void Start()
    {
		
	}

	void Update()
    {
		
	}
	public void ClickNo()
	{
        AudioManager.PlayEffectAudio("button_click", false, false);
        m_pauseView.gameObject.SetActive(false);
    }

	public void ClickYes()
	{
        AudioManager.PlayEffectAudio("button_click", false, false);
        if (m_ind==1)
        {
            Application.Quit();
        }else
        Util.Singleton<SceneManager>.Instance.LoadSceneAsync("MainMenu");
    }
}
