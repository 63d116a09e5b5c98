/*
 * Contracts for claimable rewards and their validation, purchase history records, component
 * registration, singleton marking, back-button handling, player data, collection book entries,
 * tutorial loops and conditions, timeline events, generic data flow, package checks and photo
 * loading. The reward contract exposes the same RewardValidity states that IValidator returns for
 * an id. It also has a parameterless SaveClaimedState, while IValidator takes the id explicitly.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public enum RewardValidity
{
    /// <summary>
    /// The explicit values put InvalidToClaim at 0, so an uninitialised RewardValidity reads as
    /// invalid.
    /// </summary>
    InvalidToClaim      = 0,
    ValidToClaim        = 1,
    AlreadyClaim        = 2,
}

/// <summary>
/// Serializable lets Unity and JSON utilities store these purchase entries as plain fields.
/// </summary>
[Serializable]
public struct IAPHistory
{
    public string transactionId;
    public double purchaseTime;
}

public interface IValidator
{
    RewardValidity CheckValidity(string id);
    void SaveClaimedState(string id);
}

public interface IReward
{
    event Action<int> onClaim;

    string Id { get; }
    string Name { get; }
    string Description { get; }
    Sprite Icon { get; }
    int Amount { get; }
    bool CanDouble { get; }
    RewardValidity Validity { get; }

    /// <summary>
    /// Claim reports success as a bool, and isDouble requests the doubled amount that CanDouble
    /// advertises.
    /// </summary>
    bool Claim(bool isDouble);
    void SaveClaimedState();
}

public interface IRegisteredComponent
{
    Type GetRegisteredComponentBaseClassType();
}

internal interface ISingletonMonoBehaviour
{
    bool isSingletonObject { get; }
}

public interface IBackButtonResponder
{
    void OnBackButtonPressed();
}

public interface IPlayerModel
{
    string ID { get; }
    int Score { get; }
    string PlayerName { get; }
    string PhotoURL { get; }
    Sprite PlayerPicture { get; set; }
}

public interface ICollectionBook
{
    string Id { get; }
    string GroupName { get; }
    string Name { get; }
    string Description { get; }
    Sprite Icon { get; }
    Sprite BigIcon { get; }
    string IconString { get; }
    string BigIconString { get; }
    bool IsUnlocked { get; }
    bool HasViewed { get; }

    void Unlock();
    void UnloadBigIcon();
    void View();
}

public interface ILooper
{
    bool CheckLoopCondition();
    /// <summary>
    /// The Loop passed to Init is the only way a looper receives its tutorial node. DeInit is its
    /// counterpart for releasing it.
    /// </summary>
    void Init(Loop loopTutorial);
    void DeInit();
    void Next();
    void SetLoopParam();
}

public interface IConditionChecker
{
    bool CheckCondition(If ifTutorial);
}

public interface ITimeLineEvent
{
    float NormalizedTime { get; }
    void Process();
}

/// <summary>
/// IDataProvider and IDataConsumer form a matching pull/push pair over the same type parameter.
/// </summary>
public interface IDataProvider<T>
{
    T Get();
}

public interface IDataConsumer<T>
{
    void Consume(T value);
}

public interface IPackageChecker{
    bool isPackageInstalled (string packageName, string appID);
}

public interface IPhotoLoader
{
    void LoadToImage(Image image, string url);
}
