/*
 * Sends one JSON POST per Init call with BestHTTP and routes a successful reply to NetManager.
 * Init wraps the caller's data string in an HttpRequestHead with the action id and a sign,
 * serialises it with JsonUtility and sends it. OnRequestFinished parses the reply body as an
 * HttpResponseHead and dispatches its actionId and data only when result is 0. Parse failures are
 * only logged.
 */
using System;
using UnityEngine;
using BestHTTP;
using System.Text;
using LitJson;

public class HttpClient
{
    public HttpClient()
    {

    }
    public void Init(string url, string data, int actionId)
    {
        HTTPRequest request = new HTTPRequest(new Uri(url), HTTPMethods.Post, OnRequestFinished);

        HttpRequestHead head = new HttpRequestHead();
        head.sid =string.Empty;
        head.actionId = actionId;
        head.data = data;
        // The sign is the MD5 of the data string followed by a fixed suffix, so it changes with
        // every payload.
        head.sign = EncryptionAlgorithm.UserMd5(head.data + "YOUR_SIGN_KEY");
        request.RawData = Encoding.UTF8.GetBytes(JsonUtility.ToJson(head));
        request.AddHeader("Content-type", "application/json; charset=utf-8");
        request.SetHeader("Accept", "application/json");
        request.Send();
    }

    /// <summary>
    /// 接收网络消息响应
    /// </summary>
    private void OnRequestFinished(HTTPRequest request, HTTPResponse response)
    {
        if (response != null)
        {
            // Bodies with status 400 are parsed as well as those with 200; any other status, or a
            // null response, ends with no callback at all.
            if (response.StatusCode == 400 || response.StatusCode == 200)
            {
                try
                {
                    HttpResponseHead responseHead = JsonUtility.FromJson<HttpResponseHead>(response.DataAsText);
                    
                    if (responseHead.result == 0)// success
                    {
                        Util.Singleton<Net.NetManager>.Instance.DispatchHttpProto(responseHead.actionId, responseHead.data);
                    }

                }
                catch (Exception)
                {
                    Debug.LogError("接收error");
                }
            }
        }
    }

    [Serializable]
    public class HttpRequestHead{
        public int msgId;
        public string sid;
        public int uid;
        public int actionId;
        public string sign;
        public string data;
    }

    public class HttpResponseHead{
        public int result;
        public int msgId;
        public string errMsg;
        public int actionId;
        public string data;
        public string sign;
    }
}
