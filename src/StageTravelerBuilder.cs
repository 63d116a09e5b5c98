using System;
using System.Collections.Generic;
using UnityEngine;

public class StageTravelerBuilder : CustomScoreBoard.IScoreBoardBuilder
{
    public StageTravelerBuilder() { throw new NotImplementedException(); }
    public void ConstructScoreBoardData(IStage stage, GameObject prefab, Action<List<GameObject>> onConstructComplete) { throw new NotImplementedException(); }
    public void PrepareForNewConstruct() { throw new NotImplementedException(); }
}
