/*
 * Holds process-wide settings and session values in static fields of Pub, and wraps MySQL and
 * SQLite ADO.NET calls in helpers that return a DataTable, a first row, a single value as string,
 * int, uint or decimal, an affected-row count, a new row id, or a list. The parameterless MySQL
 * and SQLite constructors read connection settings from Pub when the object is built, so those
 * fields must be set first. SQLite serves calls in three ways. GetDataTable and Update share one
 * lazily opened SQLiteConn. GetOneItem, Insert and the list readers open a fresh connection per
 * call. Methods ending in T run on the caller's connection and transaction unless
 * CancelTransaction is set, in which case they fall back to the non-transactional helpers.
 * OpenForm shows child windows inside the MDI host form kept in Pub.MDI.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Net.NetworkInformation;


using MySql.Data;
using MySql.Data.MySqlClient;

using System.Data.SQLite;

namespace yPub
{
    /// <summary>
    /// Every member is static, so an assignment here is seen by every form and by every MySQL or
    /// SQLite object created afterwards.
    /// </summary>
    public class Pub
    {
        public static string ApiBaseUrl;
        public static string LicenseBaseUrl;

        /// <summary>
        /// 本地模式是Single单机版，SQLite;局域网模式Server，MySQL,通过客户端访问;客户端模式Client,MySQL,通过网址访问API方式
        /// </summary>
        public static string Type = "SQLite";  //Single,Server,Client

        /// <summary>
        /// 软件产品，Start,Standard,Golden
        /// </summary>
        public static string Product = "Mini";
        public static string TenantProduct = "Mini";

        public static bool Demo = true;

        //单租户
        public static string TenantSelectMode = "";
        public static int JiGou = 1;

        public static System.Windows.Forms.Form MDI;
        public static string FUser;
        public static int FUserID;
        public static string FUserName;
        public static string Token;
        public static bool IsAdmin;
        public static string[] Powers;
        public static int TID;  //代理商账户
        public static int AID;  //提供授权给代理商注册码
        public static string TName;  //代理商名称

        //单据默认模板分类，包括新增、修改，物理库存盘点单；资金：收付款单，费用单，预收，预付收付款单、财务票据；往来单据：暂估入库上单
        public static int VoucherTypeID = 0;
        public static string MachineCode_Disk;
        public static string MachineCode_CPU;
        public static string MachineCode_MAC;
        public static string MachineCode_IP;
        public static string MachineCode_HostName;
        public static string MachineCode;

        /// <summary>
        /// Evaluated once, when Pub is first used, from the folder of the running executable. A
        /// program started from C:\App gives C:\App\xSet.INI.
        /// </summary>
        public static string iniFile = Application.StartupPath + "\\xSet.INI";

        public static string SjkLjfs = "API";  //APP,INI,API,MODEL
        public static string SjkLx = "MySQL";
        /// <summary>
        /// Copied by the parameterless SQLite constructor when the object is built. Changing it
        /// later does not affect SQLite objects that already exist.
        /// </summary>
        public static string SjkConnStr = "URI=file:evdadorLite.db";
        /// <summary>
        /// Server, Port, LogID, LogPass and StrDB are read only when the parameterless MySQL
        /// constructor runs, so they must hold their final values before such an object is created.
        /// </summary>
        public static string Server = "127.0.0.1";
        public static string Port = "3306";
        public static string LogID = "root";
        public static string LogPass = "root";
        public static string StrDB = "evdador1";

        public static string StrConn;

        public static string FinCurYear;
        public static string FinCurPeriod;

        public static int JxcCurYear;
        public static int JxcCurPeriod;

        public static string FLicenseNo;
        public static int iID;

        /// <summary>
        /// SQLite
        /// </summary>
        public static SQLite Lite;
        public static SQLite LiteSet;

        public static string RemoteServer;
        public static string RemotePort;
        public static MySQL My;

        /// <summary>
        /// One dictionary shared by the whole process. Keys are unique, so Add with an existing key
        /// throws, while assigning through the indexer overwrites the old value.
        /// </summary>
        public static Dictionary<string, string> ItemCache = new Dictionary<string, string>();

        public static DictionaryEntry[] SysTenant;



        /// <summary>
        /// MDI打开窗体
        /// </summary>
        /// <param name="frm">要打开的窗体</param>
        /// <param name="close">如果判断有同名窗体，则为True是关闭原同名窗体，打开新窗体</param>
        public static void OpenForm(Form frm, bool close)
        {
            // Children are matched by caption (Text) only, not by form type. If several children
            // share the caption, the last one in MdiChildren is kept. Pub.MDI must be set before
            // the first call.
            Form formExist = null;
            foreach (Form f in Pub.MDI.MdiChildren)
            {
                if (frm.Text == f.Text)
                {
                    formExist = f;
                }
            }
            if (formExist != null)
            {
                if (close)
                {
                    // With close true the old window is closed first, then the new form takes its
                    // place maximized inside the MDI host.
                    formExist.Close();
                    frm.MdiParent = Pub.MDI;
                    frm.WindowState = FormWindowState.Maximized;
                    frm.Show();
                }
                else
                {
                    // The new form was never shown, so it is disposed, and the caller must not use
                    // frm after this call. The window already open is brought to the front
                    // instead.
                    frm.Dispose();

                    formExist.Activate();
                }
            }
            else
            {
                // No child has this caption, so the form is attached to the host and shown
                // maximized.
                frm.MdiParent = Pub.MDI;
                frm.WindowState = FormWindowState.Maximized;
                frm.Show();
            }
        }


        public static bool ServerDebug = false;

        public static int Other_SplitterDistance = 180;

    }
    /// <summary>
    /// Each query method builds its own connection from conn and closes it before returning, so no
    /// connection or transaction is kept between calls.
    /// </summary>
    public class MySQL
    {
        public string conn { get; set; }

        public MySQL()
        {
            conn = "Database='" + Pub.StrDB + "';Data Source='" + Pub.Server + "';Port='" + Pub.Port + "';User Id='" + Pub.LogID + "';Password='" + Pub.LogPass + "';Charset=utf8;";
        }
        public MySQL(string _conn)
        {
            conn = _conn;
        }

        public DataTable GetDataTable(string sql)
        {
            return GetDataTable(sql, null);
        }
        public DataTable GetDataTable(string sql, MySql.Data.MySqlClient.MySqlParameter[] parameters)
        {
            MySql.Data.MySqlClient.MySqlConnection con = null; // connection;
            MySql.Data.MySqlClient.MySqlDataAdapter adapter = null; // da;
            DataTable dt = new DataTable();
            // Fill opens the closed connection itself and closes it again afterwards, so no
            // explicit Open is needed. All result rows are loaded into memory.
            con = new MySql.Data.MySqlClient.MySqlConnection(conn);
            MySql.Data.MySqlClient.MySqlCommand command = new MySql.Data.MySqlClient.MySqlCommand(sql, con);
            if (parameters != null)
            {
                command.Parameters.AddRange(parameters);
            }
            adapter = new MySql.Data.MySqlClient.MySqlDataAdapter(command);
            adapter.Fill(dt);
            con.Close();

            con.Dispose();
            adapter.Dispose();

            return dt;
        }
        public DataRow GetDataRow(string sql)
        {
            DataTable dt = GetDataTable(sql, null);
            // Only the first row is returned. Further rows are dropped, and an empty result gives
            // null rather than an exception.
            if (dt != null && dt.Rows.Count > 0)
            {
                return dt.Rows[0];
            }
            else
            {
                return null;
            }
        }
        public DataRow GetDataRow(string sql, MySql.Data.MySqlClient.MySqlParameter[] parameters)
        {
            DataTable dt = GetDataTable(sql, parameters);
            if (dt != null && dt.Rows.Count > 0)
            {
                return dt.Rows[0];
            }
            return null;
        }

        public object GetOneItem(string sql, MySql.Data.MySqlClient.MySqlParameter[] parameters)
        {
            MySql.Data.MySqlClient.MySqlConnection con = new MySql.Data.MySqlClient.MySqlConnection();
            object o = null;
            con.ConnectionString = conn;
            // ExecuteScalar, unlike Fill, needs an already open connection. It returns null when
            // the query yields no rows and DBNull.Value when the first cell is NULL.
            con.Open();
            MySql.Data.MySqlClient.MySqlCommand command = new MySql.Data.MySqlClient.MySqlCommand(sql, con);
            if (parameters != null)
            {
                command.Parameters.AddRange(parameters);
            }
            o = command.ExecuteScalar();
            command.Dispose();
            con.Close();
            return o;
        }
        public string GetStr(string sql)
        {
            return GetStr(sql, null);
        }
        /// <summary>
        /// 执行sql,返回结果集中的第一行第一列
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public string GetStr(string sql, MySql.Data.MySqlClient.MySqlParameter[] parameters)
        {
            object o = GetOneItem(sql, parameters);
            string sb = "";
            // A missing row gives "". A NULL cell also ends up as "", because DBNull.ToString()
            // returns an empty string.
            if (o != null)
            {
                sb = o.ToString();
            }
            return sb;
        }

        public int GetInt(string sql, MySql.Data.MySqlClient.MySqlParameter[] parameters)
        {
            object o = GetOneItem(sql, parameters);
            int sb = 0;
            if (o != null)
            {
                // The value is parsed rather than cast, so any numeric type the driver returns is
                // accepted; a long 42 becomes 42. Text such as "12.5" fails int.TryParse and
                // leaves 0.
                int.TryParse(o.ToString(), out sb);
            }
            return sb;
        }

        public decimal GetDecimal(string sql, MySql.Data.MySqlClient.MySqlParameter[] parameters)
        {
            object o = GetOneItem(sql, parameters);
            decimal sb = 0;
            if (o != null)
            {
                // decimal.TryParse uses the current culture, so the decimal separator it accepts
                // follows the machine's regional settings. A failed parse leaves 0.
                decimal.TryParse(o.ToString(), out sb);
            }
            return sb;
        }

        public int Update(string sql)
        {
            return Update(sql, null);
        }
        public int Update(string sql, MySql.Data.MySqlClient.MySqlParameter[] parameters)
        {
            MySql.Data.MySqlClient.MySqlConnection con = null;
            MySql.Data.MySqlClient.MySqlCommand command = null;
            con = new MySql.Data.MySqlClient.MySqlConnection(conn);
            con.Open();
            command = new MySql.Data.MySqlClient.MySqlCommand(sql, con);
            if (parameters != null)
            {
                command.Parameters.AddRange(parameters);
            }
            // ExecuteNonQuery returns the number of rows the statement changed, and that count is
            // passed back unchanged.
            int result = command.ExecuteNonQuery();
            con.Close();
            con.Dispose();
            command.Dispose();
            return result;
        }
        
        public int SaveDataTable(string sql, DataTable table)
        {
            int result = 0;
            MySql.Data.MySqlClient.MySqlConnection con = null;
            MySql.Data.MySqlClient.MySqlDataAdapter da = null;
            con = new MySql.Data.MySqlClient.MySqlConnection(conn);
            da = new MySql.Data.MySqlClient.MySqlDataAdapter(sql, con);

            // The command builder derives INSERT, UPDATE and DELETE statements from the select in
            // sql. That select must read a single table and return its primary key, or the
            // generated commands cannot identify rows.
            MySql.Data.MySqlClient.MySqlCommandBuilder builder =
                   new MySql.Data.MySqlClient.MySqlCommandBuilder(da);
            // Each added, changed or deleted row of table is written, and the total count of
            // affected rows is returned.
            result = da.Update(table);
            // The caller's table is disposed here, so ownership of it passes to this method.
            table.Dispose();
            con.Close();
            con.Dispose();
            da.Dispose();
            builder.Dispose();
            return result;
        }

        public ArrayList GetArrayList(string sql, MySql.Data.MySqlClient.MySqlParameter[] parameters)

        {
            MySql.Data.MySqlClient.MySqlConnection conn = new MySql.Data.MySqlClient.MySqlConnection();
            ArrayList list = new ArrayList();
            MySql.Data.MySqlClient.MySqlDataReader reader;
            Dictionary<int, string> item;
            MySql.Data.MySqlClient.MySqlCommand cmd = null;
            conn.ConnectionString = this.conn;
            conn.Open();

            cmd = new MySql.Data.MySqlClient.MySqlCommand(sql, conn);
            if (parameters != null)
            {
                cmd.Parameters.AddRange(parameters);
            }

            // Each row becomes a Dictionary keyed by column position. A row (5, "abc", NULL)
            // becomes {0:"5", 1:"abc", 2:""}, and column names are not kept.
            reader = cmd.ExecuteReader();
            while (reader.Read()) // Parse out the results
            {
                item = new Dictionary<int, string>();

                for (int i = 0; i < reader.FieldCount; i++)
                {
                    item.Add(i, reader[i].ToString());

                }

                list.Add(item); // Populate the underlying ArrayList
            }
            cmd.Dispose();
            conn.Close();

            return list; // Return the ArrayList result
        }
    }
    /// <summary>
    /// The conn string is used either for the shared SQLiteConn or for a fresh connection per call,
    /// depending on the method. The T methods take the caller's connection and transaction so that
    /// several statements commit or roll back together.
    /// </summary>
    public class SQLite
    {

        /// <summary>
        /// When true, every T method that checks it ignores the passed connection and transaction
        /// and runs through the matching non-transactional helper. Its work is then not part of the
        /// caller's transaction.
        /// </summary>
        public bool CancelTransaction = false;

        public string conn { get; set; }
        /// <summary>
        /// Created and opened on demand by GetConnection, GetDataTable and Update, then kept open
        /// for reuse by later calls on the same object.
        /// </summary>
        public SQLiteConnection SQLiteConn { get; set; }


        public SQLite()
        {
            conn= Pub.SjkConnStr;
        }
        public SQLite(string _conn)
        {
            conn = _conn;
        }

        public SQLiteConnection NewConnection()
        {
            // Unlike GetConnection, this returns a new open connection each time. The caller owns
            // it and must close it, for example after committing a transaction started on it.
            SQLiteConnection con = new SQLiteConnection(conn);
            con.Open();
            return con;
        }

        /// <summary>
        /// 获取
        /// </summary>
        /// <returns></returns>
        public SQLiteConnection GetConnection()
        {
            // Returns the same instance every time. Closing it is tolerated, because this method,
            // GetDataTable and Update reopen it whenever its State is not Open.
            if (SQLiteConn == null)
            {
                SQLiteConn = new SQLiteConnection(conn);
            }
            if (SQLiteConn.State != ConnectionState.Open)
            {
                SQLiteConn.Open();
            }
            return SQLiteConn;
        }


        #region 事务处理

        [DebuggerStepThrough]
        public string Transaction(List<string> sqls)
        {
            try
            {
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message; 
            }
        }

        /// <summary>
        /// 根据查询条件创建数据表，比如：select * from table where id = 10
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataTable GetDataTableT(string sql, SQLiteConnection conn, SQLiteTransaction tr)
        {
            // With CancelTransaction set, conn and tr are not touched, so both may be null.
            // Otherwise tr must belong to conn.
            if (CancelTransaction)
            {
                return GetDataTable(sql);
            }

            SQLiteCommand command = new SQLiteCommand(sql, conn, tr);
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(command);
            DataTable dt = new DataTable();
            adapter.Fill(dt);
            return dt;
        }
        public DataTable GetDataTableT(string sql, SQLiteTransaction tr)
        {
            if (CancelTransaction)
            {
                return GetDataTable(sql);
            }

            // The connection is taken from tr, so tr must be non-null unless CancelTransaction is
            // set.
            SQLiteCommand command = new SQLiteCommand(sql, tr.Connection, tr);
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(command);
            DataTable dt = new DataTable();
            adapter.Fill(dt);
            return dt;
        }
        /// <summary>
        /// 根据查询条件创建数据表，比如：select * from table where id = @ID
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public DataTable GetDataTableT(string sql, SQLiteParameter[] parameters, SQLiteConnection conn, SQLiteTransaction tr)
        {
            if (CancelTransaction)
            {
                return GetDataTable(sql, parameters);
            }

            SQLiteCommand command = new SQLiteCommand(sql, conn, tr);
            if (parameters != null)
            {
                command.Parameters.AddRange(parameters);
            }
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(command);
            DataTable dt = new DataTable();
            adapter.Fill(dt);
            return dt;
        }
        #endregion

        /// <summary>
        /// DebuggerStepThrough makes the debugger step over this method instead of into it.
        /// </summary>
        [DebuggerStepThrough]
        public DataTable GetDataTable(string sql)
        {
            return GetDataTable(sql, null);
        }
        [DebuggerStepThrough]
        public DataTable GetDataTable(string sql, SQLiteParameter[] parameters)
        {
            // The shared connection is created on first use and reopened if it was closed, so no
            // separate setup call is required.
            if (SQLiteConn == null)
            {
                SQLiteConn = new SQLiteConnection(conn);
            }
            if (SQLiteConn.State != ConnectionState.Open)
            {
                SQLiteConn.Open();
            }
            SQLiteDataAdapter adapter = null; // da;
            DataTable dt = new DataTable();
            SQLiteCommand command = new SQLiteCommand(sql, SQLiteConn);
            if (parameters != null)
            {
                command.Parameters.AddRange(parameters);
            }
            adapter = new SQLiteDataAdapter(command);
            // A failing query shows a message box and returns the table empty or partly filled.
            // Callers cannot tell such a failure from a query that matched nothing.
            try
            {
                adapter.Fill(dt);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "error");
            }
            adapter.Dispose();
            return dt;
        }
        public DataRow GetDataRow(string sql)
        {
            DataTable dt = GetDataTable(sql, null);
            if (dt != null && dt.Rows.Count > 0)
            {
                return dt.Rows[0];
            }
            else
            {
                return null;
            }
        }
        public DataRow GetDataRowT(string sql, SQLiteTransaction tr)
        {
            // Goes through GetDataTableT, so CancelTransaction is honoured. Without it, the query
            // runs inside tr and sees that transaction's uncommitted changes.
            DataTable dt = GetDataTableT(sql, tr.Connection, tr);
            if (dt != null && dt.Rows.Count > 0)
            {
                return dt.Rows[0];
            }
            else
            {
                return null;
            }
        }
        public DataRow GetDataRow(string sql, SQLiteParameter[] parameters)
        {
            DataTable dt = GetDataTable(sql, parameters);
            if (dt != null && dt.Rows.Count > 0)
            {
                return dt.Rows[0];
            }
            else
            {
                return null;
            }
        }



        public object GetOneItemT(string sql, SQLiteParameter[] parameters, SQLiteConnection conn, SQLiteTransaction tr)
        {
            // Nothing is opened, closed or disposed here. The caller owns the connection and its
            // transaction.
            SQLiteCommand command = new SQLiteCommand(sql, conn, tr);
            if (parameters != null)
            {
                command.Parameters.AddRange(parameters);
            }
            object o = command.ExecuteScalar();
            return o;
        }
        public object GetOneItem(string sql, SQLiteParameter[] parameters)
        {
            SQLiteConnection conn = new SQLiteConnection();
            object o = null;
            conn.ConnectionString = this.conn;
            // A private connection is opened for each call, independent of the shared SQLiteConn,
            // and closed before returning.
            conn.Open();
            SQLiteCommand command = new SQLiteCommand(sql, conn);
            if (parameters != null)
            {
                command.Parameters.AddRange(parameters);
            }
            o = command.ExecuteScalar();
            command.Dispose();
            conn.Close();
            return o;
        }

        /// <summary>
        /// 执行sql,返回结果集中的第一行第一列
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public int GetIntT(string sql, SQLiteTransaction tr)
        {
            // With CancelTransaction set, the query runs through GetInt on a private connection
            // instead of inside tr.
            if (CancelTransaction)
            {
                return GetInt(sql, null);
            }

            object o = GetOneItemT(sql, null, tr.Connection, tr);
            int sb = 0;
            if (o != null)
            {
                int.TryParse(o.ToString(), out sb);
            }
            return sb;
        }

        public int GetInt(SQLiteConnection con, string sql, SQLiteParameter[] parameters)
        {
            object o = null;
            SQLiteCommand command = new SQLiteCommand(sql, con);
            if (parameters != null)
            {
                command.Parameters.AddRange(parameters);
            }
            // The connection is used as given and must already be open. last_insert_rowid relies
            // on this so that the query runs on the connection that did the insert.
            o = command.ExecuteScalar();

            int sb = 0;
            int.TryParse(o.ToString(), out sb);
            command.Dispose();
            return sb;
        }




        /// <summary>
        /// 执行sql,返回结果集中的第一行第一列
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public string GetStrT(string sql, SQLiteConnection conn, SQLiteTransaction tr)
        {
            if (CancelTransaction)
            {
                return GetStr(sql, null);
            }

            // Uses the caller's connection and transaction. An empty result or a NULL cell gives
            // "".
            object o = GetOneItemT(sql, null, conn, tr);
            string sb = "";
            if (o != null)
            {
                sb = o.ToString();
            }
            return sb;
        }

        public string GetStr(string sql)
        {
            return GetStr(sql, null);
        }
        /// <summary>
        /// 执行sql,返回结果集中的第一行第一列
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public string GetStrT(string sql, SQLiteTransaction tr)
        {
            // This overload does not check CancelTransaction; it runs on tr.Connection inside tr
            // in every case.
            object o = GetOneItemT(sql, null, tr.Connection, tr);
            return o == null ? "" : o.ToString();
        }
        public string GetStr(string sql, SQLiteParameter[] parameters)
        {
            object o = GetOneItem(sql, parameters);
            string sb = "";
            if (o != null)
            {
                sb = o.ToString();
            }
            return sb;
        }

        public uint GetUInt(string sql)
        {
            object o = GetOneItem(sql, null);
            UInt32 sb = 0;
            if (o != null)
            {
                // Any value outside the uint range fails to parse and leaves 0. For example, "-1"
                // and "4294967296" both give 0.
                UInt32.TryParse(o.ToString(), out sb);
            }
            return sb;
        }

        public int GetInt(string sql)
        {
            return GetInt(sql, null);
        }
        public int GetInt(string sql, SQLiteParameter[] parameters)
        {
            object o = GetOneItem(sql, parameters);
            // A missing row, a NULL cell and text that is not an integer all give 0, so 0 cannot
            // be told apart from a real zero.
            if (o == null)
            {
                return 0;
            }
            int sb = 0;
            int.TryParse(o.ToString(), out sb);
            return sb;
        }


        public decimal GetDecimalT(string sql, SQLiteConnection conn, SQLiteTransaction tr)
        {
            // With CancelTransaction set, the value is read through GetDecimal on a private
            // connection. Otherwise conn and tr are used as passed.
            if (CancelTransaction)
            {
                return GetDecimal(sql, null);
            }

            object o = GetOneItemT(sql, null, conn, tr);
            if (o == null)
            {
                return 0;
            }
            decimal sb = 0;
            decimal.TryParse(o.ToString(), out sb);
            return sb;
        }
        public decimal GetDecimalT(string sql, SQLiteTransaction tr)
        {
            if (CancelTransaction)
            {
                return GetDecimal(sql, null);
            }

            object o = GetOneItemT(sql, null, tr.Connection, tr);
            if (o == null)
            {
                return 0;
            }
            decimal sb = 0;
            decimal.TryParse(o.ToString(), out sb);
            return sb;
        }
        public decimal GetDecimal(string sql)
        {
            return GetDecimal(sql, null);
        }
        public decimal GetDecimal(string sql, SQLiteParameter[] parameters)
        {
            object o = GetOneItem(sql, parameters);
            if (o == null)
            {
                return 0;
            }
            decimal sb = 0;
            decimal.TryParse(o.ToString(), out sb);
            return sb;
        }

        public int UpdateT(string sql, SQLiteConnection conn, SQLiteTransaction tr)
        {
            // UpdateT has no try/catch. Exceptions reach the caller, who can roll back tr, whereas
            // the Update fallback shows them and returns 0.
            if (CancelTransaction)
            {
                return Update(sql);
            }
            SQLiteCommand command = new SQLiteCommand(sql, conn, tr);
            int result = command.ExecuteNonQuery();
            return result;
        }
        public int UpdateT(string sql, SQLiteTransaction tr)
        {
            if (CancelTransaction)
            {
                return Update(sql);
            }
            SQLiteCommand command = new SQLiteCommand(sql, tr.Connection, tr);
            int result = command.ExecuteNonQuery();
            return result;
        }
        public int UpdateT(string sql, SQLiteParameter[] parameters, SQLiteConnection conn, SQLiteTransaction tr)
        {
            if (CancelTransaction)
            {
                return Update(sql, parameters);
            }

            SQLiteCommand command = new SQLiteCommand(sql, conn, tr);
            if (parameters != null)
            {
                command.Parameters.AddRange(parameters);
            }
            int result = command.ExecuteNonQuery();
            return result;
        }

        public int Update(string sql)
        {
            return Update(sql, null);
        }

        public int Update(string sql, SQLiteParameter[] parameters)
        {
            try
            {
                // Runs on the shared SQLiteConn, which is created and reopened as needed, so
                // changes go through the same connection that GetDataTable reads from.
                if (SQLiteConn == null)
                {
                    SQLiteConn = new SQLiteConnection(conn);
                }
                if (SQLiteConn.State != ConnectionState.Open)
                {
                    SQLiteConn.Open();
                }
                SQLiteCommand command = null;
                command = new SQLiteCommand(sql, SQLiteConn);
                if (parameters != null)
                {
                    command.Parameters.AddRange(parameters);
                }
                int result = command.ExecuteNonQuery();
                command.Dispose();
                return result;
            }
            catch (Exception ex)
            {
                // Any error is shown in a message box and 0 is returned, the same value as an
                // update that matched no rows.
                MessageBox.Show(ex.Message, "错误");
                return 0;
            }
        }

        public int Update_Old(string sql, SQLiteParameter[] parameters)
        {
            try
            {
                SQLiteConnection con = null;
                SQLiteCommand command = null;
                // Opens and closes a private connection for each call instead of using the shared
                // SQLiteConn.
                con = new SQLiteConnection(conn);
                con.Open();
                command = new SQLiteCommand(sql, con);
                if (parameters != null)
                {
                    command.Parameters.AddRange(parameters);
                }
                int result = command.ExecuteNonQuery();
                con.Close();
                con.Dispose();
                command.Dispose();
                return result;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "错误");
                return 0;
            }
        }


        public int Insert(string sql, SQLiteParameter[] parameters)
        {
            try
            {
                SQLiteConnection con = null;
                SQLiteCommand command = null;
                // A private connection is used because last_insert_rowid() reports the last insert
                // made on that connection. Doing both steps on one connection keeps the id tied to
                // this statement.
                con = new SQLiteConnection(conn);
                con.Open();
                command = new SQLiteCommand(sql, con);
                if (parameters != null)
                {
                    command.Parameters.AddRange(parameters);
                }
                int result = command.ExecuteNonQuery();
                if (result > 0)
                {
                    // The affected-row count is replaced by the new row id. An insert that writes
                    // no row, or that fails, returns 0.
                    result = last_insert_rowid(con);
                }

                con.Close();
                con.Dispose();
                command.Dispose();
                return result;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,"错误");
                return 0;
            }
        }
        public int last_insert_rowid(SQLiteConnection con)
         {
             // SQLite tracks this value per connection. If the insert got rowid 17 on con, this
             // returns 17; on another connection it would return that connection's own last id.
             String sql = "select last_insert_rowid()";
             int i = GetInt(con,sql, null);

             return i;  
         }

        public int InsertT(string sql, SQLiteParameter[] parameters, SQLiteTransaction tr)
        {
            try
            {
                SQLiteCommand command = null;

                // Runs inside tr, so the inserted row is kept or discarded with the rest of the
                // caller's transaction. This method neither commits nor rolls back.
                command = new SQLiteCommand(sql, tr.Connection, tr);
                if (parameters != null)
                {
                    command.Parameters.AddRange(parameters);
                }
                int result = command.ExecuteNonQuery();
                if (result > 0)
                {
                    result = last_insert_rowidT(tr);
                }
                command.Dispose();
                return result;
            }
            catch (Exception ex)
            {
                // Errors are shown and 0 is returned, and the transaction is left open for the
                // caller to commit or roll back.
                MessageBox.Show(ex.Message, "错误");
                return 0;
            }
        }
        public int last_insert_rowidT(SQLiteTransaction tr)
        {
            String sql = "select last_insert_rowid()";
            // Queried on tr.Connection so that the id comes from the same connection that ran the
            // insert.
            int i = GetInt(tr.Connection, sql, null);
            return i;
        }

        public int SaveDataTable(string sql, DataTable table)
        {
            int result = 0;
            SQLiteConnection con = null;
            SQLiteDataAdapter da = null;
            con = new SQLiteConnection(conn);
            da = new SQLiteDataAdapter(sql, con);

            // As in the MySQL version, the select must read one table and include its primary key
            // for the generated commands. The passed table is disposed after saving.
            SQLiteCommandBuilder builder =
                   new SQLiteCommandBuilder(da);
            result = da.Update(table);
            table.Dispose();
            con.Close();
            con.Dispose();
            da.Dispose();
            builder.Dispose();
            return result;
        }

        public ArrayList GetArrayList(string sql)
        {
            return GetArrayList(sql, null);
        }

        public ArrayList GetArrayList(string sql, SQLiteParameter[] parameters)
        {
            SQLiteConnection conn = new SQLiteConnection();
            ArrayList list = new ArrayList();
            SQLiteDataReader reader;
            Dictionary<int, string> item;
            SQLiteCommand cmd = null;
            conn.ConnectionString = this.conn;
            conn.Open();

            cmd = new SQLiteCommand(sql, conn);
            if (parameters != null)
            {
                cmd.Parameters.AddRange(parameters);
            }

            reader = cmd.ExecuteReader();
            while (reader.Read()) // Parse out the results
            {
                item = new Dictionary<int, string>();

                for (int i = 0; i < reader.FieldCount; i++)
                {
                    // Each row becomes a Dictionary keyed by column position. NULL cells become
                    // "", because DBNull.ToString() is empty.
                    item.Add(i, reader[i].ToString());

                }

                list.Add(item); // Populate the underlying ArrayList
            }
            cmd.Dispose();
            conn.Close();

            return list; // Return the ArrayList result
        }



        public List<int> GetIntList(string sql)
        {
            return GetIntList(sql, null);
        }

        public List<int> GetIntList(string sql, SQLiteParameter[] parameters)
        {
            SQLiteConnection conn = new SQLiteConnection();
            List<int> list = new List<int>();
            SQLiteDataReader reader;
            Dictionary<int, string> item;
            SQLiteCommand cmd = null;
            conn.ConnectionString = this.conn;
            conn.Open();

            cmd = new SQLiteCommand(sql, conn);
            if (parameters != null)
            {
                cmd.Parameters.AddRange(parameters);
            }

            reader = cmd.ExecuteReader();
            while (reader.Read()) // Parse out the results
            {
                // Only the first column is read. Every value there must convert to an int; a NULL
                // cell makes Convert.ToInt32 throw.
                list.Add(Convert.ToInt32(reader[0]));
            }
            cmd.Dispose();
            conn.Close();

            return list;
        }

        public List<string> GetStringList(string sql, SQLiteParameter[] parameters)
        {
            SQLiteConnection conn = new SQLiteConnection();
            List<string> list = new List<string>();
            SQLiteDataReader reader;
            Dictionary<int, string> item;
            SQLiteCommand cmd = null;
            conn.ConnectionString = this.conn;
            conn.Open();

            cmd = new SQLiteCommand(sql, conn);
            if (parameters != null)
            {
                cmd.Parameters.AddRange(parameters);
            }

            reader = cmd.ExecuteReader();
            while (reader.Read()) // Parse out the results
            {
                // Only the first column is read, and NULL cells become "".
                list.Add(reader[0].ToString());
            }
            cmd.Dispose();
            conn.Close();

            return list;
        }

 
    }
}
