using System;
using System.Collections.Generic;
using System.IO;

namespace Game
{
    /// <summary>
    /// The texts of one language, read from its key=value file under RESOURCE_PATH beside the
    /// program. Tile names are keyed by their map's delimiter and id, such as "on52". A key the
    /// file lacks is shown as itself.
    /// </summary>
    internal class Language
    {
        private readonly Dictionary<string, string> texts = new Dictionary<string, string>();

        public Language(string language)
        {
            string path = Path.Combine(AppContext.BaseDirectory, Constant.RESOURCE_PATH, language + ".txt");
            foreach (string line in File.ReadAllLines(path))
            {
                int split = line.IndexOf('=');
                if (split > 0)
                {
                    texts[line.Substring(0, split)] = line.Substring(split + 1);
                }
            }
        }

        public string GetText(string key)
        {
            return texts.TryGetValue(key, out string text) ? text : key;
        }

        public string GetGroundTileName(short id)
        {
            return GetText(Constant.GROUND_MAP_DELIMITER + id);
        }

        public string GetOnTileName(short id)
        {
            return GetText(Constant.ON_MAP_DELIMITER + id);
        }

        public string GetAirTileName(short id)
        {
            return GetText(Constant.AIR_MAP_DELIMITER + id);
        }
    }
}
