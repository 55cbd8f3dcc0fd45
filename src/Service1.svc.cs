/*
 * Echoes input behind a fixed prefix and probes three external sites one after another, returning
 * their success flags joined by plus signs.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace WcfService1
{
    /// <summary>
    /// Accepts messages whatever their To address.
    /// </summary>
    [ServiceBehavior(AddressFilterMode = AddressFilterMode.Any)]
    public class Service1 : IService1
    {
        public string EchoWithGet(string s)
        {
            return "You said " + s;
        }

        public string EchoWithPost(string s)
        {
            return "You said " + s;
        }

        public async Task<string> MakeSomeExternalCall()
        {
            // Each request is awaited before the next starts, and an exception from any fails the
            // call; otherwise the result reads like "True + False + True".
            using (var httpClient = new HttpClient())
            using (var success1Result = await httpClient.GetAsync("https://google.com"))
            using (var success2Result = await httpClient.GetAsync("https://bing.com"))
            using (var success3Result = await httpClient.GetAsync("https://yahoo.com"))
            {
                return $"{success1Result.IsSuccessStatusCode} + {success2Result.IsSuccessStatusCode} + {success3Result.IsSuccessStatusCode}";
            }
        }
    }
}
