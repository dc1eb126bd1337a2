/*
 * Anniversary-event handlers that call ZoneThemeComponentSystemAnniversary. They pass the same
 * ZoneThemeComponent instance that the other theme handlers use. Game join, score and camp are
 * commands that await their handler and return the result unchanged. Camp balance and cake
 * dividend balance are messages that return only a task.
 */
using ETModel;
using Newtonsoft.Json;

namespace ETHotfix
{
    public class CMD_G2CS_ANNIVERSARY_GAME_JOIN : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_G2CS_ANNIVERSARY_GAME_JOIN;
        public override async ETTask<DData> Handle(DData args)
        {
            // Handled by the anniversary system class, not ZoneThemeComponentSystem, even though
            // the component passed in is the same.
            var result = await ZoneThemeComponentSystemAnniversary.CMD_G2CS_ANNIVERSARY_GAME_JOIN(
                SingleComponent<ZoneThemeComponent>.Instance, args);
            return result;
        }
    }

    public class CMD_G2CS_ANNIVERSARY_GAME_SCORE : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_G2CS_ANNIVERSARY_GAME_SCORE;
        public override async ETTask<DData> Handle(DData args)
        {
            // The score result is passed back exactly as the handler returned it.
            var result = await ZoneThemeComponentSystemAnniversary.CMD_G2CS_ANNIVERSARY_GAME_SCORE(
                SingleComponent<ZoneThemeComponent>.Instance, args);
            return result;
        }
    }

    /// <summary>
    /// Camp query; the camp balance message below works on the same component instance.
    /// </summary>
    public class CMD_G2CS_ANNIVERSARY_GAME_CAMPS : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_G2CS_ANNIVERSARY_GAME_CAMPS;
        public override async ETTask<DData> Handle(DData args)
        {
            var result = await ZoneThemeComponentSystemAnniversary.CMD_G2CS_ANNIVERSARY_GAME_CAMPS(
                SingleComponent<ZoneThemeComponent>.Instance, args);
            return result;
        }
    }

    /// <summary>
    /// Balance notice with no reply DData, unlike the three commands above.
    /// </summary>
    public class MSG_G2CS_ANNIVERSARY_GAME_CAMP_BALANCE : AInnerMessage
    {
        public override ushort MsgID => IMSGID.MSG_G2CS_ANNIVERSARY_GAME_CAMP_BALANCE;
        protected override ETTask Process(DData args)
        {
            return ZoneThemeComponentSystemAnniversary.MSG_G2CS_ANNIVERSARY_GAME_CAMP_BALANCE(
                SingleComponent<ZoneThemeComponent>.Instance, args);
        }
    }

    /// <summary>
    /// A second balance message, handled by its own static method on the same component.
    /// </summary>
    public class MSG_G2CS_ANNIVERSARY_CAKE_DIVIDEND_BALANCE : AInnerMessage
    {
        public override ushort MsgID => IMSGID.MSG_G2CS_ANNIVERSARY_CAKE_DIVIDEND_BALANCE;
        protected override ETTask Process(DData args)
        {
            return ZoneThemeComponentSystemAnniversary.MSG_G2CS_ANNIVERSARY_CAKE_DIVIDEND_BALANCE(
                SingleComponent<ZoneThemeComponent>.Instance, args);
        }
    }
}
