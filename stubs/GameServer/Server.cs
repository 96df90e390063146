// Stand-in for the game server (not in the tree): answers the routes the client calls (WebRequestCtrl) on this
// machine, with the client's own protobuf messages and body encoding, from its state (users, saves, ranks, mail,
// codes, binds; kept in a JSON file) and its data file (activity calendar, mail, codes, web shop, seeded players).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Google.Protobuf;
using Newtonsoft.Json;
using Dortario.PB;

namespace GameServer
{
    public partial class Server
    {
        // The client's body encoding (WebRequestCtrl.EncryptBytes/DeEncryptBytes): a version byte, then the first
        // bytes XOR a key.
        const byte Version = 126;
        const int XorKey = 0x63, Limit = 10;
        const int Ok = 200;

        readonly HttpListener listener = new HttpListener();
        readonly Dictionary<string, (Func<byte[], User, IMessage> handle, bool anonymous)> routes = new();
        readonly string url, stateFile;
        readonly Data data;
        readonly State state;
        readonly Task loop;
        Dictionary<string, string> headers;
        volatile bool stopped;

        /// <summary>Listens at url (e.g. http://127.0.0.1:8200) until Stop; state is read from and written to
        /// stateFile, the calendar, mail, codes, shop and seeded players come from dataFile.</summary>
        public static Server Start(string url, string stateFile, string dataFile) => new Server(url, stateFile, dataFile);

        Server(string url, string stateFile, string dataFile)
        {
            this.url = url.TrimEnd('/');
            this.stateFile = stateFile;
            data = JsonConvert.DeserializeObject<Data>(File.ReadAllText(dataFile));
            state = File.Exists(stateFile) ? JsonConvert.DeserializeObject<State>(File.ReadAllText(stateFile)) : new State();
            AddRoutes();
            listener.Prefixes.Add(this.url + "/");
            listener.Start();
            loop = Task.Run(Loop);
        }

        public void Stop()
        {
            stopped = true;
            listener.Close();
            loop.Wait();
        }

        async Task Loop()
        {
            while (true)
            {
                HttpListenerContext ctx;
                try { ctx = await listener.GetContextAsync(); }
                catch (Exception) when (stopped) { return; }
                try { Answer(ctx); }
                catch (Exception) { ctx.Response.StatusCode = 500; }
                ctx.Response.Close();
            }
        }

        void Answer(HttpListenerContext ctx)
        {
            var req = ctx.Request;
            if (req.HttpMethod != "POST" || !routes.TryGetValue(req.Url.AbsolutePath, out var route))
            {
                ctx.Response.StatusCode = 404;
                return;
            }
            var body = new MemoryStream();
            req.InputStream.CopyTo(body);
            bool encrypt = req.Headers["encrypt"] == "1";
            byte[] bytes = encrypt ? Decode(body.ToArray()) : body.ToArray();
            IMessage res;
            lock (state)
            {
                headers = req.Headers.AllKeys.ToDictionary(k => k.ToLowerInvariant(), k => req.Headers[k]);
                var user = state.Users.Values.FirstOrDefault(u => u.Token != null && u.Token == req.Headers["token"]);
                try { res = user == null && !route.anonymous ? Fail(401, "token") : route.handle(bytes, user); }
                catch (InvalidProtocolBufferException e) { res = Fail(400, e.Message); }
                File.WriteAllText(stateFile + ".tmp", JsonConvert.SerializeObject(state));
                File.Move(stateFile + ".tmp", stateFile, true);
            }
            byte[] output = res.ToByteArray();
            output = encrypt ? Encode(output) : output;
            ctx.Response.ContentType = "application/x-protobuf";
            ctx.Response.OutputStream.Write(output, 0, output.Length);
        }

        static byte[] Encode(byte[] d)
        {
            var r = new byte[d.Length + 1];
            r[0] = Version;
            for (int i = 0; i < d.Length; i++) r[i + 1] = (byte)(i < Limit ? d[i] ^ XorKey : d[i]);
            return r;
        }

        static byte[] Decode(byte[] d)
        {
            var r = new byte[Math.Max(0, d.Length - 1)];
            for (int i = 0; i < r.Length; i++) r[i] = (byte)(i < Limit ? d[i + 1] ^ XorKey : d[i + 1]);
            return r;
        }

        void On<TReq>(string path, Func<TReq, User, IMessage> handle, bool anonymous = false) where TReq : IMessage, new()
        {
            routes[path] = ((bytes, user) =>
            {
                var req = new TReq();
                req.MergeFrom(bytes);
                return handle(req, user);
            }, anonymous);
        }

        // Every response starts with Code (1) and Msg (2), so a Res reads as any of them with only those set.
        static Res Fail(int code, string msg) => new Res { Code = code, Msg = msg };

        /// <summary>Seconds the server's clock stands ahead of this machine's (0; a test's own call may move it).</summary>
        public static long ClockOffsetSeconds;
        static long Now => DateTimeOffset.UtcNow.ToUnixTimeSeconds() + ClockOffsetSeconds;
        static long Day(long time) => time / 86400;
        static long Seconds(DateTime d) => (long)(d.Kind == DateTimeKind.Local ? d.ToUniversalTime() : d).Subtract(DateTime.UnixEpoch).TotalSeconds;
    }
}
