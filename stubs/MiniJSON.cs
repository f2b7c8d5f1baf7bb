// Stand-in for the MiniJSON library: encodes the values the scripts pass and decodes JSON text
// into Hashtable, ArrayList, string, double, bool or null. Parsing is handed to System.Text.Json.
using System;
using System.Collections;
using System.Globalization;
using System.Text.Json;

public class MiniJSON
{
    public static string jsonEncode(object json)
    {
        return JsonSerializer.Serialize(Plain(json));
    }

    static object Plain(object value)
    {
        IDictionary map = value as IDictionary;
        if (map != null)
        {
            var d = new System.Collections.Generic.Dictionary<string, object>();
            foreach (DictionaryEntry e in map) d[e.Key.ToString()] = Plain(e.Value);
            return d;
        }
        if (value is string || value == null) return value;
        IEnumerable list = value as IEnumerable;
        if (list != null)
        {
            var l = new System.Collections.Generic.List<object>();
            foreach (object o in list) l.Add(Plain(o));
            return l;
        }
        return value;
    }

    public static object jsonDecode(string json)
    {
        try
        {
            using (JsonDocument doc = JsonDocument.Parse(json))
                return Value(doc.RootElement);
        }
        catch (Exception e) when (e is JsonException || e is ArgumentNullException)
        {
            return null;
        }
    }

    static object Value(JsonElement e)
    {
        switch (e.ValueKind)
        {
            case JsonValueKind.Object:
                Hashtable h = new Hashtable();
                foreach (JsonProperty p in e.EnumerateObject()) h[p.Name] = Value(p.Value);
                return h;
            case JsonValueKind.Array:
                ArrayList a = new ArrayList();
                foreach (JsonElement x in e.EnumerateArray()) a.Add(Value(x));
                return a;
            case JsonValueKind.String: return e.GetString();
            case JsonValueKind.Number: return double.Parse(e.GetRawText(), CultureInfo.InvariantCulture);
            case JsonValueKind.True: return true;
            case JsonValueKind.False: return false;
            default: return null;
        }
    }
}
