/*
 * Reuses LoginChannelQian's checks for the Qian channel, with 1470 as the fallback appId.
 */
using ETModel;

namespace ETHotfix
{
    public class LoginChannelQian2 : LoginChannelQian
    {
        public override string Channel => ChannelHelper.Format(GameChannel.Qian);
        protected override string IOS_APP_ID => "1470";
    }
}
