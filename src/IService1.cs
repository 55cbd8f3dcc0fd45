/*
 * Defines the web contract: two echo operations, one over GET and one over POST, plus an
 * asynchronous GET operation that returns a string.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Threading.Tasks;

namespace WcfService1
{
    [ServiceContract]
    public interface IService1
    {
        /// <summary>
        /// The {s} segment of the request path binds to parameter s.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
             ResponseFormat = WebMessageFormat.Json,
             BodyStyle = WebMessageBodyStyle.Wrapped,
             UriTemplate = "echowithget/{s}")]
        string EchoWithGet(string s);

        [OperationContract]
        [WebInvoke]
        string EchoWithPost(string s);

        [OperationContract]
        [WebGet]
        Task<string> MakeSomeExternalCall();
    }
}
