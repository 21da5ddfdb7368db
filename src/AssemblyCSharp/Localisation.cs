using System.Collections.Generic;

namespace AssemblyCSharp
{
    /// <summary>
    /// Translation table keyed by the German interface text.
    /// </summary>
    public abstract class Localisation
    {
        private Dictionary<string, string> translations = new Dictionary<string, string>();

        /// <summary>
        /// Adds a translation or replaces the one already set, so subclasses can redefine keys.
        /// </summary>
        protected void aT(string german, string text)
        {
            translations[german] = text;
        }

        /// <summary>
        /// Text for the German key, or the key itself when the table has none.
        /// </summary>
        public string getTranslation(string german)
        {
            string text;
            if (translations.TryGetValue(german, out text))
            {
                return text;
            }
            return german;
        }

        public abstract string getID();
    }
}
