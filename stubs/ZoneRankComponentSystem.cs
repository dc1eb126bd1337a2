// Stand-in for the cross-server ranks: the game rules behind these handlers are not part of this code.
// Each call is recorded on the component; a command answers {cmd, args, calls} (see StandInComponent).
using ETModel;

namespace ETModel
{
    public class ZoneRankComponent : StandInComponent
    {
    }
}

namespace ETHotfix
{
    public static class ZoneRankComponentSystem
    {
        public static ETTask<DData> CMD_G2CS_RANK_COUNT(this ZoneRankComponent self, DData args) => self.Answer(nameof(CMD_G2CS_RANK_COUNT), args);
        public static ETTask<DData> CMD_G2CS_RANK_DELETE(this ZoneRankComponent self, DData args) => self.Answer(nameof(CMD_G2CS_RANK_DELETE), args);
        public static ETTask<DData> CMD_G2CS_RANK_DROP(this ZoneRankComponent self, DData args) => self.Answer(nameof(CMD_G2CS_RANK_DROP), args);
        public static ETTask<DData> CMD_G2CS_RANK_GET_RAW(this ZoneRankComponent self, DData args) => self.Answer(nameof(CMD_G2CS_RANK_GET_RAW), args);
        public static ETTask<DData> CMD_G2CS_RANK_INCREMENT(this ZoneRankComponent self, DData args) => self.Answer(nameof(CMD_G2CS_RANK_INCREMENT), args);
        public static ETTask<DData> CMD_G2CS_RANK_INSERT(this ZoneRankComponent self, DData args) => self.Answer(nameof(CMD_G2CS_RANK_INSERT), args);
        public static ETTask<DData> CMD_G2CS_RANK_INSERT_BATCH(this ZoneRankComponent self, DData args) => self.Answer(nameof(CMD_G2CS_RANK_INSERT_BATCH), args);
        public static ETTask<DData> CMD_G2CS_RANK_INSERT_BATCH2(this ZoneRankComponent self, DData args) => self.Answer(nameof(CMD_G2CS_RANK_INSERT_BATCH2), args);
        public static ETTask<DData> CMD_G2CS_RANK_INSERT_RAW(this ZoneRankComponent self, DData args) => self.Answer(nameof(CMD_G2CS_RANK_INSERT_RAW), args);
        public static ETTask<DData> CMD_G2CS_RANK_QUERY(this ZoneRankComponent self, DData args) => self.Answer(nameof(CMD_G2CS_RANK_QUERY), args);
        public static ETTask<DData> CMD_G2CS_RANK_QUERY_AROUND(this ZoneRankComponent self, DData args) => self.Answer(nameof(CMD_G2CS_RANK_QUERY_AROUND), args);
        public static ETTask<DData> CMD_G2CS_RANK_QUERY_BOARD(this ZoneRankComponent self, DData args) => self.Answer(nameof(CMD_G2CS_RANK_QUERY_BOARD), args);
        public static ETTask<DData> CMD_G2CS_RANK_QUERY_INDEX(this ZoneRankComponent self, DData args) => self.Answer(nameof(CMD_G2CS_RANK_QUERY_INDEX), args);
        public static ETTask<DData> CMD_G2CS_RANK_QUERY_RANGE(this ZoneRankComponent self, DData args) => self.Answer(nameof(CMD_G2CS_RANK_QUERY_RANGE), args);
        public static ETTask<DData> CMD_G2CS_RANK_QUERY_RANGE_BY_SCORE(this ZoneRankComponent self, DData args) => self.Answer(nameof(CMD_G2CS_RANK_QUERY_RANGE_BY_SCORE), args);
        public static ETTask<DData> CMD_G2CS_RANK_QUERY_TOP(this ZoneRankComponent self, DData args) => self.Answer(nameof(CMD_G2CS_RANK_QUERY_TOP), args);
        public static ETTask<DData> CMD_G2CS_RANK_QUERY_TOP1_BATCH(this ZoneRankComponent self, DData args) => self.Answer(nameof(CMD_G2CS_RANK_QUERY_TOP1_BATCH), args);
        public static ETTask<DData> CMD_G2CS_RANK_TRUNCATE(this ZoneRankComponent self, DData args) => self.Answer(nameof(CMD_G2CS_RANK_TRUNCATE), args);
    }
}
