using System.Collections.Generic;
using System.Net;

namespace ETModel
{
    public static class WebAdminApi
    {
        /// <summary>The transaction id by which the audit keeps the operation once.</summary>
        public static void SetTransactionId(DData body, string transactionId)
        {
            body.Set("_tid", transactionId);
        }

        /// <summary>Sends the admin operation to each server as 1007 MSG_M2A_ADMIN_OPER.</summary>
        public static async ETTask Post(IEnumerable<IPEndPoint> servers, AdminOper oper, DData data)
        {
            var message = new DData("oper", oper.ToString());
            message.Copy(data);
            foreach (var server in servers)
            {
                await InnerCommand.PostAsync(server, ETHotfix.IMSGID.MSG_M2A_ADMIN_OPER, message);
            }
        }
    }
}
