/*
 * Answers a battle check by starting BattleHelper.ResponseBattle without awaiting it and replying
 * with success at once, so the caller never waits for the battle response.
 */
using ETModel;
using ETModel.Config;

namespace ETHotfix
{
    // 跨服战斗服检阅
    public class MSG_B2G_BATTLE_CHECK : AInnerCommand
    {
        public override ushort MsgID => IMSGID.MSG_B2G_BATTLE_CHECK;

        public override ETTask<DData> Handle(DData args)
        {
            BattleHelper.ResponseBattle(args).Coroutine();
            return ResponseUtil.SuccessTask();
        }
    }
}
