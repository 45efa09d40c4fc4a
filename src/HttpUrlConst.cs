/*
 * Maps action ids to server endpoints for NetManager's HTTP sends; only Web_Urls is public, so the
 * other endpoint fields are reachable only inside this class.
 */
using LitJson;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
///Http访问服务器地址
/// </summary>
public class HttpUrlConst
{
    private static string Web_UserCenter = "http://192.168.1.254:8080/client/request";
    private static string Web_GameCenter = "http://192.168.1.14:8802/gc";
    private static string Web_PayCenter = "http://192.168.1.14:8802/pc";
    private static string Web_GameTop = "http://192.168.1.14:8802/gt";
    private static string Web_MainGame = "http://192.168.1.254:8080/client/request";
    /// <summary>
    /// Every listed id from 1001 to 4005 points at the same endpoint; an id missing here means
    /// NetManager sends nothing.
    /// </summary>
    public static Dictionary<int, string> Web_Urls = new Dictionary<int, string>()
    {
        {1001 , Web_MainGame},
        {2001 , Web_MainGame},
        {2002 , Web_MainGame},
        {2003 , Web_MainGame},
        {2004 , Web_MainGame},
        {2005 , Web_MainGame},
        {4001 , Web_MainGame},
        {4002 , Web_MainGame},
        {4003 , Web_MainGame},
        {4004 , Web_MainGame},
        {4005 , Web_MainGame}
    };
}
