/*
 * Wraps the basic master data (stock, stock places, auxiliary attribute types, units, material
 * items, material prices, cost items and currencies) behind static methods that callers use
 * without creating instances. Most creates, edits and state changes (submit for audit, unaudit,
 * enable, disable, set default, delete) are sent to relative HTTP endpoints through Http, and each
 * one turns the reply's "code" field into an empty string when it is "0" or into the reply's "msg"
 * text otherwise. Most single-record reads build SQL text and map the result through Ado.Item,
 * while list reads fetch JSON or a DataTable from the server. Costitem.Gets and Currency.Get
 * choose between the server and local SQL by comparing Pub.SjkLjfs with "API". WlPrice.Update
 * derives per-period average in and out prices from stock bill lines in the local SQLite database
 * and writes one price row per material through UpdateWl.
 */
namespace evriNo.Basic
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Data;
    using global::System.Data.SQLite;
    using peltaNor.Basic;
    using yUtil;
    using yPub;

    /// <summary>
    /// Stock records: reads by ID, code or name query bas_stock limited to the current tenant
    /// Pub.TID, and every change is sent to a /basic/stock endpoint, returning "" on success or the
    /// server's message.
    /// </summary>
    public class Stock
    {
        /// <summary>
        /// The filter dictionary p is passed unchanged as query parameters, and the JSON reply is
        /// deserialized into an array and returned as is; unlike Stockplace.Gets, no empty array is
        /// substituted when deserialization yields null.
        /// </summary>
        public static peltaNor.Basic.Stock[] Gets(Dictionary<string, string> p)
        {
            String pJson;
            peltaNor.Basic.Stock[] ret;
            String ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;
            string PS_Url = "/basic/stock/gets";
            pJson = Http.HttpGetDataStrParams(PS_Url, p);
            ret = Json.FromJSON<peltaNor.Basic.Stock[]>(pJson);
            return ret;
        }

        public static peltaNor.Basic.Stock Get(int ID)
        {
            // ID is an int, so it is appended without quotes; TID restricts the match to the
            // current tenant.
            string sql = "select * from bas_stock where TID=" + Pub.TID + " and ID=" + ID;
            peltaNor.Basic.Stock ret = Ado.Item<peltaNor.Basic.Stock>(sql);
            return ret;
        }
        public static peltaNor.Basic.Stock Get(string Code)
        {
            // The code is passed through SqlText.Esc before being placed between single quotes, so
            // a code such as A'1 is written as 'A''1' and matched exactly, not as a pattern.
            string sql = "select * from bas_stock where TID=" + Pub.TID + " and Code='" + SqlText.Esc(Code) + "'";
            peltaNor.Basic.Stock ret = Ado.Item<peltaNor.Basic.Stock>(sql);
            return ret;
        }
        public static peltaNor.Basic.Stock GetByName(string Name)
        {
            // Matches the whole name exactly within the current tenant, with the same quote
            // doubling as the lookup by code.
            string sql = "select * from bas_stock where TID=" + Pub.TID + " and Name='" + SqlText.Esc(Name) + "'";
            peltaNor.Basic.Stock ret = Ado.Item<peltaNor.Basic.Stock>(sql);
            return ret;
        }
        /// <summary>
        /// Posts the whole item as the request body; the server decides whether it is an insert or
        /// an update.
        /// </summary>
        public static String Save(peltaNor.Basic.Stock item)
        {
            String ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;

            String url = "/basic/stock/save";
            var retObj = Http.HttpPostDict(url, item);
            // Success is signalled only by the text "0" in "code"; any other value is treated as
            // failure and the server's "msg" text becomes the return value, so an empty return
            // means success.
            if (retObj["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return retObj["msg"].ToString();
            }
        }
        /// <summary>
        /// 仓库提交审核
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static String SubmitAudit(int id)
        {
            String ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;
            // Submitting for audit is a PUT whose only parameter is the record id under the key
            // "id".
            String url = "/basic/stock/submitAudit";
            Dictionary<string, object> param = new Dictionary<string, object>();
            param["id"] = id;
            var retObj = Http.HttpPutDict(url, param);
            if (retObj["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return retObj["msg"].ToString();
            }
        }
        /// <summary>
        /// 仓库弃审
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static String UnAudit(int id)
        {
            String ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;
            // Reverses an audit through the same PUT pattern with only the id; whether the record
            // may be unaudited is decided by the server and reported through "msg".
            String url = "/basic/stock/unaudit";
            var param = new Dictionary<string, object>();
            param["id"] = id;
            var retObj = Http.HttpPutDict(url, param);
            if (retObj["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return retObj["msg"].ToString();
            }
        }
        public static String Disable(int id)
        {
            String ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;
            // Disable and Enable differ only in the endpoint path; both send the id alone by PUT.
            String url = "/basic/stock/disable";
            var param = new Dictionary<string, object>();
            param["id"] = id;
            var retObj = Http.HttpPutDict(url, param);
            if (retObj["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return retObj["msg"].ToString();
            }
        }
        public static String Enable(int id)
        {
            String ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;
            String url = "/basic/stock/enable";
            var param = new Dictionary<string, object>();
            param["id"] = id;
            var retObj = Http.HttpPutDict(url, param);
            if (retObj["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return retObj["msg"].ToString();
            }
        }
        public static String Delete(int id)
        {
            String ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;
            // The id is sent as text under key "id" with a DELETE request; the reply is checked
            // the same way as the other writes.
            var param = new Dictionary<string, string>();
            param["id"] = id.ToString();

            String url = "/basic/stock/del";

            var retObj = Http.HttpDeleteDict(url, param);
            if (retObj["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return retObj["msg"].ToString();
            }
        }
    }

    /// <summary>
    /// Auxiliary attribute types: save, delete and both list calls go to /basic/auxattr/type
    /// endpoints, while the read by ID queries bas_auxattr_type within the current tenant.
    /// </summary>
    public class AuxattrType
    {

        /// <summary>
        /// Posts the whole item; returns "" when the server answers with code "0", otherwise the
        /// server's message.
        /// </summary>
        public static String Save(peltaNor.Basic.AuxattrType item)
        {
            String ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;

            String url = "/basic/auxattr/type/save";
            var retObj = Http.HttpPostDict(url, item);
            if (retObj["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return retObj["msg"].ToString();
            }
        }
        /// <summary>
        /// Sends the id as text under key "id" by DELETE and returns "" or the server's message.
        /// </summary>
        public static String Delete(int id)
        {
            String ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;
            var param = new Dictionary<string, string>();
            param["id"] = id.ToString();

            String url = "/basic/auxattr/type/del";

            var retObj = Http.HttpDeleteDict(url, param);
            if (retObj["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return retObj["msg"].ToString();
            }
        }

        public static peltaNor.Basic.AuxattrType Get(int ID)
        {
            // The lookup uses both the tenant Pub.TID and the int ID, appended without quotes.
            string sql = "select * from bas_auxattr_type where TID=" + Pub.TID + " and ID=" + ID;
            peltaNor.Basic.AuxattrType ret = Ado.Item<peltaNor.Basic.AuxattrType>(sql);
            return ret;
        }
        /// <summary>
        /// Gets and List take the same parameters and deserialize into the same array type; they
        /// differ only in the endpoint path, so the server decides what each returns.
        /// </summary>
        public static peltaNor.Basic.AuxattrType[] Gets(Dictionary<string, string> p)
        {
            String pJson;
            peltaNor.Basic.AuxattrType[] ret;
            String ljfs = Pub.SjkLjfs;
            String url = "/basic/auxattr/type/gets";
            pJson = Http.HttpGetDataStrParams(url, p);
            ret = Json.FromJSON<peltaNor.Basic.AuxattrType[]>(pJson);
            return ret;
        }
        public static peltaNor.Basic.AuxattrType[] List(Dictionary<string, string> p)
        {
            String pJson;
            peltaNor.Basic.AuxattrType[] ret;
            String ljfs = Pub.SjkLjfs;
            String url = "/basic/auxattr/type/list";
            pJson = Http.HttpGetDataStrParams(url, p);
            ret = Json.FromJSON<peltaNor.Basic.AuxattrType[]>(pJson);
            return ret;
        }
    }

    /// <summary>
    /// Stock places: the read by ID uses bas_stockplace within the current tenant, and all changes,
    /// including choosing the default place, go to /basic/stockplace endpoints.
    /// </summary>
    public class Stockplace
    {
        public static peltaNor.Basic.Stockplace[] Gets(Dictionary<string, string> p)
        {
            String pJson;
            peltaNor.Basic.Stockplace[] ret;
            String ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;

            String url = "/basic/stockplace/gets";
            pJson = Http.HttpGetDataStrParams(url, p);
            ret = Json.FromJSON<peltaNor.Basic.Stockplace[]>(pJson);
            // A null deserialization result is replaced by an empty array, so callers of this
            // method can iterate the result without a null check.
            if (ret == null)
            {
                ret = new peltaNor.Basic.Stockplace[0];
            }

            return ret;
        }
        public static peltaNor.Basic.Stockplace Get(int ID)
        {
            string sql = "select * from bas_stockplace where TID=" + Pub.TID + " and ID=" + ID;
            peltaNor.Basic.Stockplace ret = Ado.Item<peltaNor.Basic.Stockplace>(sql);
            return ret;
        }

        /// <summary>
        /// Posts the whole stock place; the reply is reduced to "" or the server's message like the
        /// other writes.
        /// </summary>
        public static String Save(peltaNor.Basic.Stockplace item)
        {
            String ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;

            String url = "/basic/stockplace/save";
            var retObj = Http.HttpPostDict(url, item);
            if (retObj["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return retObj["msg"].ToString();
            }

        }
        /// <summary>
        /// Same audit submission pattern as for stock, with only the id sent by PUT.
        /// </summary>
        public static String SubmitAudit(int id)
        {
            String ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;
            String url = "/basic/stockplace/submitAudit";
            Dictionary<string, object> param = new Dictionary<string, object>();
            param["id"] = id;
            var retObj = Http.HttpPutDict(url, param);
            if (retObj["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return retObj["msg"].ToString();
            }
        }
        /// <summary>
        /// Unaudits by id; the server reports any refusal through "msg".
        /// </summary>
        public static String UnAudit(int id)
        {
            String ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;
            String url = "/basic/stockplace/unaudit";
            var param = new Dictionary<string, object>();
            param["id"] = id;
            var retObj = Http.HttpPutDict(url, param);
            if (retObj["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return retObj["msg"].ToString();
            }
        }
        /// <summary>
        /// Disables by id through PUT, reply handled like the other writes.
        /// </summary>
        public static String Disable(int id)
        {
            String ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;
            String url = "/basic/stockplace/disable";
            var param = new Dictionary<string, object>();
            param["id"] = id;
            var retObj = Http.HttpPutDict(url, param);
            if (retObj["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return retObj["msg"].ToString();
            }
        }
        /// <summary>
        /// Enables by id through PUT, reply handled like the other writes.
        /// </summary>
        public static String Enable(int id)
        {
            String ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;
            String url = "/basic/stockplace/enable";
            var param = new Dictionary<string, object>();
            param["id"] = id;
            var retObj = Http.HttpPutDict(url, param);
            if (retObj["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return retObj["msg"].ToString();
            }
        }
        /// <summary>
        /// Marks the given place as the default by PUT with only its id; any change to other places
        /// is made by the server, not here.
        /// </summary>
        public static String Default(int id)
        {
            String ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;
            String url = "/basic/stockplace/default";
            var param = new Dictionary<string, object>();
            param["id"] = id;
            var retObj = Http.HttpPutDict(url, param);
            if (retObj["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return retObj["msg"].ToString();
            }
        }
        /// <summary>
        /// Deletes by id sent as text with a DELETE request.
        /// </summary>
        public static String Delete(int id)
        {
            String ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;
            var param = new Dictionary<string, string>();
            param["id"] = id.ToString();

            String url = "/basic/stockplace/del";

            var retObj = Http.HttpDeleteDict(url, param);
            if (retObj["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return retObj["msg"].ToString();
            }
        }
    }

    /// <summary>
    /// Returns the server's unit list directly as a DataTable, with no typed objects and no local
    /// fallback.
    /// </summary>
    public class Unit
    {
        public static DataTable List(Dictionary<string, string> p)
        {
            DataTable ret;
            String ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;

            String url = "/basic/unit/list";
            ret = Http.HttpGetTableParams(url, p);
            return ret;
        }

    }

    /// <summary>
    /// Material prices per year and period, kept in the local table bas_wl_price and filled in from
    /// stock bill lines by Update.
    /// </summary>
    public class WlPrice
    {
        /// <summary>
        /// Reads prices joined to bas_wlitem so each row also carries the material's code, name,
        /// model and unit; p must contain both "search" and "size", since the dictionary indexer
        /// throws KeyNotFoundException for a missing key.
        /// </summary>
        public static List<peltaNor.Basic.WlPrice> List(Dictionary<string, string> p)
        {
            string sql = "select t1.*,t2.Code WlCode,t2.Name WlName,t2.Model WlModel ,t2.Unit WlUnit\r\n            from bas_wl_price t1 left join bas_wlitem t2 on t1.WlID=t2.ID and t1.tid=t2.tid ";
            // An empty search skips filtering; otherwise the escaped text is matched as a
            // substring of the material code, name or model, so "ab" matches codes like "xaby".
            if (p["search"] != "")
            {
                string search = SqlText.Esc(p["search"]);
                sql += " where t2.Code like '%" + search + "%' or t2.Name like '%" + search + "%' or t2.Model like '%" + search + "%'";
            }
            // Newest year and period come first; within one period rows are ordered by material
            // code.
            sql += " order by t1.Year desc,t1.Period desc,t2.Code";
            // A size of "0" returns every row; any other value is parsed as an int and added as a
            // limit, so "50" gives " limit 50", and non-numeric text throws FormatException.
            if (p["size"] != "0")
            {
                sql += " limit " + Convert.ToInt32(p["size"]);
            }
            List<peltaNor.Basic.WlPrice> list = Ado.List<peltaNor.Basic.WlPrice>(sql);
            return list;
        }

        /// <summary>
        /// Recomputes average prices for one accounting month: the window runs from the first day
        /// of that month up to, but not including, the first day of the following month.
        /// </summary>
        public static R Update(int year, int period)
        {
            int year2 = year;
            // Period 12 rolls over to period 1 of the next year, so for period 12 of year Y the
            // window ends at the first day of month 1 of Y+1.
            int period2 = period + 1;
            if (period2 > 12)
            {
                period2 = 1;
                year2++;
            }
            // A period outside 1 to 12 makes the DateTime constructor throw
            // ArgumentOutOfRangeException before any SQL runs.
            DateTime rq1 = new DateTime(year, period, 1);
            DateTime rq2 = new DateTime(year2, period2, 1);


            // Sums quantity and amount per material over detail lines whose parent bill date is
            // inside the window; lines with FSign above zero count as inbound, below zero as
            // outbound, and zero as neither, with dates compared as yyyy-MM-dd text.
            string sql = "select WlID,sum(case when FSign>0 then Qty else 0 end) InQty,sum(case when FSign>0 then Amount else 0 end) InAmount\r\n            ,sum(case when FSign<0 then Qty else 0 end) OutQty,sum(case when FSign<0 then Amount else 0 end) OutAmount\r\n            from jxc_stockbillmx where PID in(select ID from jxc_stockbill where Date>='" + rq1.ToString("yyyy-MM-dd") + "'\r\n            and Date<'" + rq2.ToString("yyyy-MM-dd") + "')\r\n            group by WlID";
            // The query runs against the local SQLite database; only materials with at least one
            // line in the window produce a row, so the prices of other materials are left
            // untouched.
            DataTable tb = Pub.Lite.GetDataTable(sql);
            foreach (DataRow row in tb.Rows)
            {
                int wlid1 = Convert.ToInt32(row["WlID"]);//物料ID
                decimal inqty = Convert.ToDecimal(row["InQty"]);//入库数量
                decimal inamount = Convert.ToDecimal(row["InAmount"]);//入库金额
                decimal outqty = Convert.ToDecimal(row["OutQty"]);//出库数量
                decimal outamount = Convert.ToDecimal(row["OutAmount"]);//出库金额

                // Average price is amount divided by quantity, rounded to 6 places with halves
                // away from zero; for amount 2 and quantity 3 this gives 0.666667, and a zero
                // quantity yields 0 instead of dividing by zero.
                decimal inprice = inqty == 0 ? 0 : Math.Round(inamount / inqty, 6, MidpointRounding.AwayFromZero);
                decimal outprice = outqty == 0 ? 0 : Math.Round(outamount / outqty, 6, MidpointRounding.AwayFromZero);
                // The result of UpdateWl is not inspected; Update returns success "ok" once every
                // row has been processed, and any exception from a row ends the loop.
                UpdateWl(year, period, wlid1, inprice, outprice);

            }

            return R.Success("ok");
        }
        /// <summary>
        /// Loads the price row for the given year, period and material, overwrites its fields and
        /// saves it, so each call leaves one row for that key.
        /// </summary>
        public static R UpdateWl(int year, int period, int wlid, decimal inprice, decimal outprice)
        {
            var sql = "select * from bas_wl_price where year=" + year + " and period=" + period + " and wlid=" + wlid;
            var item = Ado.Item<peltaNor.Basic.WlPrice>(sql);
            // TID is set to 1 here, not to Pub.TID, and the lookup above does not filter by
            // tenant.
            item.TID = 1;
            item.Year = year;
            item.Period = period;
            item.WlID = wlid;
            item.InPrice = inprice;
            item.OutPrice = outprice;
            // When the loaded object has ID 0 the row is treated as new and takes the id returned
            // by Ado.Save; an existing row keeps its own ID.
            int id = Ado.Save(item);
            if (item.ID == 0)
            {
                item.ID = id;
            }

            return R.Success(item);
        }

        /// <summary>
        /// Deletes one price row from the local database through a bound parameter rather than the
        /// server.
        /// </summary>
        public static String Del(String ID)
        {
            String ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;

            // Price rows are kept in the local table, like List and UpdateWl above.
            Pub.Lite.Update("delete from bas_wl_price where ID=@ID", new SQLiteParameter[] { new SQLiteParameter("@ID", Convert.ToInt64(ID)) });
            // The ID text is converted with Convert.ToInt64, so non-numeric text throws
            // FormatException; the affected row count is not checked, and deleting a missing row
            // still returns "".
            return "";
        }
    }

    /// <summary>
    /// Alternate units of a material, read and deleted directly in the local table bas_wl_unit by
    /// material id.
    /// </summary>
    public class WlUnit
    {
        public static List<peltaNor.Basic.WlUnit> GetsByWlid(int wlid)
        {
            // Returns every unit row of the material as a list, which is empty when it has none.
            string sql = "select * from bas_wl_unit where wlid=" + wlid;
            var list = Ado.List<peltaNor.Basic.WlUnit>(sql);
            return list;
        }
        public static int DeletesByWlid(int wlid)
        {
            // Removes all unit rows of the material at once and returns the count reported by
            // Pub.Lite.Update, for example 0 when the material had none.
            string sql = "delete from bas_wl_unit where wlid=" + wlid;
            int i = Pub.Lite.Update(sql);
            return i;
        }

    }

    /// <summary>
    /// Material items: lists, save, full-name update, child count, delete and state changes go to
    /// /basic/wlitem endpoints, while Get reads bas_wlitem directly.
    /// </summary>
    public class Wlitem
    {

        /// <summary>
        /// Returns the deserialized array from /basic/wlitem/gets with no substitution when the
        /// result is null.
        /// </summary>
        public static peltaNor.Basic.Wlitem[] Gets(Dictionary<string, string> p)
        {
            String pJson;
            peltaNor.Basic.Wlitem[] ret;
            string ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;
            string url = "/basic/wlitem/gets";

            pJson = Http.HttpGetDataStrParams(url, p);
            ret = Json.FromJSON<peltaNor.Basic.Wlitem[]>(pJson);
            return ret;
        }

        /// <summary>
        /// Returns the server's material list as a DataTable for grid-style use rather than typed
        /// objects.
        /// </summary>
        public static DataTable List(Dictionary<string, string> p)
        {
            string ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;

            string url = "/basic/wlitem/list";
            DataTable ret = Http.HttpGetTableParams(url, p);
            return ret;
        }
        /// <summary>
        /// 获得物料对象
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static peltaNor.Basic.Wlitem Get(int id)
        {
            // Filters by id alone, whereas the Stock and Stockplace reads also filter by Pub.TID.
            string sql = "select * from bas_wlitem where id=" + id;
            peltaNor.Basic.Wlitem ret = Ado.Item<peltaNor.Basic.Wlitem>(sql);
            return ret;
        }
        /// <summary>
        /// Posts the whole material item and returns "" on code "0", otherwise the server's
        /// message.
        /// </summary>
        public static String Save(peltaNor.Basic.Wlitem item)
        {
            String ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;

            String url = "/basic/wlitem/save";
            var retObj = Http.HttpPostDict(url, item);
            if (retObj["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return retObj["msg"].ToString();
            }
        }
        /// <summary>
        /// Returns the server's reply dictionary unchanged, so the caller has to read "code" and
        /// "msg" itself.
        /// </summary>
        public static Dictionary<string, object> UpdateFullName(Dictionary<string, object> p)
        {
            String ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;
            var url = "/basic/wlitem/updateFullName";
            var ret = Http.HttpPutDict(url, p);
            return ret;
        }

        public static int SubCount(string PID)
        {
            String ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;

            // PID is appended to the query string as given, and the reply text is parsed with
            // Convert.ToInt32, so a non-numeric reply throws FormatException.
            var url = "/basic/wlitem/subcount?PID=" + PID;
            var r = Http.HttpGetStr(url);
            return Convert.ToInt32(r);
        }
        public static String Del(String ID)
        {
            String ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;

            // The ID travels both in the query string and in the request dictionary under key
            // "ID".
            String url = "/basic/wlitem/del?ID=" + ID;
            Dictionary<string, object> p = new Dictionary<string, object>();
            p["ID"] = ID;

            var retObj = Http.HttpDeleteDict(url, p);
            if (retObj["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return retObj["msg"].ToString();
            }
        }
        public static String SubmitAudit(int id)
        {
            String ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;

            // Here the id is sent as a string value, whereas the Stock and Stockplace audit calls
            // send it as an int in an object dictionary.
            Dictionary<string, string> param = new Dictionary<string, string>();
            param["id"] = id.ToString();
            String url = "/basic/wlitem/submitAudit";
            var retObj = Http.HttpPutDict(url, param);
            if (retObj["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return retObj["msg"].ToString();
            }
        }
        public static String UnAudit(int id)
        {
            String ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;

            // Unaudit uses the same string-valued parameter dictionary as SubmitAudit for material
            // items.
            Dictionary<string, string> param = new Dictionary<string, string>();
            param["id"] = id.ToString();
            String url = "/basic/wlitem/unaudit";
            var retObj = Http.HttpPutDict(url, param);
            if (retObj["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return retObj["msg"].ToString();
            }
        }

        public static String Disable(int id)
        {
            String ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;

            // Disables a material by id through PUT, with the reply reduced to "" or the server's
            // message.
            String url = "/basic/wlitem/disable";
            var param = new Dictionary<string, object>();
            param["id"] = id;
            var retObj = Http.HttpPutDict(url, param);
            if (retObj["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return retObj["msg"].ToString();
            }
        }

        public static String Enable(int id)
        {
            String ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;

            // Enables a material by id through PUT, reply handled like Disable.
            String url = "/basic/wlitem/enable";
            var param = new Dictionary<string, object>();
            param["id"] = id;
            var retObj = Http.HttpPutDict(url, param);
            if (retObj["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return retObj["msg"].ToString();
            }
        }

    }

    /// <summary>
    /// Cost items: only Gets can read locally; single reads, creation, editing and state changes
    /// always go to /basic/costitem endpoints.
    /// </summary>
    public class Costitem
    {
        public static peltaNor.Basic.Costitem[] Gets(Dictionary<string, string> p)
        {
            // When Pub.SjkLjfs is "API" the list comes from the server; any other value queries
            // bas_costitem locally within the current tenant.
            if (Pub.SjkLjfs == "API")
            {
                String PS_Url = "/basic/costitem/list";
                String PS_Json = Http.HttpGetDataStrParams(PS_Url, p);
                peltaNor.Basic.Costitem[] ret = Json.FromJSON<peltaNor.Basic.Costitem[]>(PS_Json);
                return ret;
            }
            else
            {
                var sql = "select t1.* from bas_costitem t1 where tid=" + Pub.TID;
                // In local mode only the key "where" is used, as an escaped substring matched
                // against code or name; any other keys in p are ignored.
                if (p.ContainsKey("where"))
                {
                    string where = SqlText.Esc(p["where"]);
                    sql += " and (t1.Code like '%" + where + "%' or t1.Name like '%" + where + "%')";
                }
                sql += " order by t1.Code";
                // Local results are ordered by code and copied into an array so both branches
                // return the same type.
                peltaNor.Basic.Costitem[] ret = Ado.List<peltaNor.Basic.Costitem>(sql).ToArray();
                return ret;
            }
        }
        /// <summary>
        /// Always reads from the server, whatever Pub.SjkLjfs holds, with p sent as query
        /// parameters.
        /// </summary>
        public static peltaNor.Basic.Costitem Get(Dictionary<string, string> p)
        {
            string ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;
            string url = "/basic/costitem/get";
            string js = Http.HttpGetDataStrParams(url, p);
            return Json.FromJSON<peltaNor.Basic.Costitem>(js);
        }
        /// <summary>
        /// Creation is a POST to /add and changes are a PUT to /edit, so callers must pick the
        /// method by whether the item already exists.
        /// </summary>
        public static string Add(peltaNor.Basic.Costitem item)
        {
            string ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;

            String PS_Url = "/basic/costitem/add";
            var retObj = Http.HttpPostDict(PS_Url, item);
            if (retObj["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return retObj["msg"].ToString();
            }
        }
        public static String Edit(peltaNor.Basic.Costitem item)
        {
            string ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;

            String PS_Url = "/basic/costitem/edit";
            // Sends the whole item by PUT and returns "" or the server's message.
            var retObj = Http.HttpPutDict(PS_Url, item);
            if (retObj["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return retObj["msg"].ToString();
            }
        }
        /// <summary>
        /// Disables a cost item by id through PUT.
        /// </summary>
        public static String Disable(int id)
        {
            string ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;
            string url = "/basic/costitem/disable";
            var param = new Dictionary<string, object>();
            param["id"] = id;
            var retObj = Http.HttpPutDict(url, param);
            if (retObj["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return retObj["msg"].ToString();
            }
        }

        /// <summary>
        /// Enables a cost item by id through PUT.
        /// </summary>
        public static String Enable(int id)
        {
            string ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;
            string url = "/basic/costitem/enable";
            var param = new Dictionary<string, object>();
            param["id"] = id;
            var retObj = Http.HttpPutDict(url, param);
            if (retObj["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return retObj["msg"].ToString();
            }
        }
        /// <summary>
        /// Submits a cost item for audit by id through PUT.
        /// </summary>
        public static String SubmitAudit(int id)
        {
            string ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;
            var url = "/basic/costitem/submitAudit";
            var param = new Dictionary<string, object>();
            param["id"] = id;
            var retObj = Http.HttpPutDict(url, param);
            if (retObj["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return retObj["msg"].ToString();
            }
        }
        /// <summary>
        /// Reverses a cost item audit by id through PUT.
        /// </summary>
        public static String UnAudit(int id)
        {
            string ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;
            var url = "/basic/costitem/unaudit";
            var param = new Dictionary<string, object>();
            param["id"] = id;
            var retObj = Http.HttpPutDict(url, param);
            if (retObj["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return retObj["msg"].ToString();
            }
        }

    }

    /// <summary>
    /// Currencies: lists, single reads, creation, editing and state changes, with Get able to read
    /// the local table bas_currency when not in API mode.
    /// </summary>
    public static class Currency
    {
        /// <summary>
        /// Gets and List both call /basic/currency/list with the same parameters; Gets deserializes
        /// into typed objects while List returns the raw DataTable.
        /// </summary>
        public static peltaNor.Basic.Currency[] Gets(Dictionary<string, string> p)
        {
            String pJson;
            peltaNor.Basic.Currency[] ret;
            String ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;
            string url = "/basic/currency/list";
            pJson = Http.HttpGetDataStrParams(url, p);
            ret = Json.FromJSON<peltaNor.Basic.Currency[]>(pJson);
            return ret;
        }
        public static DataTable List(Dictionary<string, string> p)
        {
            DataTable ret;
            String ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;
            string url = "/basic/currency/list";
            ret = Http.HttpGetTableParams(url, p);
            return ret;
        }
        public static peltaNor.Basic.Currency GetById(int fid)
        {
            String ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;
            // The id is placed in the query string, and no other parameters are sent.
            string url = "/basic/currency/item?ID=" + fid;
            // The null is typed so that it binds to the overload taking a string dictionary.
            String rs = Http.HttpGetDataStrParams(url, (Dictionary<string, string>)null);
            return Json.FromJSON<peltaNor.Basic.Currency>(rs);
        }
        public static peltaNor.Basic.Currency Get(Dictionary<string, string> p)
        {
            // When Pub.SjkLjfs is "API" the currency comes from the server; otherwise it is read
            // from the local database.
            if (Pub.SjkLjfs == "API")
            {
                string url = "/basic/currency/get";
                string js = Http.HttpGetDataStrParams(url, p);
                return Json.FromJSON<peltaNor.Basic.Currency>(js);
            }
            else
            {
                // "1=1" lets each optional filter be appended with " and"; with none of ID, Code
                // or Name present the query returns the whole table and the first row is used.
                string sql = "select * from bas_currency where 1=1";
                if (p.ContainsKey("ID"))
                {
                    // ID is parsed with Convert.ToInt64 before being appended, so non-numeric text
                    // throws FormatException.
                    sql += " and ID=" + Convert.ToInt64(p["ID"]);
                }
                if (p.ContainsKey("Code"))
                {
                    // The code is escaped and matched exactly, so a Code of "CNY" adds " and
                    // Code='CNY'".
                    sql += " and Code='" + SqlText.Esc(p["Code"]) + "'";
                }
                if (p.ContainsKey("Name"))
                {
                    sql += " and Name='" + SqlText.Esc(p["Name"]) + "'";
                }
                DataTable tb = Pub.Lite.GetDataTable(sql);
                // No matching row gives null; if several rows match, only the first is mapped.
                if (tb == null || tb.Rows.Count == 0)
                    return null;
                Type t = new peltaNor.Basic.Currency().GetType();
                // The row is mapped onto a new Currency through yDataTable.ToObject with the type
                // taken from a fresh instance.
                peltaNor.Basic.Currency item = (peltaNor.Basic.Currency)yDataTable.ToObject(tb.Rows[0], t);
                return item;
            }
        }
        /// <summary>
        /// Creates a currency by POST; the reply is reduced to "" or the server's message.
        /// </summary>
        public static string Add(peltaNor.Basic.Currency item)
        {
            String ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;
            string url = "/basic/currency/add";
            var retObj = Http.HttpPostDict(url, item);
            if (retObj["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return retObj["msg"].ToString();
            }
        }
        /// <summary>
        /// Updates a currency by PUT with the whole item.
        /// </summary>
        public static string Edit(peltaNor.Basic.Currency item)
        {
            String ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;
            string url = "/basic/currency/edit";
            var retObj = Http.HttpPutDict(url, item);
            if (retObj["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return retObj["msg"].ToString();
            }
        }
        /// <summary>
        /// Disables a currency by id through PUT.
        /// </summary>
        public static String Disable(int id)
        {
            String ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;
            string url = "/basic/currency/disable";
            var param = new Dictionary<string, object>();
            param["id"] = id;
            var retObj = Http.HttpPutDict(url, param);
            if (retObj["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return retObj["msg"].ToString();
            }
        }
        /// <summary>
        /// Enables a currency by id through PUT.
        /// </summary>
        public static String Enable(int id)
        {
            String ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;
            string url = "/basic/currency/enable";
            var param = new Dictionary<string, object>();
            param["id"] = id;
            var retObj = Http.HttpPutDict(url, param);
            if (retObj["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return retObj["msg"].ToString();
            }
        }
        /// <summary>
        /// Submits a currency for audit by id through PUT.
        /// </summary>
        public static String SubmitAudit(int id)
        {
            String ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;
            string url = "/basic/currency/submitAudit";
            var param = new Dictionary<string, object>();
            param["id"] = id;
            var retObj = Http.HttpPutDict(url, param);
            if (retObj["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return retObj["msg"].ToString();
            }
        }
        /// <summary>
        /// Reverses a currency audit by id through PUT.
        /// </summary>
        public static String UnAudit(int id)
        {
            String ljfs = Pub.SjkLjfs;
            //指定接口服务器
            ljfs = Pub.SjkLjfs;
            string url = "/basic/currency/unaudit";
            var param = new Dictionary<string, object>();
            param["id"] = id;
            var retObj = Http.HttpPutDict(url, param);
            if (retObj["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return retObj["msg"].ToString();
            }
        }
    }

    /// <summary>
    /// Prepares text for placement inside single-quoted SQL literals in the queries of this
    /// namespace.
    /// </summary>
    internal static class SqlText
    {
        public static string Esc(string value)
        {
            // Each single quote is doubled, so a'b becomes a''b and SQL reads it back as a'b; null
            // is returned as null, and string concatenation turns it into empty text between the
            // quotes.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
