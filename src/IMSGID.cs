namespace ETHotfix
{
    /// <summary>
    /// Message codes shared by the servers of one game, grouped into numeric blocks: 1xx GM command
    /// relay, 1000s admin, 2000s to 4000s login and accounts, 5000s billing, 6000s names and codes,
    /// 7000s game and cross-server traffic, 8000s battle, 9000s and up cross-server rankings,
    /// events and tournaments. Every code is a ushort, so a new one must lie between 0 and 65535.
    /// Because these are const fields, C# copies each value into every assembly that uses it when
    /// that assembly is compiled. Changing a number therefore does nothing for a process built
    /// earlier, and every server that sends or receives a code must be rebuilt against the same
    /// table. Two names given the same number cannot be told apart once the code is on the wire, so
    /// pick a new number from the gaps inside the block it belongs to.
    /// </summary>
    public class IMSGID
    {
        /// <summary>
        /// 游戏服Top命令
        /// </summary>
        public const ushort CMD_G2CS_GM_COMMAND = 101;
        /// <summary>
        /// 跨服返回Top命令
        /// </summary>
        public const ushort MSG_CS2G_GM_COMMAND  = 102;

        /// <summary>
        /// 游戏服/跨服过滤Top命令
        /// </summary>
        public const ushort CMD_G2G_GM_COMMAND = 103;

        /// <summary>
        /// 游戏服Top命令
        /// </summary>
        public const ushort CMD_G2AS_GM_COMMAND = 104;
        /// <summary>
        /// 跨服返回Top命令
        /// </summary>
        public const ushort MSG_AS2G_GM_COMMAND = 105;

        /// <summary>
        /// 游戏服Top命令
        /// </summary>
        public const ushort CMD_G2M_GM_COMMAND = 106;
        /// <summary>
        /// 跨服返回Top命令
        /// </summary>
        public const ushort MSG_M2A_GM_COMMAND = 107;

        /// <summary>
        /// 战斗服向Admin服报告状态
        /// </summary>
        public const ushort MSG_A2M_REPORT_STATE = 1001;
        /// <summary>
        /// 战斗服Admin服Top命令状态
        /// </summary>
        public const ushort CMD_M2A_QUERY_STATE  = 1002;
        /// <summary>
        /// 游戏服向Admin服报告状态
        /// </summary>
        public const ushort MSG_A2M_SERVER_READY = 1003;         
        /// <summary>
        /// Admin服向Gate服下发服务器启动完成
        /// </summary>
        public const ushort MSG_M2A_SERVER_READY = 1004;

        /// <summary>
        /// 远程管理员操作
        /// </summary>
        public const ushort CMD_M2A_ADMIN_OPER = 1005;
        /// <summary>
        /// This and the next code follow 1005 and share its remote admin operation summary. Keep
        /// 1005, 1006 and 1007 together when you renumber, so the three stay a consecutive set.
        /// </summary>
        public const ushort CMD_A2M_ADMIN_OPER = 1006;
        /// <summary>
        /// Last of the three remote admin operation codes. The next block starts at 1008, so there
        /// is no free number left between this set and the whitelist load.
        /// </summary>
        public const ushort MSG_M2A_ADMIN_OPER = 1007;

        /// <summary>
        /// 收到白名单
        /// </summary>
        public const ushort CMD_A2M_LOAD_WHITELIST = 1008;
        /// <summary>
        /// 收到屏蔽字,返回过滤后的字符串
        /// </summary>
        public const ushort CMD_A2M_LOAD_WORD_FILTER = 1009;

        /// <summary>
        /// 服务器下发manager服 加载文件
        /// </summary>
        public const ushort CMD_A2M_LOAD_DIST_ALIAS = 1010;

        /// <summary>
        /// 服务器玩法数据获取
        /// </summary>
        public const ushort CMD_S2S_GET_GAMEPLAY_DATA = 1901;

        /// <summary>
        /// 客户端向账号服验证登录
        /// </summary>
        public const ushort CMD_L2A_VERIFY_LOGIN   = 2001;
        /// <summary>
        /// 游戏服向账号服报告登录事件
        /// </summary>
        public const ushort MSG_G2A_REPORT_LOGIN   = 2002;         
        /// <summary>
        /// 游戏服向账号服报告登出事件
        /// </summary>
        public const ushort MSG_G2A_REPORT_LOGOUT  = 2003;         
        /// <summary>
        /// 游戏服向账号服报告充值事件
        /// </summary>
        public const ushort MSG_G2A_REPORT_CHARGE  = 2004;
        /// <summary>
        /// 游戏服向账号服报告GM命令行注册
        /// </summary>
        public const ushort CMD_G2A_GM_REGISTER    = 2005;

        /// <summary>
        /// 玩家服向数据服查询历史角色
        /// </summary>
        public const ushort CMD_P2D_QUERY_LOGIN_HISTORY = 3001;
        /// <summary>
        /// GM服向账号服查询角色列表
        /// </summary>
        public const ushort CMD_P2L_QUERY_ROLE_INFO = 3002;
        /// <summary>
        /// GM服向游戏服请求EMall订单初始化
        /// </summary>
        public const ushort CMD_P2G_EMALL_CHECK_CHARGE = 3003;
        /// <summary>
        /// GM服向游戏服请求EMall订单创建
        /// </summary>
        public const ushort CMD_P2G_EMALL_BUILD_ORDER = 3004;
        /// <summary>
        /// GM服向邮件服请求雷电邮件发送
        /// </summary>
        public const ushort CMD_P2M_EMAIL_PRITETO = 3005;
        /// <summary>
        /// GM服向邮件服请求蜂巢邮件发送
        /// </summary>
        public const ushort CMD_P2M_EMAIL_HIVE = 3006;
        /// <summary>
        /// GM服向游戏服发送退款
        /// </summary>
        public const ushort CMD_P2G_STORE_REFUND = 3007;
        /// <summary>
        /// GM服向游戏服查询角色信息
        /// </summary>
        public const ushort CMD_P2G_QUERY_ROLE_INFO = 3008;
        /// <summary>
        /// GM服向网关服查询在线角色
        /// </summary>
        public const ushort CMD_P2G_QUERY_ONLINE = 3009;

        /// <summary>
        /// 游戏服向账号服报告状态
        /// </summary>
        public const ushort MSG_G2L_REPORT_STATE   = 4001;
        /// <summary>
        /// 游戏服向账号服报告GM命令行注册
        /// </summary>
        public const ushort CMD_G2L_GM_REGISTER    = 4002;
        /// <summary>
        /// 游戏服向账号服请求账号封禁
        /// </summary>
        public const ushort CMD_G2L_BLOCK_USER     = 4003;
        /// <summary>
        /// 游戏服向账号服请求账号解封
        /// </summary>
        public const ushort CMD_G2L_UNBLOCK_USER   = 4004;
        /// <summary>
        /// 游戏服向账号服请求账号禁言
        /// </summary>
        public const ushort CMD_G2L_BAN_CHAT       = 4005;
        /// <summary>
        /// 游戏服向账号服请求账号解禁
        /// </summary>
        public const ushort CMD_G2L_UNBAN_CHAT     = 4006;
        /// <summary>
        /// 游戏服向账号服请求账号是否在游服注册
        /// </summary>
        public const ushort CMD_G2L_QUERY_REGISTERED = 4007;
        /// <summary>
        /// 账号服向网关服查询角色信息
        /// </summary>
        public const ushort CMD_L2G_QUERY_ROLE_INFO = 4008;
        /// <summary>
        /// 网关服向账号服报告服务器启动完成
        /// </summary>
        public const ushort MSG_L2G_SERVER_READY   = 4009;
        /// <summary>
        /// 游戏服向账号服查询角色列表
        /// </summary>
        public const ushort CMD_D2L_LOGIN_USER = 4015;
        /// <summary>
        /// 游戏服向账号服查询角色列表
        /// </summary>
        public const ushort CMD_D2L_QUERY_ROLES = 4010;
        /// <summary>
        /// 游戏服向账号服查询登录的角色
        /// </summary>
        public const ushort CMD_L2G_QUERY_LOGIN_ROLE = 4011;
        /// <summary>
        /// 游戏服向账号服请求账号解除角色的转服绑定
        /// </summary>
        public const ushort CMD_G2L_UNBIND_ROLE = 4012;
        /// <summary>
        /// 游戏服向账号服请求账号设置角色的转服绑定
        /// </summary>
        public const ushort CMD_G2L_BIND_ROLE = 4013;
        /// <summary>
        /// 游戏服向账号服请求账号转让角色权限
        /// </summary>
        public const ushort CMD_G2L_TRANSFER_ROLE = 4014;

        /// <summary>
        /// 游戏服向计费服请求注册订单表
        /// </summary>
        public const ushort CMD_G2C_REGISTER_BILL   = 5001;
        /// <summary>
        /// 游戏服向计费服请求查询订单状态
        /// </summary>
        public const ushort CMD_G2C_QUERY_BILL      = 5002;
        /// <summary>
        /// 游戏服向计费服请求发送充值到账通知
        /// </summary>
        public const ushort CMD_P2C_NOTIFY_CHARGED  = 5003;
        /// <summary>
        /// 计费服向游戏服报告服务器启动完成
        /// </summary>
        public const ushort MSG_G2C_SERVER_READY    = 5004;
        /// <summary>
        /// 游戏服向计费服请求创建返利记录
        /// </summary>
        public const ushort CMD_G2C_APPLY_REBATE    = 5005;
        /// <summary>
        /// 游戏服向计费服通知返利补录
        /// </summary>
        public const ushort CMD_G2C_NOTIFY_CONSUME  = 5006;
        /// <summary>
        /// 游戏服向计费服通知返利退款
        /// </summary>
        public const ushort CMD_G2C_NOTIFY_REFUND   = 5007;
        /// <summary>
        /// 游戏服向计费服通知返利补款
        /// </summary>
        public const ushort CMD_G2C_NOTIFY_REPAY    = 5008;

        /// <summary>
        /// 游戏服向数据服查询修改名字
        /// </summary>
        public const ushort CMD_G2D_SET_NAME = 6001;
        /// <summary>
        /// 游戏服向数据服查询是否名字已经存在
        /// </summary>
        public const ushort CMD_G2D_QUERY_NAME = 6002;
        /// <summary>
        /// 游戏服向数据服查询兑换码
        /// </summary>
        public const ushort CMD_G2D_EXCHANGE_CODE = 6003;
        /// <summary>
        /// 游戏服向数据服查询服务器码
        /// </summary>
        public const ushort CMD_G2D_EXCHANGE_CHANNELCODE = 6004;
        
        /// <summary>
        /// 账号服向游戏服报告转服角色创建
        /// </summary>
        public const ushort CMD_L2G_CREATE_ROLE    = 7001;
        /// <summary>
        /// 账号服向游戏服报告转服角色登录
        /// </summary>
        public const ushort CMD_L2G_LOGIN_DIST    = 7002;
        /// <summary>
        /// 战斗服通知ETPlayer进程被顶号
        /// </summary>
        public const ushort MSG_A2G_REPLACE_LOGIN    = 7003;
        /// <summary>
        /// 战斗服通知ETPlayer防沉迷退出
        /// </summary>
        public const ushort MSG_A2G_ADDICTION_KICKOUT    = 7004;
        /// <summary>
        /// 计费服通知游戏服玩家已充值到账
        /// 隔离服通知玩法服玩家已充值到账
        /// </summary>
        public const ushort CMD_C2G_NOTIFY_CHARGED    = 7005;
        /// <summary>
        /// 账号服Top账号封禁
        /// </summary>
        public const ushort MSG_L2G_BLOCK_USER   = 7006;
        /// <summary>
        /// 账号服Top账号禁言
        /// </summary>
        public const ushort MSG_L2G_BAN_CHAT       = 7007;
        /// <summary>
        /// 账号服Top账号解除禁言
        /// </summary>
        public const ushort MSG_L2G_UNBAN_CHAT     = 7008;
        /// <summary>
        /// 战斗服通知玩法服玩家战斗检查
        /// </summary>
        public const ushort MSG_B2G_BATTLE_CHECK = 7009;
        /// <summary>
        /// 游戏服向跨服查询玩家信息
        /// </summary>
        public const ushort CMD_G2G_QUERY_PALYER = 7010;
        /// <summary>
        /// 玩法服通知游戏服玩家同步跨服聊天
        /// </summary>
        public const ushort MSG_G2G_CROSS_CHAT = 7011;

        /// <summary>
        /// 玩法服通知游戏服服务器启动完成
        /// </summary>
        public const ushort MSG_CS2G_SERVER_READY = 7012;

        /// <summary>
        /// 跨服服向游戏服查询玩家属性
        /// </summary>
        public const ushort CMD_CS2G_LOAD_FIGURES = 7013;
        /// <summary>
        /// 跨服服向游戏服监听玩家属性
        /// </summary>
        public const ushort MSG_CS2G_LISTEN_FIGURES = 7014;
        /// <summary>
        /// 跨服服向游戏服报告玩家属性刷新
        /// </summary>
        public const ushort MSG_CS2G_DIRTY_FIGURES = 7015;
        /// <summary>
        /// 游戏服开启PUSH离线消息
        /// </summary>
        public const ushort MSG_G2G_PLAYER_PUSH = 7016;

        /// <summary>
        /// 玩家领取累充奖励通知
        /// </summary>
        public const ushort CMD_C2G_REQUEST_REWARD = 7017;

        /// <summary>
        /// 跨服服向游戏服查询军团属性
        /// </summary>
        public const ushort CMD_CS2G_LOAD_LEGION_FIGURES = 7018;

        /// <summary>
        /// 跨服服向游戏服Top玩家军团结算消息
        /// </summary>
        public const ushort MSG_G2G_ROLE_MESSAGE = 7019;
        /// <summary>
        /// 跨服服向游戏服通知玩家喇叭消息
        /// </summary>
        public const ushort MSG_G2G_HORN_ROLE = 7020;
        /// <summary>
        /// 跨服服向游戏服通知全服喇叭消息
        /// </summary>
        public const ushort MSG_G2G_HORN_SERVER = 7021;

        /// <summary>
        /// 跨服服向游戏服的个Top记录个Top玩家的跨服记录
        /// </summary>
        public const ushort MSG_G2G_LOG_RECORD = 7022;
        /// <summary>
        /// 跨服服向游戏服Top玩家需要确认的军团通知
        /// </summary>
        public const ushort MSG_G2G_ROLE_NOTICE = 7023;
        /// <summary>
        /// 跨服服向游戏服Top玩家每天清理的通知
        /// </summary>
        public const ushort MSG_G2G_ROLE_CONFIRM = 7024;
        /// <summary>
        /// 跨服服向游戏服Top玩家任务通知
        /// </summary>
        public const ushort MSG_G2G_ROLE_OPTION = 7025;
        /// <summary>
        /// 跨服服向游戏服Top玩家本服战斗阵容
        /// </summary>
        public const ushort CMD_G2G_ROLE_TEAM = 7026;
        /// <summary>
        /// 跨服服向游戏服Top玩家本服战力
        /// </summary>
        public const ushort CMD_G2G_ROLE_TEAM_POWER = 7027;
        /// <summary>
        /// 跨服服向游戏服Top玩家玩家属性
        /// </summary>
        public const ushort CMD_G2G_ROLE_ATTRIB = 7028;
        /// <summary>
        /// 跨服服向游戏服的军团个Top记录个Top玩家的跨服记录
        /// </summary>
        public const ushort MSG_CS2G_LEGION_LOG_RECORD = 7029;

        /// <summary>
        /// 游戏服通知玩法服跨服聊天弹幕
        /// </summary>
        public const ushort MSG_G2G_CROSS_BULLET_CHAT = 7030;
        /// <summary>
        /// 玩法服通知游戏服跨服聊天弹幕
        /// </summary>
        public const ushort MSG_G2G_CROSS_BULLET_BROADCAST = 7031;

        /// <summary>
        /// 跨服服向游戏服Top玩家玩法开始的弹幕
        /// </summary>
        public const ushort MSG_G2G_CLEAR_LOG_RECORD = 7032;

        /// <summary>
        /// 跨服服向游戏服邮件下发
        /// </summary>
        public const ushort MSG_G2G_SEND_MAIL = 7033;

        /// <summary>
        /// 跨服服查询玩家战斗日志
        /// </summary>
        public const ushort CMD_G2G_QUERY_BATTLE_LOG = 7034;

        /// <summary>
        /// 跨服服向游戏服查询伤害排名奖励
        /// </summary>
        public const ushort MSG_CS2G_WORLD_LOAD_DATA = 7035;

        /// <summary>
        /// 跨服服向游戏服同步伤害
        /// </summary>
        public const ushort MSG_CS2G_WORLD_SYNC_DATA = 7036;

        /// <summary>
        /// 跨服排行榜插入排行
        /// </summary>
        public const ushort CMD_CS2G_RANK_INSERT = 7037;

        /// <summary>
        /// 跨服排行榜批量插入排行
        /// </summary>
        public const ushort CMD_CS2G_RANK_BATCH_INSERT = 7038;

        /// <summary>
        /// 跨服排行榜刷新排行
        /// </summary>
        public const ushort CMD_CS2G_RANK_BALANCE = 7039;

        /// <summary>
        /// 跨服排行榜刷新分服Top排行
        /// </summary>
        public const ushort CMD_CS2G_RANK_BALANCE_DIST = 7040;

        /// <summary>
        /// 跨服排行榜获得最终数据
        /// </summary>
        public const ushort CMD_CS2G_RANK_GET_RAW = 7041;

        /// <summary>
        /// 跨服排行榜同步开服时间
        /// </summary>
        public const ushort CMD_CS2G_DIST_OPEN_TIME = 7042;

        /// <summary>
        /// w32等公平竞技只发送推送服务器 玩法服通知游戏服 发送推送通知玩家
        /// </summary>
        public const ushort CMD_CS2G_PUSHNOTIFICATION = 7043;

        /// <summary>
        /// 跨服刷新最新外观
        /// </summary>
        public const ushort CMD_CS2G_REFRESH_LATEST_FIGURES = 7044;

        /// <summary>
        /// 玩家申请情缘
        /// </summary>
        public const ushort CMD_G2G_FRIEND_APPLY  = 7101;
        /// <summary>
        /// 玩家申请情缘同意
        /// </summary>
        public const ushort CMD_G2G_FRIEND_BIND  = 7102;
        /// <summary>
        /// 玩家解绑情缘
        /// </summary>
        public const ushort CMD_G2G_FRIEND_UNBIND  = 7103;
        /// <summary>
        /// 玩家情缘赠送
        /// </summary>
        public const ushort CMD_G2G_FRIEND_POINT  = 7104;
        /// <summary>
        /// 玩家情缘切磋
        /// </summary>
        public const ushort CMD_G2G_FRIEND_DUEL  = 7105;
        /// <summary>
        /// 玩家情缘聊天
        /// </summary>
        public const ushort CMD_G2G_FRIEND_CHAT  = 7106;

        /// <summary>
        /// 跨服主题排行榜刷新排行
        /// </summary>
        public const ushort CMD_CS2G_THEME_RANK_BALANCE = 7131;
        
        /// <summary>
        /// 跨服同步世界BOSS 血量
        /// </summary>
        public const ushort MSG_CS2G_THEME_BOSS_SYNC = 7134;
        
        /// <summary>
        /// 跨服周周年阵营活动阵营加成
        /// </summary>
        public const ushort CMD_CS2G_ANNIVERSARY_GAME_CAMP_BONUS = 7140;

        /// <summary>
        /// 跨服周年庆吃蛋糕分红
        /// </summary>
        public const ushort CMD_CS2G_ANNIVERSARY_CAKE_DIVIDEND = 7141;

        /// <summary>
        /// 搜索军团
        /// </summary>
        public const ushort CMD_G2G_LEGION_SEARCH = 7201;
        /// <summary>
        /// 查看军团
        /// </summary>
        public const ushort CMD_G2G_LEGION_VIEW = 7202;
        /// <summary>
        /// 获取军团备份
        /// </summary>
        public const ushort CMD_G2G_LEGION_LOAD_REPLICA = 7203;
        /// <summary>
        /// 同步军团备份
        /// </summary>
        public const ushort MSG_G2G_LEGION_SYNC_REPLICA = 7204;
        /// <summary>
        /// 移除军团备份
        /// </summary>
        public const ushort MSG_G2G_LEGION_REMOVE_REPLICA = 7205;
        /// <summary>
        /// 同步军团主控数据
        /// </summary>
        public const ushort MSG_G2G_LEGION_SYNC_MASTER = 7206;
        /// <summary>
        /// 清理军团申请表
        /// </summary>
        public const ushort MSG_G2G_LEGION_REMOVE_APPLICANT = 7207;
        /// <summary>
        /// 申请加入
        /// </summary>
        public const ushort CMD_G2G_LEGION_APPLY_JOIN = 7208;
        /// <summary>
        /// 同意加入
        /// </summary>
        public const ushort CMD_G2G_LEGION_AGREE_JOIN = 7209;
        /// <summary>
        /// 拒绝加入
        /// </summary>
        public const ushort CMD_G2G_LEGION_REJECT_JOIN = 7210;
        /// <summary>
        /// 军团新成员
        /// </summary>
        public const ushort CMD_G2G_LEGION_JOIN = 7211;
        /// <summary>
        /// 军团成员退出
        /// </summary>
        public const ushort CMD_G2G_LEGION_QUIT = 7212;
        /// <summary>
        /// 军团踢人
        /// </summary>
        public const ushort CMD_G2G_LEGION_KICKOUT = 7213;
        /// <summary>
        /// 军团改名
        /// </summary>
        public const ushort CMD_G2G_LEGION_RENAME = 7214;
        /// <summary>
        /// 设置图标
        /// </summary>
        public const ushort CMD_G2G_LEGION_SET_ICON = 7215;
        /// <summary>
        /// 任命职位
        /// </summary>
        public const ushort CMD_G2G_LEGION_SET_POST = 7216;
        /// <summary>
        /// 弹劾团长
        /// </summary>
        public const ushort CMD_G2G_LEGION_TRANSFER = 7217;
        /// <summary>
        /// 弹劾团长
        /// </summary>
        public const ushort CMD_G2G_LEGION_IMPEACH = 7218;
        /// <summary>
        /// 设置宣言
        /// </summary>
        public const ushort CMD_G2G_LEGION_SET_NOTICE = 7219;
        /// <summary>
        /// 手搓宣言
        /// </summary>
        public const ushort CMD_G2G_LEGION_SEND_SLOGAN = 7220;
        /// <summary>
        /// 设置配置
        /// </summary>
        public const ushort CMD_G2G_LEGION_SET_SETTINGS = 7221;
        /// <summary>
        /// 军团记录查看
        /// </summary>
        public const ushort CMD_G2G_LEGION_QUERY_RECORD = 7222;
        
        /// <summary>
        /// 军团捐赠
        /// </summary>
        public const ushort CMD_G2G_LEGION_DONATE = 7223;
        /// <summary>
        /// 军团活跃度
        /// </summary>
        public const ushort CMD_G2G_LEGION_ACTIVE = 7224;
        /// <summary>
        /// 结算军团BOSS
        /// </summary>
        public const ushort CMD_G2G_LEGION_BOSS_BALANCE = 7225;
        /// <summary>
        /// 结算军团BOSS
        /// </summary>
        public const ushort CMD_G2G_LEGION_BOSS_RANKS = 7226;

        /// <summary>
        /// 军团求助
        /// </summary>
        public const ushort CMD_G2G_LEGION_ADD_AID = 7227;
        
        /// <summary>
        /// 军团求助进度
        /// </summary>
        public const ushort CMD_G2G_LEGION_AID_PROGRESS = 7228;
        
        /// <summary>
        /// 领取军团任务奖励
        /// </summary>
        public const ushort CMD_G2G_LEGION_AID_REWARD = 7229;
        
        /// <summary>
        /// 军团战领取宝箱
        /// </summary>
        public const ushort CMD_G2G_LEGION_WAR_GET_BOX = 7230;
        
        /// <summary>
        /// 向军团成员发消息
        /// </summary>
        public const ushort MSG_G2G_LEGION_BROADCAST = 7231;

        /// <summary>
        /// 军团聊天
        /// </summary>
        public const ushort MSG_G2G_LEGION_CHAT = 7232;
        /// <summary>
        /// Follows legion chat at 7232 inside the 72xx legion block. The next code, 7234, is
        /// already taken by the legion cup team list, so a new legion code must go above 7237 or
        /// into an unused number in this range.
        /// </summary>
        public const ushort CMD_G2G_LEGION_SYNC_CHAT = 7233;

        /// <summary>
        /// 军团跨服战
        /// </summary>
        public const ushort CMD_G2G_ZONELEGIONCUP_SET_TEAM_LIST                 = 7234; //增加阵容信息
        /// <summary>
        /// 发红包
        /// </summary>
        public const ushort CMD_G2G_LEGION_REDPACKET_SEND                 = 7235; //发红包
        /// <summary>
        /// 抢红包
        /// </summary>
        public const ushort CMD_G2G_LEGION_REDPACKET_GET                  = 7236;
        /// <summary>
        /// 军团商店砍价
        /// </summary>
        public const ushort CMD_G2G_LEGION_DAILYSHOP_BARGAIN = 7237;

        /// <summary>
        /// 匹配对手
        /// </summary>
        public const ushort CMD_CS2G_ZONE_LEGIONWAR_MATCH = 7301;
        /// <summary>
        /// 查看对手
        /// </summary>
        public const ushort CMD_CS2G_ZONE_LEGIONWAR_MATCH_TEAM = 7302;
        /// <summary>
        /// 匹配对手
        /// </summary>
        public const ushort CMD_CS2G_ZONE_LEGIONWAR_BALANCE = 7303;
        /// <summary>
        /// 匹配对手
        /// </summary>
        public const ushort CMD_CS2G_ZONE_LEGIONWAR_WEEK_BALANCE = 7304;
        /// <summary>
        /// 战斗发奖
        /// </summary>
        public const ushort CMD_CS2G_ZONE_LEGIONWAR_BATTLE_BALANCE = 7305;
        /// <summary>
        /// 战斗防守数据
        /// </summary>
        public const ushort MSG_CS2G_ZONE_LEGIONWAR_BATTLE_DEFEND = 7306;
        /// <summary>
        /// 更新积分
        /// </summary>
        public const ushort MSG_CS2G_ZONE_LEGIONWAR_TEAM_SCORE = 7307;
        /// <summary>
        /// 清除赛事
        /// </summary>
        public const ushort MSG_CS2G_ZONE_LEGIONWAR_RESET = 7308;

        /// <summary>
        /// 获取战斗数据
        /// </summary>
        public const ushort CMD_G2CS_ZONE_LEGIONWAR_GET_BATTLE_LIST_ZONE = 7321;
        /// <summary>
        /// 更新积分
        /// </summary>
        public const ushort CMD_G2CS_ZONE_LEGIONWAR_BATTLE_BALANCE = 7322;
        /// <summary>
        /// 获取积分
        /// </summary>
        public const ushort CMD_G2CS_ZONE_LEGIONWAR_GET_ENEMY_POINTS = 7323;
        /// <summary>
        /// 开战检查
        /// </summary>
        public const ushort CMD_G2CS_ZONE_LEGIONWAR_BATTLE_CHECK = 7324;
        /// <summary>
        /// 战斗异常
        /// </summary>
        public const ushort MSG_G2CS_ZONE_LEGIONWAR_BATTLE_ERROR = 7325;
        /// <summary>
        /// 清除赛事
        /// </summary>
        public const ushort MSG_G2CS_ZONE_LEGIONWAR_RESET = 7326;
        
        /// <summary>
        /// 请求加入
        /// </summary>
        public const ushort CMD_G2CS_ZONE_WILDROAR_JOIN = 7400;
        /// <summary>
        /// 请求游戏数据
        /// </summary>
        public const ushort CMD_G2CS_WILDROAR_GAME_DATA = 7401;
        /// <summary>
        /// 请求使用道具
        /// </summary>
        public const ushort CMD_G2CS_WILDROAR_USE_ITEM = 7402;
        
        /// <summary>
        /// 请求清除战斗
        /// </summary>
        public const ushort CMD_G2CS_WILDROAR_RESET = 7403;

        /// <summary>
        /// 同步客户端
        /// </summary>
        public const ushort MSG_CS2G_WILDROAR_CLIENT = 7406;
        
        /// <summary>
        /// 离开舞台
        /// </summary>
        public const ushort CMD_G2CS_ZONE_WILDROAR_EXIT = 7407;
        
        /// <summary>
        /// 跨服匹配
        /// </summary>
        public const ushort CMD_CS2G_WILDROAR_JOIN_ALL = 7409;

        /// <summary>
        /// 选手晋级
        /// </summary>
        public const ushort CMD_CS2G_WILDROAR_INHERIT = 7410;
        
        /// <summary>
        /// 玩法服设置报名时间
        /// </summary>
        public const ushort CMD_G2G_WILDROAR_SET_JOIN_DATE = 7411;
        
        /// <summary>
        /// 玩法服设置报名时间
        /// </summary>
        public const ushort CMD_G2G_WILDROAR_SET_EXIT_DATE = 7412;

        /// <summary>
        /// 同步匹配时间
        /// </summary>
        public const ushort MSG_CS2G_WILDROAR_SET_JOIN_DATE = 7413;

        /// <summary>
        /// 同步匹配时间
        /// </summary>
        public const ushort MSG_CS2G_WILD_ROAR_ITEM_LOG = 7415;

        /// <summary>
        /// 游戏服向战斗服请求战斗检测
        /// 游戏服向跨服服请求战斗检查
        /// </summary>
        public const ushort CMD_G2B_BATTLE_CHECK = 8001;
        /// <summary>
        /// 游戏服向战斗服请求战斗回放与测试
        /// </summary>
        public const ushort CMD_G2B_BATTLE_TEST  = 8002;
        /// <summary>
        /// Admin服向战斗服请求设置战斗进程优先级
        /// </summary>
        public const ushort CMD_M2B_SET_BATTLE_PRIORITY = 8003;
        /// <summary>
        /// Admin服向战斗服请求优先级提升
        /// </summary>
        public const ushort CMD_M2B_SET_BATTLE_PRIORITY_AGING = 8004;

        /// <summary>
        /// 游戏服向跨服服报告服务器启动完成
        /// </summary>
        public const ushort MSG_G2CS_SERVER_READY = 9001;
        /// <summary>
        /// 游戏服向跨服服请求玩家属性
        /// </summary>
        public const ushort CMD_G2CS_QUERY_FIGURES  = 9002;
        /// <summary>
        /// 游戏服向跨服服同步玩家属性
        /// </summary>
        public const ushort MSG_G2CS_SYNC_FIGURES  = 9003;
        /// <summary>
        /// 游戏服向跨服服请求插入排行榜玩家
        /// </summary>
        public const ushort CMD_G2CS_RANK_INSERT  = 9004;
        /// <summary>
        /// 游戏服向跨服服请求从排行榜中删除玩家
        /// </summary>
        public const ushort CMD_G2CS_RANK_DELETE  = 9005;
        /// <summary>
        /// 游戏服向跨服服请求掉出排行榜
        /// </summary>
        public const ushort CMD_G2CS_RANK_DROP    = 9006;
        /// <summary>
        /// 游戏服向跨服服请求排行榜中玩家数
        /// </summary>
        public const ushort CMD_G2CS_RANK_COUNT   = 9007;
        /// <summary>
        /// 游戏服向跨服服请求玩家排名和分数
        /// </summary>
        public const ushort CMD_G2CS_RANK_QUERY   = 9008;
        /// <summary>
        /// 游戏服向跨服服请求玩家索引和分数
        /// </summary>
        public const ushort CMD_G2CS_RANK_QUERY_INDEX   = 9009;
        /// <summary>
        /// 游戏服向跨服服请求查询玩家名次范围内的玩家
        /// </summary>
        public const ushort CMD_G2CS_RANK_QUERY_RANGE   = 9010;
        /// <summary>
        /// 游戏服向跨服服请求查询分数范围内的玩家
        /// </summary>
        public const ushort CMD_G2CS_RANK_QUERY_RANGE_BY_SCORE  = 9011;
        /// <summary>
        /// 游戏服向跨服服请求查询排行榜TopN的玩家
        /// </summary>
        public const ushort CMD_G2CS_RANK_QUERY_TOP  = 9012;
        /// <summary>
        /// 游戏服向跨服服请求查询排行榜榜单
        /// </summary>
        public const ushort CMD_G2CS_RANK_QUERY_BOARD  = 9013;
        /// <summary>
        /// 游戏服向跨服服请求查查询各区排行榜
        /// </summary>
        public const ushort CMD_G2CS_RANK_QUERY_TOP1_BATCH  = 9014;
        /// <summary>
        /// 游戏服向跨服服同步玩家军团属性
        /// </summary>
        public const ushort MSG_G2CS_SYNC_LEGION_FIGURES  = 9015;
        /// <summary>
        /// 游戏服向跨服服请求修改分数
        /// </summary>
        public const ushort CMD_G2CS_RANK_INCREMENT   = 9016;
        /// <summary>
        /// 游戏服向跨服服通知主题排行榜
        /// </summary>
        public const ushort MSG_G2CS_THEME_RANK_BALANCE = 9017;
        /// <summary>
        /// 游戏服向跨服服插入一批玩家
        /// </summary>
        public const ushort CMD_G2CS_RANK_INSERT_BATCH = 9018;
        /// <summary>
        /// 游戏服向跨服服从文件里抽出楼层及排名
        /// </summary>
        public const ushort CMD_G2CS_RANK_INSERT_BATCH2 = 9019;
        /// <summary>
        /// 游戏服向跨服服上传主力英雄战力
        /// </summary>
        public const ushort MSG_G2CS_UPDATE_PVP_POWER = 9020;
        /// <summary>
        /// 游戏服向跨服服请求排名伤害奖励
        /// </summary>
        public const ushort MSG_G2CS_WORLD_LOAD_DATA  = 9021;
        /// <summary>
        /// 游戏服向跨服服请求榜单前N名玩家
        /// </summary>
        public const ushort CMD_CS2G_RANK_QUERY_TOP   = 9022;
        /// <summary>
        /// 游戏服向跨服服清除排行榜榜单数据
        /// </summary>
        public const ushort CMD_G2CS_RANK_TRUNCATE = 9023;
        /// <summary>
        /// 游戏服向跨服服插入心排行榜玩家数据
        /// </summary>
        public const ushort CMD_G2CS_RANK_INSERT_RAW = 9024;
        /// <summary>
        /// 游戏服向跨服服请求获取玩家各玩法数据
        /// </summary>
        public const ushort CMD_G2CS_RANK_GET_RAW = 9025;
        /// <summary>
        /// 游戏服向跨服服请求查询名次附近的玩家
        /// </summary>
        public const ushort CMD_G2CS_RANK_QUERY_AROUND   = 9026;
        /// <summary>
        /// 游戏服向跨服服同步开服时间
        /// </summary>
        public const ushort MSG_G2CS_SYNC_OPEN_TIME = 9027;
        /// <summary>
        /// 游戏服向跨服服请求同步玩家最新外观
        /// </summary>
        public const ushort CMD_G2CS_REFRESH_LATEST_FIGURES = 9028;

        /// <summary>
        /// 请求Danw服加入
        /// </summary>
        public const ushort CMD_G2CS_ZONEDAN_JOIN                               = 9201;
        /// <summary>
        /// 请求Danw服获取匹配信息
        /// </summary>
        public const ushort CMD_G2CS_ZONEDAN_MATE                               = 9202;
        /// <summary>
        /// 通知Danw服移除战报数据
        /// </summary>
        public const ushort MSG_G2CS_ZONEDAN_REMOVE_BATTLE                      = 9203;
        /// <summary>
        /// 请求Danw服推送战报，结算
        /// </summary>
        public const ushort CMD_G2CS_ZONEDAN_BATTLE_OVER                        = 9204;

        /// <summary>
        /// 请求Cup服同步开始信息
        /// </summary>
        public const ushort MSG_G2CS_ZONECUP_SYNC_REMOTE                        = 9211;
        /// <summary>
        /// 请求Cup服完成同步开始信息
        /// </summary>
        public const ushort MSG_CS2G_ZONECUP_SYNC_REMOTE                        = 9212;
        /// <summary>
        /// 请求Cup服投票
        /// </summary>
        public const ushort CMD_G2CS_ZONECUP_VOTE                               = 9213;
        /// <summary>
        /// 请求Cup服投票列表
        /// </summary>
        public const ushort CMD_G2CS_ZONECUP_VOTE_LIST                          = 9214;
        /// <summary>
        /// 请求Cup服某场次的投票详情
        /// </summary>
        public const ushort CMD_G2CS_ZONECUP_VOTE_MATCH                         = 9215;
        /// <summary>
        /// 请求Cup服投票通知Clean进程
        /// </summary>
        public const ushort CMD_CS2G_ZONECUP_VOTE                               = 9216;
        /// <summary>
        /// 结算的时候请求赛程信息
        /// </summary>
        public const ushort CMD_G2CS_ZONECUP_LOAD_GROUPS                        = 9217;
        /// <summary>
        /// 查询Cup赛程
        /// </summary>
        public const ushort CMD_G2CS_ZONECUP_LOAD_MATCH                         = 9218;
        /// <summary>
        /// 查询我的Cup比赛
        /// </summary>
        public const ushort CMD_G2CS_ZONECUP_MY_MATCH                           = 9219;
        /// <summary>
        /// 通知Cup服我的队伍信息，目前只有阵容使用了这个协议
        /// </summary>
        public const ushort CMD_G2CS_ZONECUP_UPDATE_TEAM                        = 9220;
        /// <summary>
        /// 通知Cup服报名
        /// </summary>
        public const ushort MSG_CS2G_ZONECUP_RESET                              = 9221;
        
        /// <summary>
        /// 查询Cup服段位榜
        /// </summary>
        public const ushort CMD_G2CS_ZONECUP_DAN_RANK                           = 9222;
        
        /// <summary>
        /// 获取各服神域3名数据
        /// </summary>
        public const ushort CMD_G2CS_GODREGION_GET_TOP3                         = 9231;

        /// <summary>
        /// 获取所有神域数据
        /// </summary>
        public const ushort CMD_G2CS_GODREGION_GET_ALL                          = 9232;
        
        /// <summary>
        /// 检查战斗
        /// </summary>
        public const ushort CMD_G2CS_GODREGION_CHECK_BATTLE                     = 9233;

        /// <summary>
        /// 玩法服通知跨服服删除当前战报数据
        /// </summary>
        public const ushort MSG_G2CS_GODREGION_REMOVE_BATTLE                    = 9234;

        /// <summary>
        /// 玩法服发送战报到跨服服
        /// </summary>
        public const ushort CMD_G2CS_GODREGION_BATTLE_OVER                      = 9235;

        /// <summary>
        /// 玩法服同步数据到跨服服
        /// </summary>
        public const ushort CMD_G2CS_GODREGION_SYNC_DATA                        = 9236;

        /// <summary>
        /// 玩法服设置自己的值和跨服服的值
        /// </summary>
        public const ushort CMD_G2CS_GODREGION_HOST_DATA                        = 9237;

        /// <summary>
        /// 获取所有区服的值
        /// </summary>
        public const ushort CMD_G2CS_GODREGION_HOST_ALL_DATA                     = 9238;

        /// <summary>
        /// 玩法服设置自己的守护者
        /// </summary>
        public const ushort CMD_G2CS_GODREGION_TO_GUARD                        = 9329;

        /// <summary>
        /// 请求神域统治
        /// </summary>
        public const ushort CMD_G2CS_GODREGION_HOST_REQUEST                        = 9240;

        /// <summary>
        /// 跨服服通知请求统治者
        /// </summary>
        public const ushort CMD_G2CS_GODREGION_REQUEST_GRAYER = 9241;

        /// <summary>
        /// 玩法服通知答应统治
        /// </summary>
        public const ushort CMD_G2CS_GODREGION_REQUEST_GRAYER_ARGEE = 9242;

        /// <summary>
        /// 玩法服通知拒绝统治
        /// </summary>
        public const ushort CMD_G2CS_GODREGION_REQUEST_GRAYER_REFUES = 9243;

        /// <summary>
        /// 玩法服请求同意所有统治
        /// </summary>
        public const ushort CMD_G2CS_GODREGION_REQUEST_GRAYER_ARGEE_REFUES_ALL = 9244;

        /// <summary>
        /// 玩法服通知设置统治
        /// </summary>
        public const ushort CMD_G2CS_GODREGION_HOST_REQUEST_SETING = 9245;

        /// <summary>
        /// 玩法服通知结束祝福
        /// </summary>
        public const ushort CMD_G2CS_GODREGION_OVER_BLESSING = 9246;

        /// <summary>
        /// 玩法服获取公示数据
        /// </summary>
        public const ushort CMD_G2CS_GODREGION_GET_SHOW_DATA = 9247;

        /// <summary>
        /// 玩法服通知取消统治
        /// </summary>
        public const ushort CMD_G2CS_GODREGION_REQUEST_GRAYER_CANCEL = 9248;

        /// <summary>
        /// 玩法服获取统治领取情况
        /// </summary>
        public const ushort CMD_G2CS_GODREGION_SHOW_HOST_REWARD = 9249;

        /// <summary>
        /// 玩法服领取统治奖励
        /// </summary>
        public const ushort CMD_G2CS_GODREGION_GET_HOST_REWARD = 9250;
        
        /// <summary>
        /// 玩法服通知跨服服刷新统治区服
        /// </summary>
        public const ushort MSG_CS2G_GODREGION_REFRESH_HOST = 9251;
        
        /// <summary>
        /// 神域信息请求广播
        /// </summary>
        public const ushort MSG_CS2G_GODREGION_REQUEST = 9252;

        /// <summary>
        /// 跨服服向数据服查询玩家属性, 仅用于拉小号
        /// </summary>
        public const ushort CMD_AS2AS_LOAD_FIGURES  = 10001;
        /// <summary>
        /// 跨服服向跨服服同步脏属性
        /// </summary>
        public const ushort MSG_AS2AS_FIGURES_DIRTY = 10002;
        /// <summary>
        /// 跨服服向游戏服查询玩家首页数据
        /// </summary>
        public const ushort CMD_AS2G_LOAD_FIGURES  = 10003;
        /// <summary>
        /// 游戏服向跨服服请求玩家属性
        /// </summary>
        public const ushort CMD_G2AS_QUERY_FIGURES  = 10004;
        /// <summary>
        /// 游戏服向跨服服同步玩家属性
        /// </summary>
        public const ushort MSG_G2AS_SYNC_FIGURES  = 10005;
        /// <summary>
        /// 游戏服向跨服服请求插入排行榜玩家
        /// </summary>
        public const ushort CMD_G2AS_RANK_INSERT  = 10006;
        /// <summary>
        /// 游戏服向跨服服插入一批玩家
        /// </summary>
        public const ushort CMD_G2AS_RANK_INSERT_BATCH = 10007;
        /// <summary>
        /// 游戏服向跨服服从文件里抽出楼层及排名
        /// </summary>
        public const ushort CMD_G2AS_RANK_INSERT_BATCH2 = 10008;
        /// <summary>
        /// 游戏服向跨服服请求修改分数
        /// </summary>
        public const ushort CMD_G2AS_RANK_INCREMENT   = 10009;
        /// <summary>
        /// 游戏服向跨服服请求从排行榜中删除玩家
        /// </summary>
        public const ushort CMD_G2AS_RANK_DELETE  = 10010;
        /// <summary>
        /// 游戏服向跨服服请求掉出排行榜
        /// </summary>
        public const ushort CMD_G2AS_RANK_DROP    = 10011;
        /// <summary>
        /// 游戏服向跨服服请求排行榜中玩家数
        /// </summary>
        public const ushort CMD_G2AS_RANK_COUNT   = 10012;
        /// <summary>
        /// 游戏服向跨服服请求玩家排名和分数
        /// </summary>
        public const ushort CMD_G2AS_RANK_QUERY   = 10013;
        /// <summary>
        /// 游戏服向跨服服请求玩家索引和分数
        /// </summary>
        public const ushort CMD_G2AS_RANK_QUERY_INDEX   = 10014;
        /// <summary>
        /// 游戏服向跨服服请求查询玩家名次范围内的玩家
        /// </summary>
        public const ushort CMD_G2AS_RANK_QUERY_RANGE   = 10015;
        /// <summary>
        /// 游戏服向跨服服请求查询分数范围内的玩家
        /// </summary>
        public const ushort CMD_G2AS_RANK_QUERY_RANGE_BY_SCORE  = 10016;
        /// <summary>
        /// 游戏服向跨服服请求查询排行榜TopN的玩家
        /// </summary>
        public const ushort CMD_G2AS_RANK_QUERY_TOP  = 10017;
        /// <summary>
        /// 跨服跨服服刷新排行
        /// </summary>
        public const ushort CMD_AS2G_RANK_BALANCE = 10018;
        /// <summary>
        /// 跨服跨服服刷新分服Top排行
        /// </summary>
        public const ushort CMD_AS2G_RANK_BALANCE_DIST = 10019;

        /// <summary>
        /// 跨服服向游戏服请求插入排行榜玩家
        /// </summary>
        public const ushort CMD_AS2G_RANK_INSERT = 10020;
        /// <summary>
        /// 跨服服向游戏服批量插入排行榜玩家
        /// </summary>
        public const ushort CMD_AS2G_RANK_BATCH_INSERT = 10021;
        /// <summary>
        /// 游戏服向跨服服请求清除某周期数据
        /// </summary>
        public const ushort CMD_G2AS_RANK_TRUNCATE = 10022;
        /// <summary>
        /// 游戏服向跨服服请求保存某周期数据
        /// </summary>
        public const ushort CMD_G2AS_RANK_INSERT_RAW = 10023;
        /// <summary>
        /// 游戏服向跨服服请求获取某周期数据
        /// </summary>
        public const ushort CMD_G2AS_RANK_GET_RAW = 10024;
        /// <summary>
        /// 游戏服向跨服服请求查询名次附近的玩家
        /// </summary>
        public const ushort CMD_G2AS_RANK_QUERY_AROUND   = 10025;
        /// <summary>
        /// 跨服服通知游戏服发送推送
        /// </summary>
        public const ushort CMD_AS2G_PUSHNOTIFACTION = 10026;
        /// <summary>
        /// 跨服离线外观更新请求
        /// </summary>
        public const ushort CMD_AS2AS_REFRESH_LATEST_FIGURES = 10027;
        /// <summary>
        /// 跨服离线外观更新返回
        /// </summary>
        public const ushort CMD_AS2G_REFRESH_LATEST_FIGURES = 10028;
        /// <summary>
        /// 跨服玩法数据获取
        /// </summary>
        public const ushort CMD_G2AS_REFRESH_LATEST_FIGURES = 10029;

        /// <summary>
        /// 玩家加入竞技场转入房间Top命令
        /// </summary>
        public const ushort G2AS_AREA_TRAIN_JOIN  = 10101;
        /// <summary>
        /// 玩家查看房间信息Top命令
        /// </summary>
        public const ushort G2AS_AREA_TRAIN_VIEW_ROOM  = 10102;
        /// <summary>
        /// 玩家集训房间开启竞技场Top命令配合第一版 后续删除 8103
        /// </summary>
        public const ushort G2AS_AREA_TRAIN_START_SENIOR  = 10103;
        /// <summary>
        /// 玩家集训房间开启竞技场Top命令配合第一版 后续删除 8104
        /// </summary>
        public const ushort G2AS_AREA_TRAIN_START_NORMAL  = 10104;
        /// <summary>
        /// 玩家停止挂机Top命令
        /// </summary>
        public const ushort G2AS_AREA_TRAIN_STOP  = 10105;
        /// <summary>
        /// 玩家查看玩家信息Top命令
        /// </summary>
        public const ushort G2AS_AREA_TRAIN_VIEW_PLAYER  = 10106;
        /// <summary>
        /// 游戏服下发对手信息Top命令
        /// </summary>
        public const ushort G2AS_AREA_TRAIN_LOAD_OPPONENT  = 10107;
        /// <summary>
        /// 跨服属性拉取完成Top命令
        /// </summary>
        public const ushort G2AS_AREA_TRAIN_START_BATTLE  = 10108;
        /// <summary>
        /// 放入战斗Top命令
        /// </summary>
        public const ushort G2AS_AREA_TRAIN_BATTLE_OVER  = 10109;
        /// <summary>
        /// 顶号Top清除战报Top命令
        /// </summary>
        public const ushort G2AS_AREA_TRAIN_REMOVE_BATTLE  = 10110;
        /// <summary>
        /// 游戏服查询营地Top命令
        /// </summary>
        public const ushort G2AS_AREA_TRAIN_VIEW_CAMPS  = 10111;
        /// <summary>
        /// 游戏服下发转营Top命令
        /// </summary>
        public const ushort G2AS_AREA_TRAIN_TRANSFER_CAMP  = 10112;
        /// <summary>
        /// 游戏服下发战斗开始查找空白营地Top命令
        /// </summary>
        public const ushort G2AS_AREA_TRAIN_FIND_EMPTY  = 10113;
        /// <summary>
        /// 游戏服下发战斗开始查找敌方营地Top命令
        /// </summary>
        public const ushort G2AS_AREA_TRAIN_FIND_ENEMY  = 10114;
        /// <summary>
        /// 游戏服下发战斗开始挑战机器人Top命令
        /// </summary>
        public const ushort G2AS_AREA_TRAIN_ATK_ROBOT  = 10116;
        /// <summary>
        /// 游戏服下发战斗开始查找敌方营地Top命令
        /// </summary>
        public const ushort G2AS_AREA_TRAIN_FIND_SNATCH  = 10115;
        
        /// <summary>
        /// 游戏服下发进入诸神黄昏报名Top命令
        /// </summary>
        public const ushort G2AS_AREA_GODFALL_JOIN  = 10201;

        /// <summary>
        /// 跨服服请求查询玩家属性
        /// </summary>
        public const ushort CMD_G2AS_AREA_LUCKY_CODE_EXCHANGE  = 10301;
        /// <summary>
        /// 跨服服请求查询玩家属性
        /// </summary>
        public const ushort CMD_G2AS_AREA_LUCKY_CODE_DISPLAY  = 10302;
        /// <summary>
        /// 跨服服请求查询玩家属性
        /// </summary>
        public const ushort CMD_G2AS_AREA_LUCKY_CODE_BOARD  = 10303;

        /// <summary>
        /// The camp war codes fill two sub-ranges. The G2AS_AREA_CAMPWAR_ names start here at 10501
        /// and run to 10533. The AS2G_AREA_CAMPWAR_ names start at 10551. New G2AS_AREA_CAMPWAR_
        /// codes therefore have room up to 10550 before they reach the second group. This block
        /// sits above the lucky code block at 10301 to 10303 and below the theme block that starts
        /// at 12001.
        /// </summary>
        public const ushort G2AS_AREA_CAMPWAR_QUERY_ENTRY = 10501;
        /// <summary>
        /// Sent after the entry query at 10501. Both codes use the same G2AS_AREA_ prefix as the
        /// training codes at 10101 and the godfall code at 10201.
        /// </summary>
        public const ushort G2AS_AREA_CAMPWAR_JOIN = 10502;
        /// <summary>
        /// The election codes run from 10503 to 10506 (apply, candidate text, candidate list,
        /// vote). Keep them next to each other so one range check covers the election steps.
        /// </summary>
        public const ushort G2AS_AREA_CAMPWAR_ELECTION_APPLY = 10503;
        public const ushort G2AS_AREA_CAMPWAR_SET_CANDIDATE_TEXT = 10504;
        public const ushort G2AS_AREA_CAMPWAR_QUERY_CANDIDATES = 10505;
        public const ushort G2AS_AREA_CAMPWAR_VOTE = 10506;
        /// <summary>
        /// The map, city, attack and move-or-garrison codes sit together from 10507 to 10510.
        /// </summary>
        public const ushort G2AS_AREA_CAMPWAR_QUERY_MAP = 10507;
        public const ushort G2AS_AREA_CAMPWAR_QUERY_CITY = 10508;
        public const ushort G2AS_AREA_CAMPWAR_ATTACK = 10509;
        public const ushort G2AS_AREA_CAMPWAR_MOVE_OR_GARRISON = 10510;
        /// <summary>
        /// The faction hall and dispatch codes run from 10511 to 10514. Dispatch options (10512)
        /// and the dispatch list (10513) come before the dispatch itself (10514).
        /// </summary>
        public const ushort G2AS_AREA_CAMPWAR_QUERY_FACTION_HALL = 10511;
        public const ushort G2AS_AREA_CAMPWAR_SET_DISPATCH_OPTIONS = 10512;
        public const ushort G2AS_AREA_CAMPWAR_QUERY_DISPATCH_LIST = 10513;
        public const ushort G2AS_AREA_CAMPWAR_DISPATCH = 10514;
        /// <summary>
        /// The income pair: 10515 queries the income and 10516 claims it.
        /// </summary>
        public const ushort G2AS_AREA_CAMPWAR_QUERY_INCOME = 10515;
        public const ushort G2AS_AREA_CAMPWAR_CLAIM_INCOME = 10516;
        public const ushort G2AS_AREA_CAMPWAR_SET_FOCUS_TARGETS = 10517;
        public const ushort G2AS_AREA_CAMPWAR_SET_MEMBER_POST = 10518;
        public const ushort G2AS_AREA_CAMPWAR_SET_FACTION_ANNOUNCEMENT = 10519;
        public const ushort G2AS_AREA_CAMPWAR_QUERY_PUBLICITY = 10520;
        public const ushort G2AS_AREA_CAMPWAR_ADD_TOKEN = 10521;
        /// <summary>
        /// The impeach code is numbered 10523, directly after the token code at 10521.
        /// </summary>
        public const ushort G2AS_AREA_CAMPWAR_IMPEACH = 10523;
        public const ushort G2AS_AREA_CAMPWAR_QUERY_FACTION_NEWS = 10524;
        public const ushort G2AS_AREA_CAMPWAR_QUERY_FACTION_ORDERS = 10525;
        public const ushort G2AS_AREA_CAMPWAR_PUBLISH_FACTION_ORDER = 10526;
        public const ushort G2AS_AREA_CAMPWAR_CHAT = 10527;
        /// <summary>
        /// The auction codes run from 10528 to 10533: query, commit bid, watch, records, refund
        /// claim and dividend claim. The matching delivery code in the other direction is 10558.
        /// </summary>
        public const ushort G2AS_AREA_CAMPWAR_QUERY_AUCTION = 10528;
        public const ushort G2AS_AREA_CAMPWAR_AUCTION_COMMIT_BID = 10529;
        public const ushort G2AS_AREA_CAMPWAR_SET_AUCTION_WATCH = 10530;
        public const ushort G2AS_AREA_CAMPWAR_QUERY_AUCTION_RECORDS = 10531;
        public const ushort G2AS_AREA_CAMPWAR_CLAIM_AUCTION_REFUND = 10532;
        /// <summary>
        /// This is the highest G2AS_AREA_CAMPWAR_ code, 10533. That leaves 10534 to 10550 free
        /// before the AS2G_AREA_CAMPWAR_ group.
        /// </summary>
        public const ushort G2AS_AREA_CAMPWAR_CLAIM_AUCTION_DIVIDEND = 10533;
        /// <summary>
        /// Start of the AS2G_AREA_CAMPWAR_ group at 10551, which runs to 10558. It is kept 50 above
        /// the start of the G2AS group at 10501, so the two groups can each grow without their
        /// numbers meeting.
        /// </summary>
        public const ushort AS2G_AREA_CAMPWAR_LOAD_MEMBER = 10551;
        public const ushort AS2G_AREA_CAMPWAR_FACTION_ASSIGNED = 10552;
        public const ushort AS2G_AREA_CAMPWAR_FACTION_RANK_REWARD = 10553;
        public const ushort AS2G_AREA_CAMPWAR_PUSH = 10554;
        public const ushort AS2G_AREA_CAMPWAR_MEMBER_ACTION_RESULT = 10555;
        /// <summary>
        /// Chat in this direction is 10556, while the G2AS chat code is 10527. These are different
        /// numbers for the two directions, so a handler keyed on one will not receive the other.
        /// </summary>
        public const ushort AS2G_AREA_CAMPWAR_CHAT = 10556;
        public const ushort AS2G_AREA_CAMPWAR_CLEAR_CHAT = 10557;
        /// <summary>
        /// This is the last camp war code, 10558. The next code used in this table is 12001, so
        /// everything from 10559 to 12000 is free.
        /// </summary>
        public const ushort AS2G_AREA_CAMPWAR_AUCTION_DELIVERY = 10558;
        
        /// <summary>
        /// 跨服主题_玩家请求匹配
        /// </summary>
        public const ushort CMD_G2CS_THEME_RALLYMATCH_ROLES = 12001;
        
        /// <summary>
        /// 跨服主题_玩家请求自身信息
        /// </summary>
        public const ushort CMD_G2CS_THEME_RALLYMATCH_ROLE = 12002;
        
        /// <summary>
        /// 跨服主题_玩家请求替换伙伴
        /// </summary>
        public const ushort CMD_G2CS_THEME_RALLYMATCH_REPLACE = 12003;
        
        /// <summary>
        /// 跨服主题_玩家查看排名
        /// </summary>
        public const ushort CMD_G2CS_THEME_RALLYMATCH_RANK = 12004;
        
        /// <summary>
        /// 跨服主题_玩家查看模型
        /// </summary>
        public const ushort CMD_G2CS_THEME_RALLYMATCH_MODEL = 12005;
        
        /// <summary>
        /// 跨服主题_游戏服通知跨服服世界BOSS 开启
        /// </summary>
        public const ushort MSG_G2CS_THEME_BOSS_SYNC_REMOTE = 12010;
        
        /// <summary>
        /// 跨服主题_游戏服通知跨服服世界BOSS 伤害
        /// </summary>
        public const ushort CMD_G2CS_THEME_BOSS_SYNC_DAMAGE = 12011;

        /// <summary>
        /// 跨服主题_虚空碎裂积分上报
        /// </summary>
        public const ushort CMD_G2CS_THEME_VOIDCLASH_SCORE = 12020;
        
        /// <summary>
        /// 跨服主题_虚空碎裂积分上报
        /// </summary>
        public const ushort CMD_G2CS_THEME_VOIDCLASH_QUERY_RANK = 12021;
        /// <summary>
        /// 跨服主题_虚空碎裂积分上报
        /// </summary>
        public const ushort CMD_G2CS_THEME_VOIDCLASH_QUERY_SCORE = 12022;

        /// <summary>
        /// 跨服_周周年庆_投入游戏
        /// </summary>
        public const ushort CMD_G2CS_ANNIVERSARY_GAME_JOIN = 12030;

        /// <summary>
        /// 跨服_周周年庆_上报积分
        /// </summary>
        public const ushort CMD_G2CS_ANNIVERSARY_GAME_SCORE = 12031;

        /// <summary>
        /// 跨服_周周年庆_分配阵营
        /// </summary>
        public const ushort CMD_G2CS_ANNIVERSARY_GAME_CAMPS = 12032;

        /// <summary>
        /// 跨服_周周年庆_阵营加成
        /// </summary>
        public const ushort MSG_G2CS_ANNIVERSARY_GAME_CAMP_BALANCE = 12033;
        
        /// <summary>
        /// 跨服_周周年庆_吃蛋糕分红
        /// </summary>
        public const ushort MSG_G2CS_ANNIVERSARY_CAKE_DIVIDEND_BALANCE = 12034;

        /// <summary>
        /// 跨服_幸运码使用请求
        /// </summary>
        public const ushort CMD_G2CS_ZONE_LUCKY_CODE_EXCHANGE = 12040;
        
        /// <summary>
        /// 跨服_幸运码展示请求
        /// </summary>
        public const ushort CMD_G2CS_ZONE_LUCKY_CODE_DISPLAY = 12041;
        
        /// <summary>
        /// 跨服_幸运码排名请求
        /// </summary>
        public const ushort CMD_G2CS_ZONE_LUCKY_CODE_BOARD = 12042;

        /// <summary>
        /// 请求Cup服同步开始信息
        /// </summary>
        public const ushort MSG_G2CS_ZONELEGIONCUP_SYNC_REMOTE                  = 13701;
        /// <summary>
        /// 请求Cup服完成同步开始信息
        /// </summary>
        public const ushort MSG_CS2G_ZONELEGIONCUP_SYNC_REMOTE                  = 13702;
        /// <summary>
        /// 请求Cup服投票
        /// </summary>
        public const ushort CMD_G2CS_ZONELEGIONCUP_VOTE                         = 13703;
        /// <summary>
        /// 请求Cup服投票列表
        /// </summary>
        public const ushort CMD_G2CS_ZONELEGIONCUP_VOTE_LIST                    = 13704;
        /// <summary>
        /// 请求Cup服某场次的投票详情
        /// </summary>
        public const ushort CMD_G2CS_ZONELEGIONCUP_VOTE_MATCH                   = 13705;
        /// <summary>
        /// 请求Cup服投票通知Clean进程
        /// </summary>
        public const ushort CMD_CS2G_ZONELEGIONCUP_VOTE                         = 13706;
        /// <summary>
        /// 结算的时候请求赛程信息
        /// </summary>
        public const ushort CMD_G2CS_ZONELEGIONCUP_LOAD_GROUPS                  = 13707;
        /// <summary>
        /// 查询军团Cup赛程
        /// </summary>
        public const ushort CMD_G2CS_ZONELEGIONCUP_LOAD_MATCH                   = 13708;
        /// <summary>
        /// 查询我的军团Cup比赛
        /// </summary>
        public const ushort CMD_G2CS_ZONELEGIONCUP_MY_MATCH                     = 13709;
        /// <summary>
        /// 通知Cup服我的队伍信息，目前只有阵容使用了这个协议
        /// </summary>
        public const ushort CMD_G2CS_ZONELEGIONCUP_UPDATE_TEAM                  = 13710;
        /// <summary>
        /// 通知Cup服报名
        /// </summary>
        public const ushort MSG_CS2G_ZONELEGIONCUP_RESET                        = 13711;

        /// <summary>
        /// 请求Cup服段位榜
        /// </summary>
        public const ushort CMD_G2CS_ZONELEGIONCUP_LAST_CHAMPION                = 13712;

        /// <summary>
        /// 查询队伍列表
        /// </summary>
        public const ushort CMD_CS2G_ZONELEGIONCUP_GET_TEAM_LIST                = 13713;

        /// <summary>
        /// 赛季结算战绩
        /// </summary>
        public const ushort CMD_CS2G_ZONELEGIONCUP_SEASON_BALANCE               = 13714;
        
        /// <summary>
        /// 获取军团队伍
        /// </summary>
        public const ushort CMD_G2CS_ZONELEGIONCUP_GET_TEAM                     = 13716;
        
        /// <summary>
        /// 分配匹配数据
        /// </summary>
        public const ushort CMD_CS2G_ZONE_DICEMAP_MATCH_DATA = 16001;  
        /// <summary>
        /// 更新玩家数据
        /// </summary>
        public const ushort MSG_G2CS_ZONE_DICEMAP_UPDATE_PLAYER = 16002;  
        /// <summary>
        /// 玩家获取匹配数据
        /// </summary>
        public const ushort CMD_G2CS_ZONE_DICEMAP_GET_MATCH = 16003;
        /// <summary>
        /// 玩家选择匹配数据
        /// </summary>
        public const ushort CMD_G2CS_ZONE_DICEMAP_SELECT_MATCH = 16004;
        /// <summary>
        /// 通知跨服服，本区域比赛收尾
        /// </summary>
        public const ushort MSG_G2CS_ZONE_DICEMAP_FINISH_MATCH = 16005;
        
        /// <summary>
        /// 全服红包数据同步
        /// </summary>
        public const ushort MSG_CS2G_ZONE_RED_PACKET_SYNC = 17001;

        /// <summary>
        /// 发送全服红包
        /// </summary>
        public const ushort MSG_G2CS_ZONE_RED_PACKET_SEND = 17002;

        /// <summary>
        /// 领取全服红包奖励
        /// </summary>
        public const ushort CMD_G2CS_ZONE_RED_PACKET_REWARD = 17003;

        /// <summary>
        /// 领取全服红包记录
        /// </summary>
        public const ushort CMD_G2CS_ZONE_RED_PACKET_GET_LIST = 17004;

        
        /// <summary>
        /// 领取全服红包过期清理
        /// </summary>
        public const ushort MSG_CS2G_ZONE_RED_PACKET_REMOVE = 17005;
        
        /// <summary>
        /// 每日BOSS上报伤害
        /// </summary>
        public const ushort MSG_G2CS_ZONE_DAILYBOSS_ADD_DAMAGE = 17103;

        #region 第车合一玩法：诸神战场

        /// <summary>
        /// 请求区服赛阶段对战列表
        /// </summary>
        public const ushort CMD_G2CS_ZONE_DESTINYARENA_BATTLE_LIST = 17201;
        /// <summary>
        /// 请求区服赛阶段对战暂存信息
        /// </summary>
        public const ushort CMD_G2CS_ZONE_DESTINYARENA_BATTLE_INFO = 17202;
        /// <summary>
        /// 对战检查
        /// </summary>
        public const ushort CMD_G2CS_ZONE_DESTINYARENA_BATTLE_CHECK = 17203;
        /// <summary>
        /// 区服赛对战结果
        /// </summary>
        public const ushort CMD_G2CS_ZONE_DESTINYARENA_BATTLE_BALANCE = 17204;

        /// <summary>
        /// 請求跨服requestbouncing賽程信息
        /// </summary>
        public const ushort MSG_G2CS_ZONEDESTINYARENACUP_SYNC_REMOTE = 17205;
        /// <summary>
        /// 請求跨服求sync t實例信息
        /// </summary>
        public const ushort MSG_CS2G_ZONEDESTINYARENACUP_SYNC_REMOTE = 17206;

        /// <summary>
        /// 跨服执行投票
        /// </summary>
        public const ushort CMD_G2CS_ZONE_DESTINYARENA_CUP_VOTE = 17207;
        /// <summary>
        /// 请求投票信息列表
        /// </summary>
        public const ushort CMD_G2CS_ZONE_DESTINYARENA_CUP_VOTE_LIST = 17208;
        /// <summary>
        /// 请求某场次投票详情
        /// </summary>
        public const ushort CMD_G2CS_ZONE_DESTINYARENA_CUP_VOTE_MATCH = 17209;
        /// <summary>
        /// 请求Cup服完成同步开始信息
        /// </summary>
        public const ushort CMD_CS2G_ZONEDESTINYARENACUP_VOTE = 17210;
        /// <summary>
        /// 结算的时候请求赛程信息
        /// </summary>
        public const ushort CMD_G2CS_ZONE_DESTINYARENA_CUP_LOAD_GROUPS = 17211;
        /// <summary>
        /// 查询Cup赛程
        /// </summary>
        public const ushort CMD_G2CS_ZONE_DESTINYARENA_CUP_LOAD_MATCH = 17212;
        /// <summary>
        /// 查询我的Cup比赛
        /// </summary>
        public const ushort CMD_G2CS_ZONE_DESTINYARENA_CUP_MY_MATCH = 17213;
        /// <summary>
        /// 通知Cup服我的队伍信息，目前只有阵容使用了这个协议
        /// </summary>
        public const ushort CMD_G2CS_ZONE_DESTINYARENA_CUP_UPDATE_TEAM = 17214;
        /// <summary>
        /// 通知Cup服报名
        /// </summary>
        public const ushort MSG_CS2G_ZONEDESTINYARENACUP_RESET = 17215;
        /// <summary>
        /// 查询Cup服积分榜
        /// </summary>
        public const ushort CMD_G2CS_ZONE_DESTINYARENA_CUP_RANK = 17216;
        /// <summary>
        /// 获取扫荡数据
        /// </summary>
        public const ushort CMD_G2CS_ZONE_DESTINYARENA_SWEEP = 17217;
        /// <summary>
        /// 查询Cup服排行榜
        /// </summary>
        public const ushort CMD_G2CS_ZONE_DESTINYARENA_RANK = 17218;
        /// <summary>
        /// 请求赛季赞列表
        /// </summary>
        public const ushort CMD_G2CS_ZONE_DESTINYARENA_SEASON_VOTE_LIST = 17219;
        /// <summary>
        /// 取1/2/4名
        /// </summary>
        public const ushort CMD_G2CS_ZONE_DESTINYARENA_CUP_TOP3 = 17220;
        /// <summary>
        /// 查询玩家信息
        /// </summary>
        public const ushort CMD_G2CS_ZONE_DESTINYARENA_GET_PLAYER_INFO = 17221;
        /// <summary>
        /// 查询第一名
        /// </summary>
        public const ushort CMD_G2CS_ZONE_DESTINYARENA_BALANCE_TOP = 17222;

        #endregion
        
        #region 每日挑战BOSS-17300
        /// <summary>
        /// 此BOSS通知跨服服初始化 17300BOSS跨服服通知游戏服
        /// 玩家进入BOSS页面刷新BOSS数据请求
        /// </summary>
        public const ushort CMD_G2CS_TACTICAL_TRIAL_INFO       = 17301;
        /// <summary>
        /// 伙伴对战时，查询对应第车合一玩法的目标数据
        /// </summary>
        public const ushort CMD_G2CS_TACTICAL_TRIAL_MATCH       = 17302;
        /// <summary>
        /// 目标查询
        /// </summary>
        public const ushort CMD_G2CS_TACTICAL_TRIAL_LIST        = 17303;
        /// <summary>
        /// 添加玩家当日挑战BOSS的记录
        /// </summary>
        public const ushort CMD_G2CS_TACTICAL_TRIAL_DAILY       = 17305;
        /// <summary>
        /// 选择挑战目标
        /// </summary>
        public const ushort CMD_G2CS_TACTICAL_TRIAL_TARGET      = 17306;
        /// <summary>
        /// 挑战BOSS
        /// </summary>
        public const ushort CMD_G2CS_TACTICAL_TRIAL_BATTLE      = 17307;
        /// <summary>
        /// 请求战斗结果，发送奖励
        /// </summary>
        public const ushort CMD_G2CS_TACTICAL_TRIAL_RESULT      = 17308;
        /// <summary>
        /// 取消挑战
        /// </summary>
        public const ushort CMD_G2CS_TACTICAL_TRIAL_CANCEL      = 17309;
        #endregion
    }
}
