/*
 * Handles message MSG_CS2G_GODREGION_REFRESH_HOST by sending a HostRefresh push with empty data to
 * the player whose id is the request's "id" value; nothing is returned.
 */
using System;
using ETModel;

namespace ETHotfix
{
	/// <summary>
	/// 建议玩家刷新主页请求
	/// </summary>
	public class MSG_CS2G_GODREGION_REFRESH_HOST : AInnerMessage
	{
		public override ushort MsgID => IMSGID.MSG_CS2G_GODREGION_REFRESH_HOST;

		protected override async ETTask Process(DData args)
		{
            SingleComponent<PlayerComponent>.Instance.Send(args.QueryLong("id"), (ushort)OpenTypeId.HostRefresh, DData.Empty);
			await ETTask.CompletedTask;
		}
	}
}
