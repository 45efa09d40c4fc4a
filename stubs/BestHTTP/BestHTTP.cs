// Stand-in for BestHTTP: an HTTPRequest hands on to .NET's System.Net.Http for the real request,
// and its callback runs on the main thread (UnityEngine.Host), as BestHTTP's does.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace BestHTTP
{
    public enum HTTPMethods
    {
        Get,
        Post
    }

    /// <summary>
    /// Called once the request ends; response is null when no answer came (no connection).
    /// </summary>
    public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);

    public class HTTPRequest
    {
        private static readonly HttpClient s_client = new HttpClient();

        private Uri m_Uri;
        private HTTPMethods m_Method;
        private OnRequestFinishedDelegate m_Callback;
        private Dictionary<string, List<string>> m_Headers = new Dictionary<string, List<string>>();

        /// <summary>
        /// The request body.
        /// </summary>
        public byte[] RawData;

        public HTTPRequest(Uri uri, HTTPMethods method, OnRequestFinishedDelegate callback)
        {
            m_Uri = uri;
            m_Method = method;
            m_Callback = callback;
        }

        /// <summary>
        /// Adds a value to the header, keeping those it has.
        /// </summary>
        public void AddHeader(string name, string value)
        {
            List<string> values;
            if (!m_Headers.TryGetValue(name, out values))
            {
                values = new List<string>();
                m_Headers[name] = values;
            }
            values.Add(value);
        }

        /// <summary>
        /// Sets the header to this one value.
        /// </summary>
        public void SetHeader(string name, string value)
        {
            m_Headers[name] = new List<string> { value };
        }

        /// <summary>
        /// Sends in the background; the callback comes at the start of a later frame.
        /// </summary>
        public void Send()
        {
            HttpRequestMessage message = new HttpRequestMessage(m_Method == HTTPMethods.Post ? HttpMethod.Post : HttpMethod.Get, m_Uri);
            if (RawData != null)
            {
                message.Content = new ByteArrayContent(RawData);
            }
            foreach (KeyValuePair<string, List<string>> header in m_Headers)
            {
                // Content headers such as Content-Type belong to the body in System.Net.Http.
                if (!message.Headers.TryAddWithoutValidation(header.Key, header.Value) && message.Content != null)
                {
                    message.Content.Headers.Remove(header.Key);
                    message.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
            }
            Task.Run(async () =>
            {
                HTTPResponse response = null;
                try
                {
                    using (HttpResponseMessage answer = await s_client.SendAsync(message))
                    {
                        response = new HTTPResponse((int)answer.StatusCode, await answer.Content.ReadAsStringAsync());
                    }
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.LogError("HTTPRequest " + m_Uri + ": " + e.Message);
                }
                UnityEngine.Host.Post(() => m_Callback(this, response));
            });
        }
    }

    public class HTTPResponse
    {
        public int StatusCode { get; private set; }

        /// <summary>
        /// The body as text.
        /// </summary>
        public string DataAsText { get; private set; }

        public HTTPResponse(int statusCode, string dataAsText)
        {
            StatusCode = statusCode;
            DataAsText = dataAsText;
        }
    }
}
