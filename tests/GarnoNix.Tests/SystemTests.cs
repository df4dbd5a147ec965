using System.IO;
using System.Linq;
using System.Windows.Forms;
using JALVINO.GarnoNix.Model.BO;
using JALVINO.GarnoNix.Util;
using Xunit;

namespace JALVINO.GarnoNix.Tests
{
    public class SystemTests : ServerTest
    {
        [Fact]
        public void Version2StoresTheLockNumberAndTakesThePlatformPaths()
        {
            // The config is rewritten before Init, so Init takes version 2 and registers lock
            // number LOCK-01 with terminal "01" on the server.
            WriteConfig(Port, "2.0");
            SXGarnoNix.Init("S001", "1001", "01", "LOCK-01", "9.1");
            Assert.Equal("2", SXGarnoNix.Version);
            Newtonsoft.Json.Linq.JToken lockNo = Server.Data.lockNos.Single();
            Assert.Equal("LOCK-01", (string)lockNo["lockNo"]);
            Assert.Equal("01", (string)lockNo["terminalNo"]);

            // The professional path sends the balance in fen, which only version 1 divides.
            Assert.Equal(200m, SXGarnoNix.GetMemberInfo("880001").AccountBalance);
        }

        [Fact]
        public void ClosedPortGivesNoConnectionAndLogsThatTheServerDidNotAnswer()
        {
            // FreePort returns a port that has just been released and has no listener, so the
            // connection is refused. The connection error becomes the member's Message, and the
            // log records that the server did not answer.
            WriteConfig(FreePort(), "1.0");
            SXGarnoNix.Init("S001", "1001", "01");
            KMember member = SXGarnoNix.GetMemberInfo("880001");
            Assert.False(member.Success);
            Assert.Equal("无法连接到远程服务器", member.Message);
            Assert.Contains("未响应", LogText());
        }

        [Fact]
        public void OpenEditsAndReloadsTheSettings()
        {
            KResult result = null;
            WithDialogs(() => result = SXGarnoNix.Open(), On("客至设置", f =>
            {
                TextBox text = Find<TextBox>(f, "txtConfig");
                // txtConfig holds the raw config text. OK saves it and reloads it, so
                // Config.Settings then holds the new SXPosId.
                text.Text = text.Text.Replace("SXPosId=01", "SXPosId=09");
                Click(f, "btnOK");
            }));
            Assert.True(result.Success, result.Message);
            Assert.Equal("09", Config.Settings["SXPosId"]);
        }

        [Fact]
        public void UpdateAppAsksBeforeUpdatingToANewerVersion()
        {
            string version = Path.Combine(Application.StartupPath, "KzVersion.txt");
            string updater = Path.Combine(Application.StartupPath, "KzUpdate.exe");
            // An empty KzUpdate.exe is enough, because neither run here gets as far as starting
            // it.
            File.WriteAllText(version, "GarnoNix V1.9.0\r\n");
            File.WriteAllText(updater, string.Empty);
            Server.Data.version = "V1.10.0";
            try
            {
                bool found = false;
                // With true, FrmUpdate opens and reports a newer version. OK then asks for
                // confirmation, and cancelling there is logged.
                WithDialogs(() => SXGarnoNix.UpdateApp(true),
                    On("FrmUpdate", f => { found = ((UI.FrmUpdate)f).IsNewVersion; Click(f, "btnOK"); }),
                    On("软件更新", f => Click(f, "btnCancel")));
                Assert.True(found);
                Assert.Contains("手动取消更新", LogText());

                // By number V1.9.0 is older than V1.10.0, so the silent update starts nothing.
                File.WriteAllText(version, "GarnoNix V1.10.0\r\n");
                Server.Data.version = "V1.9.0";
                SXGarnoNix.UpdateApp();
                Assert.DoesNotContain("启动升级程序", LogText());
            }
            finally
            {
                // These files sit in the shared program folder that UpdateApp reads, so they are
                // removed even when an assertion fails.
                File.Delete(version);
                File.Delete(updater);
            }
        }
    }
}
