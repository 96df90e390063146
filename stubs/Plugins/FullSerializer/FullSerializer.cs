// Stand-in for FullSerializer (fsSerializer, fsData, fsResult, fsJsonParser, fsJsonPrinter); Newtonsoft.Json does the work.
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FullSerializer
{
    public sealed class fsData
    {
        internal readonly JToken Token;
        internal fsData(JToken token) { Token = token ?? JValue.CreateNull(); }
        public override string ToString() => Token.ToString(Formatting.None);
    }

    public struct fsResult
    {
        readonly string _error;
        internal fsResult(string error) { _error = error; }
        public static readonly fsResult Success = default;
        public bool Succeeded => _error == null;
        public bool Failed => _error != null;
        public fsResult AssertSuccessWithoutWarnings()
        {
            if (_error != null) throw new Exception(_error);
            return this;
        }
    }

    public class fsSerializer
    {
        static readonly JsonSerializer Json = JsonSerializer.CreateDefault(new JsonSerializerSettings
        {
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
        });

        public fsResult TrySerialize(Type storageType, object instance, out fsData data)
        {
            try
            {
                // storageType is ignored, so no $type entry is ever written; FullSerializer
                // compares it with the instance's own type to decide that.
                data = new fsData(instance == null ? JValue.CreateNull() : JToken.FromObject(instance, Json));
                return fsResult.Success;
            }
            catch (Exception e)
            {
                data = new fsData(null);
                return new fsResult(e.Message);
            }
        }

        public fsResult TryDeserialize(fsData data, Type storageType, ref object result)
        {
            try
            {
                // A new object is always made, and any instance passed in through result is
                // dropped; FullSerializer fills an existing instance instead.
                result = data.Token.ToObject(storageType, Json);
                return fsResult.Success;
            }
            catch (Exception e) { return new fsResult(e.Message); }
        }

        public fsResult TryDeserialize<T>(fsData data, ref T instance)
        {
            object o = instance;
            var r = TryDeserialize(data, typeof(T), ref o);
            if (r.Succeeded) instance = (T)o;
            return r;
        }
    }

    public static class fsJsonParser
    {
        public static fsData Parse(string input) => new fsData(JToken.Parse(input));
    }

    public static class fsJsonPrinter
    {
        public static string PrettyJson(fsData data) => data.Token.ToString(Formatting.Indented);
        public static string CompressedJson(fsData data) => data.Token.ToString(Formatting.None);
    }
}
