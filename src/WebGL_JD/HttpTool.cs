/*
 * Wraps UnityWebRequest GET and JSON POST calls in IEnumerator methods that only do work when run
 * as Unity coroutines. Each method builds its own request, waits for it to finish, and reports the
 * result through one of the nested delegate types. Only status 200 counts as success. Any other
 * code, including other 2xx codes, goes down the error path. The class keeps no state between
 * calls, and each request is disposed when its using block ends.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;

namespace WebGL_JD
{
    public class HttpTool
    {
        /// <summary>
        /// Sends a GET with a bearer token. Success and failure both go to the same string
        /// callback, so the caller can only tell them apart by the text, since error messages start
        /// with "Error,".
        /// </summary>
        public System.Collections.IEnumerator GetWebData(string url, string token, CallBack_Result callBack)
        {
       
            using (UnityWebRequest uwr = UnityWebRequest.Get(url))
            {
               
                uwr.SetRequestHeader("Authorization", "Bearer " + token);
                // Yielding the send operation suspends the coroutine until the response or a
                // network failure arrives.
                yield return uwr.SendWebRequest();
               
                if (uwr.responseCode == 200)
                {
                    if (callBack != null)
                    {
                        callBack(uwr.downloadHandler.text);                      
                    }
                }
                else

                {
                    if (callBack != null)
                    {
                        callBack(string.Format(@"Error,reponse code is:{0}  , {1}", uwr.responseCode, uwr.error));
                    }
                }
            }
        }
        /// <summary>
        /// Downloads text with no auth header and reports progress as it goes.
        /// </summary>
        public System.Collections.IEnumerator GetWebFile_Str(string url, CallBack_Result callBack, CallBack_Progress callBack_Progress)
        {
            using (UnityWebRequest uwr = UnityWebRequest.Get(url))
            {
                uwr.downloadHandler = new DownloadHandlerBuffer();
                // The operation is not yielded here; the loop below polls isDone instead, so
                // progress can be reported in between.
                uwr.SendWebRequest();

                while (!uwr.isDone)
                {
                    // Progress is reported once per frame while the request is unfinished. The
                    // last report comes from the frame before completion, so a value of 1 may
                    // never be passed.
                    if (callBack_Progress!=null)
                     callBack_Progress(uwr.downloadProgress);

                    yield return new WaitForEndOfFrame();
                }


                if (uwr.responseCode == 200)
                {
                    if (callBack != null)
                    {
                        callBack(uwr.downloadHandler.text);                      
                    }
                    
                }
                else

                {
                    if (callBack != null)
                    {
                        callBack(string.Format(@"Error,reponse code is:{0}  , {1}", uwr.responseCode, uwr.error));
                    }
                }
            }
        }
        /// <summary>
        /// Downloads raw bytes. On success the callback gets the data and an empty message; on
        /// failure it gets null bytes and the error text.
        /// </summary>
        public System.Collections.IEnumerator GetWebFile_Bytes(string url, CallBack_Bytes callBack)
        {
            using (UnityWebRequest uwr = UnityWebRequest.Get(url))
            {
                uwr.downloadHandler = new DownloadHandlerBuffer();
                yield return uwr.SendWebRequest();
                if (uwr.responseCode == 200)
                {
                    if (callBack != null)
                    {
                        callBack(uwr.downloadHandler.data, "");
                    }                                    
                }
                else

                {
                    if (callBack != null)
                    {
                        callBack(null, string.Format(@"Error,reponse code is:{0}  , {1}", uwr.responseCode, uwr.error));
                    }                      
                }
            }
        }
        /// <summary>
        /// Posts postData encoded as UTF-8 bytes with a JSON content type and a bearer token. The
        /// result is reported like GetWebData.
        /// </summary>
        public System.Collections.IEnumerator PostWebData(string url,string token, string postData, CallBack_Result callBack)
        {
            using (UnityWebRequest uwr = new UnityWebRequest(url, "POST"))
            {
                byte[] jsonToSend = new UTF8Encoding().GetBytes(postData);
                uwr.SetRequestHeader("Authorization", "Bearer " + token);
                uwr.SetRequestHeader("Content-Type", "application/json");

                uwr.downloadHandler = new DownloadHandlerBuffer();
                uwr.uploadHandler = new UploadHandlerRaw(jsonToSend);
                yield return uwr.SendWebRequest();
                if (uwr.responseCode == 200)
                {
                    if (callBack != null)
                    {
                        callBack(uwr.downloadHandler.text);
                        yield break;
                    }
                }
                else

                {
                    if (callBack != null)
                    {
                        callBack(string.Format(@"Error,reponse code is:{0}  , {1}", uwr.responseCode, uwr.error));
                        yield break;
                    }
                }
            }
        }


        public delegate void CallBack_Result(string result);
        public delegate void CallBack_Bytes(byte[] bytes,string result);
        public delegate void CallBack_Progress(float progress);
        /// <summary>
        /// T must derive from DataBase&lt;T&gt;.
        /// </summary>
        public delegate void CallBack_Data<T>(T data) where T : DataBase<T>;
    }
}
