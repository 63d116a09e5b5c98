using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace GameUp
{
    public class LeaderboardAndRank
    {
        public LeaderboardAndRank(JsonObject data) { throw new NotImplementedException(); }
    }
}
