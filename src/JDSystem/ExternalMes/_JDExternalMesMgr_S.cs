/*
 * Parses an external message into seven string settings and holds them in one static record, which
 * the static properties read. There are three ways in: a semicolon-separated string, an array of
 * "key:value" items, or JSON. The two text parsers fill a fresh record and swap it in only if
 * every item parses, then raise OnExternalCall. The JSON parser replaces the record directly.
 * Subscribers then read the properties, and Log returns the current record as indented JSON.
 */
using System;
using System.Threading;
using UnityEngine;

namespace JDSystem.ExternalMes
{
    /// <summary>
    /// 外部数据接口对接
    /// 通过解析字符串来配置本地静态数据
    /// </summary>
    public class _JDExternalMesMgr_S
    {
        /// <summary>
        /// 外部数据结构
        /// </summary>
        [Serializable]
        private class ExternalMes
        {
            // 我方名称
            public string syName;

            // 我方编号
            public string syNumber;

            // 程序运行模式(0=课件生成后台，1=LMS课件平台,2=动态信息内容推送平台)
            public string runtimeMode;

            // 甲方单位名
            public string userUnitName;

            // 用户名称
            public string userName ;

            // 用户类型(0=学员，1=管理员)
            public string userType;

            // 用户密码
            public string userPassword;

            /// <summary>
            /// 解析外部Mes
            /// </summary>
            public bool ParseOrder(string str)
            {
                // A null item fails the whole parse, because both callers stop at the first false
                // and keep the previous record.
                if (str == null)
                {
                    Debug.Log("---[_JDExternalMes] · Parse External Mes Failed ! External Mes String is NullReference.");
                    return false;
                }

                if (str == string.Empty)
                {
                    // Empty items are skipped without changing any field. For example,
                    // "ProgramName:A;" splits into "ProgramName:A" and "", and the second item
                    // passes here.
                    return true;    // Empty Mes is OK !
                }

                // The item must split into exactly two parts on ':'. "CorpName:a:b" gives three
                // parts and "CorpName" gives one, so both fail. "ComFlag:" gives two parts and
                // sets runtimeMode to "".
                string[] strArray = str.Split(':');

                if (strArray.Length == 2)
                {
                    string key = strArray[0];
                    // Keys are matched case-sensitively. A repeated key overwrites the earlier
                    // value, and an unknown key fails the whole parse.
                    switch (key)
                    {
                        case "ProgramName":
                            syName = strArray[1];
                            break;
                        case "ProgramType":
                            syNumber = strArray[1];
                            break;
                        case "ComFlag":
                            runtimeMode = strArray[1];
                            break;
                        case "CorpName":
                            userUnitName = strArray[1];
                            break;
                        case "LoginStuNumber":
                            userName = strArray[1];
                            break;
                        case "UserChange":
                            userType = strArray[1];
                            break;
                        case "PWSChange":
                            userPassword = strArray[1];
                            break;
                        default:
                            Debug.Log("---[_JDExternalMes] · Parse External Mes Failed ! Unknown Key : " + strArray[0]);
                            return false;
                    }
                }
                else
                {
                    Debug.Log("---[_JDExternalMes] · Parse External Mes Failed ! External Mes String is Incorrect.");
                    return false;
                }

                return true;
            }

            public override string ToString()
            {
                // JsonUtility writes the public fields, and the second argument turns on indented
                // output.
                return JsonUtility.ToJson(this, true);
            }
        }

        // 外部数据结构
        private static ExternalMes _externalMes = new ExternalMes();

        // 获取外部数据事件
        public delegate void GetExternalMes();
        /// <summary>
        /// This is the backing delegate for OnExternalCall. It is changed only through the
        /// compare-exchange loops below.
        /// </summary>
        private static GetExternalMes _onExternalCall;
        public static event GetExternalMes OnExternalCall
        {
            add
            {
                GetExternalMes _preHandler;
                // The loop reads the current list, combines the new handler into it, and tries to
                // store the result. If another thread changed the field in the meantime,
                // CompareExchange returns that newer value, which differs from _preHandler, so the
                // loop retries on it and no concurrent add is lost.
                GetExternalMes _assumedHandler = _onExternalCall;
                do
                {
                    _preHandler = _assumedHandler;
                    GetExternalMes _newHandler = (GetExternalMes)Delegate.Combine(_preHandler, value);
                    _assumedHandler = Interlocked.CompareExchange(ref _onExternalCall, _newHandler, _preHandler);
                } while (_assumedHandler != _preHandler);
            }
            // This works like add, using Delegate.Remove. Removing a handler that is not
            // subscribed stores an unchanged list.
            remove
            {
                GetExternalMes _preHandler;
                GetExternalMes _assumedHandler = _onExternalCall;
                do
                {
                    _preHandler = _assumedHandler;
                    GetExternalMes _newHandler = (GetExternalMes)Delegate.Remove(_preHandler, value);
                    _assumedHandler = Interlocked.CompareExchange(ref _onExternalCall, _newHandler, _preHandler);
                } while (_assumedHandler != _preHandler);
            }
        }

        /// <summary>
        /// These properties read whichever record was swapped in last. After a text parse, any key
        /// the message lacked reads as null.
        /// </summary>
        public static string SyName                 { get { return _externalMes.syName; } }
        public static string SyNumber               { get { return _externalMes.syNumber; } }
        public static string RuntimeMode            { get { return _externalMes.runtimeMode; } }
        public static string UserUnitName           { get { return _externalMes.userUnitName; } }
        public static string UserName               { get { return _externalMes.userName; } }
        public static string UserType               { get { return _externalMes.userType; } }
        public static string UserPassword           { get { return _externalMes.userPassword; } }

        /// <summary>
        /// 解析外部数据
        /// </summary>
        public static void ParseExternalMes(string strMes)
        {
            // Null or empty input is logged and returns without replacing the record or raising
            // the event.
            if (strMes == null)
            {
                Debug.Log("---[_JDExternalMes] · Parse External Mes Failed ! External Mes String is NullReference.");
                return;
            }

            if (strMes == string.Empty)
            {
                Debug.Log("---[_JDExternalMes] · External Mes is Empty");
                return;
            }

            string[] strArray = strMes.Split(';');
            // Items are parsed into a new record so that a failure leaves the old one intact. For
            // example, "ProgramName:A;Bad" discards A, keeps the previous values and raises no
            // event.
            ExternalMes externalMes = new ExternalMes();

            for (int index = 0; index < strArray.Length; ++index)
            {
                if (externalMes.ParseOrder(strArray[index]) == false)
                {
                    return;
                }
            }

            // The record is swapped in only after every item has parsed.
            _externalMes = externalMes;

            // Handlers run synchronously on the caller's thread, after the new values are visible.
            if (_onExternalCall != null)
                _onExternalCall();
        }

        /// <summary>
        /// 解析外部数据
        /// </summary>
        public static void ParseExternalMes(string[] strArray)
        {
            // A null array fails, but an empty array skips the loop. It then replaces the record
            // with one whose fields are all null and still raises the event.
            if (strArray == null)
            {
                Debug.Log("---[_JDExternalMes] · External Mes communication failed");
                return;
            }

            ExternalMes externalMes = new ExternalMes();

            for (int index = 0; index < strArray.Length; ++index)
            {
                // A null element fails here through ParseOrder's null check.
                if (externalMes.ParseOrder(strArray[index]) == false)
                {
                    return;
                }
            }

            _externalMes = externalMes;

            if (_onExternalCall != null)
                _onExternalCall();
        }

        /// <summary>
        /// 解析外部JSON数据
        /// </summary>
        public static void ParseExternalMes_Json(string strMes)
        {
            try
            {
                // If FromJson throws, the record and subscribers are untouched. An exception
                // thrown by a handler also lands in this catch, after the record has already been
                // replaced.
                _externalMes = JsonUtility.FromJson<ExternalMes>(strMes);
                if (_onExternalCall != null)
                    _onExternalCall();
            }
            catch (Exception)
            {
                Debug.Log("---[_JDExternalMes] · External Mes communication failed");
            }
        }

        /// <summary>
        /// 打印日志信息
        /// </summary>
        public static string Log()
        {
            // The output includes userPassword along with the other fields.
            return _externalMes.ToString();
        }
    }
}
