/*
 * Parses key=value lines into an ordered list, then looks texts up either by exact key or by a
 * fragment of the key.
 */
using System.Collections.Generic;
using System.Linq;

namespace game
{
    // Translations from "key=value" lines, kept in file order.
    public class TextReplaceController
    {
        private readonly List<KeyValuePair<string, string>> _texts = new List<KeyValuePair<string, string>>();

        public TextReplaceController(string text)
        {
            foreach (var line in text.Split('\n'))
            {
                int i = line.IndexOf('=');
                // The check i > 0 skips lines without '=' and lines that start with it. Only the
                // first '=' splits, so a=b=c maps a to b=c, and a trailing \r is dropped from the
                // value.
                if (i > 0)
                    _texts.Add(new KeyValuePair<string, string>(line.Substring(0, i), line.Substring(i + 1).TrimEnd('\r')));
            }
        }

        // A key without translation is shown as it is.
        public string GetTextByKey(string key)
        {
            // With duplicate keys, the first line wins.
            foreach (var pair in _texts)
                if (pair.Key == key)
                    return pair.Value;
            return key;
        }

        public List<string> GetStringsContains(string part)
            => _texts.Where(pair => pair.Key.Contains(part)).Select(pair => pair.Value).ToList();
    }
}
