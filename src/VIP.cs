/*
 * Loads VIP product entries from the vip text asset on first use. Each product's subscription flag
 * is stored in ObscuredPrefs under its product id with a _subscribed suffix and defaults to false.
 */
using UnityEngine;
using Mercury.Util;
using CodeStage.AntiCheat.ObscuredTypes;

public class VIP
{
    private static VIP[] s_vipList;
    private static bool s_isInitialized;

    private readonly string m_pid;

    private VIP(JSONObject data)
    {
        m_pid = data["pid"].str;
    }

    #region Static

    public static VIP[] GetAll()
    {
        if (!s_isInitialized)
        {
            Init();
        }
        return s_vipList;
    }

    public static void Init()
    {
        var data = ResourceManager.Load<TextAsset>("vip");
        var json = new JSONObject(data.text);

        // Calling Init again reparses the asset and replaces the cached array.
        s_vipList = new VIP[json.Count];
        for (int i = 0; i < json.Count; i++)
        {
            s_vipList[i] = new VIP(json[i]);
        }

        s_isInitialized = true;
    }

    #endregion

    public string Pid
    {
        get { return m_pid; }
    }

    public bool IsSubscribed
    {
        get { return ObscuredPrefs.GetBool(m_pid + "_subscribed", false); }
    }

    public void SetSubscribeStatus(bool status)
    {
        ObscuredPrefs.SetBool(m_pid + "_subscribed", status);
    }
}
