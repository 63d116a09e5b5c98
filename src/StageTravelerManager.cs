/*
 * Builds traveler markers on the map. Init builds the dummy travelers at once and then subscribes
 * so social travelers are built after login or when the enter-world-map queue runs. Both builders
 * produce objects from TravelerPrefab and pass them to the IScoreBoardView on this GameObject,
 * which positions them. Events are subscribed only in Init and released in OnDestroy.
 */
using System;
using CustomEventQueue;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using Utilities;

public class StageTravelerManager : MonoBehaviour
{
    public GameObject TravelerPrefab;

    public string StageLeaderboardId = "";

    public Transform TravelerParent;

    CustomScoreBoard.IScoreBoardBuilder socialScoreboardBuilder;
    CustomScoreBoard.IScoreBoardBuilder dummyScoreboardBuilder;
    CustomScoreBoard.IScoreBoardView travelerView;

    public List<IPlayerModel> travelerDataList;

    public List<GameObject> travelerObjects;

    void SubScribeEvent()
    {
        // The queue uses the observable overload of OnLogin, and the login event uses the
        // parameterless one.
        MonoBehaviourSingleton<AsyncCallManager>.Instance.Subscribe<OnEnterWorldMapQueue>(OnLogin);
        SocialAdapter.OnLoggedInE += OnLogin;
    }

    void UnsubscribeEvent()
    {
        if (MonoBehaviourSingleton<AsyncCallManager>.Instance != null)
        {
            MonoBehaviourSingleton<AsyncCallManager>.Instance.Unsubscribe<OnEnterWorldMapQueue>(OnLogin);
        }
        SocialAdapter.OnLoggedInE -= OnLogin;
    }

    public void Init()
    {
        travelerView = this.gameObject.GetSafeInterface<CustomScoreBoard.IScoreBoardView>();
        socialScoreboardBuilder = new StageTravelerBuilder();
        dummyScoreboardBuilder = new DummyTravelerBuilder();
        travelerObjects = new List<GameObject>();

        ConstructDummyTraveler();
        SubScribeEvent();
    }

    void ConstructDummyTraveler()
    {
        dummyScoreboardBuilder.PrepareForNewConstruct();
        dummyScoreboardBuilder.ConstructScoreBoardData(null, TravelerPrefab, (obj) =>
        {
            travelerView.ShowView(obj);
        });
    }

    void ConstructTravelerData(System.Action onComplete)
    {
        Debug.Log("<color=orange>Construct Social Stage Traveler</color>");

        // When logged out it completes at once, so a waiting queue entry still finishes.
        if (!SocialAdapter.IsLogin)
        {
            if (onComplete != null)
                onComplete.Invoke();
            return;
        }

        socialScoreboardBuilder.PrepareForNewConstruct();
        socialScoreboardBuilder.ConstructScoreBoardData(null, TravelerPrefab, (obj) =>
        {
            travelerView.ShowView(obj);
            Debug.Log("<color=orange>Social Stage Traveler construct finished</color>");
            if (onComplete != null)
                onComplete.Invoke();
        });
    }

    void OnLogin()
    {
        ConstructTravelerData(null);
    }

    /// <summary>
    /// Wraps social construction in an observable that emits one Unit and completes when building
    /// ends, or immediately when logged out. Disposing the empty subscription does not cancel a
    /// build already started.
    /// </summary>
    IObservable<Unit> OnLogin(EventParam e)
    {
        return Observable.Create<Unit>(observer =>
        {
            ConstructTravelerData(() =>
            {
                observer.OnNext(Unit.Default);
                observer.OnCompleted();
            });

            return Disposable.Empty;
        });
    }

    void OnDestroy()
    {
        UnsubscribeEvent();
    }
}
