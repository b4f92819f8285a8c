/*
 * Lazily created singleton that parses the embedded resource DefineSql.xml once and serves its
 * statements by name. Every sql element under the root becomes one entry, keyed by its name
 * attribute, with its inner text trimmed. GetSql is the lookup and returns null for names that are
 * not defined.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;

namespace CALLEMEX
{
    /// <summary>
    /// SQL定義クラス(シングルトン)
    /// 埋め込みリソース DefineSql.xml の &lt;sql name="領域.名前"&gt; を名前で引く
    /// </summary>
    public class DefineSql
    {
        /// <summary>
        /// インスタンス(シングルトン)
        /// </summary>
        private static DefineSql _instance;

        /// <summary>
        /// 名前とSQL文
        /// </summary>
        private readonly Dictionary<string, string> _sqlDict = new Dictionary<string, string>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private DefineSql()
        {
            // The resource name is the assembly's default namespace plus the file name; if no
            // resource matches, the stream is null and loading fails, so GetInstance throws.
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("CALLEMEX.DefineSql.xml"))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(stream);
                foreach (XmlElement elem in doc.DocumentElement.GetElementsByTagName("sql"))
                {
                    // Indexer assignment rather than Add, so a repeated name does not throw and
                    // the later element wins.
                    this._sqlDict[elem.GetAttribute("name")] = elem.InnerText.Trim();
                }
            }
        }

        /// <summary>
        /// インスタンスを取得
        /// </summary>
        /// <returns></returns>
        public static DefineSql GetInstance()
        {
            // The instance is built on the first call, and later calls reuse it, so the XML is
            // parsed once per process.
            if (_instance == null)
            {
                _instance = new DefineSql();
            }
            return _instance;
        }

        /// <summary>
        /// SQL文を取得する。未定義の名前はnull
        /// </summary>
        /// <param name="sqlName"></param>
        /// <returns></returns>
        public string GetSql(string sqlName)
        {
            // An unknown name gives null instead of an exception, so callers must check the result
            // before using it.
            return this._sqlDict.TryGetValue(sqlName, out string sql) ? sql : null;
        }
    }
}
