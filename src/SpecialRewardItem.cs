using System;

public class SpecialRewardItem : UnityEngine.MonoBehaviour
{
    public event Action<bool> onStatusChange;
    public void SetData(IReward data) { throw new NotImplementedException(); }
}
