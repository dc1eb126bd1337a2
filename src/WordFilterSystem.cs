/*
 * Holds the game's banned-word and banned-name lists and checks player text against them, adding a
 * WeChat content check for some players. List texts live in the component's Datas, keyed by type.
 * Init fills Datas from the BlackWord collection in Mongo, SyncRemote fills it from the admin
 * manager, and SetFilterWordAsync changes one entry and broadcasts it; each path then rebuilds the
 * matching WordFilter.I filters. The Verify methods run a local format check, then the WeChat
 * check, then the local filter, and the WeChat check awaits a fresh token through
 * RefreshWeChatToken.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using ETModel;
using MongoDB.Driver;

namespace ETHotfix
{
    public static class WordFilterSystem
    {
        /// <summary>
        /// Type keys shared by Datas, the BlackWord documents and the LoadFilter switch. A type not
        /// listed here is stored but never loaded into a filter.
        /// </summary>
        public const string RegexWords = "RegexWords";
        public const string RegexFraud = "RegexFraud";
        public const string RegexNames = "RegexNames";
        public const string BanNames = "BanNames";
        public const string BanWords = "BanWords";

        /// <summary>
        /// Identifiers sent when requesting the WeChat mini-game token. The key is used only in the
        /// signature and is removed before the request is sent.
        /// </summary>
        private const int WeChatAppId = 0;
        private const int WeChatChannelId = 1400;
        private const string WeChatApiKey = "YOUR_WECHAT_API_KEY";
        private const string WeChatTokenUrl = "https://cp.platform.example/open-api/v1/extend/get/mini-game-token";

        /// <summary>
        /// Retries the Mongo query every second until it completes without throwing, so startup
        /// does not continue past this point while the database is unreachable. Loaded documents
        /// overwrite Datas entries by type. The filters are built afterwards even if nothing was
        /// loaded, because GetText falls back to config text files.
        /// </summary>
        public static async ETTask Init(this WordFilterComponent self)
        {
            while (true)
            {
                try
                {
                    var list = await Mongo.Admin.FindManyAsync<BlackWord>(Mongo.Filter<BlackWord>().Empty);
                    if (list != null)
                    {
                        foreach (var d in list)
                        {
                            self.Datas[d.Type] = d.Content;
                        }
                    }
                    break;
                }
                catch (Exception)
                {
                    // ignored
                }

                await TimerComponent.Instance.WaitAsync(1000);
            }

            LoadFilter(self);
        }

        public static async ETTask Unload(this WordFilterComponent self)
        {
            await ETTask.CompletedTask;
        }

        public static async ETTask<DData> SetFilterWordAsync(this WordFilterComponent self, string type, string content)
        {
            if (type == null || content == null)
            {
                return AdminResult.Argument;
            }

            try
            {
                // Each non-empty line becomes one alternative of a '|'-joined pattern, so "foo\r\n
                // bar \n\nbaz" becomes "foo|bar|baz". Empty entries are dropped before trimming,
                // so a line of only spaces still adds an empty alternative: "foo\n  \nbar" becomes
                // "foo||bar".
                content = string.Join('|', content
                    .Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(v => v.Trim()));

                // Compiling the content in a throwaway RegexFilter rejects an invalid pattern with
                // error 2301 before anything is saved or applied.
                new RegexFilter().Init(content);
            }
            catch (Exception e)
            {
                Log.Error(e);
                return AdminResult.Error(2301, e.Message);
            }

            try
            {
                BlackWord model = new BlackWord() { Type = type, Content = content };
                // If saving fails, error 1007 is returned, and neither the local filters nor other
                // servers are changed.
                await Mongo.Admin.ReplaceAsync<BlackWord>(v => v.Type == type, model, true);
            }
            catch (Exception ex)
            {
                return AdminResult.Error(1007, ex.Message);
            }
            // The change is applied locally only after the save succeeds, then pushed to every
            // server. The broadcast's outcome does not change the Success result.
            self.SetFilterWord(type, content);

            var d = new DData("key", type, "value", content);
            await WebAdminApi.Post(
                App.Config.ManagerServer.GetServers(AppType.AllServer),
                AdminOper.SetFilterWord,
                d);
            return AdminResult.Success();
        }

        /// <summary>
        /// Returns every Datas entry as a key/value pair. SyncRemote on other servers sends this
        /// command to the admin manager and copies the reply into its own Datas.
        /// </summary>
        public static async ETTask<DData> CMD_A2M_LOAD_WORD_FILTER(this WordFilterComponent self, DData args)
        {
            DData result = new DData();
            foreach (var e in self.Datas)
            {
                result.Set(e.Key, e.Value);
            }
            return result;
        }

        public static void Awake(this WordFilterComponent self)
        {
        }

        public static void Load(this WordFilterComponent self)
        {
        }

        public static void LoadFilter(this WordFilterComponent self)
        {
            LoadFilter(self, BanNames);
            LoadFilter(self, BanWords);
            LoadFilter(self, RegexWords);
            LoadFilter(self, RegexFraud);
            LoadFilter(self, RegexNames);
        }

        /// <summary>
        /// Rebuilds only the filter matching type, using the text from GetText. An unknown type
        /// returns false and changes nothing.
        /// </summary>
        public static bool LoadFilter(this WordFilterComponent self, string type)
        {
            switch (type)
            {
                case BanNames:
                    WordFilter.I.BanName.Init(self.GetText(type));
                    break;
                case BanWords:
                    WordFilter.I.BanWord.Init(self.GetText(type));
                    break;
                case RegexNames:
                    WordFilter.I.RegexName.Init(self.GetText(type));
                    break;
                case RegexWords:
                    WordFilter.I.RegexWord.Init(self.GetText(type));
                    break;
                case RegexFraud:
                    WordFilter.I.RegexFraud.Init(self.GetText(type));
                    break;
                default:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// A stored non-empty text wins. A missing or empty entry falls back to the config file
        /// named by the type with a .txt extension.
        /// </summary>
        public static string GetText(this WordFilterComponent self, string type)
        {
            self.Datas.TryGetValue(type, out string text);
            if (string.IsNullOrEmpty(text)) text = ConfigHelper.GetText(type, ".txt");
            return text;
        }

        /// <summary>
        /// Stores the content, then reloads only this type. The bool from LoadFilter is ignored, so
        /// an unknown type is kept in Datas without affecting any filter.
        /// </summary>
        public static void SetFilterWord(this WordFilterComponent self, string type, string content)
        {
            self.Datas[type] = content;
            self.LoadFilter(type);
        }

        public static bool IsLegalName(this WordFilterComponent self, string name)
        {
            if (string.IsNullOrEmpty(name)) return false;
            return WordFilter.I.CheckName(name);
        }

        /// <summary>
        /// 加载微信token
        /// </summary>
        public static async ETTask LoadWeChatTokenAsync(this WordFilterComponent self, string type)
        {
            // The signature is the MD5 of all parameters, including the key, in the form
            // ToHttpParam builds. The key is then removed and the signature added, so the request
            // carries sign but not key.
            DData data = new DData(5);
            data.Set("appId", WeChatAppId);
            data.Set("channelId", WeChatChannelId);
            data.Set("timestamp", DateMgr.Game.GetMillisecond());
            data.Set("type", "wx");
            data.Set("key", WeChatApiKey);

            string sign = Security.MD5(data.ToHttpParam());
            data.Remove("key");
            data.Set("sign", sign);

            //最多重试5次，如果5次都失败了就放弃重试
            int times = 5;
            // Each failed attempt counts times down from 5, and a failure with times already at 0
            // ends the loop, so at most six requests are made, one second apart. Success needs
            // code 0 and a data object; a code-0 reply without data counts as a failure.
            while (true)
            {
                DData result = null;
                string re = await HttpX.PostJsonAsync(WeChatTokenUrl, data);
                if (!string.IsNullOrEmpty(re))
                {
                    result = DData.RestoreJson(re);
                    if (result.QueryInt("code") == 0)
                    {
                        var msgData = result.QueryData("data");
                        if (msgData != null)
                        {
                            self.WeChatAccessToken = msgData.QueryString("accessToken");
                            // The expiry is the current game time plus the returned expiresIn. The
                            // check URL is rebuilt with the new token, so CheckWeChatAsync always
                            // posts with the latest one.
                            self.WeChatTokenExpiredTime = DateMgr.Game.Now + msgData.QueryInt("expiresIn");
                            self.WeChatMessageCheckUrl = $"https://api.weixin.qq.com/wxa/msg_sec_check?access_token={self.WeChatAccessToken}";
                            Log.Event("更新微信token成功！");
                            break;
                        }
                    }
                }

                if (times > 0) times--;
                else
                {
                    // The last reply's msg and code are logged only when the final attempt got a
                    // non-empty response; otherwise a generic failure is logged.
                    if (result != null)
                    {
                        Log.Error($"获取微信token失败，失败原因：{result.Query("msg")}/{result.Query("code")}");
                        break;
                    }

                    Log.Error($"获取微信token失败");
                    break;
                }

                await TimerComponent.Instance.WaitAsync(1000);
            }
        }

        /// <summary>
        /// 刷新微信token
        /// </summary>
        public static async ETTask RefreshWeChatToken(this WordFilterComponent self)
        {
            // Waits on the component's "WeChat" task only once the stored expiry time has been
            // reached; before that it returns at once.
            if (DateMgr.Game.Now >= self.WeChatTokenExpiredTime)
                await self.Task.Wait("WeChat");
        }

        /// <summary>
        /// 验证角色名称
        /// </summary>
        public static async ETTask<string> VerifyRoleName(this WordFilterComponent self, Player player, string text)
        {
            // The local format check's own error code is returned unchanged, while a WeChat
            // rejection or a local filter hit becomes Name_Ban. Role names use
            // PlayerHelper.IsLegalName for the last step, where team and legion names use
            // WordFilter.I.CheckName.
            string err = PlayerHelper.Instance.VerifyName(text, false, true);
            if (err != null) return err;

            err = await self.CheckProfile(player, text);
            if (err != null) return "Name_Ban";

            if (!PlayerHelper.Instance.IsLegalName(text)) return "Name_Ban";

            return null;
        }

        /// <summary>
        /// 验证队伍名称
        /// </summary>
        public static async ETTask<string> VerifyTeamName(this WordFilterComponent self, Player player, string text)
        {
            string err = PlayerHelper.Instance.VerifyTeamName(text, false);
            if (err != null) return err;

            err = await self.CheckProfile(player, text);
            if (err != null) return "Name_Ban";

            if (!WordFilter.I.CheckName(text)) return "Name_Ban";

            return null;
        }

        /// <summary>
        /// 验证军团名称
        /// </summary>
        public static async ETTask<string> VerifyLegionName(this WordFilterComponent self, Player player, string text)
        {
            string err = PlayerHelper.Instance.VerifyLegionName(text, false, true);
            if (err != null) return err;

            err = await self.CheckProfile(player, text);
            if (err != null) return "Name_Ban";

            if (!WordFilter.I.CheckName(text)) return "Name_Ban";
            return null;
        }

        /// <summary>
        /// 验证军团公告
        /// </summary>
        public static async ETTask<string> VerifyLegionNotice(this WordFilterComponent self, Player player, string text)
        {
            // Free-text fields go through CheckMessage and WordFilter.I.CheckWord, where names go
            // through CheckProfile and CheckName.
            string err = PlayerHelper.Instance.VerifyLegionNotice(text, false);
            if (err != null) return err;

            err = await self.CheckMessage(player, text);
            if (err != null) return "Legion_Notice_Ban";

            if (!WordFilter.I.CheckWord(text)) return "Legion_Notice_Ban";

            return null;
        }

        /// <summary>
        /// 军团宣言
        /// </summary>
        public static async ETTask<string> VerifyLegionSlogan(this WordFilterComponent self, Player player, string text)
        {
            string err = PlayerHelper.Instance.VerifyLegionSlogan(text, false);
            if (err != null) return err;

            err = await self.CheckMessage(player, text);
            if (err != null) return "Legion_Slogan_Ban";

            if (!WordFilter.I.CheckWord(text)) return "Legion_Slogan_Ban";

            return null;
        }

        /// <summary>
        /// 验证英雄点评
        /// </summary>
        public static async ETTask<string> VerifyHeroComment(this WordFilterComponent self, Player player, string text)
        {
            string err = PlayerHelper.Instance.VerifyHeroComment(text, false);
            if (err != null) return err;

            err = await self.CheckMessage(player, text);
            if (err != null) return "Hero_Comment_Ban";

            if (!WordFilter.I.CheckWord(text)) return "Hero_Comment_Ban";

            return null;
        }

        /// <summary>
        /// 检查账户信息
        /// </summary>
        public static async ETTask<string> CheckProfile(this WordFilterComponent self, Player player, string text)
        {
            User user = player.User;
            // A player without a User, or whose channel is not in WeChatChannel, skips the remote
            // check and passes.
            if (user == null || !self.WeChatChannel.Contains(user.ChannelId)) return null;

            // The content, version 2, scene 1 and the user's id as openid form the body posted to
            // the WeChat check URL.
            DData data = new DData(4);
            data.Set("content", text);
            data.Set("version", 2);
            data.Set("scene", 1);
            data.Set("openid", user.UserId);
            return await self.CheckWeChatAsync(data);
        }

        /// <summary>
        /// 检查聊天信息
        /// </summary>
        public static async ETTask<string> CheckMessage(this WordFilterComponent self, Player player, string text)
        {
            User user = player.User;
            if (user == null || !self.WeChatChannel.Contains(user.ChannelId)) return null;

            DData data = new DData(4);
            data.Set("content", text);
            data.Set("version", 2);
            // Scene 2 here, against scene 1 in CheckProfile, is the only difference between the
            // two requests.
            data.Set("scene", 2);
            data.Set("openid", user.UserId);
            return await self.CheckWeChatAsync(data);
        }

        /// <summary>
        /// Returns null for a pass or "Content_Illegal" for a rejection. Error 40001 triggers one
        /// token refresh and one retry, capped by times. Only errcode 0 with a result whose label
        /// is not 100 rejects. Label 100, a missing result, a null response, any other errcode, or
        /// an exception while reading the reply all return null.
        /// </summary>
        private static async ETTask<string> CheckWeChatAsync(this WordFilterComponent self, DData args)
        {
            await self.RefreshWeChatToken();
            int times = 0;
            while (true)
            {
                string re = await HttpX.PostJsonAsync(self.WeChatMessageCheckUrl, args);
                if (re == null) break;
                try
                {
                    var result = DData.RestoreJson(re);
                    int errcode = result.QueryInt("errcode");
                    if (errcode == 40001 && times < 1)
                    {
                        times++;
                        await self.Task.Wait("WeChat");
                        continue;
                    }
                    if (errcode == 0)
                    {
                        result = result.QueryData("result");
                        if (result == null || result.QueryInt("label") == 100)
                            return null;
                        return "Content_Illegal";
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ex);
                }

                break;
            }
            return null; //通过
        }

        /// <summary>
        /// 加载生效阻止词
        /// </summary>
        public static async ETTask SyncRemote(this WordFilterComponent self)
        {
            // Retries every second, with no limit, until the admin manager answers successfully.
            // Received entries overwrite Datas by key, entries it does not send keep their value,
            // and all five filters are rebuilt once at the end.
            Log.Event("开始同步CMD_A2M_LOAD_WORD_FILTER指令");
            while (true)
            {
                DData result = await InnerCommand.Send(AppType.AdminManager, IMSGID.CMD_A2M_LOAD_WORD_FILTER, DData.Empty);
                if (ErrType.IsSuccess(result))
                {
                    foreach (var e in result)
                    {
                        self.Datas[e.Key] = e.Value as string;
                    }
                    self.LoadFilter();
                    break;
                }

                Log.EventRed("同步CMD_A2M_LOAD_WORD_FILTER指令失败，重试中。。。");
                await TimerComponent.Instance.WaitAsync(1000);
            }
            Log.Event("完成同步CMD_A2M_LOAD_WORD_FILTER指令");
        }
    }
}
