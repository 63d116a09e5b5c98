/*
 * Leaderboard helpers built on the GameUp client: one method assembles a URL, a JSON filter and a
 * response handler for a filtered leaderboard, one fetches every leaderboard and keeps those whose
 * names match a prefix, sorted numerically, and one makes random lowercase alphanumeric IDs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GameUp;
using UnityEngine;

public class LeaderboardUtils
{
	const string chars = "abcdefghijklmnopqrstuvwxyz0123456789";

	public static void GetFilteredLeaderboard(string leaderboardId, string filterKey, List<string> filterValues, int limit, long offset, bool autoOffset, SessionClient.LeaderboardAndRankCallback success, Client.ErrorCallback error)
	{
		string path = "/__private/v0/gamer/leaderboard/" + leaderboardId;
		string query = "?offset=" + offset.ToString () +
			"&limit=" + limit +
			"&auto_offset=" + autoOffset.ToString () +
			"&with_scoretags=" + true;

		UriBuilder url = new UriBuilder (Client.SCHEME, Client.ApiServer, Client.PORT, path, query);

		string filter = string.Empty;

		if (filterValues != null && filterValues.Count > 0) {
			// The filter is only built when there are values, so the filter stays empty for null
			// or empty lists.
			filter = "{\"filter_key\":\"" + filterKey + "\", \"filter_values\":" + ListToString(filterValues) + "}";
		}

		Client.RequestRawCallback internalSuccess =
			delegate (string data) {
				success(new LeaderboardAndRank(SimpleJson.DeserializeObject<JsonObject>(data)));
			}
		;
	}

	public static void GetAllLeaderboards(string prefix, Action<List<Leaderboard>> callback = null )
	{
		Client.Leaderboards ((LeaderboardList list) => {
			List<Leaderboard> newList = new List<Leaderboard> ();

			foreach (Leaderboard leaderboard in list.Leaderboards) {
				if ( leaderboard.Name.StartsWith(prefix) )
					newList.Add(leaderboard);
			}
			if (callback != null)
				callback(newList.OrderBy(lb => Int32.Parse(lb.Name.Substring(lb.Name.IndexOf("_")+1))).ToList());
		}, (status, reason) => {
			// Status 500 and above is logged as an error, lower codes as warnings; the callback
			// then receives null.
			if( status >= 500 )			
				Debug.LogError("Fail getting leaderboards" + status + ": " + reason);
			else
				Debug.LogWarning("Fail getting leaderboards: " + reason);
			if (callback != null)
				callback(null);
		} );
	}

	public static string GenerateRandomID ()
	{
		string newID = string.Empty;

		// Range on ints excludes the upper bound, so IDs are 32 to 127 characters long.
		int length = UnityEngine.Random.Range (32, 128);

		for (int i = 0; i < length; i++) {
			newID += chars [UnityEngine.Random.Range (0, chars.Length)];
		}

		return newID;
	}

	private static string ListToString(IList objects) {
		if( objects.Count == 0 )
			return "[]";
		// Each item's ToString is wrapped in quotes, so ["a","b"] becomes ["a","b"] as JSON text.
		string listString = "[\"" + objects[0].ToString() + "\"";
		for( int i = 1; i < objects.Count; i++) {
			listString += ",\"" + objects[i].ToString() + "\"";	
		}
		listString += "]";
		return listString;
	}
}
