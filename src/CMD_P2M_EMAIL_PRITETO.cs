/*
 * Handles CMD_P2M_EMAIL_PRITETO by auditing the request under the name "SendMailRoleConfig"
 * through WebAdminSystem.Audit and returning that result.
 */
using System;
using ETModel;

namespace ETHotfix
{
    public class CMD_P2M_EMAIL_PRITETO : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_P2M_EMAIL_PRITETO;
        public override async ETTask<DData> Handle(DData args)
        {
            DData result = await WebAdminSystem.Audit(SingleComponent<WebAdminComponent>.Instance, "SendMailRoleConfig", args);
            // When the audit result is not a success and the request carries a non-empty "_tid",
            // the AdminAuditLog with that Id is deleted before the unchanged result is returned.
            if (!AdminResult.IsSuccess(result))
            {
                string transactionId = args.QueryString("_tid", null);
                if (!string.IsNullOrEmpty(transactionId))
                {
                    await ETModel.Mongo.Admin.DeleteAsync<AdminAuditLog>(v => v.Id == transactionId);
                }
            }
            return result;
        }
    }
}
