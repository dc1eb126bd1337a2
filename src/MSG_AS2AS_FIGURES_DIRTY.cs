/*
 * Handles the one-way message MSG_AS2AS_FIGURES_DIRTY by passing its data to
 * AreaFigureComponentSystem on the AreaFigureComponent instance, without reply data.
 */
using ETModel;

namespace ETHotfix
{
    public class MSG_AS2AS_FIGURES_DIRTY : AInnerMessage
    {
        public override ushort MsgID => IMSGID.MSG_AS2AS_FIGURES_DIRTY;
        protected override ETTask Process(DData args)
        {
            return AreaFigureComponentSystem.MSG_AS2AS_FIGURES_DIRTY(SingleComponent<AreaFigureComponent>.Instance, args);
        }
    }
}
