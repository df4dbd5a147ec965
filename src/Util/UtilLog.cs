/*
 * Collects log text in each instance's in-memory buffer and appends it to a file named after the
 * instance and the current day when Write is called. Error bypasses the buffer. Every instance
 * shares the folder set by Init and one static lock, so file writes from different instances of
 * this process do not overlap.
 */
using System;
using System.IO;
using System.Text;

namespace JALVINO.GarnoNix.Util
{
    /// <summary>
    /// 日志：先记入内存，Write时追加到Log目录下当天的文件
    /// </summary>
    public class UtilLog
    {
        private const string DefaultName = "kz";
        /// <summary>
        /// Relative to the current directory until Init is called. Because it is static, Init
        /// affects every instance, including ones already created.
        /// </summary>
        private static string _folder = "Log";
        private static readonly object _lock = new object();

        private StringBuilder _text = new StringBuilder();
        private string _name;

        /// <summary>
        /// 显示给收银员的信息
        /// </summary>
        public StringBuilder Message { get; private set; }

        /// <summary>
        /// 日志写到path下的Log目录
        /// </summary>
        public static void Init(string path)
        {
            _folder = Path.Combine(path ?? string.Empty, "Log");
        }

        public UtilLog()
            : this(null)
        {
        }

        public UtilLog(string name)
        {
            // A null or empty name gives the file prefix kz.
            _name = string.IsNullOrEmpty(name) ? DefaultName : name;
            Message = new StringBuilder();
        }

        public void Append(string text)
        {
            _text.Append(text);
        }

        public void AppendFormat(string format, params object[] args)
        {
            // With no arguments the format is appended literally, so braces in plain text do not
            // throw.
            _text.Append(args == null || args.Length == 0 ? format : string.Format(format, args));
        }

        public void AppendD(string text)
        {
            // No line break is added; callers end their text with one themselves.
            _text.AppendFormat("[{0:yyyy-MM-dd HH:mm:ss}]", DateTime.Now).Append(text);
        }

        public void AppendDFormat(string format, params object[] args)
        {
            AppendD(args == null || args.Length == 0 ? format : string.Format(format, args));
        }

        public override string ToString()
        {
            return _text.ToString();
        }

        /// <summary>
        /// 追加到当天日志文件并清空
        /// </summary>
        public void Write()
        {
            string text = _text.ToString();
            // The buffer is emptied before writing, so each piece of text is written once. A
            // second Write with nothing new appends nothing.
            _text.Clear();
            WriteFile(_name, text);
        }

        /// <summary>
        /// 立即写入当天的错误日志
        /// </summary>
        public void Error(Exception ex)
        {
            // Writes at once to the error file with the full exception text and a blank line after
            // it; neither the instance name nor the buffer is used.
            WriteFile("error", string.Format("[{0:yyyy-MM-dd HH:mm:ss}]{1}\r\n\r\n", DateTime.Now, ex));
        }

        private static void WriteFile(string name, string text)
        {
            // Empty text is skipped, so no folder or file is created for it.
            if (text.Length == 0)
            {
                return;
            }
            lock (_lock)
            {
                Directory.CreateDirectory(_folder);
                // The day in the file name is taken at writing time, so text buffered before
                // midnight goes to the next day's file if written after it.
                string file = Path.Combine(_folder, string.Format("{0}_{1:yyyyMMdd}.log", name, DateTime.Now));
                File.AppendAllText(file, text, Encoding.UTF8);
            }
        }
    }
}
