/*
 * JSON answers of the analytics server.
 */
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Core
{
    public static class EndPointService
    {
        /// <summary>
        /// GETs the URL and reads its JSON as T. The reply is read before the task is handed back,
        /// so a caller's await goes on at once, on its own thread.
        /// </summary>
        public static Task<T> GetApiDataAsync<T>(string url)
        {
            using (var wc = new CWC())
                return Task.FromResult(JsonConvert.DeserializeObject<T>(wc.DownloadString(url)));
        }
    }
}
