using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Retail.BusinessLayer
{
    /// <summary>
    /// Texts by language code, read from the Language.txt resource ("code TAB text" a line).
    /// </summary>
    public class LoginLanguage
    {
        public static LoginLanguage Instance { get; } = new LoginLanguage();

        private readonly Dictionary<string, string> m_Texts = new Dictionary<string, string>();

        private LoginLanguage()
        {
            using (StreamReader reader = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("Retail.BusinessLayer.Language.txt")))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string[] parts = line.Split('\t');
                    m_Texts[parts[0]] = parts[1];
                }
            }
        }

        /// <summary>
        /// The text of the code, or the code itself when it has no text.
        /// </summary>
        public string GetValue(string code)
        {
            string text;
            return m_Texts.TryGetValue(code, out text) ? text : code;
        }
    }
}
