/*
 * Handles the one-way message MSG_G2AS_SYNC_FIGURES by passing its data to
 * AreaFigureComponentSystem on the AreaFigureComponent instance.
 */
using ETModel;

namespace ETHotfix
{
    public class MSG_G2AS_SYNC_FIGURES : AInnerMessage
    {
        public override ushort MsgID => IMSGID.MSG_G2AS_SYNC_FIGURES;
        protected override ETTask Process(DData args) {
            return AreaFigureComponentSystem.MSG_G2AS_SYNC_FIGURES(SingleComponent<AreaFigureComponent>.Instance, args);
        }
    }
}
