using System;
using UnityEngine;

public abstract class BaseReward : IReward
{
    public BaseReward(string id, string name, string desc, Sprite icon, int amount, bool canDouble) { throw new NotImplementedException(); }
    public BaseReward(string id, string name, string desc, Sprite icon, int amount, bool canDouble, IValidator validator) { throw new NotImplementedException(); }
    public int Amount { get { throw new NotImplementedException(); } }
    public bool CanDouble { get { throw new NotImplementedException(); } }
    public RewardValidity Validity { get { throw new NotImplementedException(); } }
    public abstract event Action<int> onClaim;
    public abstract bool Claim(bool isDouble);
    public void SaveClaimedState() { throw new NotImplementedException(); }
    public string Id { get { throw new NotImplementedException(); } }
    public string Name { get { throw new NotImplementedException(); } }
    public string Description { get { throw new NotImplementedException(); } }
    public Sprite Icon { get { throw new NotImplementedException(); } }
}
