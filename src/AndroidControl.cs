using UnityEngine;

/// <summary>
/// Calls the Android activity and keeps the caller's callbacks until the answer comes back
/// through AndroidHelper. One call waits at a time, and its callback runs once.
/// </summary>
public class AndroidControl : ControlsBase<AndroidControl>
{
    public delegate void Callback();

    private Callback m_Success;
    private Callback m_Fail;
    private Callback m_Close;

    public void CallAndroidFunc(string func, string param, Callback success, Callback fail = null, Callback close = null)
    {
        m_Success = success;
        m_Fail = fail;
        m_Close = close;
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call(func, param);
    }

    public void CompleteCallback()
    {
        RunCallback(m_Success);
    }

    public void ReadyCallback()
    {
        RunCallback(m_Success);
    }

    public void SkipCallback()
    {
        RunCallback(m_Fail);
    }

    public void ErrorCallback()
    {
        RunCallback(m_Fail);
    }

    public void CloseCallback()
    {
        RunCallback(m_Close);
    }

    private void RunCallback(Callback callback)
    {
        m_Success = null;
        m_Fail = null;
        m_Close = null;
        if (callback != null)
        {
            callback();
        }
    }
}
