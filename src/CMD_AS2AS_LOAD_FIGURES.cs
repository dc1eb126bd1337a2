/*
 * Handles CMD_AS2AS_LOAD_FIGURES by handing the whole request to AreaFigureComponentSystem on the
 * AreaFigureComponent instance and returning its reply.
 */
using ETModel;

namespace ETHotfix
{
    public class CMD_AS2AS_LOAD_FIGURES : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_AS2AS_LOAD_FIGURES;
        public override ETTask<DData> Handle(DData args)
        {
            return AreaFigureComponentSystem.CMD_AS2AS_LOAD_FIGURES(SingleComponent<AreaFigureComponent>.Instance, args);
        }
    }
}
