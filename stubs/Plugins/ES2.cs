// Stands in for Easy Save 2 (Moodkie, Asset Store): the ES2 class that the game saves and loads with.
// Each path is one file under Application.persistentDataPath ("SaveData/<slot>/mcName" is the file mcName in
// the folder SaveData/<slot>), holding the value as JSON: public fields only, fields of engine objects left out.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using UnityEngine;

public static class ES2
{
    public static void Save<T>(T value, string path)
    {
        Write(path, JsonSerializer.Serialize(value, ES2Internal.ES2Format.options));
    }

    public static void Save<T>(List<T> value, string path)
    {
        Write(path, JsonSerializer.Serialize(value, ES2Internal.ES2Format.options));
    }

    public static T Load<T>(string path)
    {
        return JsonSerializer.Deserialize<T>(Read(path), ES2Internal.ES2Format.options);
    }

    public static List<T> LoadList<T>(string path)
    {
        return JsonSerializer.Deserialize<List<T>>(Read(path), ES2Internal.ES2Format.options);
    }

    public static bool Exists(string path)
    {
        return File.Exists(FullPath(path)) || Directory.Exists(FullPath(path));
    }

    // a file, or a folder with everything in it
    public static void Delete(string path)
    {
        if (Directory.Exists(FullPath(path)))
            Directory.Delete(FullPath(path), true);
        else if (File.Exists(FullPath(path)))
            File.Delete(FullPath(path));
    }

    // the names of the folders in this folder, e.g. the save slots in "SaveData/"
    public static string[] GetFolders(string path)
    {
        if (!Directory.Exists(FullPath(path)))
            return new string[0];
        return Directory.GetDirectories(FullPath(path)).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
    }

    static string FullPath(string path)
    {
        return Path.Combine(Application.persistentDataPath, path);
    }

    static void Write(string path, string json)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(FullPath(path)));
        File.WriteAllText(FullPath(path), json);
    }

    static string Read(string path)
    {
        if (!File.Exists(FullPath(path)))
            throw new FileNotFoundException("ES2.Load. No data saved at: " + path, FullPath(path));
        return File.ReadAllText(FullPath(path));
    }
}

namespace ES2Internal
{
    // How values are written: public fields only, as JSON (see ES2Types.ES2Type).
    internal static class ES2Format
    {
        public static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { ES2Types.ES2Type.PublicFieldsOnly } }
        };
    }
}

namespace ES2Types
{
    internal static class ES2Type
    {
        // public fields only (no properties); fields of engine objects (components, sprites...) are left out;
        // objects without a parameterless constructor are made without running one
        public static void PublicFieldsOnly(JsonTypeInfo info)
        {
            if (info.Kind != JsonTypeInfoKind.Object)
                return;
            for (int i = info.Properties.Count - 1; i >= 0; i--)
            {
                FieldInfo field = info.Properties[i].AttributeProvider as FieldInfo;
                if (field == null || typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType))
                    info.Properties.RemoveAt(i);
            }
            if (!info.Type.IsValueType && info.Type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) == null)
            {
                Type type = info.Type;
                info.CreateObject = () => RuntimeHelpers.GetUninitializedObject(type);
            }
        }
    }
}
