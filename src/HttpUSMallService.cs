/*
 * Reuses every "/jpmall/" handler at "/usmall/", changing only the channel to PriteTo.
 */
using ETModel;

namespace ETHotfix
{
    /// <summary>
    /// 美服充值订单服务接口
    /// </summary>
    [HttpHandler(AppType.Manager, "/usmall/")]
    public class HttpUSMallService : HttpJPMallService
    {
        protected override string Channel => ChannelHelper.Format(GameChannel.PriteTo);
    }
}
