using JALVINO.GarnoNix.Model.BO;
using Xunit;

namespace JALVINO.GarnoNix.Tests
{
    public class MemberTests : ServerTest
    {
        [Fact]
        public void GetMemberInfoFindsTheMemberOrGivesTheServersMessage()
        {
            KMember member = SXGarnoNix.GetMemberInfo("13800000001");
            Assert.True(member.Success, member.Message);
            Assert.Equal("C0001", member.MemberId);
            Assert.Equal(200m, member.AccountBalance);
            Assert.Equal(5000, member.Point);
            Assert.Equal("会员：张三", member.PrintInfo.Content1);

            // An unknown code gives Success false, and the server's message is passed through
            // unchanged.
            KMember unknown = SXGarnoNix.GetMemberInfo("999");
            Assert.False(unknown.Success);
            Assert.Equal("会员不存在", unknown.Message);
        }

        [Fact]
        public void LoginMemberDialogLogsInByCardNumber()
        {
            KMember member = null;
            // A failed login keeps the same form open with the error in lblMessage, so the second
            // step matches FrmMember again and retries with a known card. Assert.Same then shows
            // that LoginMember also stores the member as TradeMember.
            WithDialogs(() => member = SXGarnoNix.LoginMember(),
                On("FrmMember", f => { Type(f, "txtCode", "123"); Click(f, "btnLogin"); }),
                On("FrmMember", f =>
                {
                    Assert.Equal("会员不存在", Find<System.Windows.Forms.Label>(f, "lblMessage").Text);
                    Type(f, "txtCode", "880002");
                    Click(f, "btnLogin");
                }));
            Assert.Equal("C0002", member.MemberId);
            Assert.Same(member, SXGarnoNix.TradeMember);
        }
    }
}
