using System;
using System.Collections.Generic;
using UnityEngine;

public class DummyTravelerBuilder : CustomScoreBoard.IScoreBoardBuilder
{
    public DummyTravelerBuilder() { throw new NotImplementedException(); }
    public void ConstructScoreBoardData(IStage stage, GameObject prefab, Action<List<GameObject>> onConstructComplete) { throw new NotImplementedException(); }
    public void PrepareForNewConstruct() { throw new NotImplementedException(); }
}
