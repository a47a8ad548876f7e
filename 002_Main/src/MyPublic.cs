/*
 * Holds process-wide static state and turns a function code into an opened window. FunctionGo
 * takes a command string and handles the built-in codes itself. Any other code is looked up in a
 * per-user menu table cached in menuTable. The matching row supplies the DLL path, class name,
 * constructor arguments, run mode and required permission. FunctionOperate uses these to check the
 * user's right, create the form by reflection and show it as a dialog, a standalone window or a
 * maximized MDI child of Pub.MDI.
 */
using yPub;
using branoNo;
using System;
using System.Data;
using System.Windows.Forms;
using System.Reflection;

namespace Main
{
    public class MyPublic
    {
        public static string FAcctID;
        public static string sPropsString;

        public static string Connectionstring;


        public static string GongSiMC;
        public static string ZhangTaoMC;
        public static string BuMen;

        public static bool LoginOK = false;

        /// <summary>
        /// Filled on the first non-built-in FunctionGo call for Pub.FUserID and reused afterwards;
        /// within this class it is only assigned while it is null.
        /// </summary>
        public static DataTable menuTable;  //全局变量



        public static void AddNewBill(string title)
        {
           

        }
        public static void SetStatus(int no, string status)
        {
          

        }

        public static void FunctionOperate(string FunctionStr, string FDllFile, string FClassName, string FParameters, string FRunMode, string FPower)
        {

            // When the permission check fails, the method returns without loading anything or
            // telling the user.
            if (User.CheckUserPower(Pub.FUserID, FPower, 1))
            {
                //使用Assembly类，加载DLL。
                Assembly assem = Assembly.LoadFrom(FDllFile); //-->yt_Entity.dll
                //通过Assembly类中的GetType方法，来获取该DLL类的Type实例

                //得到其Type 实例是因为Type提供了丰富的属性和方法来获取指定类型的信息。
                Type type = assem.GetType(FClassName); //--> yt_Entity.Entity_Page
                                                       //再确定构造函数的参数
                object Model = new object();
                if (FParameters == "")
                    Model = Activator.CreateInstance(type); //有参数就设置FParameters
                else
                {
                    // The parameter string is comma separated, e.g. "int:5,null,abc" gives {5,
                    // null, "abc"}; Activator then picks the constructor matching those argument
                    // types.
                    String[] sTemp = FParameters.Split(',');
                    Object[] tParameters = new Object[sTemp.Length];
                    for (int i = 0; i < sTemp.Length; i++)
                    {
                        if (sTemp[i].IndexOf("int:") >= 0)
                            tParameters[i] = Convert.ToInt32(sTemp[i].Substring(4));
                        else if (sTemp[i] == "null")
                            tParameters[i] = null;
                        else
                            tParameters[i] = sTemp[i];
                    }
                    Model = Activator.CreateInstance(type, tParameters);
                }
                // Show and ShowDialog open the form as a standalone window; any other run mode
                // makes it an MDI child.
                if (FRunMode == "Show")
                {
                    type.InvokeMember("Show", BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, Model, null);
                }
                else if (FRunMode == "ShowDialog")
                {
                    type.InvokeMember("ShowDialog", BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, Model, null);
                }
                else
                {
                    string sFormText = type.InvokeMember("Text", BindingFlags.Instance | BindingFlags.GetProperty | BindingFlags.Public, null, Model, new object[] { }) as string;
                    Form showForm = null;
                    // Open children are matched by caption only, and the last child with an equal
                    // Text wins, so two different forms sharing a caption count as the same
                    // window.
                    foreach (Form child in Pub.MDI.MdiChildren)
                    {
                        if (sFormText == child.Text) showForm = child;
                    }
                    // If a match is found, the newly created instance is discarded unshown and the
                    // existing child is brought forward instead.
                    if (showForm != null)//判断窗口是否已打开
                    {
                        assem = null;
                        type = null;
                        Model = null;
                        showForm.Activate(); //激活子窗口，并将其呈现在所有子窗口的最上层 
                    }
                    else
                    {
                        // MdiParent is set before Show so the form opens inside the main window
                        // instead of as a top-level window.
                        type.InvokeMember("MdiParent", BindingFlags.SetProperty | BindingFlags.Instance | BindingFlags.Public, null, Model, new object[] { Pub.MDI });
                        //遮盖式全屏显示
                        type.InvokeMember("WindowState", BindingFlags.SetProperty | BindingFlags.Instance | BindingFlags.Public, null, Model, new object[] { FormWindowState.Maximized });
                        type.InvokeMember("Show", BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, Model, null);
                    }
                }
            }
        }

        public static void FunctionGo(string FunctionStr)
        {
            // An empty string does nothing, while a null string throws at this check.
            if (FunctionStr.Length <= 0) return;

            string cle = "";
            string var = "";
            int iPos;
            // The code is the text before the first space, e.g. "M01 x" gives cle "M01". A string
            // with no space, or one starting with a space (iPos 0), is used whole as the code.
            iPos = FunctionStr.IndexOf(' ');
            if (iPos > 0)
            {
                cle = FunctionStr.Substring(0, iPos);
                var = FunctionStr.Substring(iPos + 1);
            }
            else
            {
                cle = FunctionStr;
            }

            switch (cle)
            {
                case "A": //代码形式打开欢迎界面                
                    Pub.OpenForm(new FormMain(), false);
                    break;

                case "B":   //快捷功能                
                    Pub.OpenForm(new FormMenu(), false);
                    break;


                default: //非内置功能

                    if (menuTable == null)
                    {
                        // The table is loaded once for the current user and then served from the
                        // cache.
                        menuTable = branoNo.System.Menu.ListByUserid(Pub.FUserID);
                    }
                    //在menuTable中查找需要功能的DLL程序及参数
                    DataRow[] sResult = menuTable.Select("ID='" + cle + "'", "FIndex");
                    // Exactly one row is required, so both a missing code and duplicate IDs end in
                    // the warning below.
                    if (sResult.Length == 1)
                    {
                        try
                        {
                            FunctionOperate(cle, sResult[0]["DllFile"].ToString(), sResult[0]["ClassName"].ToString(),
                                sResult[0]["Parameter"].ToString(), sResult[0]["RunMode"].ToString(),
                                sResult[0]["Power"].ToString());
                        }
                        catch (Exception ex)
                        {
                            // Any failure in loading, constructing or showing the form is reported
                            // here instead of propagating to the caller.
                            MessageBox.Show(ex.Message, "error");
                        }
                    }
                    else
                    {
                        MessageBox.Show("功能：" + cle + " 不存在或已被禁用！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    break;
            }

        }

        private static bool TestcwInit()
        {
            return true;
        }

        private static bool TestRight(string strClass)
        {
            return true;
        }

        private static void ShowFinaceReport()
        {
        }

        private static string getDisplayType(string FunctionCode)
        {
            string ls_sql;
            ls_sql = "select ifnull(XSLX,'') from mySysGongNeng where DM='" + FunctionCode + "'";
            string XSLX1 = "";
            return XSLX1;
        }

      

        public static string BillNo;
        private static string[] sqls = new string[2];
    }
}
