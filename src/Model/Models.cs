/*
 * Data models for order, cart, product, stock, payment, invoice, promotion, history, user and
 * admin rows. They are plain auto-property bags with no behaviour. SqlHelper fills and inserts
 * them, and their property names match the column names used in the SQL of the business layer and
 * the tests.
 */
using System;

namespace EvreTix.Model
{
    /// <summary>
    /// One ZL_OrderList row. The tests read and write its flags as 0/1 integers.
    /// </summary>
    public class M_OrderList
    {
        /// <summary>
        /// The key passed as Orderlistinfo.aspx?id= and as ReturnMoney's orderId.
        /// </summary>
        public int id { get; set; }
        public string OrderNo { get; set; }
        /// <summary>
        /// UserID of the buyer in ZL_User; ReturnMoney credits this user.
        /// </summary>
        public int Userid { get; set; }
        public string Reuser { get; set; }
        public string Rename { get; set; }
        public string AddUser { get; set; }
        public DateTime AddTime { get; set; }
        /// <summary>
        /// The tests see 1 after confirming, 0 after cancelling the confirmation, and -99 after a
        /// delete that keeps the row.
        /// </summary>
        public int OrderStatus { get; set; }
        /// <summary>
        /// Set to 1 when payment is marked received.
        /// </summary>
        public int Paymentstatus { get; set; }
        /// <summary>
        /// Becomes 1 once the order ships with an express number and a company.
        /// </summary>
        public int StateLogistics { get; set; }
        public int Signed { get; set; }
        public int Settle { get; set; }
        public int Suspended { get; set; }
        /// <summary>
        /// The tests read 0 here after an invalidated order is restored.
        /// </summary>
        public int Aside { get; set; }
        public int Developedvotes { get; set; }
        public int Invoiceneeds { get; set; }
        public int InvoType { get; set; }
        public string Invoice { get; set; }
        public int Outstock { get; set; }
        public int Ordertype { get; set; }
        public int Deliverytime { get; set; }
        public int Delivery { get; set; }
        public int Payment { get; set; }
        public int Integral { get; set; }
        /// <summary>
        /// Set to 1 once the order's points are sent. The send button is then rendered disabled.
        /// </summary>
        public int SendPointStatus { get; set; }
        /// <summary>
        /// Saved from the amount field on the page, for example 88.5.
        /// </summary>
        public double Ordersamount { get; set; }
        /// <summary>
        /// Stored when payment is marked received, for example 122.0 for order 3.
        /// </summary>
        public double Receivablesamount { get; set; }
        public double Service_charge { get; set; }
        /// <summary>
        /// Either the chosen delivery company or, for choice 77, the free-text one.
        /// </summary>
        public string Company { get; set; }
        public string ExpressNum { get; set; }
        /// <summary>
        /// Compared with M_AdminInfo.Region by B_WorkRole.RegionDataTable.
        /// </summary>
        public string Shengfen { get; set; }
        public string Chengshi { get; set; }
        public string Diqu { get; set; }
        public string Jiedao { get; set; }
        public string ZipCode { get; set; }
        public string Phone { get; set; }
        public string MobileNum { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// Stored as typed and HTML-encoded only when shown.
        /// </summary>
        public string Ordermessage { get; set; }
        public string Internalrecords { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public int RoomCount { get; set; }
        public string Jd_name { get; set; }
        public string Jd_type { get; set; }
        public string Jd_adress { get; set; }
        public string Jd_phone { get; set; }
        public string Xl_name { get; set; }
        public string Xl_lxs_name { get; set; }
        public string Xl_lxs_adress { get; set; }
        public string Xl_lxs_phone { get; set; }
        public string Zhk { get; set; }
        public string StuZk { get; set; }
        public string LrPrice { get; set; }
        public string ChridPrice { get; set; }
    }

    public class M_Product
    {
        public int id { get; set; }
        public string Proname { get; set; }
        /// <summary>
        /// Shipping lowers this, and deleting an unshipped order gives the units back, as the tests
        /// check.
        /// </summary>
        public int Stock { get; set; }
        public int JisuanFs { get; set; }
        public string Thumbnails { get; set; }
        public string ProUnit { get; set; }
        public double ShiPrice { get; set; }
        public double LinPrice { get; set; }
        public int PointVal { get; set; }
        public int ProClass { get; set; }
        public int ServerPeriod { get; set; }
        public int ServerType { get; set; }
        public int Priority { get; set; }
        public int Propeid { get; set; }
    }

    public class M_CartPro
    {
        public int id { get; set; }
        /// <summary>
        /// id of the owning M_OrderList. Deleting order 10 removes these rows too.
        /// </summary>
        public int Orderlistid { get; set; }
        public int ProID { get; set; }
        public string Proname { get; set; }
        /// <summary>
        /// Quantity of the line. The stock changes on shipping and deleting follow it.
        /// </summary>
        public int Pronum { get; set; }
        public double Shijia { get; set; }
        public double AllMoney { get; set; }
        public string Bindpro { get; set; }
    }

    public class M_Delivier
    {
        public string deliname { get; set; }
        public double shuilv { get; set; }
        public double delitype { get; set; }
    }

    public class M_PayPlat
    {
        public string PayPlatName { get; set; }
        public int PayClass { get; set; }
    }

    public class M_InvtoType
    {
        public int ID { get; set; }
        public string InvtoType { get; set; }
        public double Invto { get; set; }
    }

    /// <summary>
    /// ReturnMoney reads PayMoney from this row, found by OrderID, and uses 0 when there is none.
    /// </summary>
    public class M_Order_PayLog
    {
        public int OrderID { get; set; }
        public int PayMethod { get; set; }
        public double PayMoney { get; set; }
    }

    /// <summary>
    /// One stock movement. Shipping order 12 writes one per product with stocktype 1 and danju
    /// CKDD012.
    /// </summary>
    public class M_Stock
    {
        public int id { get; set; }
        public int proid { get; set; }
        public int stocktype { get; set; }
        public string proname { get; set; }
        public string danju { get; set; }
        public string adduser { get; set; }
        public DateTime addtime { get; set; }
        public string content { get; set; }
        public int Pronum { get; set; }
    }

    public class M_ArticlePromotion
    {
        public int Id { get; set; }
        public int cartproid { get; set; }
        /// <summary>
        /// Settling the order switches this on for the cart line named by cartproid.
        /// </summary>
        public bool IsEnable { get; set; }
    }

    /// <summary>
    /// Written by B_History.AddExpHis. Operator holds the admin's id and OperatorIP the request's
    /// address.
    /// </summary>
    public class M_UserExpHis
    {
        public int UserID { get; set; }
        public int Operator { get; set; }
        public string detail { get; set; }
        /// <summary>
        /// Points given by the entry, for example 30 when the order's points are sent.
        /// </summary>
        public int score { get; set; }
        public DateTime HisTime { get; set; }
        public string OperatorIP { get; set; }
    }

    public class M_UserInfo
    {
        public int UserID { get; set; }
        public string UserName { get; set; }
        /// <summary>
        /// Credited by ReturnMoney for method 1; SilverCoin is credited for method 2.
        /// </summary>
        public double Purse { get; set; }
        public double SilverCoin { get; set; }
        /// <summary>
        /// Raised by B_User.AddExp in one UPDATE.
        /// </summary>
        public int UserExp { get; set; }
    }

    public class M_AdminInfo
    {
        public int AdminId { get; set; }
        public string AdminName { get; set; }
        public string AdminPassword { get; set; }
        /// <summary>
        /// Must equal the cookie's RandNumber or CheckMulitLogin refuses the admin.
        /// </summary>
        public string RandNumber { get; set; }
        /// <summary>
        /// A comma-separated list of codes that ChkPermissions matches whole-item.
        /// </summary>
        public string Permissions { get; set; }
        /// <summary>
        /// Empty means RegionDataTable returns all rows; otherwise only rows whose Shengfen equals
        /// it.
        /// </summary>
        public string Region { get; set; }
    }
}
