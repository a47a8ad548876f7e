/*
 * Wraps HttpWebRequest calls to the API server. Send builds the URL, adds identity headers from
 * Pub and reads the reply body, including error bodies. Request turns any exception into "", and
 * Envelope, Data, DataStr, DataDict and Table then parse that text. The public GET, POST, PUT and
 * DELETE helpers differ only in which layer they stop at: raw text, the whole envelope, its data
 * part, a dictionary or a DataTable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using yPub;

namespace yUtil
{
    /// <summary>
    /// 调用 API 服务：地址为 Pub.ApiBaseUrl + path，JSON 请求体，应答为 {code, msg, data}。
    /// 每个请求带上当前用户的 Token、用户名和机器名。连接失败时：表为 null，字符串为 ""，应答字典为 code -1 与错误信息。
    /// </summary>
    public class Http
    {
        #region 基础请求

        private static string Send(string method, string path, string body)
        {
            // An address starting with http is used as is. Any other path is appended to
            // Pub.ApiBaseUrl with no separator added.
            string url = path.StartsWith("http", StringComparison.OrdinalIgnoreCase) ? path : Pub.ApiBaseUrl + path;
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = method;
            req.Timeout = 15000;
            req.Headers["Token"] = Pub.Token ?? "";
            req.Headers["TID"] = Pub.TID.ToString();
            // Names are percent-escaped, so non-ASCII text travels as %XX sequences; for example,
            // a space becomes %20.
            req.Headers["UserName"] = Uri.EscapeDataString(Pub.FUser ?? "");
            req.Headers["Machine"] = Uri.EscapeDataString(Environment.MachineName);
            // GET passes a null body and sends none. The request stream is written outside the try
            // below, so a failure here reaches Request as an exception.
            if (body != null)
            {
                byte[] data = Encoding.UTF8.GetBytes(body);
                req.ContentType = "application/json;charset=utf-8";
                req.ContentLength = data.Length;
                using (Stream s = req.GetRequestStream())
                {
                    s.Write(data, 0, data.Length);
                }
            }
            try
            {
                using (HttpWebResponse rsp = (HttpWebResponse)req.GetResponse())
                using (StreamReader sr = new StreamReader(rsp.GetResponseStream(), Encoding.UTF8))
                {
                    return sr.ReadToEnd();
                }
            }
            catch (WebException ex)
            {
                // When there is no response at all, as on a refused connection or a timeout, the
                // exception is rethrown. An HTTP error status that has a body, such as 400 or 500,
                // is read and returned like a success, which leaves the outcome to the envelope's
                // code.
                if (ex.Response == null)
                {
                    throw;
                }
                using (StreamReader sr = new StreamReader(ex.Response.GetResponseStream(), Encoding.UTF8))
                {
                    return sr.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// 返回原样应答；连接失败时为 ""
        /// </summary>
        private static string Request(string method, string path, string body)
        {
            try
            {
                return Send(method, path, body);
            }
            catch (Exception)
            {
                return "";
            }
        }

        private static string Query(string path, object p)
        {
            if (p == null)
            {
                return path;
            }
            StringBuilder sb = new StringBuilder(path);
            // The separator is & when the path already has a query, and a null value is sent as
            // empty. For example, "/a?x=1" with new { id = 5, name = (string)null } gives
            // "/a?x=1&id=5&name=".
            char sep = path.Contains("?") ? '&' : '?';
            foreach (var kv in JObject.FromObject(p))
            {
                sb.Append(sep).Append(Uri.EscapeDataString(kv.Key)).Append('=').Append(Uri.EscapeDataString(kv.Value.Type == JTokenType.Null ? "" : kv.Value.ToString()));
                sep = '&';
            }
            return sb.ToString();
        }

        private static string Body(object data)
        {
            // A string is taken as ready JSON and sent unchanged; anything else is serialized.
            return data is string ? (string)data : JsonConvert.SerializeObject(data);
        }

        /// <summary>
        /// 应答解析为字典；连接失败或不是 JSON 时为 code -1
        /// </summary>
        private static Dictionary<string, object> Envelope(string text)
        {
            try
            {
                var dict = JsonConvert.DeserializeObject<Dictionary<string, object>>(text);
                if (dict != null)
                {
                    return dict;
                }
            }
            catch (JsonException)
            {
            }
            // An empty text, which is what Request gives when the call fails, becomes a message
            // naming the base URL. Non-JSON text, such as an HTML error page, becomes the message
            // itself.
            return R.FailDct(text == "" ? "无法连接服务器：" + Pub.ApiBaseUrl : text);
        }

        private static object Data(string text)
        {
            var dict = Envelope(text);
            // data is a JObject or JArray for containers, a plain .NET value for primitives, or
            // null when the key is absent.
            return dict.ContainsKey("data") ? dict["data"] : null;
        }

        private static string DataStr(string text)
        {
            object data = Data(text);
            if (data == null)
            {
                return "";
            }
            // Containers are written as compact JSON. A primitive uses ToString, so a JSON true
            // becomes "True", which is why HttpJsonGetBool lowercases before comparing.
            return data is JToken ? ((JToken)data).ToString(Formatting.None) : data.ToString();
        }

        private static Dictionary<string, object> DataDict(string text)
        {
            JObject o = Data(text) as JObject;
            return o == null ? null : o.ToObject<Dictionary<string, object>>();
        }

        /// <summary>
        /// data 为数组，或含 records/list 数组的对象时，转为表
        /// </summary>
        private static DataTable Table(string text)
        {
            // Only an empty reply gives null. When data is missing or not an array, the result is
            // an empty table with no columns. For a paged object, records is used ahead of list
            // when both exist.
            if (text == "")
            {
                return null;
            }
            JToken data = Data(text) as JToken;
            if (data is JObject)
            {
                data = data["records"] ?? data["list"];
            }
            DataTable dt = new DataTable();
            JArray arr = data as JArray;
            if (arr == null)
            {
                return dt;
            }
            // A first pass gathers the union of keys over all rows, so rows with missing fields
            // still fit. For [{a:1},{b:2}], the table gets columns a and b, and each row leaves
            // the other cell DBNull.
            foreach (JObject row in arr.Children<JObject>())
            {
                foreach (var kv in row)
                {
                    if (!dt.Columns.Contains(kv.Key))
                    {
                        dt.Columns.Add(kv.Key, typeof(object));
                    }
                }
            }
            foreach (JObject row in arr.Children<JObject>())
            {
                DataRow dr = dt.NewRow();
                foreach (var kv in row)
                {
                    // Nulls become DBNull, primitives keep their .NET value such as long, double,
                    // string or bool, and nested objects or arrays are stored as JSON text.
                    dr[kv.Key] = kv.Value.Type == JTokenType.Null ? DBNull.Value : kv.Value is JValue ? ((JValue)kv.Value).Value : kv.Value.ToString();
                }
                dt.Rows.Add(dr);
            }
            return dt;
        }

        #endregion

        #region GET

        public static string HttpGetStr(string path)
        {
            return DataStr(Request("GET", path, null));
        }

        public static string HttpGetStrParams(string path, object p)
        {
            // Returns the whole raw reply, envelope included; HttpGetDataStrParams below gives
            // only data.
            return Request("GET", Query(path, p), null);
        }

        public static string HttpJsonGetStr(string path)
        {
            return Request("GET", path, null);
        }

        public static string HttpGetDataStrParams(string path, object p)
        {
            return DataStr(Request("GET", Query(path, p), null));
        }

        public static string HttpJsonGet(string path)
        {
            return Request("GET", path, null);
        }

        /// <summary>
        /// data 为 true 时为 true
        /// </summary>
        public static bool HttpJsonGetBool(string path)
        {
            return DataStr(Request("GET", path, null)).ToLower() == "true";
        }

        public static Dictionary<string, object> HttpGetDict(string path)
        {
            // HttpGetDict returns only data as a dictionary, and null when data is not an object,
            // while HttpJsonGetDict returns the whole envelope.
            return DataDict(Request("GET", path, null));
        }

        public static Dictionary<string, object> HttpJsonGetDict(string path)
        {
            return Envelope(Request("GET", path, null));
        }

        public static Dictionary<string, object> HttpGetDictParams(string path, object p)
        {
            return Envelope(Request("GET", Query(path, p), null));
        }

        public static Dictionary<string, object> HttpGetDataDictParams(string path, object p)
        {
            return DataDict(Request("GET", Query(path, p), null));
        }

        public static DataTable HttpGetTable(string path)
        {
            return Table(Request("GET", path, null));
        }

        public static DataTable HttpGetTableParams(string path, object p)
        {
            return Table(Request("GET", Query(path, p), null));
        }

        #endregion

        #region POST PUT DELETE

        public static string HttpPost(string path, object data)
        {
            return Request("POST", path, Body(data));
        }

        public static string HttpJsonPost(string path, string json)
        {
            return Request("POST", path, json);
        }

        public static Dictionary<string, object> HttpPostDict(string path, object data)
        {
            return Envelope(HttpPost(path, data));
        }

        public static R HttpPostR(string path, object data)
        {
            return ToR(HttpPostDict(path, data));
        }

        public static R HttpPutR(string path, object data)
        {
            return ToR(HttpPutDict(path, data));
        }

        private static R ToR(Dictionary<string, object> dict)
        {
            int code;
            // A missing code key gives -1, while a code that is present but not an integer parses
            // to 0.
            int.TryParse(Convert.ToString(dict.ContainsKey("code") ? dict["code"] : null), out code);
            return new R { Code = dict.ContainsKey("code") ? code : -1, Msg = dict.ContainsKey("msg") ? Convert.ToString(dict["msg"]) : "", Data = dict.ContainsKey("data") ? dict["data"] : null };
        }

        public static string HttpPut(string path, object data)
        {
            return Request("PUT", path, Body(data));
        }

        public static Dictionary<string, object> HttpPutDict(string path, object data)
        {
            return Envelope(HttpPut(path, data));
        }

        public static string HttpJsonDelete(string path, string json)
        {
            return Request("DELETE", path, json);
        }

        public static Dictionary<string, object> HttpDeleteDict(string path, object data)
        {
            return Envelope(Request("DELETE", path, Body(data)));
        }

        /// <summary>
        /// 删除成功（code 为 0）时为 true
        /// </summary>
        public static bool HttpDelete(string path, object data)
        {
            var dict = HttpDeleteDict(path, data);
            // The code is compared as text, so a JSON number 0 and the string "0" both count as
            // success.
            return dict.ContainsKey("code") && Convert.ToString(dict["code"]) == "0";
        }

        #endregion
    }
}
