/*
 * Interfaces in the global namespace for world-map travel, stage definitions, stage prerequisites,
 * test menus, window animations, upgradable items and asynchronous updaters. An IStage links to
 * neighbouring stages through NextStage and PrevStage. It carries goal and star values, score and
 * play count, and submits scores with an optional bool callback. IUpgradable pairs current-level
 * properties with per-level query methods. IUpdater reports completion through the UpdateComplete
 * delegate, which receives an UpdateStatus of Success or Fail.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Int64 = System.Int64;

    public interface ITraveler {
        int levelID { get; set; }
        void MoveTo(int levelID);
        void TravelTo(int levelID);
    }

    public interface IStage
    {
        string Id { get; }
        string Name { get; }
        World World { get; }
        string LeaderboardId { get; }
        
        int WorldMapId { get; }
        string Bundle { get; }

        /// <summary>
        /// Neighbour stages are returned as IStage, so stages can be walked as a chain without
        /// knowing the concrete type.
        /// </summary>
        IStage NextStage { get; }
        IStage PrevStage { get; }
        Sprite TVTransition { get; }
        Sprite[] TVContent { get; }

        OrderTemplate OrderTemplate { get; }
        Spawn Spawn { get; }
        Mercury.BaseGameMode GameMode { get; }

        float Goal { get; }
        float Star1 { get; }
        float Star2 { get; }
        float Star3 { get; }
        int   TotalStar { get; }

        bool Status { get; }
        int Score { get; }
        int PlayCount {get;}
        
        /// <summary>
        /// The callback defaults to null, so callers that ignore the submission result can omit it.
        /// </summary>
        void SubmitScore(int score, Action<bool> onSubmitSuccessCallback=null);
        /// <summary>
        /// Omitting the argument adds one play.
        /// </summary>
        void AddPlayCount(int amount=1);
    }

    public interface IStageValidator
    {
        string ActionLabel { get; }
        /// <summary>
        /// CheckValidity answers whether the stage can proceed. PerformRequiredAction, labelled by
        /// ActionLabel, is what the user triggers when it cannot.
        /// </summary>
        bool CheckValidity();
        void PerformRequiredAction();
    }

    public interface ITestModule
    {
        IList<string> MenuButtonResourcePath { get; }        
        IList<string> ModuleMenuResourcePath { get;}
    }

    public interface IWindowAnimation
    {
        event Action onAnimationStart;
        event Action onAnimationEnd;

        /// <summary>
        /// Both animation methods take the target object and a completion Action, apart from the
        /// start and end events.
        /// </summary>
        void DoAppearAnimation(GameObject target, Action onCompleteCallback);        
        void DoDisappearAnimation(GameObject target, Action onCompleteCallback);        
		void PlayAnimation(string animationName, Action onCompleteCallback);
	}

    public interface IUpgradable
    {
        event UpgradeCallback onUpgrade;

        string Name { get; }
        int UpgradeLevel { get; }
        int MaxUpgradeLevel { get; }
        int UpgradePrice { get; }
        int UpgradePriceGold { get; }
        string UpgradeDescription { get; }

        /// <summary>
        /// The level-taking methods let callers preview prices, values and icons for any level, not
        /// only the current one.
        /// </summary>
        int GetUpgradePrice(int upgradeLevel);
        int GetUpgradePriceGold(int upgradeLevel);
        int GetUpgradedValue(int upgradeLevel);
        Sprite GetIcon(int upgradeLevel);

        bool Upgrade();
    }

    public interface IUpdater
    {        
        void StartUpdate(UpdateComplete callback);
    }
    
    /// <summary>
    /// The delegate that IUpdater.StartUpdate calls when updating finishes.
    /// </summary>
    public delegate void UpdateComplete(UpdateStatus status);
