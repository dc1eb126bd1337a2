using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace ETModel
{
    /// <summary>Reads the config tables and text files that lie beside the settings file.</summary>
    public static class ConfigHelper
    {
        public static string Dir => App.ConfigDir ?? Path.Combine(AppContext.BaseDirectory, "config");

        /// <summary>The text of config/{name}{ext}, ext with its dot.</summary>
        public static string GetText(string name, string ext)
        {
            return File.ReadAllText(Path.Combine(Dir, name + ext));
        }

        /// <summary>The rows of the table config/{name}.json, a JSON array; none when the file is missing.</summary>
        public static List<T> LoadTable<T>(string name)
        {
            var path = Path.Combine(Dir, $"{name}.json");
            return File.Exists(path) ? JsonConvert.DeserializeObject<List<T>>(File.ReadAllText(path)) : new List<T>();
        }
    }
}
