// Stand-in for the GameUp SDK's JsonObject: a parsed JSON object, member name to value.
using System.Collections.Generic;

namespace GameUp
{
    public class JsonObject : Dictionary<string, object>
    {
    }
}
