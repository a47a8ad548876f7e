/*
 * Reads the method list straight from the local asset_depreciation_method table, while Get and
 * Save pass asset cards to the HTTP endpoints under /asset/card/.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using peltaNor;
using yPub;
using yUtil;
using evriNo;

namespace branoNo.Asset
{
    public class DepreciationMethod
    {
        /// <summary>
        /// The parameter p is not used, and every row is returned.
        /// </summary>
        public static peltaNor.Asset.DepreciationMethod[] List(Dictionary<string, string> p)
        {
            var sql = "select ID,Name from asset_depreciation_method ";
            var lst = Ado.List<peltaNor.Asset.DepreciationMethod>(sql);
            return lst.ToArray();
        }
        public static peltaNor.Asset.Card Get(Dictionary<string, string> p)
        {
            var path = "/asset/card/get";
            // The entries of p are sent with the request, and the JSON reply is turned into a
            // Card.
            var jsonstr = Http.HttpGetDataStrParams(path, p);
            var i1 = yUtil.Json.FromJSON<peltaNor.Asset.Card>(jsonstr);
            return i1;
        }

        public static string Save(peltaNor.Asset.Card item)
        {
            var path = "/asset/card/save";
            var dict = Http.HttpPostDict(path, item);
            // Returns an empty string when the reply's code is "0", and otherwise the reply's msg
            // text.
            if (dict["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return  dict["msg"].ToString();
            }
        }

    }
}
