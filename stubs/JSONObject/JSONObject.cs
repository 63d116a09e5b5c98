// Stand-in for the Defective Studios JSONObject asset: parses JSON text into a value tree whose objects keep their key order.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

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
        var index = 0;
        Parse(str, ref index, this);
        SkipWhitespace(str, ref index);
        if (index < str.Length)
        {
            throw Error(str, index, "end of text");
        }
    }

    private JSONObject()
    {
    }

    public int Count
    {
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

    #region Parsing

    private static void Parse(string text, ref int index, JSONObject target)
    {
        SkipWhitespace(text, ref index);
        if (index >= text.Length)
        {
            throw Error(text, index, "a value");
        }

        var c = text[index];
        if (c == '{')
        {
            target.type = Type.OBJECT;
            target.m_list = new List<JSONObject>();
            target.keys = new List<string>();
            index++;
            if (!TryConsume(text, ref index, '}'))
            {
                do
                {
                    SkipWhitespace(text, ref index);
                    if (index >= text.Length || text[index] != '"')
                    {
                        throw Error(text, index, "a key");
                    }
                    target.keys.Add(ParseString(text, ref index));
                    if (!TryConsume(text, ref index, ':'))
                    {
                        throw Error(text, index, "':'");
                    }
                    target.m_list.Add(ParseValue(text, ref index));
                }
                while (TryConsume(text, ref index, ','));
                if (!TryConsume(text, ref index, '}'))
                {
                    throw Error(text, index, "',' or '}'");
                }
            }
        }
        else if (c == '[')
        {
            target.type = Type.ARRAY;
            target.m_list = new List<JSONObject>();
            index++;
            if (!TryConsume(text, ref index, ']'))
            {
                do
                {
                    target.m_list.Add(ParseValue(text, ref index));
                }
                while (TryConsume(text, ref index, ','));
                if (!TryConsume(text, ref index, ']'))
                {
                    throw Error(text, index, "',' or ']'");
                }
            }
        }
        else if (c == '"')
        {
            target.type = Type.STRING;
            target.str = ParseString(text, ref index);
        }
        else if (c == '-' || (c >= '0' && c <= '9'))
        {
            target.type = Type.NUMBER;
            target.n = ParseNumber(text, ref index);
        }
        else if (TryWord(text, ref index, "true"))
        {
            target.type = Type.BOOL;
            target.b = true;
        }
        else if (TryWord(text, ref index, "false"))
        {
            target.type = Type.BOOL;
        }
        else if (TryWord(text, ref index, "null"))
        {
            target.type = Type.NULL;
        }
        else
        {
            throw Error(text, index, "a value");
        }
    }

    private static JSONObject ParseValue(string text, ref int index)
    {
        var value = new JSONObject();
        Parse(text, ref index, value);
        return value;
    }

    private static string ParseString(string text, ref int index)
    {
        var builder = new StringBuilder();
        index++;
        while (index < text.Length)
        {
            var c = text[index++];
            if (c == '"')
            {
                return builder.ToString();
            }
            if (c != '\\')
            {
                builder.Append(c);
                continue;
            }
            if (index >= text.Length)
            {
                break;
            }
            var escape = text[index++];
            switch (escape)
            {
                case '"':
                case '\\':
                case '/':
                    builder.Append(escape);
                    break;
                case 'b':
                    builder.Append('\b');
                    break;
                case 'f':
                    builder.Append('\f');
                    break;
                case 'n':
                    builder.Append('\n');
                    break;
                case 'r':
                    builder.Append('\r');
                    break;
                case 't':
                    builder.Append('\t');
                    break;
                case 'u':
                    int code;
                    if (index + 4 > text.Length ||
                        !int.TryParse(text.Substring(index, 4), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out code))
                    {
                        throw Error(text, index, "four hex digits");
                    }
                    builder.Append((char) code);
                    index += 4;
                    break;
                default:
                    throw Error(text, index - 1, "an escape character");
            }
        }
        throw Error(text, index, "'\"'");
    }

    private static double ParseNumber(string text, ref int index)
    {
        var start = index;
        if (text[index] == '-')
        {
            index++;
        }
        var digits = SkipDigits(text, ref index);
        if (index < text.Length && text[index] == '.')
        {
            index++;
            digits = digits && SkipDigits(text, ref index);
        }
        if (index < text.Length && (text[index] == 'e' || text[index] == 'E'))
        {
            index++;
            if (index < text.Length && (text[index] == '+' || text[index] == '-'))
            {
                index++;
            }
            digits = digits && SkipDigits(text, ref index);
        }
        if (!digits)
        {
            throw Error(text, index, "a digit");
        }
        return double.Parse(text.Substring(start, index - start), NumberStyles.Float, CultureInfo.InvariantCulture);
    }

    private static bool SkipDigits(string text, ref int index)
    {
        var start = index;
        while (index < text.Length && text[index] >= '0' && text[index] <= '9')
        {
            index++;
        }
        return index > start;
    }

    private static bool TryWord(string text, ref int index, string word)
    {
        if (string.CompareOrdinal(text, index, word, 0, word.Length) != 0)
        {
            return false;
        }
        index += word.Length;
        return true;
    }

    private static bool TryConsume(string text, ref int index, char c)
    {
        SkipWhitespace(text, ref index);
        if (index < text.Length && text[index] == c)
        {
            index++;
            return true;
        }
        return false;
    }

    private static void SkipWhitespace(string text, ref int index)
    {
        while (index < text.Length && char.IsWhiteSpace(text[index]))
        {
            index++;
        }
    }

    private static FormatException Error(string text, int index, string expected)
    {
        return new FormatException("JSONObject: expected " + expected + " at position " + index + " of " + text.Length);
    }

    #endregion
}
