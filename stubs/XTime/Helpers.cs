// Stand-in for the maker's helper libraries (QuaviNia.XTime.Helper and
// QuaviNia.XTime.Common.Helper, not served by NuGet): JSON on Newtonsoft.Json and id numbers.
using System;
using Newtonsoft.Json;

namespace QuaviNia.XTime.Helper
{
    /// <summary>
    /// JSON text to and from objects.
    /// </summary>
    public static class JsonHelper
    {
        public static string SerializeObject(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        /// <summary>
        /// Null or empty text gives null.
        /// </summary>
        public static T Deserialize<T>(string json)
        {
            return string.IsNullOrEmpty(json) ? default : JsonConvert.DeserializeObject<T>(json);
        }
    }
}

namespace QuaviNia.XTime.Common.Helper.IdHelp
{
    /// <summary>
    /// Unique, increasing ids: the milliseconds since 2020 shifted by 12 bits, plus a sequence
    /// within the millisecond.
    /// </summary>
    public class IdWorkHelper
    {
        private static readonly object Lock = new();
        private static readonly DateTime Epoch = new(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private static long _lastId;

        public static IdWorkHelper Create()
        {
            return new IdWorkHelper();
        }

        public long NextId()
        {
            lock (Lock)
            {
                var id = (long)(DateTime.UtcNow - Epoch).TotalMilliseconds << 12;
                _lastId = Math.Max(id, _lastId + 1);
                return _lastId;
            }
        }

        /// <summary>
        /// A business number: the date and the id, at most 32 characters.
        /// </summary>
        public static string CreateBusinessNo(string id)
        {
            var no = DateTime.Now.ToString("yyyyMMdd") + id;
            return no.Length > 32 ? no.Substring(0, 32) : no;
        }
    }
}
