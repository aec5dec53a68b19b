// Stand-in for Unity's UnityEngine.JsonUtility (engine not available here): real JSON of the fields Unity
// serializes (public or [SerializeField], non-static, of serializable types); the top level must be an object.
using System;
using System.Collections;
using System.Globalization;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions RelaxedEscaping = new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        public static string ToJson(object obj) => ToJson(obj, false);
        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            var b = new StringBuilder(); Write(b, obj, obj.GetType(), prettyPrint, 0); return b.ToString();
        }
        public static T FromJson<T>(string json)
        {
            if (string.IsNullOrEmpty(json)) return default;
            var t = typeof(T);
            using var doc = JsonDocument.Parse(json, new JsonDocumentOptions { AllowTrailingCommas = true });
            if (doc.RootElement.ValueKind != JsonValueKind.Object || t.IsArray || Host.IsList(t) || t.IsPrimitive || t == typeof(string))
                throw new ArgumentException("JSON must represent an object type.");
            return (T)Read(doc.RootElement, t, null);
        }

        static void NewLine(StringBuilder b, bool p, int ind) { if (p) b.Append('\n').Append(' ', ind * 4); }
        static void Write(StringBuilder b, object v, Type t, bool p, int ind)
        {
            if (t == typeof(string)) { b.Append(JsonSerializer.Serialize((string)v ?? "", RelaxedEscaping)); return; }
            if (t == typeof(bool)) { b.Append((bool)v ? "true" : "false"); return; }
            if (t == typeof(float)) { b.Append(((float)v).ToString("R", CultureInfo.InvariantCulture)); return; }
            if (t == typeof(double)) { b.Append(((double)v).ToString("R", CultureInfo.InvariantCulture)); return; }
            if (t.IsPrimitive || t.IsEnum) { b.Append(Convert.ToInt64(v, CultureInfo.InvariantCulture)); return; }
            // A nested UnityEngine.Object reference is always written as instanceID 0 in this
            // stub. Unity writes the referenced object's real instance ID.
            if (typeof(Object).IsAssignableFrom(t) && ind > 0) { b.Append("{\"instanceID\":0}"); return; }
            if (t.IsArray || Host.IsList(t))
            {
                var e = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                b.Append('['); int i = 0;
                if (v != null) foreach (var x in (IList)v) { if (i++ > 0) b.Append(','); NewLine(b, p, ind + 1); Write(b, x, e, p, ind + 1); }
                if (i > 0) NewLine(b, p, ind);
                b.Append(']'); return;
            }
            if (v == null) v = Host.Create(t);
            b.Append('{'); int n = 0;
            foreach (var f in Host.Fields(t, true))
            {
                if (n++ > 0) b.Append(',');
                NewLine(b, p, ind + 1); b.Append('"').Append(f.Name).Append(p ? "\": " : "\":");
                Write(b, f.GetValue(v), f.FieldType, p, ind + 1);
            }
            if (n > 0) NewLine(b, p, ind);
            b.Append('}');
        }

        static object Read(JsonElement e, Type t, object cur)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Null: return t.IsValueType ? cur : null;
                case JsonValueKind.String: return t == typeof(string) ? e.GetString() : cur;
                case JsonValueKind.True: case JsonValueKind.False: return t == typeof(bool) ? e.GetBoolean() : cur;
                case JsonValueKind.Number:
                    if (t.IsEnum) return Enum.ToObject(t, (long)e.GetDouble());
                    if (t == typeof(float) || t == typeof(double) || t == typeof(decimal)) return Convert.ChangeType(e.GetDouble(), t, CultureInfo.InvariantCulture);
                    return t.IsPrimitive && t != typeof(bool) && t != typeof(char) ? Convert.ChangeType(Math.Truncate(e.GetDouble()), t, CultureInfo.InvariantCulture) : cur;
                case JsonValueKind.Array:
                    if (!t.IsArray && !Host.IsList(t)) return cur;
                    var et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                    var l = (IList)Activator.CreateInstance(typeof(System.Collections.Generic.List<>).MakeGenericType(et));
                    foreach (var x in e.EnumerateArray()) l.Add(Read(x, et, et.IsValueType ? Activator.CreateInstance(et) : null));
                    if (!t.IsArray) return l;
                    var a = Array.CreateInstance(et, l.Count); l.CopyTo(a, 0); return a;
                case JsonValueKind.Object:
                    if (typeof(Object).IsAssignableFrom(t) && cur == null) return null;
                    var o = cur ?? Host.Create(t);
                    if (o == null) return null;
                    foreach (var f in Host.Fields(t, true))
                        if (e.TryGetProperty(f.Name, out var pv)) f.SetValue(o, Read(pv, f.FieldType, f.GetValue(o)));
                    return o;
            }
            return cur;
        }
    }
}
