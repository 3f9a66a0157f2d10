// Stand-in for I2 Localization's generated ScriptLocalization: each term is read from the game's
// language file (Resources/language, "key=value" lines).
using System.Collections.Generic;
using UnityEngine;

namespace I2.Loc
{
    public static class ScriptLocalization
    {
        static Dictionary<string, string> terms;

        public static string install { get { return Get("install"); } }
        public static string close { get { return Get("close"); } }

        static string Get(string term)
        {
            if (terms == null)
            {
                terms = new Dictionary<string, string>();
                // Terms are read from a key=value text file once, on the first lookup, while I2
                // reads its language sources.
                TextAsset file = Resources.Load("language") as TextAsset;
                foreach (string line in file.text.Split('\n'))
                {
                    string[] pair = line.TrimEnd('\r').Split(new[] { '=' }, 2);
                    if (pair.Length == 2) terms[pair[0].Trim()] = pair[1].Trim();
                }
            }
            return terms.TryGetValue(term, out string text) ? text : term;
        }
    }
}
