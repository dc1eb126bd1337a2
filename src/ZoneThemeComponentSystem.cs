/*
 * Cross-server theme-activity handlers. All of them use the single ZoneThemeComponent except the
 * open-time sync, which uses ZoneWorldComponent. The two messages, rank balance and open-time
 * sync, return only a task. The commands cover the rally match (match list, winner, robot
 * replacement, rank and model), boss rank and damage sync, void-clash score and rank, and
 * lucky-code exchange, display and board. Most classes return the handler's task directly; a few
 * await it and return the same result unchanged.
 */
using ETModel;
using Newtonsoft.Json;

namespace ETHotfix
{
    // 下注排名结算活动通知
    public class MSG_G2CS_THEME_RANK_BALANCE : AInnerMessage
    {
        public override ushort MsgID => IMSGID.MSG_G2CS_THEME_RANK_BALANCE;
        protected override ETTask Process(DData args)
        {
            // Balance notice with no reply DData; the task ends when the handler ends.
            return ZoneThemeComponentSystem.MSG_G2CS_THEME_RANK_BALANCE(
                SingleComponent<ZoneThemeComponent>.Instance, args);
        }
    }

    //逐鹿中原--获取匹配玩家列表
    public class CMD_G2CS_THEME_RALLYMATCH_ROLES : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_G2CS_THEME_RALLYMATCH_ROLES;
        public override ETTask<DData> Handle(DData args)
        {
            // The five rally-match commands below all pass the same ZoneThemeComponent instance,
            // so listing, winner creation, replacement, ranking and model changes share one
            // component object.
            return ZoneThemeComponentSystem.CMD_G2CS_THEME_RALLYMATCH_ROLES(
                SingleComponent<ZoneThemeComponent>.Instance, args);
        }
    }

    //逐鹿中原--生成获胜玩家
    public class CMD_G2CS_THEME_RALLYMATCH_ROLE : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_G2CS_THEME_RALLYMATCH_ROLE;
        public override ETTask<DData> Handle(DData args)
        {
            // Has a separate handler from the role list above, but uses the same component
            // instance.
            return ZoneThemeComponentSystem.CMD_G2CS_THEME_RALLYMATCH_ROLE(
                SingleComponent<ZoneThemeComponent>.Instance, args);
        }
    }

    //逐鹿中原--替换成机器人
    public class CMD_G2CS_THEME_RALLYMATCH_REPLACE : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_G2CS_THEME_RALLYMATCH_REPLACE;
        public override ETTask<DData> Handle(DData args)
        {
            // No check is made on which role is replaced; the handler decides that from args.
            return ZoneThemeComponentSystem.CMD_G2CS_THEME_RALLYMATCH_REPLACE(
                SingleComponent<ZoneThemeComponent>.Instance, args);
        }
    }

    //逐鹿中原--查询排名
    public class CMD_G2CS_THEME_RALLYMATCH_RANK : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_G2CS_THEME_RALLYMATCH_RANK;
        public override ETTask<DData> Handle(DData args)
        {
            // Rank query for the rally match, read through the same component that the other rally
            // commands use.
            return ZoneThemeComponentSystem.CMD_G2CS_THEME_RALLYMATCH_RANK(
                SingleComponent<ZoneThemeComponent>.Instance, args);
        }
    }

    //逐鹿中原--修改策略模型
    public class CMD_G2CS_THEME_RALLYMATCH_MODEL : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_G2CS_THEME_RALLYMATCH_MODEL;
        public override ETTask<DData> Handle(DData args)
        {
            // Model change has its own handler; this class reads nothing from the payload.
            return ZoneThemeComponentSystem.CMD_G2CS_THEME_RALLYMATCH_MODEL(
                SingleComponent<ZoneThemeComponent>.Instance, args);
        }
    }

    //boss活动--同步排行榜
    public class MSG_G2CS_THEME_BOSS_SYNC_REMOTE : AInnerCommand
    {
        /// <summary>
        /// Despite the MSG_ prefix, this class is a command, so it returns a DData result like the
        /// CMD_ classes and not just a task.
        /// </summary>
        public override ushort MsgID => IMSGID.MSG_G2CS_THEME_BOSS_SYNC_REMOTE;
        public override ETTask<DData> Handle(DData args)
        {
            return ZoneThemeComponentSystem.MSG_G2CS_THEME_BOSS_SYNC_REMOTE(
                SingleComponent<ZoneThemeComponent>.Instance, args);
        }
    }

    //boss活动-同步伤害
    public class CMD_G2CS_THEME_BOSS_SYNC_DAMAGE : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_G2CS_THEME_BOSS_SYNC_DAMAGE;
        public override async ETTask<DData> Handle(DData args)
        {
            // Awaiting and then returning adds no processing; the handler's DData is passed
            // through as is.
            var result = await ZoneThemeComponentSystem.CMD_G2CS_THEME_BOSS_SYNC_DAMAGE(
                SingleComponent<ZoneThemeComponent>.Instance, args);
            return result;
        }
    }

    // 活动-开服时间同步
    public class MSG_G2CS_SYNC_OPEN_TIME : AInnerMessage
    {
        public override ushort MsgID => IMSGID.MSG_G2CS_SYNC_OPEN_TIME;
        protected override async ETTask Process(DData args)
        {
            // Missing dist or time arguments default to 0 and are still passed on. SyncDistTime is
            // called directly with no await, so the returned task is already complete when this
            // method returns.
            ZoneWorldSystem.SyncDistTime(
                SingleComponent<ZoneWorldComponent>.Instance, args.QueryInt("dist", 0), args.QueryLong("time", 0));
        }
    }

    //虚空战/机甲战--积分同步
    public class CMD_G2CS_THEME_VOIDCLASH_SCORE : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_G2CS_THEME_VOIDCLASH_SCORE;
        public override ETTask<DData> Handle(DData args)
        {
            // Score sync and the two queries below all use one ZoneThemeComponent instance.
            return ZoneThemeComponentSystem.CMD_G2CS_THEME_VOIDCLASH_SCORE(
                SingleComponent<ZoneThemeComponent>.Instance, args);
        }
    }

    //虚空战/机甲战--排行查询
    public class CMD_G2CS_THEME_VOIDCLASH_QUERY_RANK : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_G2CS_THEME_VOIDCLASH_QUERY_RANK;
        public override ETTask<DData> Handle(DData args)
        {
            // Rank query for the void-clash activity, with a handler separate from the score query
            // below.
            return ZoneThemeComponentSystem.CMD_G2CS_THEME_VOIDCLASH_QUERY_RANK(
                SingleComponent<ZoneThemeComponent>.Instance, args);
        }
    }

    //虚空战/机甲战--积分查询
    public class CMD_G2CS_THEME_VOIDCLASH_QUERY_SCORE : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_G2CS_THEME_VOIDCLASH_QUERY_SCORE;
        public override ETTask<DData> Handle(DData args)
        {
            // Score lookup; the reply is built entirely in ZoneThemeComponentSystem.
            return ZoneThemeComponentSystem.CMD_G2CS_THEME_VOIDCLASH_QUERY_SCORE(
                SingleComponent<ZoneThemeComponent>.Instance, args);
        }
    }

    /// <summary>
    /// Lucky-code exchange; shares ZoneThemeComponent with the display and board commands below.
    /// </summary>
    public class CMD_G2CS_ZONE_LUCKY_CODE_EXCHANGE : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_G2CS_ZONE_LUCKY_CODE_EXCHANGE;
        public override async ETTask<DData> Handle(DData args)
        {
            // The awaited result is returned unchanged, just as returning the task directly would
            // give the caller.
            var result = await ZoneThemeComponentSystem.CMD_G2CS_ZONE_LUCKY_CODE_EXCHANGE(
                SingleComponent<ZoneThemeComponent>.Instance, args);
            return result;
        }
    }

    /// <summary>
    /// Display of lucky codes, through its own handler on the same component.
    /// </summary>
    public class CMD_G2CS_ZONE_LUCKY_CODE_DISPLAY : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_G2CS_ZONE_LUCKY_CODE_DISPLAY;
        public override async ETTask<DData> Handle(DData args)
        {
            var result = await ZoneThemeComponentSystem.CMD_G2CS_ZONE_LUCKY_CODE_DISPLAY(
                SingleComponent<ZoneThemeComponent>.Instance, args);
            return result;
        }
    }

    /// <summary>
    /// Lucky-code board; like the two lucky-code commands above, it awaits the handler and returns
    /// its result.
    /// </summary>
    public class CMD_G2CS_ZONE_LUCKY_CODE_BOARD : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_G2CS_ZONE_LUCKY_CODE_BOARD;
        public override async ETTask<DData> Handle(DData args)
        {
            var result = await ZoneThemeComponentSystem.CMD_G2CS_ZONE_LUCKY_CODE_BOARD(
                SingleComponent<ZoneThemeComponent>.Instance, args);
            return result;
        }
    }
}
