/*
 * Two-way lookup between protocol ids and message types, kept as parallel lists, with one pair for
 * received messages and one for sent. An id and its type share the same index, so each lookup
 * finds the index in one list and reads the other at that position. NetManager calls a Contain
 * method before the matching Get method, because the Get methods do no checking of their own.
 */
using System;
using System.Collections.Generic;

namespace Proto
{
    //--------------------------------
    //------协议中的类型映射处理 -------
    //--------------------------------
    public class ProtoDic
    {
        //--------------------
        //协议号和 类型映射
        //--------------------
        static List<int> _protoRecId = new List<int>();
        /// <summary>
        /// Parallel to _protoRecId: the type at index i belongs to the id at the same index, so
        /// both lists must always be changed together.
        /// </summary>
        static List<Type> _protoRecType = new List<Type>();

        static List<int> _protoSendId = new List<int>();
        /// <summary>
        /// Kept index-aligned with _protoSendId in the same way as the receive pair.
        /// </summary>
        static List<Type> _protoSendType = new List<Type>();

        /// <summary>
        /// 通过发送协议号返回协议类型
        /// </summary>
        /// <param name="protoId"></param>
        /// <returns></returns>
        static public Type GetProtoTypeBySendProtoId(int protoId)
        {
            int index = _protoSendId.IndexOf(protoId);
            // An unknown id makes IndexOf return -1, and indexing with -1 throws
            // ArgumentOutOfRangeException.
            return _protoSendType[index];
        }

        /// <summary>
        /// 通过发送协议类型返回协议号
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        static public int GetProtoIdBySendProtoType(Type type)
        {
            int index = _protoSendType.IndexOf(type);
            // IndexOf compares types exactly, so a subclass of a registered type is not found; a
            // duplicate entry resolves to its first occurrence.
            return _protoSendId[index];
        }


        /// <summary>
        /// 通过接收协议号返回协议类型
        /// </summary>
        /// <param name="protoId"></param>
        /// <returns></returns>
        static public Type GetProtoTypeByRecProtoId(int protoId)
        {
            int index = _protoRecId.IndexOf(protoId);
            return _protoRecType[index];
        }

        /// <summary>
        /// 通过接收协议类型返回协议号
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        static public int GetProtoIdByRecProtoType(Type type)
        {
            int index = _protoRecType.IndexOf(type);
            return _protoRecId[index];
        }
        /// <summary>
        /// 通过发送协议号，验证是否包含
        /// </summary>
        /// <param name="protoId"></param>
        /// <returns></returns>
        static public bool ContainSendProtoId(int protoId)
        {
            // Contains scans the list one entry at a time, as the Get methods do, so each lookup
            // takes time in proportion to the list length.
            if (_protoSendId.Contains(protoId))
                return true;
            return false;
        }
        /// <summary>
        /// 通过发送协议类型，验证是否包含
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        static public bool ContainSendProtoType(Type type)
        {
            if (_protoSendType.Contains(type))
                return true;
            return false;
        }

        /// <summary>
        /// 通过接收协议号，验证是否包含
        /// </summary>
        /// <param name="protoId"></param>
        /// <returns></returns>
        static public bool ContainRecProtoId(int protoId)
        {
            if (_protoRecId.Contains(protoId))
                return true;
            return false;
        }
        /// <summary>
        /// 通过接收协议类型，验证是否包含
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        static public bool ContainRecProtoType(Type type)
        {
            if (_protoRecType.Contains(type))
                return true;
            return false;
        }
    }




}
