/*
 * Contract for building a stage's score board objects from a prefab, handed back by callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CustomScoreBoard
{
    public interface IScoreBoardBuilder
    {
        void ConstructScoreBoardData(IStage stage, GameObject prefab, Action<List<GameObject>> onConstructComplete);
        void PrepareForNewConstruct();
    }
}
