/*
 * Resolves auxiliary-attribute combinations to IDs in the local SQLite database. A combination is
 * written as TypeID:ValueID pairs joined by slashes. AuxattrWlPrepare validates each pair against
 * the type and value tables, sorts the pairs by TypeID and rebuilds both the code string and a
 * readable description. GetAuxID then looks up an existing combination by that normalized code, or
 * inserts a new header plus one detail row per pair.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using peltaNor;
using yPub;
using yUtil;

namespace evriNo.Basic
{
    //辅助属性服务
    public class Auxattr
    {
        /// <summary>
        /// 按ID返回单个会计辅助属性
        /// </summary>
        /// <param name="id">辅助属性Id主键</param>
        /// <returns></returns>
        public static peltaNor.Basic.Auxattr Get(int id)
        {
            string sqlStr;
            peltaNor.Basic.Auxattr item;

            sqlStr = "select * from bas_auxattr where id=" + id.ToString();
            item = Ado.Item<peltaNor.Basic.Auxattr>(sqlStr);

            return item;
        }
        public static int GetAuxID(string auxmx,string auxdesc)
        {
            string sqlStr, Msg;
            int iRet;
            peltaNor.Basic.AuxattrWl item = new peltaNor.Basic.AuxattrWl();
            item.TID = Pub.TID;
            item.AuxMx = auxmx;
            item.Description = auxdesc;

            // Normalizing first means 5:3/2:0 and 2:0/5:3 find the same stored row. On failure a
            // message box is shown and 0 is returned.
            Msg = AuxattrWlPrepare(item);
            if (Msg != "")
            {
                global::System.Windows.Forms.MessageBox.Show( Msg, "error" );
                return 0;
            }
            sqlStr = "select id from bas_auxattr_wl where tid =" + Pub.TID.ToString() + " and auxmx ='" + item.AuxMx + "'";

            iRet = Pub.Lite.GetInt(sqlStr);
            if (iRet > 0)
            {
                return iRet;
            }
            // The value returned by Ado.Insert is used as the new combination's ID and stored as
            // AuxID on every detail row.
            iRet = Ado.Insert(item);
            string[] arr = item.AuxMx.Split(new char[] { '/' });
            foreach(string s in arr)
            { 
                peltaNor.Basic.AuxattrWlmx aItem = new peltaNor.Basic.AuxattrWlmx();
                aItem.TID = item.TID;
                aItem.AuxID = iRet;
                string[] arrs = s.Split(new char[] {':'});
                // AuxMx was already validated and rebuilt by AuxattrWlPrepare, so each piece here
                // has two numeric parts.
                aItem.TypeID = Convert.ToInt32(arrs[0]);
                aItem.ValueID = Convert.ToInt32(arrs[1]);
                Ado.Insert(aItem);
            }
            return iRet;
        }
        //解析并检查辅助属性
        public static string AuxattrWlPrepare(peltaNor.Basic.AuxattrWl item)
        {
            string sqlStr, auxmx, auxstr, AuxName;
            List<int> idarr;

            sqlStr = "";
            auxmx = "";
            auxstr = "";
            idarr = new List<int>();

            if (item.AuxMx == null || item.AuxMx == "")
            {
                return "辅助属性不正确";
            }
            Dictionary<int, int> dict = new Dictionary<int, int>();
            //辅助属性可能是以小到大排列,查表时从表里返回正确的格式字符
            string[] arr = item.AuxMx.Split(new char[] { '/' });
            foreach(String s in arr)
            {
                string[] arrs = s.Split(new char[] {':'});
                // Each piece must split into exactly two parts; Convert.ToInt32 throws
                // FormatException on non-numeric text.
                if (arrs.Length != 2)
                {
                    return "辅助属性不正确";
                }
                int TypeID = Convert.ToInt32(arrs[0]);
                int ValueID = Convert.ToInt32(arrs[1]);
                dict[TypeID] = ValueID;
                idarr.Add(TypeID);
            }
            // Sorting fixes the order: input 5:3/2:0 yields AuxMx 2:0/5:3 and a description made
            // of type 2's name, a slash, then type 5's name, a colon and value 3's name.
            idarr.Sort();
            for (int i = 0;i< idarr.Count; i++)
            {
                if (i > 0)
                {
                    auxmx = auxmx + "/";
                    auxstr = auxstr + "/";
                }
                auxmx = auxmx + idarr[i].ToString() + ":" + dict[idarr[i]].ToString();
                sqlStr = "select name from bas_auxattr_type where tid="+Pub.TID+" and id=" + idarr[i].ToString();
                AuxName = Pub.Lite.GetStr(sqlStr);
                if (AuxName == "")
                {
                    return "辅助属性不正确";
                }
                // A ValueID of 0 means the type alone, so only the type name is added and no value
                // lookup is done.
                if (dict[idarr[i]] == 0)
                {
                    auxstr = auxstr + AuxName;
                    continue;
                }
                // The value must belong to this type (pid equals TypeID) within the tenant;
                // otherwise the combination is rejected.
                sqlStr = "select name from bas_auxattr where tid=" + Pub.TID.ToString() + " and pid="+idarr[i].ToString()+" and id="+dict[idarr[i]];

                string AuxValueName = Pub.Lite.GetStr(sqlStr);
                if (AuxValueName == "")
                {
                    return "辅助属性不正确";
                }
                auxstr = auxstr + AuxName + ":" + AuxValueName;
            }
            if (item.AuxMx != auxmx)
            {
                item.AuxMx = auxmx;
            }
            if (item.Description != auxstr)
            {
                item.Description = auxstr;
            }
            return "";
        }
    }
}
