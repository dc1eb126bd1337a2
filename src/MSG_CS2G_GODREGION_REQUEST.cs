/*
 * Handles message MSG_CS2G_GODREGION_REQUEST by sending the whole incoming data on, tagged
 * HostRequest, to the player whose id is its "id" value.
 */
using System;
using ETModel;

namespace ETHotfix
{
	/// <summary>
	/// 发送占领者请求
	/// </summary>
	public class MSG_CS2G_GODREGION_REQUEST : AInnerMessage
	{
		public override ushort MsgID => IMSGID.MSG_CS2G_GODREGION_REQUEST;

		protected override async ETTask Process(DData args)
		{
            SingleComponent<PlayerComponent>.Instance.Send(args.QueryLong("id"), (ushort)OpenTypeId.HostRequest,args);
			await ETTask.CompletedTask;
		}
	}
}
