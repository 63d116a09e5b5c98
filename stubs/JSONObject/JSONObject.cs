// Stand-in for the Defective Studios JSONObject asset: parses JSON text into a value tree whose objects keep their key order.
using System;
using System.Collections.Generic;
using System.Text.Json;

public class JSONObject
{
    public enum Type
    {
        NULL,
        STRING,
        NUMBER,
        OBJECT,
        ARRAY,
        BOOL,
    }

    public Type type;
    public bool b;
    public double n;
    public string str;
    public List<string> keys;

    private List<JSONObject> m_list;

    /// <summary>
    /// Malformed text throws FormatException.
    /// </summary>
    public JSONObject(string str)
    {
        try
        {
            using (JsonDocument document = JsonDocument.Parse(str))
            {
                Read(document.RootElement);
            }
        }
        catch (JsonException exception)
        {
            throw new FormatException("JSONObject: " + exception.Message, exception);
        }
    }

    private JSONObject(JsonElement element)
    {
        Read(element);
    }

    public int Count
    {
        // A string, number, bool or null gives 0 here; the JSONObject asset gives -1 when there is
        // no list.
        get { return m_list == null ? 0 : m_list.Count; }
    }

    public float f
    {
        get { return (float) n; }
    }

    public long i
    {
        get { return (long) n; }
    }

    public JSONObject this[int index]
    {
        get
        {
            if (m_list == null)
            {
                throw new IndexOutOfRangeException("JSONObject of type " + type + " has no entries");
            }
            return m_list[index];
        }
    }

    public JSONObject this[string index]
    {
        get
        {
            if (keys == null)
            {
                return null;
            }
            var position = keys.IndexOf(index);
            return position < 0 ? null : m_list[position];
        }
    }

    private void Read(JsonElement element)
    {
        switch (element.ValueKind)
        {
            case JsonValueKind.Object:
                type = Type.OBJECT;
                m_list = new List<JSONObject>();
                keys = new List<string>();
                foreach (JsonProperty property in element.EnumerateObject())
                {
                    keys.Add(property.Name);
                    m_list.Add(new JSONObject(property.Value));
                }
                break;
            case JsonValueKind.Array:
                type = Type.ARRAY;
                m_list = new List<JSONObject>();
                foreach (JsonElement item in element.EnumerateArray())
                {
                    m_list.Add(new JSONObject(item));
                }
                break;
            case JsonValueKind.String:
                type = Type.STRING;
                str = element.GetString();
                break;
            case JsonValueKind.Number:
                type = Type.NUMBER;
                n = element.GetDouble();
                break;
            case JsonValueKind.True:
            case JsonValueKind.False:
                type = Type.BOOL;
                b = element.GetBoolean();
                break;
        }
    }
}
