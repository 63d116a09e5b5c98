using System;

public class JSONObject
{
    public JSONObject(string str) { throw new NotImplementedException(); }
    public bool b;
    public double n;
    public string str;
    public JSONObject.Type type;
    public int Count { get { throw new NotImplementedException(); } }
    public float f { get { throw new NotImplementedException(); } }
    public long i { get { throw new NotImplementedException(); } }
    public JSONObject this[int index] { get { throw new NotImplementedException(); } }
    public JSONObject this[string index] { get { throw new NotImplementedException(); } }

    public enum Type
    {
        BOOL,
        NUMBER,
        STRING,
    }
}
