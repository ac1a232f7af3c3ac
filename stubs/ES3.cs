// Stand-in for Easy Save 3 (a paid Unity asset): one JSON file per `file` path under
// Application.persistentDataPath, each key's value stored by its public fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using UnityEngine;

public static class ES3
{
    static string PathOf(string file) => Path.Combine(Application.persistentDataPath, file);

    static JsonObject Read(string file)
    {
        string p = PathOf(file);
        return File.Exists(p) ? (JsonNode.Parse(File.ReadAllText(p)) as JsonObject ?? new JsonObject()) : new JsonObject();
    }

    static void Write(string file, JsonObject root)
    {
        string p = PathOf(file);
        Directory.CreateDirectory(Path.GetDirectoryName(p));
        File.WriteAllText(p, root.ToJsonString(new JsonSerializerOptions { WriteIndented = true, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
    }

    public static void Save<T>(string key, T value, string filePath)
    {
        JsonObject root = Read(filePath);
        root[key] = ToJson(value);
        Write(filePath, root);
    }

    /// <summary>Throws when the file or key is missing.</summary>
    public static T Load<T>(string key, string filePath)
    {
        JsonObject root = Read(filePath);
        if (!root.TryGetPropertyValue(key, out JsonNode node))
            throw new KeyNotFoundException("Key \"" + key + "\" was not found in file \"" + filePath + "\"");
        return (T)FromJson(node, typeof(T));
    }

    public static bool KeyExists(string key, string filePath) => Read(filePath).ContainsKey(key);

    public static void DeleteKey(string key, string filePath)
    {
        JsonObject root = Read(filePath);
        if (root.Remove(key)) Write(filePath, root);
    }

    static JsonNode ToJson(object v)
    {
        switch (v)
        {
            case null: return null;
            case UnityEngine.Object uo when !(uo is ScriptableObject): return null;
            case string s: return JsonValue.Create(s);
            case bool b: return JsonValue.Create(b);
            case int i: return JsonValue.Create(i);
            case float f: return JsonValue.Create(f);
            case double d: return JsonValue.Create(d);
            case IList list:
                var arr = new JsonArray();
                foreach (object e in list) arr.Add(ToJson(e));
                return arr;
        }
        var obj = new JsonObject();
        // Only public instance fields are stored here; Easy Save 3 also stores properties and
        // private fields marked SerializeField.
        foreach (FieldInfo fi in v.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            obj[fi.Name] = ToJson(fi.GetValue(v));
        return obj;
    }

    static object FromJson(JsonNode node, Type t)
    {
        if (node == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
        if (t == typeof(string)) return node.GetValue<string>();
        if (t == typeof(bool)) return node.GetValue<bool>();
        if (t == typeof(int)) return node.GetValue<int>();
        if (t == typeof(float)) return node.GetValue<float>();
        if (t == typeof(double)) return node.GetValue<double>();
        if (t.IsArray)
        {
            JsonArray ja = node.AsArray();
            Array a = Array.CreateInstance(t.GetElementType(), ja.Count);
            for (int i = 0; i < ja.Count; i++) a.SetValue(FromJson(ja[i], t.GetElementType()), i);
            return a;
        }
        if (typeof(IList).IsAssignableFrom(t))
        {
            IList list = (IList)Activator.CreateInstance(t);
            Type et = t.GetGenericArguments()[0];
            foreach (JsonNode e in node.AsArray()) list.Add(FromJson(e, et));
            return list;
        }
        if (typeof(UnityEngine.Object).IsAssignableFrom(t) && !typeof(ScriptableObject).IsAssignableFrom(t)) return null;
        object o = typeof(ScriptableObject).IsAssignableFrom(t) ? ScriptableObject.CreateInstance(t) : Activator.CreateInstance(t);
        JsonObject jo = node.AsObject();
        foreach (FieldInfo fi in t.GetFields(BindingFlags.Instance | BindingFlags.Public))
            if (jo.TryGetPropertyValue(fi.Name, out JsonNode fv)) fi.SetValue(o, FromJson(fv, fi.FieldType));
        return o;
    }
}
