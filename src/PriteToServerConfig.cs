/*
 * Holds PriteTo settings: the API base URI, which App.Config.PlatformUrl can override, the service
 * and notify keys, and one immutable config per platform. Google and IOS are the only instances;
 * they are listed in All and looked up by platform name or packageId. CheckNotifySign checks
 * incoming notification signatures.
 */
using System;
using System.Linq;
using ETModel;

namespace ETHotfix
{
    /// <summary>
    /// LD game-service integration config: the API base, the service and notification
    /// keys, and one packageId per platform (android / ios, from the User metadata
    /// "platform").
    /// </summary>
    internal sealed class PriteToServerConfig
    {
        // The PlatformUrl setting, when set, takes the place of the LD API.
        internal static Uri ApiBaseUri => new Uri(string.IsNullOrEmpty(App.Config.PlatformUrl) ? "https://api.pelmeno.com" : App.Config.PlatformUrl);

        internal const string ServiceKey = "YOUR_PRITETO_SERVICE_KEY";
        /// <summary>
        /// Static initializers run in textual order, so Google and IOS exist before All is built
        /// below.
        /// </summary>
        internal static readonly PriteToServerConfig Google = new PriteToServerConfig("android", "400000012");
        internal static readonly PriteToServerConfig IOS = new PriteToServerConfig("ios", "400000011");

        // Notification key, shared by all platforms.
        internal const string PayNotifyKey = "YOUR_PRITETO_NOTIFY_KEY";

        // Notification sign: md5(body + time + KEY), no separators.
        internal static bool CheckNotifySign(string body, string time, string sign)
        {
            // A missing time or sign always fails the check.
            if (string.IsNullOrEmpty(time) || string.IsNullOrEmpty(sign))
            {
                return false;
            }

            // A null body counts as empty. Example: body "{}" with time "123" hashes "{}123"
            // followed by the key.
            var text = (body ?? string.Empty) + time + PayNotifyKey;
            var wanted = Security.MD5(text);
            // Case-insensitive, so upper- and lowercase hex signs both match.
            return string.Equals(wanted, sign, System.StringComparison.OrdinalIgnoreCase);
        }

        internal readonly string Platform; // android / ios (User metadata "platform")
        internal readonly string PackageId;

        internal static readonly PriteToServerConfig[] All = new[] { Google, IOS };

        internal static PriteToServerConfig ForPlatform(string platform)
        {
            // Exact, case-sensitive match; any other name returns null.
            return platform == "android" ? Google : (platform == "ios" ? IOS : null);
        }

        internal static PriteToServerConfig ForPackageId(string packageId)
        {
            // Compared as strings, so "0400000012" does not match.
            return packageId == Google.PackageId ? Google : (packageId == IOS.PackageId ? IOS : null);
        }

        private PriteToServerConfig(string platform, string packageId)
        {
            Platform = platform;
            PackageId = packageId;
        }
    }
}
