// Stand-in for the mobile signing service (e签宝 / 安心签), a sign-in service not rebuilt: it takes
// the request and answers that no one confirmed it on a phone.
using System.Collections.Generic;

namespace MobileSign
{
    public class MobileSignAnswer
    {
        public bool Confirmed { get; set; }
        public string Message { get; set; }
        /// <summary>The decrypted values, one per request item, when Confirmed.</summary>
        public List<string> Values { get; set; } = new List<string>();
    }

    public static class MobileSignService
    {
        /// <summary>type 2: e签宝 digital envelopes; type 4: 安心签 certificate and data.</summary>
        public static MobileSignAnswer Decrypt(int type, IList<string> request)
        {
            return new MobileSignAnswer { Confirmed = false, Message = "手机端未确认，请求已超时" };
        }
    }
}
