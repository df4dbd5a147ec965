/*
 * Static helpers that turn text and version strings into values, do two-place money arithmetic,
 * and produce JSON, DES and MD5 output.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace JALVINO.GarnoNix.Util
{
    /// <summary>
    /// 数据转换工具
    /// </summary>
    public static class UtilData
    {
        public static string SerializeObjectToJsonString(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        /// <summary>
        /// 非数字返回0
        /// </summary>
        public static decimal TryParseDecimal(string text)
        {
            decimal result;
            // Parsing uses the current culture. Null, empty or non-numeric text gives 0, so a real
            // 0 cannot be told apart from a failed parse.
            return decimal.TryParse(text, out result) ? result : 0;
        }

        /// <summary>
        /// 非数字返回0
        /// </summary>
        public static int TryParseInt(string text)
        {
            int result;
            return int.TryParse(text, out result) ? result : 0;
        }

        /// <summary>
        /// 比较版本号，如V1.10大于V1.9：去掉开头的V后各段按数字比较，不是数字版本时按文本比较
        /// </summary>
        public static int CompareVersion(string a, string b)
        {
            Version x, y;
            // All leading uppercase V's are removed, so "V1.10" against "V1.9" compares 1.10 with
            // 1.9 and returns a positive number. Version needs two to four numeric parts, so "2"
            // or "1.0a" falls back to text comparison. A missing part counts as lower, so 1.0 is
            // less than 1.0.0. A null argument throws.
            if (Version.TryParse(a.TrimStart('V'), out x) && Version.TryParse(b.TrimStart('V'), out y))
            {
                return x.CompareTo(y);
            }
            // Culture-sensitive text comparison of the original strings, with the V kept.
            return string.Compare(a, b);
        }

        /// <summary>
        /// 绝对值，保留2位小数
        /// </summary>
        public static double ToRoundAbsDouble(decimal value)
        {
            // Example: -2.345 becomes 2.35, because a midpoint rounds away from zero.
            return (double)Math.Round(Math.Abs(value), 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// a - b，保留2位小数
        /// </summary>
        public static double MinusDouble(double a, double b)
        {
            // Going through decimal makes 0.3 - 0.1 give 0.2 instead of double's
            // 0.19999999999999998. A double outside decimal's range throws OverflowException.
            return (double)Math.Round((decimal)a - (decimal)b, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// 截取2位小数（不四舍五入）
        /// </summary>
        public static decimal TruncateDecimalTo2(decimal value)
        {
            // Example: 1.239 becomes 123.9, then 123, then 1.23. Negative values move toward zero,
            // so -1.239 gives -1.23.
            return Math.Truncate(value * 100) / 100;
        }

        /// <summary>
        /// DES加密，密钥与向量取key的前8字节，返回Base64
        /// </summary>
        public static string EncryptDES(string text, string key)
        {
            byte[] keyBytes = new byte[8];
            byte[] source = Encoding.UTF8.GetBytes(key ?? string.Empty);
            // Uses only the first 8 UTF-8 bytes of the key; a shorter key is padded with zero
            // bytes. The same 8 bytes serve as both key and IV.
            Array.Copy(source, keyBytes, Math.Min(8, source.Length));
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            using (ICryptoTransform encryptor = des.CreateEncryptor(keyBytes, keyBytes))
            {
                byte[] input = Encoding.UTF8.GetBytes(text ?? string.Empty);
                // Uses the provider's default CBC mode and PKCS7 padding, so the encrypted bytes
                // are always a multiple of 8 long before Base64 encoding.
                return Convert.ToBase64String(encryptor.TransformFinalBlock(input, 0, input.Length));
            }
        }

        /// <summary>
        /// MD5，小写十六进制
        /// </summary>
        public static string GetStringMD5(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder sb = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty)))
                {
                    // The hash is 16 bytes, giving 32 lowercase hex characters.
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }
    }
}
