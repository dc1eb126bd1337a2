/*
 * Handles CMD_G2AS_QUERY_FIGURES by handing the whole request to AreaFigureComponentSystem on the
 * AreaFigureComponent instance and returning its reply.
 */
using ETModel;

namespace ETHotfix
{
    public class CMD_G2AS_QUERY_FIGURES : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_G2AS_QUERY_FIGURES;
        public override ETTask<DData> Handle(DData args) {
            return AreaFigureComponentSystem.CMD_G2AS_QUERY_FIGURES(SingleComponent<AreaFigureComponent>.Instance, args);
        }
    }
}
