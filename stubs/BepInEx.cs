// Stand-in for BepInEx and Unity
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public class MonoBehaviour
    {
    }
}

namespace BepInEx
{
    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string guid, string name, string version)
        {
            GUID = guid;
        }

        public string GUID { get; }
    }

    public class BepInDependency : Attribute
    {
        public enum DependencyFlags
        {
            HardDependency
        }

        public BepInDependency(string guid, DependencyFlags flags)
        {
        }
    }

    public class BaseUnityPlugin : UnityEngine.MonoBehaviour
    {
        /// <summary>
        /// Each access makes a new ConfigFile in the working folder, unlike BepInEx, which keeps
        /// one per plugin under its own config folder.
        /// </summary>
        public Configuration.ConfigFile Config => new Configuration.ConfigFile { Path = GetType().GetCustomAttribute<BepInPlugin>().GUID + ".cfg" };

        public Logging.ManualLogSource Logger { get; } = new Logging.ManualLogSource();
    }
}

namespace BepInEx.Logging
{
    public class ManualLogSource
    {
        public void LogMessage(object data)
        {
            Console.WriteLine(data);
        }
    }
}

namespace BepInEx.Configuration
{
    public class ConfigEntry<T>
    {
        public T Value { get; set; }
    }

    public class ConfigFile
    {
        public string Path { get; set; }

        /// <summary>
        /// Rereads the file on every call and returns a new entry each time.
        /// </summary>
        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, string description)
        {
            string text = File.Exists(Path) ? File.ReadAllText(Path) : "";
            Match match = Regex.Match(text, $@"\[{Regex.Escape(section)}][^[]*?^{Regex.Escape(key)} *=(.*)", RegexOptions.Multiline);
            if (!match.Success)
                File.AppendAllText(Path, $"[{section}]\n# {description}\n{key} = {Convert.ToString(defaultValue, CultureInfo.InvariantCulture)}\n\n");
            return new ConfigEntry<T> { Value = match.Success ? (T)Convert.ChangeType(match.Groups[1].Value.Trim(), typeof(T), CultureInfo.InvariantCulture) : defaultValue };
        }
    }
}
