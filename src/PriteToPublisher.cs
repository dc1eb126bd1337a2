/*
 * Drives PriteTo server-to-server work from a periodic Tick. When enabled, it pushes package info
 * (online days and opened server count) to every platform config at most once per SyncPeriod, and
 * a failure pulls the next attempt forward to RetryPeriod. s_NextPackageSync is the shared
 * schedule. SyncPackageInfoAsync gathers dists from ManagerServerComponent, applies the counting
 * rules in ComputePackageInfo, and calls PriteToServerApi. QueryWhitelistAsync and CountOnline
 * serve on-demand reports.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using ETModel;
using MongoDB.Bson;

namespace ETHotfix
{
    /// <summary>
    /// PriteTo server→server calls: the periodic package info push (OnlineDays /
    /// ServerCount for every platform) and the whitelist query.
    /// </summary>
    internal static class PriteToPublisher
    {
        // Package info is pushed on a SyncPeriod timer; the timestamp gate makes
        // overlapping ticks harmless.
        private const int SyncPeriod = 3600; // ~1h back-off interval between sync attempts
        /// <summary>
        /// Shorter than SyncPeriod, so a failed push is retried sooner than a successful one.
        /// </summary>
        private const int RetryPeriod = 600; // failure: retry well before the next attempt

        /// <summary>
        /// Game time at or after which Tick may start the next push. It starts at 0, so the first
        /// enabled Tick pushes at once.
        /// </summary>
        private static long s_NextPackageSync;

        internal static void Tick()
        {
            if (!IsAutoSyncEnabled())
            {
                return;
            }

            int now = DateMgr.Game.Now;

            if (now < s_NextPackageSync)
            {
                return;
            }

            // Set before the push starts; if the push fails, SyncPackageInfoAsync overwrites it
            // with now + RetryPeriod.
            s_NextPackageSync = now + SyncPeriod;
            // Started without awaiting, so Tick returns at once while the network calls run.
            SyncPackageInfoAsync().Coroutine();
        }

        private static bool IsAutoSyncEnabled()
        {
            // Only a PriteTo build running in product mode pushes automatically.
            return VER.Channel == (int)GameChannel.PriteTo && App.Options.IsProductMode;
        }

        /// <summary>
        /// Collects all dists, computes OnlineDays / ServerCount and pushes them for every
        /// platform. Returns a summary line; on any failure the next attempt is moved to
        /// RetryPeriod from now.
        /// </summary>
        internal static async ETTask<string> SyncPackageInfoAsync()
        {
            var dists = new List<(long openTime, bool disable)>();
            // Copies only OpenTime and Disable, so the counting works on a plain snapshot.
            await ManagerServerSystem.ForEach(
                SingleComponent<ManagerServerComponent>.Instance,
                v => dists.Add((v.OpenTime, v.Disable)));

            (long onlineDays, long serverCount) = ComputePackageInfo(dists, DateMgr.Game.Now);

            // When reached from Tick, s_NextPackageSync stays a full SyncPeriod ahead, so no retry
            // is scheduled.
            if (serverCount == 0)
            {
                // No opened dist: skip until a dist goes live.
                return "LD package info skipped: no opened dist";
            }

            bool failed = false;
            StringBuilder desc = new StringBuilder($"LD package info onlineDays={onlineDays} serverCount={serverCount}:");

            // One package info push per platform.
            foreach (PriteToServerConfig config in PriteToServerConfig.All)
            {
                bool ok = await PriteToServerApi.UpdatePackageInfoAsync(
                    PriteToServerApi.Publisher, config, onlineDays, serverCount);
                // One failing platform marks the whole push failed, but the remaining platforms
                // are still attempted.
                failed |= !ok;
                desc.Append($" {config.Platform}({config.PackageId})={(ok ? "ok" : "failed")}");
            }

            string summary = desc.ToString();

            if (failed)
            {
                // Only the schedule changes; the summary still lists each platform's own outcome.
                s_NextPackageSync = DateMgr.Game.Now + RetryPeriod;
                Log.Warning(summary);
            }
            else
            {
                Log.Info(summary);
            }

            return summary;
        }

        /// <summary>
        /// dists = (OpenTime, Disable) pairs. Only enabled dists with an OpenTime in
        /// (0, now] count. Returns (0, 0) when no dist counts.
        /// </summary>
        internal static (long onlineDays, long serverCount) ComputePackageInfo(IEnumerable<(long openTime, bool disable)> dists, long now)
        {
            // OnlineDays counts calendar days from the earliest counted dist's OpenTime
            // up to today, inclusive.
            long first = 0;
            long serverCount = 0;
            foreach ((long openTime, bool disable) in dists)
            {
                // Disabled dists, unset ones (0 or less) and future-dated ones are skipped.
                if (disable || openTime <= 0 || openTime > now)
                {
                    continue;
                }

                serverCount++;
                // first == 0 means none found yet, which is safe because counted OpenTimes are
                // always positive.
                if (first == 0 || openTime < first)
                {
                    first = openTime;
                }
            }

            if (serverCount == 0)
            {
                return (0, 0);
            }

            // Example: first opened at 23:00 yesterday and now is 01:00 today. The day starts are
            // 86400 apart, so 86400/86400 + 1 = 2 days.
            long onlineDays = (DateMgr.Game.GetDayStartTime(now) - DateMgr.Game.GetDayStartTime(first)) / 86400 + 1;

            return (onlineDays, serverCount);
        }

        /// <summary>
        /// Fetches the whitelist for every platform and returns a per-platform summary
        /// (count plus one uid/remark/id/updated line per entry).
        /// </summary>
        internal static async ETTask<string> QueryWhitelistAsync()
        {
            StringBuilder desc = new StringBuilder();

            foreach (PriteToServerConfig config in PriteToServerConfig.All)
            {
                List<DData> items = await PriteToServerApi.QueryWhitelistAsync(PriteToServerApi.Publisher, config);

                // null means the request failed, unlike an empty list, which prints 0 uid(s).
                if (items == null)
                {
                    desc.AppendLine($"{config.Platform}({config.PackageId}): query failed");
                    continue;
                }

                desc.AppendLine($"{config.Platform}({config.PackageId}): {items.Count} uid(s)");

                foreach (DData item in items)
                {
                    desc.AppendLine($"  uid={item.QueryString("uid", null)} remark={item.QueryString("remark", null)} id={item.QueryString("id", null)} updated={item.QueryString("updateTime", null)}");
                }
            }

            return desc.ToString();
        }

        /// <summary>
        /// Counts the online PriteTo players on the given platform (android/ios); a user
        /// without "platform" metadata counts as android.
        /// </summary>
        internal static int CountOnline(string platform)
        {
            int count = 0;

            foreach (PlayerSession session in SingleComponent<PlayerSessionComponent>.Instance.Sessions.Values)
            {
                // Sessions without a player or user are skipped by the null check below.
                User account = session.Player?.User;

                if (account == null || account.ChannelType != GameChannel.PriteTo)
                {
                    continue;
                }

                // Users with no platform metadata count as android, so CountOnline("android")
                // includes them.
                if ((account.GetString("platform") ?? "android") == platform)
                {
                    count++;
                }
            }

            return count;
        }
    }
}
