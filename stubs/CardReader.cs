// Stand-in for the IC card reader, a device that cannot be had here. It is built into GarnoNix.dll
// and reads the number that a card would give from card.txt in the program folder.
using System.IO;
using System.Windows.Forms;

namespace JALVINO.GarnoNix.Util
{
    /// <summary>
    /// IC卡读卡器（替身）
    /// </summary>
    public static class CardReader
    {
        /// <summary>
        /// 读卡；未读到卡时message说明原因并返回空字符串
        /// </summary>
        public static string ReadCard(out string message)
        {
            string file = Path.Combine(Application.StartupPath, "card.txt");
            string code = File.Exists(file) ? File.ReadAllText(file).Trim() : string.Empty;
            message = code.Length == 0 ? "未读到卡，请将IC卡放在读卡器上" : string.Empty;
            return code;
        }
    }
}
