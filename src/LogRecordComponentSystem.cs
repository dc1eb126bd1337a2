/*
 * Appends a battle-log row to the component's shared record list under its lock. The row holds
 * type, role guid, extra value, level, win flag and log text.
 */
using ETModel;

namespace ETHotfix
{
    /// <summary>The battle log of hook battles, kept on the component.</summary>
    public static class LogRecordComponentSystem
    {
        public static void Record(this LogRecordComponent self, string recordType, string guid, int extValue, int level, bool isWin, string log)
        {
            lock (self.Records)
            {
                self.Records.Add(new DData("type", recordType, "role", guid, "ext", extValue, "level", level, "win", isWin, "log", log));
            }
        }

        /// <summary>
        /// For records with no extra value, which store ext as 0.
        /// </summary>
        public static void Record(this LogRecordComponent self, string recordType, string guid, int level, bool isWin, string log) => Record(self, recordType, guid, 0, level, isWin, log);
    }
}
