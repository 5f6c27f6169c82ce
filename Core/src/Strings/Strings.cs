using System;
using System.Collections.Generic;
using System.IO;

namespace Strings
{
    /// <summary>
    /// The texts the program shows, by ID. They are read from the lines "ID=Text" of the
    /// resource Strings.txt that ships in Core; an unknown ID gives "".
    /// </summary>
    public static class Strings
    {
        private static readonly Dictionary<string, string> Texts = Load();

        /// <summary>Whether the texts are shown right to left, in Arabic.</summary>
        public static bool IsArabic { get; set; }

        public static string Get(string id)
        {
            if (id == null) return "";
            return Texts.TryGetValue(id, out var text) ? text : "";
        }

        private static Dictionary<string, string> Load()
        {
            var texts = new Dictionary<string, string>(StringComparer.Ordinal);
            using (var stream = typeof(Strings).Assembly.GetManifestResourceStream("Core.Strings.txt"))
            {
                if (stream == null) return texts;
                using (var reader = new StreamReader(stream))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        int eq = line.IndexOf('=');
                        if (eq > 0) texts[line.Substring(0, eq)] = line.Substring(eq + 1);
                    }
                }
            }
            return texts;
        }
    }
}
