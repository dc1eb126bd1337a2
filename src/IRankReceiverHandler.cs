/*
 * Cross-server rank commands. Each maps one message ID to the ZoneRankComponentSystem handler of
 * the same name and passes it the single ZoneRankComponent instance. The write commands are
 * single, batch and raw inserts, increments, deletes, role-level drops and a full truncate. The
 * read commands are count, raw get, query, index, range, score range, around, top, board and
 * batched top-1 lookups. All of them share one component instance. Every class returns the
 * handler's reply task unchanged and reads nothing from the payload.
 */
using ETModel;

namespace ETHotfix
{
    // 数据上传
    public class CMD_G2CS_RANK_INSERT : ETModel.AInnerCommand
    {
        /// <summary>
        /// The ETModel prefixes used in this file name the same types that the using directive
        /// already imports.
        /// </summary>
        public override ushort MsgID => IMSGID.CMD_G2CS_RANK_INSERT;
        public override ETTask<DData> Handle(DData args)
        {
            // Checks on the payload, and the reply for a bad payload, come only from the handler,
            // because this class does none.
            return ZoneRankComponentSystem.CMD_G2CS_RANK_INSERT(
                ETModel.SingleComponent<ZoneRankComponent>.Instance, args);
        }
    }

    //上传数据 批量
    public class CMD_G2CS_RANK_INSERT_BATCH : ETModel.AInnerCommand
    {
        /// <summary>
        /// Its own ID and handler, separate from CMD_G2CS_RANK_INSERT_BATCH2, so a sender picks the
        /// batch format by the message ID it uses.
        /// </summary>
        public override ushort MsgID => IMSGID.CMD_G2CS_RANK_INSERT_BATCH;
        public override ETTask<DData> Handle(DData args)
        {
            return ZoneRankComponentSystem.CMD_G2CS_RANK_INSERT_BATCH(
                ETModel.SingleComponent<ZoneRankComponent>.Instance, args);
        }
    }

    //上传数据 批量 批量上报格式有变化，原接口因兼容问题使用9019消息
    public class CMD_G2CS_RANK_INSERT_BATCH2 : ETModel.AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_G2CS_RANK_INSERT_BATCH2;
        public override ETTask<DData> Handle(DData args)
        {
            // The payload layout accepted here is defined by this handler alone. Changing it does
            // not affect the first batch insert, which has its own handler.
            return ZoneRankComponentSystem.CMD_G2CS_RANK_INSERT_BATCH2(
                ETModel.SingleComponent<ZoneRankComponent>.Instance, args);
        }
    }

    // 数据自增
    public class CMD_G2CS_RANK_INCREMENT : ETModel.AInnerCommand
    {
        /// <summary>
        /// Same routing as the inserts, but a separate handler, so how a value is combined with
        /// what is stored is decided in ZoneRankComponentSystem.
        /// </summary>
        public override ushort MsgID => IMSGID.CMD_G2CS_RANK_INCREMENT;
        public override ETTask<DData> Handle(DData args)
        {
            return ZoneRankComponentSystem.CMD_G2CS_RANK_INCREMENT(
                ETModel.SingleComponent<ZoneRankComponent>.Instance, args);
        }
    }

    // 数据移除
    public class CMD_G2CS_RANK_DELETE : ETModel.AInnerCommand
    {
        /// <summary>
        /// DELETE and DROP below are different IDs with different handlers. A change to one removal
        /// path leaves the other unchanged.
        /// </summary>
        public override ushort MsgID => IMSGID.CMD_G2CS_RANK_DELETE;
        public override ETTask<DData> Handle(DData args)
        {
            return ZoneRankComponentSystem.CMD_G2CS_RANK_DELETE(
                ETModel.SingleComponent<ZoneRankComponent>.Instance, args);
        }
    }

    // 角色维度数据移除
    public class CMD_G2CS_RANK_DROP : ETModel.AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_G2CS_RANK_DROP;
        public override ETTask<DData> Handle(DData args)
        {
            return ZoneRankComponentSystem.CMD_G2CS_RANK_DROP(
                ETModel.SingleComponent<ZoneRankComponent>.Instance, args);
        }
    }

    /// <summary>
    /// Count query; the reply DData is built only by the handler.
    /// </summary>
    public class CMD_G2CS_RANK_COUNT : ETModel.AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_G2CS_RANK_COUNT;
        public override ETTask<DData> Handle(DData args)
        {
            return ZoneRankComponentSystem.CMD_G2CS_RANK_COUNT(
                ETModel.SingleComponent<ZoneRankComponent>.Instance, args);
        }
    }

    // 全量重建排行榜
    public class CMD_G2CS_RANK_TRUNCATE : ETModel.AInnerCommand
    {
        /// <summary>
        /// Shares the ZoneRankComponent instance with every query class in this file, so the
        /// rebuild runs on the same component those queries use.
        /// </summary>
        public override ushort MsgID => IMSGID.CMD_G2CS_RANK_TRUNCATE;
        public override ETTask<DData> Handle(DData args)
        {
            return ZoneRankComponentSystem.CMD_G2CS_RANK_TRUNCATE(
                ETModel.SingleComponent<ZoneRankComponent>.Instance, args);
        }
    }

    // 原样插入排行榜数据
    public class CMD_G2CS_RANK_INSERT_RAW : ETModel.AInnerCommand
    {
        /// <summary>
        /// Raw insert pairs with CMD_G2CS_RANK_GET_RAW below, which reads through the same
        /// component instance.
        /// </summary>
        public override ushort MsgID => IMSGID.CMD_G2CS_RANK_INSERT_RAW;
        public override ETTask<DData> Handle(DData args)
        {
            return ZoneRankComponentSystem.CMD_G2CS_RANK_INSERT_RAW(
                ETModel.SingleComponent<ZoneRankComponent>.Instance, args);
        }
    }

    // 查询原样排行榜数据
    public class CMD_G2CS_RANK_GET_RAW : ETModel.AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_G2CS_RANK_GET_RAW;
        public override ETTask<DData> Handle(DData args)
        {
            return ZoneRankComponentSystem.CMD_G2CS_RANK_GET_RAW(
                ETModel.SingleComponent<ZoneRankComponent>.Instance, args);
        }
    }

    // 查询排行榜数据
    public class CMD_G2CS_RANK_QUERY : ETModel.AInnerCommand
    {
        /// <summary>
        /// This and the next two classes carry the same comment, but each has its own ID and
        /// handler. Keep them apart when routing changes.
        /// </summary>
        public override ushort MsgID => IMSGID.CMD_G2CS_RANK_QUERY;
        public override ETTask<DData> Handle(DData args)
        {
            return ZoneRankComponentSystem.CMD_G2CS_RANK_QUERY(
                ETModel.SingleComponent<ZoneRankComponent>.Instance, args);
        }
    }

    // 查询排行榜数据
    public class CMD_G2CS_RANK_QUERY_INDEX : ETModel.AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_G2CS_RANK_QUERY_INDEX;
        public override ETTask<DData> Handle(DData args)
        {
            // Index lookup, separate from the plain query above and the range query below.
            return ZoneRankComponentSystem.CMD_G2CS_RANK_QUERY_INDEX(
                ETModel.SingleComponent<ZoneRankComponent>.Instance, args);
        }
    }

    // 查询排行榜数据
    public class CMD_G2CS_RANK_QUERY_RANGE : ETModel.AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_G2CS_RANK_QUERY_RANGE;
        public override ETTask<DData> Handle(DData args)
        {
            return ZoneRankComponentSystem.CMD_G2CS_RANK_QUERY_RANGE(
                ETModel.SingleComponent<ZoneRankComponent>.Instance, args);
        }
    }

    // 查询排行榜数据，根据分数
    public class CMD_G2CS_RANK_QUERY_RANGE_BY_SCORE : ETModel.AInnerCommand
    {
        /// <summary>
        /// Uses a score range, unlike CMD_G2CS_RANK_QUERY_RANGE, which has its own handler.
        /// </summary>
        public override ushort MsgID => IMSGID.CMD_G2CS_RANK_QUERY_RANGE_BY_SCORE;
        public override ETTask<DData> Handle(DData args)
        {
            return ZoneRankComponentSystem.CMD_G2CS_RANK_QUERY_RANGE_BY_SCORE(
                ETModel.SingleComponent<ZoneRankComponent>.Instance, args);
        }
    }

    /// <summary>
    /// Query around an entry, registered under its own ID apart from the index and range variants.
    /// </summary>
    public class CMD_G2CS_RANK_QUERY_AROUND : ETModel.AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_G2CS_RANK_QUERY_AROUND;
        public override ETTask<DData> Handle(DData args)
        {
            return ZoneRankComponentSystem.CMD_G2CS_RANK_QUERY_AROUND(
                ETModel.SingleComponent<ZoneRankComponent>.Instance, args);
        }
    }

    // 查询排行榜top数据
    public class CMD_G2CS_RANK_QUERY_TOP : ETModel.AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_G2CS_RANK_QUERY_TOP;
        public override ETTask<DData> Handle(DData args)
        {
            return ZoneRankComponentSystem.CMD_G2CS_RANK_QUERY_TOP(
                ETModel.SingleComponent<ZoneRankComponent>.Instance, args);
        }
    }

    /// <summary>
    /// Board query, with a handler separate from the top query above it.
    /// </summary>
    public class CMD_G2CS_RANK_QUERY_BOARD : ETModel.AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_G2CS_RANK_QUERY_BOARD;
        public override ETTask<DData> Handle(DData args)
        {
            return ZoneRankComponentSystem.CMD_G2CS_RANK_QUERY_BOARD(
                ETModel.SingleComponent<ZoneRankComponent>.Instance, args);
        }
    }

    // 排行榜查询top1数据
    public class CMD_G2CS_RANK_QUERY_TOP1_BATCH : ETModel.AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_G2CS_RANK_QUERY_TOP1_BATCH;
        public override ETTask<DData> Handle(DData args)
        {
            // One request covers several top-1 lookups, all made in a single handler call on the
            // shared component.
            return ZoneRankComponentSystem.CMD_G2CS_RANK_QUERY_TOP1_BATCH(
                ETModel.SingleComponent<ZoneRankComponent>.Instance, args);
        }
    }
}
