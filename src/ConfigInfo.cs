/*
 * Loads settings from a Config.xml file into the shared Parm dictionary, keyed by element name.
 * The file sits in a folder under GlobalStatic.AppData named after the startup file without its
 * extension, so both of those fields must be set before InitalParm is called.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace GlobalParams
{
    /// <summary>
    /// 設定參數
    /// </summary>
    public static class ConfigInfo
    {
        /// <summary>
        /// 是否存檔
        /// </summary>
        public static bool IsSave;

        /// <summary>
        /// 已載入的設定
        /// </summary>
        public static Dictionary<string, string> Parm = new Dictionary<string, string>();

        /// <summary>
        /// 載入 ApplicationData 下的 Config.xml
        /// </summary>
        public static void InitalParm()
        {
            // Clearing first means a reload drops keys from an earlier load, and a missing file
            // leaves Parm empty.
            Parm.Clear();
            string file = Path.Combine(GlobalStatic.AppData,
                Path.GetFileNameWithoutExtension(GlobalStatic.AppStartFile), "Config.xml");
            if (!File.Exists(file))
            {
                return;
            }

            var doc = new XmlDocument();
            // Malformed XML makes Load throw an XmlException, which reaches the caller with Parm
            // already cleared.
            doc.Load(file);
            // Only direct children of the root are read. A repeated name keeps the last value, so
            // <A>1</A><A>2</A> gives Parm["A"] = "2".
            foreach (XmlElement node in doc.DocumentElement.SelectNodes("*"))
            {
                Parm[node.Name] = node.InnerText;
            }
        }
    }
}
