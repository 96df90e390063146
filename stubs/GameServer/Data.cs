// Stand-in for the game server: its data file (server-data.json) and its state file.
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    /// <summary>What the server offers: edited by hand for a try.</summary>
    class Data
    {
        public List<Activity> Activities = new();
        public List<Mail> Mail = new();
        public Dictionary<string, Code> Codes = new();
        public Dictionary<string, List<Reward>> ShareRewards = new();   // share type (1 Christmas, 2 Valentine) → rewards
        public int ShareUseLimit = 1;                                   // share codes a user may use a day, per type
        public Dictionary<string, int> Switches = new();                // review switch entry → status (1 on)
        public List<Goods> ShopGoods = new();
        public List<Order> Orders = new();
        public List<Player> Players = new();
        public double RankInitScore = 1000, EloK = 32;
        public Dictionary<string, List<double>> RankLevels = new();    // rank id → scores that reach level 1, 2, ...
        public int RankListSize = 100, FighterCount = 3;
        public Dictionary<string, int> Bans = new();                    // uid or device id → login code (408–411)
        public string MinPkgver;                                        // a lower client version gets 421
    }

    class Activity
    {
        public int Id, Season = 1;
        public DateTime Start, End;
        public DateTime? ShowAt, ShowEndAt, CdEndAt;
        public JToken Ext;
    }

    class Mail
    {
        public string Id, Title = "", Content = "", Inscribe = "";
        public Dictionary<int, double> Reward = new();
        public double Days = 7;
        public uint IconType;
    }

    class Code
    {
        public List<Reward> Rewards = new();
        public DateTime? Start, End;
        public int MaxUses;   // 0: no limit
    }

    class Reward
    {
        public int Id;
        public double Num;
    }

    class Goods
    {
        public ulong Uid;     // 0: every user
        public string UniqueId, Sku;
        public int Quantity = 1;
        public uint IconType;
        public DateTime? Expires;
    }

    class Order
    {
        public ulong Uid;     // 0: every user
        public string OrderNo, Sku;
        public int Quantity = 1;
    }

    class Player
    {
        public ulong Uid;
        public string Name = "";
        public int Level = 1, BattleLv = 1, RoleId, Avatar, Flag, RobotId;
        public double Power;
        public bool IsVip;
        public Dictionary<string, double> Scores = new();   // "rankId" or "rankId:groupId" → score
    }

    /// <summary>What the server has seen; kept beside the save.</summary>
    class State
    {
        public ulong NextUid = 100001;
        public Dictionary<string, ulong> Devices = new();    // device id → uid
        public Dictionary<string, ulong> Binds = new();      // "platform:account" → uid
        public Dictionary<ulong, User> Users = new();
        public Dictionary<string, Dictionary<ulong, double>> Ranks = new();   // "rankId:groupId" → uid → score
        public Dictionary<string, Snapshot> LastRanks = new();
        public List<string> Battles = new();                  // BattleRecordInfo, base64, newest last
        public Dictionary<string, Share> Shares = new();     // share code → its owner and uses
        public Dictionary<string, int> CodeUses = new();
    }

    class User
    {
        public ulong Uid;
        public long Created;
        public string Device, Token, Name = "", Email, AdjustId, PendingBind;
        public string Save;                                   // UserUpdateData as uploaded, base64
        public Dictionary<string, long> Mail = new();        // mail id → delivered at
        public List<string> CodesUsed = new(), ClaimedOrders = new(), Reports = new();
    }

    class Snapshot
    {
        public long Day;
        public Dictionary<ulong, int> Ranks = new();
    }

    class Share
    {
        public ulong Owner;
        public int Type;
        public long Created;
        public Dictionary<ulong, long> UsedBy = new();       // uid → used at
    }
}
