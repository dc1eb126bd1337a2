/*
 * Handles CMD_G2CS_TACTICAL_TRIAL_DAILY by awaiting ZoneThemeTacticalTrialSystem with the whole
 * request on the ZoneThemeComponent instance and returning the DData it yields.
 */
using System;
using ETModel;

namespace ETHotfix
{
    public class CMD_G2CS_TACTICAL_TRIAL_DAILY : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_G2CS_TACTICAL_TRIAL_DAILY;
        public override async ETTask<DData> Handle(DData args)
        {
            DData d = await ZoneThemeTacticalTrialSystem.CMD_G2CS_TACTICAL_TRIAL_DAILY(SingleComponent<ZoneThemeComponent>.Instance, args);
            return d;
        }
    }
}
