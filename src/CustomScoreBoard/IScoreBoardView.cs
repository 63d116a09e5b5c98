/*
 * Contract for turning score board objects into shown items.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CustomScoreBoard
{
    public interface IScoreBoardView
    {
        List<IScoreBoardItem> ShowView(List<GameObject> items);
    }
}
