// Stand-in for the GameUp SDK's SimpleJson: parses JSON into JsonObject, List<object>, string, long, double, bool or null.
using System.Collections.Generic;
using System.Text.Json;

namespace GameUp
{
    public static class SimpleJson
    {
        public static T DeserializeObject<T>(string json)
        {
            using (JsonDocument document = JsonDocument.Parse(json))
            {
                // The parsed value is only cast to T, so any other T throws InvalidCastException;
                // SimpleJson itself converts to T through its serializer strategy.
                return (T)ToObject(document.RootElement);
            }
        }

        private static object ToObject(JsonElement element)
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.Object:
                    JsonObject result = new JsonObject();
                    foreach (JsonProperty property in element.EnumerateObject())
                    {
                        result[property.Name] = ToObject(property.Value);
                    }
                    return result;
                case JsonValueKind.Array:
                    List<object> list = new List<object>();
                    foreach (JsonElement item in element.EnumerateArray())
                    {
                        list.Add(ToObject(item));
                    }
                    return list;
                case JsonValueKind.String:
                    return element.GetString();
                case JsonValueKind.Number:
                    long integer;
                    if (element.TryGetInt64(out integer))
                    {
                        return integer;
                    }
                    return element.GetDouble();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                default:
                    return null;
            }
        }
    }
}
