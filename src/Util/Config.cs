/*
 * Init reads key=value lines from KzConfig.ini in a given folder into a fresh ConfigSettings,
 * which then replaces Settings as a whole, and records in Enable whether the file was there.
 * Before Init, or when the file is missing, Settings is empty and every key reads as an empty
 * string. Version and PushMode are plain settable values that Init does not touch.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using JALVINO.GarnoNix.Enum;

namespace JALVINO.GarnoNix.Util
{
    /// <summary>
    /// 客至配置（KzConfig.ini，每行 key=value）
    /// </summary>
    public static class Config
    {
        /// <summary>
        /// 配置文件名
        /// </summary>
        public const string FileName = "KzConfig.ini";

        /// <summary>
        /// 配置文件是否读取成功
        /// </summary>
        public static bool Enable { get; private set; }

        /// <summary>
        /// 配置项
        /// </summary>
        public static ConfigSettings Settings { get; private set; }

        /// <summary>
        /// 接口版本，见Versions
        /// </summary>
        public static int Version { get; set; }

        /// <summary>
        /// 推送模式，见PushTradeModes
        /// </summary>
        public static int PushMode { get; set; }

        /// <summary>
        /// 程序集版本
        /// </summary>
        public static string AssemblyVersion
        {
            get { return typeof(Config).Assembly.GetName().Version.ToString(); }
        }

        static Config()
        {
            Settings = new ConfigSettings();
            Version = (int)Versions.HTTP1_0;
        }

        /// <summary>
        /// 从目录读取KzConfig.ini
        /// </summary>
        /// <param name="path">配置文件所在目录</param>
        public static void Init(string path)
        {
            ConfigSettings settings = new ConfigSettings();
            // A null path looks for the file relative to the current directory.
            string file = Path.Combine(path ?? string.Empty, FileName);
            Enable = File.Exists(file);
            if (Enable)
            {
                foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
                {
                    // Splits at the first '=', so a value may itself contain '='. A line with no
                    // '=', or one starting with '=', is skipped. A key that appears twice keeps
                    // its last value.
                    int index = line.IndexOf('=');
                    if (index > 0)
                    {
                        settings[line.Substring(0, index).Trim()] = line.Substring(index + 1).Trim();
                    }
                }
            }
            // Settings is assigned only after the whole file is read, so other code never sees a
            // half-filled set.
            Settings = settings;
        }
    }

    /// <summary>
    /// 配置项集合，不存在的键读取为空字符串
    /// </summary>
    public class ConfigSettings
    {
        private Dictionary<string, string> _values = new Dictionary<string, string>();

        /// <summary>
        /// Keys match case-sensitively. A missing key and a stored null both read as an empty
        /// string, so a reader cannot tell a missing key from an empty value.
        /// </summary>
        public string this[string key]
        {
            get
            {
                string value;
                return _values.TryGetValue(key, out value) && value != null ? value : string.Empty;
            }
            set { _values[key] = value; }
        }
    }
}
