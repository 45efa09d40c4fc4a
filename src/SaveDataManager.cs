using LitJson;

/// <summary>
/// Keeps the player's data through LocalDataManager: the first start makes a new user at level 1,
/// later starts read what was saved.
/// </summary>
public class SaveDataManager : Util.Singleton<SaveDataManager>
{
    private UserBaseModels m_UserInfo;

    public UserBaseModels getUserInfo()
    {
        if (m_UserInfo == null)
        {
            LocalDataManager data = LocalDataManager.Instance;
            if (data.getBoolValue(LocalDataDefine.LOCAL_KEY_USER_ISFIRSTPLAY, true))
            {
                m_UserInfo = new UserBaseModels();
                m_UserInfo.Lv = 1;
            }
            else
            {
                m_UserInfo = JsonMapper.ToObject<UserBaseModels>(data.getStringValue(LocalDataDefine.LOCAL_KEY_USER_SAVEDATA, string.Empty));
            }
        }
        return m_UserInfo;
    }

    public void SaveData()
    {
        LocalDataManager.Instance.setStringValue(LocalDataDefine.LOCAL_KEY_USER_SAVEDATA, JsonMapper.ToJson(getUserInfo()));
        LocalDataManager.Instance.setBoolValue(LocalDataDefine.LOCAL_KEY_USER_ISFIRSTPLAY, false);
    }
}
