using System;

public class ActionRecorder
{
    public ActionRecorder() { throw new NotImplementedException(); }
    public float APS { get { throw new NotImplementedException(); } }
    public float AvgAPS { get { throw new NotImplementedException(); } }
    public float AvgOPS { get { throw new NotImplementedException(); } }
    public string PrintedResult { get { throw new NotImplementedException(); } }
    public int TotalOPS { get { throw new NotImplementedException(); } }
    public void RecordClearOrder() { throw new NotImplementedException(); }
    public void RecordFinishedOrder() { throw new NotImplementedException(); }
    public void RecordInputOrder() { throw new NotImplementedException(); }
    public void RecordWrongOrder() { throw new NotImplementedException(); }
}
