using System;

public class SpecialStageItem : UnityEngine.MonoBehaviour
{
    public void SetData(SpecialStage data) { throw new NotImplementedException(); }
}
