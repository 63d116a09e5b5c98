using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace GameUp
{
    public class Leaderboard
    {
        public string LeaderboardId { get { throw new NotImplementedException(); } }
        public string Name { get { throw new NotImplementedException(); } }
    }
}
