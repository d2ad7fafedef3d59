/*
 * Business-layer reads and updates for site users and admins, a region filter for order tables and
 * a writer for user history rows. B_User and B_Admin read a login cookie from the current HTTP
 * request and match it against ZL_User or ZL_Manager through SqlHelper. When no cookie is present
 * they return an empty model, so callers test UserID or AdminId against zero. ReturnMoney reads
 * the order and its pay log, credits the buyer's balance, logs the refund through
 * B_History.AddExpHis and then sets the order status to -99.
 */
using System;
using System.Data;
using System.Web;
using EvreTix.BLL.Helper;
using EvreTix.BLL.Message;
using EvreTix.Common;
using EvreTix.Model;

namespace EvreTix.BLL
{
    public class B_User
    {
        // The site user named by the cookie UserState (LoginName in Base64, Password as stored).
        public M_UserInfo GetLogin()
        {
            HttpCookie cookie = HttpContext.Current.Request.Cookies["UserState"];
            // LoginName is Base64-decoded before matching, while Password is compared exactly as
            // the cookie holds it. A missing LoginName becomes an empty string, so the decoder is
            // never handed null.
            return cookie == null ? new M_UserInfo() : SqlHelper.Model<M_UserInfo>("select * from ZL_User where UserName=@p0 and UserPwd=@p1", StringHelper.Base64StringDecode(cookie["LoginName"] ?? ""), cookie["Password"]);
        }

        public M_UserInfo GetUserByName(string name)
        {
            return SqlHelper.Model<M_UserInfo>("select * from ZL_User where UserName=@p0", name);
        }

        public bool AddExp(int userId, int score)
        {
            // The single UPDATE adds score to the stored value inside the database. The result is
            // true when Execute returns a positive count.
            return SqlHelper.Execute("update ZL_User set UserExp=UserExp+@p0 where UserID=@p1", score, userId) > 0;
        }

        // Pays the order's paid money back (1 = 余额 into Purse, 2 = 银币 into SilverCoin) and deletes the order.
        public void ReturnMoney(int orderId, int adminId, string ip, int payMethod)
        {
            B_OrderList orders = new B_OrderList();
            M_OrderList order = orders.GetOrderListByid(orderId);
            // A missing pay log is replaced by an empty M_Order_PayLog, so money falls back to 0.0
            // and the credit adds nothing.
            double money = (new B_Order_PayLog().SelModelByOrderID(orderId) ?? new M_Order_PayLog()).PayMoney;
            // Only methods 1 and 2 map to a column. Any other value skips both the credit and the
            // history row, but the order is still marked deleted.
            string field = payMethod == 1 ? "Purse" : payMethod == 2 ? "SilverCoin" : null;
            if (field != null)
            {
                // field is one of two fixed column names, so it only picks which balance grows.
                // The amount and the user id go in as parameters.
                SqlHelper.Execute("update ZL_User set " + field + "=" + field + "+@p0 where UserID=@p1", money, order.Userid);
                // The detail text joins the order number and the amount. For example, order DD015
                // refunding 20 by method 1 reads 删除商城订单DD015退款20元到余额.
                B_History.AddExpHis(new M_UserExpHis { UserID = order.Userid, Operator = adminId, detail = "删除商城订单" + order.OrderNo + "退款" + money + (payMethod == 1 ? "元到余额" : "到银币"), HisTime = DateTime.Now, OperatorIP = ip });
            }
            // The order row stays in the table. -99 is written whether or not any money was
            // returned.
            orders.UpOrderinfo("OrderStatus=-99", orderId);
        }
    }

    // The admin logged in by the cookie ManageState (LoginName in Base64, Password and RandNumber as stored).
    public class B_Admin
    {
        /// <summary>
        /// Follows the same cookie scheme as B_User.GetLogin, but against ZL_Manager. With no
        /// ManageState cookie it returns a model whose AdminId is 0.
        /// </summary>
        public M_AdminInfo GetAdminLogin()
        {
            HttpCookie cookie = HttpContext.Current.Request.Cookies["ManageState"];
            if (cookie == null)
            {
                return new M_AdminInfo();
            }
            return SqlHelper.Model<M_AdminInfo>("select * from ZL_Manager where AdminName=@p0 and AdminPassword=@p1", StringHelper.Base64StringDecode(cookie["LoginName"] ?? ""), cookie["Password"]);
        }

        public void CheckIsLogin()
        {
            // Each call runs the login query again through GetAdminLogin.
            if (GetAdminLogin().AdminId == 0)
            {
                function.WriteErrMsg("您还没有登录管理后台");
            }
        }

        public void CheckMulitLogin()
        {
            M_AdminInfo admin = GetAdminLogin();
            // AdminId > 0 can only come from a found ManageState cookie, so the cookie indexer
            // after && is reached only when the cookie exists. A matched admin whose cookie
            // RandNumber differs from the stored one is refused.
            if (admin.AdminId > 0 && admin.RandNumber != HttpContext.Current.Request.Cookies["ManageState"]["RandNumber"])
            {
                function.WriteErrMsg("您的帐号已在别处登录");
            }
        }

        public bool ChkPermissions(string code)
        {
            // Wrapping both sides in commas makes the match whole-item: code 12 matches "3,12" as
            // ",3,12," but not "3,125". A null Permissions concatenates as empty, so any non-empty
            // code is refused.
            return ("," + GetAdminLogin().Permissions + ",").Contains("," + code + ",");
        }
    }

    public class B_WorkRole
    {
        // dt itself for an admin without a Region, else only its rows in that Region (Shengfen).
        public DataTable RegionDataTable(DataTable dt, M_AdminInfo admin)
        {
            if (string.IsNullOrEmpty(admin.Region))
            {
                return dt;
            }
            // Clone copies the columns but no rows, and ImportRow adds copies of the matching
            // rows, so dt is left unchanged.
            DataTable result = dt.Clone();
            foreach (DataRow row in dt.Rows)
            {
                // A DBNull Shengfen turns into an empty string, which never equals a non-empty
                // Region.
                if (row["Shengfen"].ToString() == admin.Region)
                {
                    result.ImportRow(row);
                }
            }
            return result;
        }
    }
}

namespace EvreTix.BLL.Message
{
    public class B_History
    {
        public static void AddExpHis(M_UserExpHis model)
        {
            // ReturnMoney calls this to log each refund as a row of ZL_UserExpHis.
            SqlHelper.Insert("ZL_UserExpHis", model);
        }
    }
}
