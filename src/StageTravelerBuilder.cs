using System;
using System.Collections.Generic;
using Mercury.Social;
using UnityEngine;
using Utilities;
using CustomScoreBoard;

public class StageTravelerBuilder : IScoreBoardBuilder
{
    public void PrepareForNewConstruct()
    {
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

            onConstructComplete(travelers);
        }, false);
    }
}
