/*
 * Login-side inner handlers. Commands for role creation, session login and role queries return a
 * DData reply. Messages for replaced logins, anti-addiction kickouts, account blocks and chat bans
 * return only a task. Role and login work goes to the single LoginComponent, while chat bans and
 * unbans go to the single ChatComponent. Every class only maps its message ID to one static
 * handler and passes the payload on unread.
 */
using ETModel;
using ETModel.Config;

namespace ETHotfix
{
    // 帐号服请求创建角色
    public class CMD_L2G_CREATE_ROLE : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_L2G_CREATE_ROLE;
        public override ETTask<DData> Handle(DData args)
        {
            // Any validation of the creation request happens inside LoginComponentSystem, because
            // this class checks nothing.
            return LoginComponentSystem.CMD_L2G_CREATE_ROLE(SingleComponent<LoginComponent>.Instance, args);
        }
    }

    //GameSession登录
    public class CMD_L2G_LOGIN_DIST : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_L2G_LOGIN_DIST;
        public override ETTask<DData> Handle(DData args)
        {
            return LoginComponentSystem.CMD_L2G_LOGIN_DIST(SingleComponent<LoginComponent>.Instance, args);
        }
    }

    /// <summary>
    /// Role info query with its own handler, separate from CMD_L2G_QUERY_LOGIN_ROLE below.
    /// </summary>
    public class CMD_L2G_QUERY_ROLE_INFO : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_L2G_QUERY_ROLE_INFO;
        public override ETTask<DData> Handle(DData args)
        {
            return LoginComponentSystem.CMD_L2G_QUERY_ROLE_INFO(SingleComponent<LoginComponent>.Instance, args);
        }
    }

    /// <summary>
    /// CMD_P2G_QUERY_ROLE_INFO also calls this handler, so changing its reply changes the reply for
    /// both message IDs.
    /// </summary>
    public class CMD_L2G_QUERY_LOGIN_ROLE : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_L2G_QUERY_LOGIN_ROLE;
        public override ETTask<DData> Handle(DData args)
        {
            return LoginComponentSystem.CMD_L2G_QUERY_LOGIN_ROLE(
                SingleComponent<LoginComponent>.Instance, args);
        }
    }

    // 顶号通知
    public class MSG_A2G_REPLACE_LOGIN : AInnerMessage
    {
        public override ushort MsgID => IMSGID.MSG_A2G_REPLACE_LOGIN;

        /// <summary>
        /// A message rather than a command, so the sender gets no DData back; the returned task
        /// only ends when the handler ends.
        /// </summary>
        protected override ETTask Process(DData args)
        {
            return LoginComponentSystem.MSG_A2G_REPLACE_LOGIN(
              SingleComponent<LoginComponent>.Instance, args);
        }
    }

    // 防沉迷-踢下线消息
    public class MSG_A2G_ADDICTION_KICKOUT : AInnerMessage
    {
        public override ushort MsgID => IMSGID.MSG_A2G_ADDICTION_KICKOUT;

        protected override ETTask Process(DData args)
        {
            return LoginComponentSystem.MSG_A2G_ADDICTION_KICKOUT(
              SingleComponent<LoginComponent>.Instance, args);
        }
    }

    #region 禁言封号
    /// <summary>
    /// Account blocking goes to LoginComponent, unlike the two chat bans that follow, which go to
    /// ChatComponent.
    /// </summary>
    public class MSG_L2G_BLOCK_USER : AInnerMessage
    {
        public override ushort MsgID => IMSGID.MSG_L2G_BLOCK_USER;

        protected override ETTask Process(DData args)
        {
            return LoginComponentSystem.MSG_L2G_BLOCK_USER(
              SingleComponent<LoginComponent>.Instance, args);
        }
    }

    public class MSG_L2G_BAN_CHAT : AInnerMessage
    {
        public override ushort MsgID => IMSGID.MSG_L2G_BAN_CHAT;
        protected override ETTask Process(DData args)
        {
            return ChatComponentSystem.MSG_L2G_BAN_CHAT(
              SingleComponent<ChatComponent>.Instance, args);
        }
    }

    /// <summary>
    /// Counterpart of MSG_L2G_BAN_CHAT, handled through the same ChatComponent instance.
    /// </summary>
    public class MSG_L2G_UNBAN_CHAT : AInnerMessage
    {
        public override ushort MsgID => IMSGID.MSG_L2G_UNBAN_CHAT;
        protected override ETTask Process(DData args)
        {
            return ChatComponentSystem.MSG_L2G_UNBAN_CHAT(
              SingleComponent<ChatComponent>.Instance, args);
        }
    }
    #endregion
}
