// Stand-in for the JSON asset class JSONObject, over Newtonsoft's JToken: the members the code calls.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class JSONObject
{
    readonly JToken m_Token;

    JSONObject(JToken token) { m_Token = token; }

    public static JSONObject Create(string json) => new JSONObject(JToken.Parse(json));

    /// <summary>The field's value, or null when this is not an object or has no such field.</summary>
    public JSONObject GetField(string name)
    {
        JToken t = (m_Token as JObject)?[name];
        return t == null ? null : new JSONObject(t);
    }

    /// <summary>The text of a string value, else null.</summary>
    public string str => m_Token.Type == JTokenType.String ? (string)m_Token : null;

    /// <summary>The items of an array, else an empty list.</summary>
    public List<JSONObject> list => (m_Token as JArray)?.Select(t => new JSONObject(t)).ToList() ?? new List<JSONObject>();

    public override string ToString() => JsonConvert.SerializeObject(m_Token);
}
