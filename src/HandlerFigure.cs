/*
 * Two inner commands that pass figure data to the single FigureComponent. One loads figures and
 * the other refreshes the latest figures. Each returns the FigureComponentSystem reply task
 * exactly as the handler produced it.
 */
using ETModel;
using ETModel.Config;
using Newtonsoft.Json;

namespace ETHotfix
{
    public class CMD_AS2G_LOAD_FIGURES : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_AS2G_LOAD_FIGURES;
        public override ETTask<DData> Handle(DData args)
        {
            return FigureComponentSystem.CMD_AS2G_LOAD_FIGURES(
                SingleComponent<FigureComponent>.Instance, args);
        }
    }

    //推送最新数据 
    public class CMD_AS2G_REFRESH_LATEST_FIGURES : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_AS2G_REFRESH_LATEST_FIGURES;
        /// <summary>
        /// Goes to a separate handler from the load command, but uses the same FigureComponent
        /// instance.
        /// </summary>
        public override ETTask<DData> Handle(DData args)
        {
            return FigureComponentSystem.CMD_AS2G_REFRESH_LATEST_FIGURES(
                SingleComponent<FigureComponent>.Instance, args);
        }
    }
}
