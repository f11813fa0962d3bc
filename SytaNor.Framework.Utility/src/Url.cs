using System.Web;

namespace SytaNor.Framework.Utility
{
    public static class Url
    {
        /// <summary>
        /// Encodes text to be appended to an address (UTF-8, spaces as '+').
        /// </summary>
        public static string UrlEncode(string Text)
        {
            return HttpUtility.UrlEncode(Text);
        }
    }
}
