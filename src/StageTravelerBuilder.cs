/*
 * Builds scoreboard items for the player's friends. After the friend list is fetched, one prefab
 * copy per friend gets that friend's data and a photo download, and the whole list is handed to
 * the callback. Built objects are kept so that PrepareForNewConstruct can destroy them before the
 * next build.
 */
using System;
using System.Collections.Generic;
using Mercury.Social;
using UnityEngine;
using Utilities;
using CustomScoreBoard;

/// <summary>
/// The player's friends as travelers; a new construct replaces the travelers of the last one.
/// </summary>
public class StageTravelerBuilder : IScoreBoardBuilder
{
    private List<GameObject> m_travelers = new List<GameObject>();

    public void PrepareForNewConstruct()
    {
        foreach (GameObject traveler in m_travelers)
        {
            UnityEngine.Object.Destroy(traveler);
        }
        m_travelers.Clear();
    }

    public void ConstructScoreBoardData(IStage stage, GameObject prefab, Action<List<GameObject>> onConstructComplete)
    {
        SocialFeature.FetchFriends(() =>
        {
            var travelers = new List<GameObject>();
            foreach (IProfile friend in SocialFeature.Friends)
            {
                GameObject traveler = UnityEngine.Object.Instantiate(prefab);
                IScoreBoardItem item = traveler.GetSafeInterface<IScoreBoardItem>();
                item.SetData(new GameFriend(friend.Id, friend.Name, friend.PhotoUrl));
                ImageDownloader.DownloadImage(item.PlayerPhoto, friend.PhotoUrl, true);
                travelers.Add(traveler);
            }

            // Only objects from fetches that have already completed are tracked. A construct whose
            // fetch is still pending when PrepareForNewConstruct runs adds its objects afterwards.
            m_travelers.AddRange(travelers);
            onConstructComplete(travelers);
        }, false);
    }
}
