/*
 * Builds uniform result objects. Success gives Code 0 with message "ok", and Fail gives Code -1
 * with the given message and null Data. SuccessDct and FailDct build the same three values as a
 * dictionary with lowercase keys "code", "msg" and "data".
 */
using System.Collections.Generic;

namespace yUtil
{
    /// <summary>
    /// 统一返回结果：Code 0 为成功，其他为失败；Msg 为提示，Data 为数据
    /// </summary>
    public class R
    {
        public int Code { get; set; }
        public string Msg { get; set; }
        public object Data { get; set; }

        public static R Success(object data)
        {
            return new R { Code = 0, Msg = "ok", Data = data };
        }

        public static R Fail(string msg)
        {
            return new R { Code = -1, Msg = msg };
        }

        public static Dictionary<string, object> SuccessDct(object data)
        {
            return new Dictionary<string, object> { { "code", 0 }, { "msg", "ok" }, { "data", data } };
        }

        public static Dictionary<string, object> FailDct(string msg)
        {
            return new Dictionary<string, object> { { "code", -1 }, { "msg", msg }, { "data", null } };
        }
    }
}
