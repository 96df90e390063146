// Stand-in for the game server: the routes, each answered from the request, the state and the data file.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using Google.Protobuf;
using Newtonsoft.Json;
using Dortario.PB;

namespace GameServer
{
    public partial class Server
    {
        void AddRoutes()
        {
            On<LoginReq>("/login/device", Login, true);
            On<BaseReq>("/user/data/get", (r, u) => u.Save == null ? Fail(414, "no data")
                : new GetUserDataRes { Code = Ok, Data = SaveOf(u) });
            routes["/user/data/update"] = ((bytes, u) =>
            {
                u.Save = Convert.ToBase64String(bytes);
                return new UserUpdateRes { Code = Ok, Time = Now };
            }, false);
            On<BaseReq>("/user/data/delete", Delete);

            On<GoogleBindReq>("/user/bind/google", Bind);
            On<BaseReq>("/user/unbind", (r, u) =>
            {
                foreach (var k in state.Binds.Where(b => b.Value == u.Uid).Select(b => b.Key).ToList()) state.Binds.Remove(k);
                return new Res { Code = Ok };
            });
            On<ChooseUserReq>("/user/bind/choose", Choose);
            On<ChangeNameReq>("/user/name/change", (r, u) =>
            {
                if (string.IsNullOrWhiteSpace(r.Name)) return Fail(1201, "empty name");
                u.Name = r.Name;
                return new Res { Code = Ok };
            });
            On<SubmitEmailReq>("/user/email/submit", (r, u) => { u.Email = r.Email; return new Res { Code = Ok }; });
            On<SubmitAdjustAdidReq>("/user/adjust/adid/submit", (r, u) => { u.AdjustId = r.AdjustId; return new Res { Code = Ok }; });
            On<MonitorBehaviorV2Req>("/monitor/v2/behavior", Report);
            On<MonitorPropV2Req>("/monitor/v2/prop", Report);
            On<ReportPlayerKeyItemDataPointReq>("/data_point/key_item/report", Report);

            On<BaseReq>("/activity/get/info/time/all", (r, u) => new AllActivityTimeResp
            {
                Code = Ok,
                Datas = { data.Activities.GroupBy(a => a.Id).Select(g => g.OrderBy(a => a.Start).FirstOrDefault(a => Info(a).CdEndAt >= Now) ?? g.OrderBy(a => a.Start).Last()).Select(Info) }
            });
            On<SubsequentActivityTimeInfoReq>("/activity/get/info/time/subsequent", (r, u) =>
            {
                var list = data.Activities.Where(a => a.Id == r.ActivityId).Select(Info).Where(i => i.CdEndAt >= Now).OrderBy(i => i.StartTime);
                return new SubsequentActivityTimeInfoResp { Code = Ok, List = { r.Limit > 0 ? list.Take(r.Limit) : list } };
            });

            On<RankInitReq>("/rank/init", (r, u) =>
            {
                foreach (int id in r.RankIds) Board(Key(id, 0)).TryAdd(u.Uid, data.RankInitScore);
                return new Res { Code = Ok };
            });
            On<CommitRankInfoReq>("/rank/commit", (r, u) =>
            {
                foreach (var c in r.RankIds) Board(Key(c.RankId, c.GroupId))[u.Uid] = c.Score;
                return new Res { Code = Ok };
            });
            On<AppendRankScoreReq>("/rank/commit/append", (r, u) =>
            {
                var board = Board(Key(r.RankId, r.GroupId));
                board[u.Uid] = board.GetValueOrDefault(u.Uid) + r.AppendScore;
                return new Res { Code = Ok };
            });
            On<GetOwnRankScoreReq>("/rank/get/own/score", (r, u) =>
                new GetOwnRankScoreRes { Code = Ok, Score = Scores(Key(r.RankId, r.GroupId)).GetValueOrDefault(u.Uid) });
            On<GetRankInfoReqV2>("/rank/get/list/v3", RankList);
            On<RefreshFighterReq>("/rank/refresh/userInfo", (r, u) =>
            {
                var scores = Scores(Key(r.RankId, 0));
                double own = scores.GetValueOrDefault(u.Uid, data.RankInitScore);
                var rows = Rows(Key(r.RankId, 0)).Where(x => x.Code != u.Uid).OrderBy(x => Math.Abs(x.Score - own)).Take(data.FighterCount);
                return new RefreshFighterResp { Code = Ok, Data = { rows } };
            });
            On<GetArenaPlayerInfoReq>("/rank/get/detail", (r, u) =>
                InfoOf(r.Code) is UserInfo info ? new GetArenaPlayerInfoRes { Code = Ok, Info = info } : Fail(400, "no such user"));
            On<CommitBattleRecordReq>("/rank/commit/battle", Battle);
            On<GetBattleRecordReq>("/rank/get/record", (r, u) => new GetBattleRecordRes
            {
                Code = Ok,
                Infos =
                {
                    state.Battles.AsEnumerable().Reverse().Select(b => BattleRecordInfo.Parser.ParseFrom(Convert.FromBase64String(b)))
                        .Where(b => b.RankId == r.RankId && (b.Winner.Code == u.Uid || b.Loser.Code == u.Uid))
                        .Skip(r.Page * r.PageSize).Take(r.PageSize)
                }
            });
            On<GetOtherUserDetailReq>("/community/random/other_user/detail", (r, u) => new GetOtherUserDetailRes
            {
                Code = Ok,
                Data = { state.Users.Values.Where(x => x.Save != null).Select(x => x.Uid).Concat(data.Players.Select(p => p.Uid))
                    .Where(id => id != u.Uid).Distinct().OrderBy(_ => Random.Shared.Next()).Take(r.Count).Select(InfoOf) }
            });

            On<GetMailDataReq>("/user/mail/get", MailOf);
            On<UseRedeemCodeReq>("/redeem_code/use", UseCode);
            On<GetShareRedeemCodeReq>("/redeem_code/share/get", ShareCodes);
            On<GetShareRedeemCodeUseCountPeriodReq>("/redeem_code/share/usecount/period", (r, u) =>
            {
                var used = state.Shares.Where(s => s.Value.Type == (int)r.ShareType && s.Value.UsedBy.TryGetValue(u.Uid, out long at) && Day(at) == Day(Now)).ToList();
                return new GetShareRedeemCodeUseCountPeriodRes
                {
                    Code = Ok, UseCount = used.Count, UseCountLimit = data.ShareUseLimit, ResetTime = (Day(Now) + 1) * 86400,
                    RedeemCodes = { used.Select(s => ShareItem(s.Key, s.Value)) }
                };
            });

            On<ReviewSwitchReq>("/heartbeat/review/switch", (r, u) => new ReviewSwitchRsp
            {
                Code = Ok, Items = { r.Entrys.Select(e => new ReviewSwitchItem { Entry = e, Status = data.Switches.GetValueOrDefault(e) }) }
            }, true);

            // The stand-in issues no receipts (billing answers unpaid), so none verifies.
            On<MPPayVerify>("/pay/mp/verify", (r, u) => Fail(400, "purchase token not issued"));
            On<BaseReq>("/api/v1/official/ingame/user/goods/list", (r, u) => new OfficialShopUserGoodsRsp
            {
                Code = Ok,
                Goods = { data.ShopGoods.Where(g => (g.Uid == 0 || g.Uid == u.Uid) && (g.Expires == null || Seconds(g.Expires.Value) > Now))
                    .Select(g => new OfficialShopGoodsItem { UniqueId = g.UniqueId, Sku = g.Sku, Quantity = g.Quantity, IconType = g.IconType, ExpiredTime = g.Expires == null ? 0 : Seconds(g.Expires.Value) }) }
            });
            On<BaseReq>("/api/v1/official/ingame/user/order/not/claim/list", (r, u) => new OfficialShopNotClaimOrderListRsp
            {
                Code = Ok, Orders = { OrdersOf(u).Select(o => new OfficialShopNotClaimOrderItem { OrderNo = o.OrderNo }) }
            });
            On<OfficialShopClaimOrderReq>("/api/v1/official/ingame/user/order/claim", (r, u) =>
            {
                var order = OrdersOf(u).FirstOrDefault(o => o.OrderNo == r.OrderNo);
                if (order == null) return Fail(400, "no such order, or claimed");
                u.ClaimedOrders.Add(order.OrderNo);
                return new OfficialShopClaimOrderRsp { Code = Ok, Goods = { new OfficialShopGoodsItem { UniqueId = order.OrderNo, Sku = order.Sku, Quantity = order.Quantity } } };
            });
        }

        IMessage Login(LoginReq req, User _)
        {
            int isNew = 0;
            if (!state.Devices.TryGetValue(req.Id, out ulong uid))
            {
                uid = state.NextUid++;
                state.Devices[req.Id] = uid;
                state.Users[uid] = new User { Uid = uid, Created = Now };
                isNew = 1;
            }
            var u = state.Users[uid];
            u.Device = req.Id;
            var res = new LoginRes
            {
                Time = Now,
                Data = new LoginResData { InviteCode = uid, Name = u.Name, ServerID = 1, ServerUrl = url, IsBind = state.Binds.ContainsValue(uid) ? 1 : 0 }
            };
            if (data.Bans.TryGetValue(uid.ToString(), out int ban) || data.Bans.TryGetValue(req.Id, out ban))
            {
                res.Code = ban;
                res.Data.BanID = uid;
                return res;
            }
            if (data.MinPkgver != null && System.Version.TryParse(headers.GetValueOrDefault("pkgver"), out var v) && v < System.Version.Parse(data.MinPkgver))
            {
                res.Code = 421;
                return res;
            }
            u.Token = Guid.NewGuid().ToString("N");
            res.Code = Ok;
            res.Data.Token = u.Token;
            res.Data.IsNew = isNew;
            return res;
        }

        UserUpdateData SaveOf(User u) => UserUpdateData.Parser.ParseFrom(Convert.FromBase64String(u.Save));

        IMessage Bind(GoogleBindReq req, User u)
        {
            string key = req.Platform + ":" + req.IdToken;
            if (state.Binds.TryGetValue(key, out ulong other) && other != u.Uid)
            {
                // The account holds another uid's save: both are answered, for the archive choice.
                u.PendingBind = key;
                var save = state.Users[other].Save == null ? new UserUpdateData() : SaveOf(state.Users[other]);
                return new GoogleBindRes { Code = Ok, Data = new UserChooseData { HasBind = true, UserInfo = save, LastUpdateTime = save.UpdateTime, InviteCode = other } };
            }
            state.Binds[key] = u.Uid;
            return new GoogleBindRes { Code = Ok, Data = new UserChooseData { InviteCode = u.Uid } };
        }

        IMessage Choose(ChooseUserReq req, User u)
        {
            if (u.PendingBind == null || state.Binds.GetValueOrDefault(u.PendingBind) != req.InviteCode) return Fail(400, "no bind to choose");
            // The old save: this device now logs in as its uid. The current one: the account moves to this uid.
            if (req.IsOld) state.Devices[u.Device] = req.InviteCode;
            else state.Binds[u.PendingBind] = u.Uid;
            u.PendingBind = null;
            return new Res { Code = Ok };
        }

        /// <summary>The account goes: the user, its device link, binds, scores, battles and share codes; the device's
        /// next login is a new player.</summary>
        IMessage Delete(BaseReq req, User u)
        {
            state.Users.Remove(u.Uid);
            foreach (var k in state.Devices.Where(d => d.Value == u.Uid).Select(d => d.Key).ToList()) state.Devices.Remove(k);
            foreach (var k in state.Binds.Where(b => b.Value == u.Uid).Select(b => b.Key).ToList()) state.Binds.Remove(k);
            foreach (var board in state.Ranks.Values) board.Remove(u.Uid);
            foreach (var snap in state.LastRanks.Values) snap.Ranks.Remove(u.Uid);
            state.Battles.RemoveAll(b => BattleRecordInfo.Parser.ParseFrom(Convert.FromBase64String(b)) is var x && (x.Winner.Code == u.Uid || x.Loser.Code == u.Uid));
            foreach (var k in state.Shares.Where(s => s.Value.Owner == u.Uid).Select(s => s.Key).ToList()) state.Shares.Remove(k);
            foreach (var share in state.Shares.Values) share.UsedBy.Remove(u.Uid);
            return new Res { Code = Ok };
        }

        IMessage Report(IMessage req, User u)
        {
            u.Reports.Add(Now + " " + req);
            if (u.Reports.Count > 50) u.Reports.RemoveAt(0);
            return new Res { Code = Ok };
        }

        ActivityCommonTimeInfo Info(Activity a) => new ActivityCommonTimeInfo
        {
            ActivityId = a.Id, ServerTime = Now, SeasonId = a.Season, StartTime = Seconds(a.Start), KeepAt = Seconds(a.End),
            ShowAt = Seconds(a.ShowAt ?? a.Start), ShowEndAt = Seconds(a.ShowEndAt ?? a.End), CdEndAt = Seconds(a.CdEndAt ?? a.End),
            ExtData = a.Ext?.ToString(Formatting.None) ?? ""
        };

        // ---- ranks ----

        static string Key(int rankId, int groupId) => rankId + ":" + groupId;

        Dictionary<ulong, double> Board(string key)
        {
            Roll(key);
            if (!state.Ranks.TryGetValue(key, out var board)) state.Ranks[key] = board = new Dictionary<ulong, double>();
            return board;
        }

        /// <summary>The seeded players' scores, then what was committed.</summary>
        Dictionary<ulong, double> Scores(string key)
        {
            var all = new Dictionary<ulong, double>();
            foreach (var p in data.Players)
                if (p.Scores.TryGetValue(key, out double s) || key.EndsWith(":0") && p.Scores.TryGetValue(key[..^2], out s)) all[p.Uid] = s;
            foreach (var kv in state.Ranks.GetValueOrDefault(key) ?? new()) all[kv.Key] = kv.Value;
            return all;
        }

        /// <summary>Rows by score, highest first; equal scores share a rank.</summary>
        List<ActivityRankData> Rows(string key)
        {
            var rows = Scores(key).OrderByDescending(kv => kv.Value).ThenBy(kv => kv.Key).Select(kv => Row(kv.Key, kv.Value)).ToList();
            for (int i = 0; i < rows.Count; i++) rows[i].Index = i > 0 && rows[i].Score == rows[i - 1].Score ? rows[i - 1].Index : i + 1;
            return rows;
        }

        /// <summary>On the first look at a board each day, its ranks become yesterday's.</summary>
        void Roll(string key)
        {
            if (!state.LastRanks.TryGetValue(key, out var snap)) state.LastRanks[key] = snap = new Snapshot { Day = Day(Now) };
            if (snap.Day >= Day(Now)) return;
            snap.Day = Day(Now);
            snap.Ranks = Rows(key).ToDictionary(r => r.Code, r => r.Index);
        }

        ActivityRankData Row(ulong uid, double score)
        {
            var b = InfoOf(uid)?.BaseInfo ?? new UserBaseInfo();
            return new ActivityRankData
            {
                Code = uid, Score = score, RobotId = data.Players.FirstOrDefault(p => p.Uid == uid)?.RobotId ?? 0, Name = b.NickName,
                Power = b.Power, RoleId = b.RoleId, Flag = b.ArenaFlagPropId, Level = b.Level, IsVip = b.IsVip, Avatar = b.Avatar
            };
        }

        /// <summary>A user's profile from the save it uploaded, or a seeded player's.</summary>
        UserInfo InfoOf(ulong uid)
        {
            if (state.Users.TryGetValue(uid, out var u))
            {
                var save = u.Save == null ? new UserUpdateData() : SaveOf(u);
                var b = save.UserBaseInfo ?? new UserBaseInfo();
                b.Code = uid;
                if (u.Name != "") b.NickName = u.Name;
                return new UserInfo { BaseInfo = b, Detail = save.UserDetailInfo ?? new UserDetailInfo() };
            }
            var p = data.Players.FirstOrDefault(x => x.Uid == uid);
            if (p == null) return null;
            return new UserInfo
            {
                BaseInfo = new UserBaseInfo { Code = uid, NickName = p.Name, Level = p.Level, BattleLv = p.BattleLv, RoleId = p.RoleId, Avatar = p.Avatar, ArenaFlagPropId = p.Flag, Power = p.Power, IsVip = p.IsVip },
                Detail = new UserDetailInfo()
            };
        }

        IMessage RankList(GetRankInfoReqV2 req, User u)
        {
            var res = new GetRankInfoRes { Code = Ok };
            foreach (var p in req.ParamItems)
            {
                string key = Key(p.RankId, p.GroupId);
                Roll(key);
                var rows = Rows(key);
                var own = rows.FirstOrDefault(r => r.Code == u.Uid) ?? Row(u.Uid, 0);
                double score = own.Score;
                res.Data.Add(new RankInfoData
                {
                    RankId = p.RankId, OwnData = own, RankList = { rows.Take(data.RankListSize) },
                    Level = data.RankLevels.GetValueOrDefault(p.RankId.ToString())?.Count(s => score >= s) ?? 0,
                    LastRank = state.LastRanks[key].Ranks.GetValueOrDefault(u.Uid)
                });
                res.GroupId = p.GroupId;
            }
            return res;
        }

        IMessage Battle(CommitBattleRecordReq req, User u)
        {
            string key = Key(req.RankId, 0);
            var board = Board(key);
            var scores = Scores(key);
            double win = scores.GetValueOrDefault(req.Winner.Code, data.RankInitScore), lose = scores.GetValueOrDefault(req.Loser.Code, data.RankInitScore);
            // Elo: the winner gains what the loser loses, K times the loser's expected result.
            double change = data.EloK * (1 - 1 / (1 + Math.Pow(10, (lose - win) / 400)));
            board[req.Winner.Code] = win + change;
            board[req.Loser.Code] = lose - change;
            var record = new BattleRecordInfo
            {
                RankId = req.RankId, Winner = Row(req.Winner.Code, win + change), Loser = Row(req.Loser.Code, lose - change),
                IsInitiatorWin = req.IsInitiatorWin, BattleTimestamp = Now, WinScore = change, LoseScore = change
            };
            state.Battles.Add(Convert.ToBase64String(record.ToByteArray()));
            if (state.Battles.Count > 200) state.Battles.RemoveAt(0);
            return new CommitBattleRecordRes { Code = Ok, WinScore = change, LoseScore = change, CurWinScore = win + change, CurLoseScore = lose - change };
        }

        // ---- mail, codes, shop ----

        /// <summary>Each mail of the data file reaches a user once, and stays until it expires, its days after that.</summary>
        IMessage MailOf(GetMailDataReq req, User u)
        {
            var res = new GetMailDataRes { Code = Ok };
            foreach (var m in data.Mail)
            {
                if (!u.Mail.TryGetValue(m.Id, out long at)) u.Mail[m.Id] = at = Now;
                long end = at + (long)(m.Days * 86400);
                if (end < Now) continue;
                var mail = new MailData { Id = m.Id, LeftTime = end, IconType = m.IconType, Reward = { m.Reward } };
                mail.Multilingual[req.MultilingualKey] = new MultilingualData { Title = m.Title, Content = m.Content, Inscribe = m.Inscribe };
                res.Data.Add(mail);
            }
            return res;
        }

        IMessage UseCode(UseRedeemCodeReq req, User u)
        {
            string code = req.RedeemCode.Trim().ToUpperInvariant();
            if (state.Shares.TryGetValue(code, out var share))
            {
                if (share.Owner == u.Uid) return Fail((int)RedeemCodeResEnum.SelfCodeNotAllowed, "own code");
                if (share.UsedBy.ContainsKey(u.Uid) || state.Shares.Values.Count(s => s.Type == share.Type && s.UsedBy.TryGetValue(u.Uid, out long at) && Day(at) == Day(Now)) >= data.ShareUseLimit)
                    return Fail((int)RedeemCodeResEnum.CodeAlreadyUsed, "used");
                share.UsedBy[u.Uid] = Now;
                return Rewarded(data.ShareRewards.GetValueOrDefault(share.Type.ToString()), (ShareType)share.Type);
            }
            var c = data.Codes.FirstOrDefault(kv => kv.Key.ToUpperInvariant() == code).Value;
            if (c == null) return Fail((int)RedeemCodeResEnum.CodeNotExist, "no such code");
            if (c.Start != null && Now < Seconds(c.Start.Value)) return Fail((int)RedeemCodeResEnum.CodeNotActive, "not active");
            if (c.End != null && Now > Seconds(c.End.Value)) return Fail((int)RedeemCodeResEnum.CodeExpired, "expired");
            if (u.CodesUsed.Contains(code) || c.MaxUses > 0 && state.CodeUses.GetValueOrDefault(code) >= c.MaxUses) return Fail((int)RedeemCodeResEnum.CodeAlreadyUsed, "used");
            u.CodesUsed.Add(code);
            state.CodeUses[code] = state.CodeUses.GetValueOrDefault(code) + 1;
            return Rewarded(c.Rewards, ShareType.None);
        }

        static UseRedeemCodeRes Rewarded(List<Reward> rewards, ShareType type) => new UseRedeemCodeRes
        {
            Code = Ok, ShareType = type, Rewards = { (rewards ?? new()).Select(r => new RedeemCodeRewardItem { ItemId = r.Id, ItemNum = r.Num }) }
        };

        /// <summary>A user gets a share code of each type a day; the newest two are answered, with their uses.</summary>
        IMessage ShareCodes(GetShareRedeemCodeReq req, User u)
        {
            var mine = state.Shares.Where(s => s.Value.Owner == u.Uid && s.Value.Type == (int)req.ShareType).OrderByDescending(s => s.Value.Created).ToList();
            if (mine.Count == 0 || Day(mine[0].Value.Created) < Day(Now))
            {
                string code;
                do code = Convert.ToHexString(RandomNumberGenerator.GetBytes(4)); while (state.Shares.ContainsKey(code) || data.Codes.ContainsKey(code));
                state.Shares[code] = new Share { Owner = u.Uid, Type = (int)req.ShareType, Created = Now };
                mine.Insert(0, new KeyValuePair<string, Share>(code, state.Shares[code]));
            }
            return new GetShareRedeemCodeRes
            {
                Code = Ok, RedeemCodes = { mine.Take(2).Select(s => ShareItem(s.Key, s.Value)) },
                // A new user here is one who used the code on the day they started.
                NewUserUseCount = mine.Sum(s => s.Value.UsedBy.Count(x => state.Users.TryGetValue(x.Key, out var by) && Day(by.Created) == Day(x.Value)))
            };
        }

        static ShareRedeemCodeItem ShareItem(string code, Share s) => new ShareRedeemCodeItem { RedeemCode = code, CreateTime = s.Created, UseCount = s.UsedBy.Count };

        IEnumerable<Order> OrdersOf(User u) => data.Orders.Where(o => (o.Uid == 0 || o.Uid == u.Uid) && !u.ClaimedOrders.Contains(o.OrderNo));
    }
}
