/*
 * Exercises the account commands by sending numbered messages straight to InnerCommand.Dispatch,
 * with TestServer.Start run before every test. As the assertions show, 4002 registers a role for
 * an account in a dist, 3002 looks it up, 4007 counts a dist's roles as "num", 4013 binds a role,
 * 4014 moves one to a target account and 4012 unbinds. Each test uses its own account names and
 * dists.
 */
using System.Threading.Tasks;
using ETModel;
using Xunit;

namespace Server.Tests
{
    public class AccountTests
    {
        public AccountTests() => TestServer.Start();

        /// <summary>
        /// Arguments are given as alternating key and value pairs, as every call here shows.
        /// </summary>
        private static ETTask<DData> Call(ushort msgId, params object[] args) => InnerCommand.Dispatch(msgId, new DData(args));

        [Fact]
        public async Task RegisterBindQueryAndCount()
        {
            int dist = 901;
            var registered = await Call(4002, "account", "acc_reg", "dist", dist, "guid", "g1");
            Assert.Equal("g1", registered.QueryString("role"));
            // The dist is sent as the string "901" here, yet the lookup still finds g1.
            Assert.Equal("g1", (await Call(3002, "account", "acc_reg", "dist", dist.ToString())).QueryString("role"));
            Assert.Equal(1, (await Call(4007, "dist", dist)).QueryInt("num"));

            Assert.True(ErrType.IsSuccess(await Call(4002, "account", "acc_reg2", "dist", dist + 1, "guid", "g2")));
            // acc_reg2 already holds role g2 in dist 902, so binding g3 in dist 901 is allowed.
            // That raises dist 901's count from 1 to 2.
            var bound = await Call(4013, "account", "acc_reg2", "dist", dist, "role", "g3");
            Assert.Equal("g3", bound.QueryString("role"));
            Assert.Equal(2, (await Call(4007, "dist", dist)).QueryInt("num"));
        }

        [Fact]
        public async Task BindRefusesABoundRoleOrDistAndAMissingAccount()
        {
            await Call(4002, "account", "acc_b1", "dist", 902, "guid", "b1");
            await Call(4002, "account", "acc_b2", "dist", 903, "guid", "b2");
            // Role b1 already belongs to acc_b1 in dist 902, so acc_b2 cannot bind it.
            Assert.Equal("User_Role_Bound", ErrType.GetErrorDesc(await Call(4013, "account", "acc_b2", "dist", 902, "role", "b1")));
            // acc_b1 already has a role in dist 902, so a second role there is refused with the
            // same error.
            Assert.Equal("User_Role_Bound", ErrType.GetErrorDesc(await Call(4013, "account", "acc_b1", "dist", 902, "role", "other")));
            Assert.Equal("User_Account_Not_Found", ErrType.GetErrorDesc(await Call(4013, "account", "ghost", "dist", 902, "role", "x")));
            Assert.Equal("Server_Args_Invalid", ErrType.GetErrorDesc(await Call(4013, "account", "acc_b1", "role", "x")));
            Assert.Equal("Server_Args_Invalid", ErrType.GetErrorDesc(await Call(4002, "dist", 902, "guid", "x")));
        }

        [Fact]
        public async Task UnbindAndTransfer()
        {
            await Call(4002, "account", "acc_t1", "dist", 904, "guid", "t1");
            await Call(4002, "account", "acc_t2", "dist", 905, "guid", "t2");
            Assert.Equal("User_Account_Not_Found", ErrType.GetErrorDesc(await Call(4014, "account", "acc_t1", "target", "ghost", "dist", 904, "role", "t1")));
            Assert.Equal("User_Role_Not_Found", ErrType.GetErrorDesc(await Call(4014, "account", "acc_t1", "target", "acc_t2", "dist", 904, "role", "other")));

            var moved = await Call(4014, "account", "acc_t1", "target", "acc_t2", "dist", 904, "role", "t1");
            Assert.Equal("acc_t2", moved.QueryString("account"));
            // After the move, acc_t1 has no role left in dist 904.
            Assert.Equal("User_Role_Not_Found", ErrType.GetErrorDesc(await Call(3002, "account", "acc_t1", "dist", 904)));
            // acc_t2 already owns t1, so moving it to acc_t2 again is refused.
            Assert.Equal("User_Role_Bound", ErrType.GetErrorDesc(await Call(4014, "account", "acc_t2", "target", "acc_t2", "dist", 904, "role", "t1")));

            // t2 was registered in dist 905, not 904, so this unbind finds nothing.
            Assert.Equal("User_Role_Not_Found", ErrType.GetErrorDesc(await Call(4012, "account", "acc_t2", "dist", 904, "role", "t2")));
            Assert.True(ErrType.IsSuccess(await Call(4012, "account", "acc_t2", "dist", 904, "role", "t1")));
            // Unbinding t1 leaves dist 904 with no roles.
            Assert.Equal(0, (await Call(4007, "dist", 904)).QueryInt("num"));
        }
    }
}
