/*
 * Handles CMD_A2M_LOAD_WORD_FILTER by handing the whole request to WordFilterSystem on the
 * WordFilterComponent instance and returning its reply.
 */
using ETModel;

namespace ETHotfix
{
    public class CMD_A2M_LOAD_WORD_FILTER : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_A2M_LOAD_WORD_FILTER;
        public override ETTask<DData> Handle(DData args)
        {
            return WordFilterSystem.CMD_A2M_LOAD_WORD_FILTER(SingleComponent<WordFilterComponent>.Instance, args);
        }
    }
}
