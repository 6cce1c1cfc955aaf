using UnityEngine;

using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// Takes any serializable object for use in PlayerPrefs
/// </summary>
public class PlayerPrefsSerializer
{
    public static BinaryFormatter bf = new BinaryFormatter { Binder = new SaveDataBinder() };

    /// <summary>
    /// Only lets the game's own types, primitives, strings, arrays and generic lists/dictionaries of those be read back.
    /// </summary>
    private class SaveDataBinder : SerializationBinder
    {
        public override System.Type BindToType(string assemblyName, string typeName)
        {
            System.Type type = System.Type.GetType(typeName + ", " + assemblyName);

            if (type == null || !IsAllowed(type))
                throw new SerializationException("Type not allowed in saved data: " + typeName);

            return type;
        }

        private static bool IsAllowed(System.Type type)
        {
            if (type.IsArray)
                return IsAllowed(type.GetElementType());

            if (type.IsGenericType)
            {
                System.Type definition = type.GetGenericTypeDefinition();
                if (definition != typeof(System.Collections.Generic.List<>) &&
                    definition != typeof(System.Collections.Generic.Dictionary<,>))
                    return false;

                foreach (System.Type argument in type.GetGenericArguments())
                {
                    if (!IsAllowed(argument))
                        return false;
                }
                return true;
            }

            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) ||
                   type.Assembly == typeof(PlayerPrefsSerializer).Assembly;
        }
    }

    /// <summary>
    /// Serializes given object and saves in PlayerPrefs.
    /// </summary>
    /// <param name="prefKey">Player Pref Key to save the object under</param>
    /// <param name="serializableObject">Serializable object to save (must be serializable!)</param>
    public static void Save(string prefKey, object serializableObject)
    {
        MemoryStream memoryStream = new MemoryStream();

        bf.Serialize(memoryStream, serializableObject);

        string s = System.Convert.ToBase64String(memoryStream.ToArray());

        PlayerPrefs.SetString(prefKey, s);
    }

    /// <summary>
    /// Retrieves an object from the PlayerPrefs and de-serializes it for use.
    /// </summary>
    /// <param name="prefKey">Player Pref Key to load</param>
    /// <return>Returns an object from PlayerPrefs. Make sure to case it as what you were expecting.</return>
    public static object Load(string prefKey)
    {
        string s = PlayerPrefs.GetString(prefKey, string.Empty);

        if (s == string.Empty)
            return null;

        MemoryStream memoryStream = new MemoryStream(System.Convert.FromBase64String(s));

        return bf.Deserialize(memoryStream);
    }
}
