/*
 * Answers CMD_CS2G_ZONE_DICEMAP_MATCH_DATA by reading "guid" from the request, awaiting that
 * player from PlayerComponent.GetOrLoad, and returning its DiceMapInfo.ExportMatchData() result.
 */
using System;
using ETModel;

namespace ETHotfix
{
	/// <summary>获取色子战玩家信息</summary>
	public class CMD_CS2G_ZONE_DICEMAP_MATCH_DATA : AInnerCommand
	{
		public override ushort MsgID => IMSGID.CMD_CS2G_ZONE_DICEMAP_MATCH_DATA;

        public override async ETTask<DData> Handle(DData args)
        {
			var guid = args.QueryString("guid");
			var player = await SingleComponent<PlayerComponent>.Instance.GetOrLoad(guid.UID());
			return player.DiceMapInfo.ExportMatchData();
		}
	}
}
