/*
 * Shows one shop order to a logged-in admin who holds the OrderList permission, and offers buttons
 * that change the order's status flags, ship it, change its price, split it, delete it or move to
 * a neighbouring order. The order id comes from the query string on every request and is stored in
 * the id and oid fields. Page_Load fills labels, the cart repeater and the button states only on
 * the first GET. Most button handlers write one or more flag assignments through UpOrderinfo and
 * then reload the page by script, so that first-load path runs again and rebuilds the button
 * states from the saved order. Shipping, confirming, paying and settling also call
 * PromotionComfirm, which turns on promotion records for the order's cart lines once the order is
 * settled.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using EvreTix.BLL;
using EvreTix.Model;
using EvreTix.Common;
using EvreTix.Components;
using EvreTix.BLL.Helper;
using System.Web;
using System.Xml;
using EvreTix.BLL.Message;


public partial class manage_Shop_Orderlistinfo : CustomerPageAction, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Business-logic helpers created once per page instance; the handlers below share them rather
    /// than creating their own.
    /// </summary>
    B_Cart bll = new B_Cart();
    B_Model bmode = new B_Model();
    B_CartPro cpl = new B_CartPro();
    B_Product pll = new B_Product();
    B_OrderList oll = new B_OrderList();
    B_Delivier dll = new B_Delivier();
    B_PayPlat Pay = new B_PayPlat();
    protected B_Stock Sll = new B_Stock();
    protected B_InvtoType binvtype = new B_InvtoType();
    protected B_OrderBaseField borderbasefiled = new B_OrderBaseField();
    protected B_User buser = new B_User();
    protected B_Group gll = new B_Group();
    /// <summary>
    /// phone_sys, sendMsm_sys and sitename_sys are public and start empty; Page_Load fills them
    /// only on the first load of an order that exists.
    /// </summary>
    public string phone_sys = "";
    public string sendMsm_sys = "";
    public string sitename_sys = "";
    B_WorkRole bworkrole = new B_WorkRole();
    B_Admin badmin = new B_Admin();
    /// <summary>
    /// paylogMod is replaced by the order's payment log in Page_Load and SureDelBtn_Click; it stays
    /// a blank model until then.
    /// </summary>
    protected B_Order_PayLog paylogBll = new B_Order_PayLog();
    protected M_Order_PayLog paylogMod = new M_Order_PayLog();
    /// <summary>
    /// oid mirrors id so that Button10_Click can build its redirect from it.
    /// </summary>
    protected int oid;
    /// <summary>
    /// PayClass is copied from the order's payment platform inside the try block of Page_Load; it
    /// stays 0 if that block fails before the assignment.
    /// </summary>
    protected int PayClass;
    /// <summary>
    /// id is parsed again on every request, postbacks included, so handlers that read this field
    /// see the current order.
    /// </summary>
    private int id;
    /// <summary>
    /// Runs the login and permission checks and parses id on every request; all display work sits
    /// inside the !IsPostBack block, so postbacks keep the control state they already have.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
    {

        // sitename_sys takes the logged-in user's UserName and becomes the signature at the end of
        // the composed message text.
        sitename_sys = buser.GetLogin().UserName;
        badmin.CheckMulitLogin();
        badmin.CheckIsLogin();
        if (!badmin.ChkPermissions("OrderList"))
        {
            function.WriteErrMsg("没有权限进行此项操作");
        }
        // A missing or non-numeric id is converted by DataConverter.CLng, and FondOrder then
        // decides whether the order page is filled or the not-found message is written.
        id = DataConverter.CLng(Request.QueryString["id"]);
        oid = id;

        if (!Page.IsPostBack)
        {
            this.Label1.Text = "订 单 信 息";
            // When FondOrder returns false, control drops to the else branch, which writes the
            // "cart info not found" error.
            if (true == this.oll.FondOrder(id))
            {

                EvreTix.Model.M_OrderList model = this.oll.GetOrderListByid(id);
                string Outnum = model.OrderNo.ToString();
                int intid = model.id;
                string site = SiteConfig.SiteOption.G_mtype;
                phone_sys = model.Phone;

                string Jd_name = model.Jd_name;
                string Jd_type = model.Jd_type;
                string Jd_adress = model.Jd_adress;
                string Jd_phone = model.Jd_phone;

                string Xl_name = model.Xl_name;
                string Xl_lxs_name = model.Xl_lxs_name;
                string Xl_lxs_adress = model.Xl_lxs_adress;
                string Xl_lxs_phone = model.Xl_lxs_phone;

                string Zhk = model.Zhk;
                string StuZk = model.StuZk;
                string LrPrice = model.LrPrice;
                string ChridPrice = model.ChridPrice;
                string days = "";
                DateTime start = model.StartTime;
                DateTime end = model.EndTime;
                // start2 is the first long-date pattern ('D') of the start time and is used in
                // every message template below.
                string start2 = start.GetDateTimeFormats('D')[0];

                if (start.ToString() == "" || end.ToString() == "")
                {
                    TimeSpan d1 = new TimeSpan(start.Ticks);
                    TimeSpan d2 = new TimeSpan(end.Ticks);
                    TimeSpan d3 = d1.Subtract(d2);
                    TimeSpan d4 = d3.Duration();
                    int days2 = d4.Days;

                    days = days2.ToString();
                }
                // Fz is the room count; only the hotel template puts it into the message.
                int Fz = model.RoomCount;
                // The site type setting picks one of three message templates: hotel, car rental or
                // route. Any other value leaves sendMsm_sys empty.
                if (site == "酒店")
                {
                    sendMsm_sys = "订单" + intid + "," + start2 + "入住" + Jd_name + "，" + days + "晚" + Fz.ToString() + "间[" + Jd_type + "]单价￥" + Zhk + "(地址" + Jd_adress + "),电话：" + Jd_phone + "已确认+[" + sitename_sys + "]";
                }
                else if (site == "租车")
                {
                    sendMsm_sys = "订单" + intid + "," + start2 + Xl_name + "预定成功，价格" + Zhk + "，请尽快前往" + Xl_lxs_name + "签约(地址：" + Xl_lxs_adress + "，电话：" + Xl_lxs_phone + ")[" + sitename_sys + "]";
                }
                else if (site == "线路")
                {
                    sendMsm_sys = "订单" + intid + "," + start2 + ",游玩" + Xl_name + "预定成功成人折扣价" + Zhk + "老人价" + LrPrice + "小孩价" + ChridPrice + ",请尽快前往" + Xl_lxs_name + "签约(地址：" + Xl_lxs_adress + "，电话：" + Xl_lxs_phone + ")[" + sitename_sys + "]";

                }
                Label1.Text = Label1.Text + "（订单编号：" + Outnum + "）";
                this.Reuser.Text = model.Reuser.ToString();
                // The buyer name is HTML-encoded, and the link opens the user detail page for
                // model.Userid in a popup through opentitle.
                this.Rename.InnerHtml = " <a onclick=\"opentitle('../User/Userinfo.aspx?id=" + model.Userid + "','查看会员')\" href='###' title='查看会员'>" + Server.HtmlEncode(model.Rename.ToString()) + "</a>";
                // A confirmed order (OrderStatus 1) disables confirm (Button4) and enables
                // unconfirm (Button5). The ship button (Button3) is enabled only while
                // StateLogistics is not 1, so an order cannot be shipped twice from here.
                // Unconfirmed orders can be neither unconfirmed nor shipped.
                if (model.OrderStatus == 1)
                {
                    this.OrderStatus.Text = "<font color=blue>已经确认</font>";
                    Button4.Enabled = false;
                    Button5.Enabled = true;
                    if (model.StateLogistics != 1)
                    {
                        Button3.Enabled = true;
                    }
                    else
                    {
                        Button3.Enabled = false;
                    }


                }
                else
                {
                    this.OrderStatus.Text = "<font color=red>等待确认</font>";
                    Button4.Enabled = true;
                    Button5.Enabled = false;
                    Button3.Enabled = false;
                }


                if (model.StateLogistics == 1)
                {
                    string com = model.Company;
                    // Shipped orders show the stored courier company and express number separated
                    // by a slash.
                    this.StateLogistics.Text = "<font color=blue>已发货</font>(快递单号：" + com + "/" + model.ExpressNum + ")";
                }
                else
                {
                    this.StateLogistics.Text = "<font color=red>配送中</font>";
                }
                this.adddate.Text = model.AddTime.ToShortDateString();
                this.addtime.Text = model.AddTime.ToString();
                if (model.Invoiceneeds == 1)
                {
                    this.Invoiceneeds.Text = "<font color=blue>√</font>";

                }
                else
                {
                    this.Invoiceneeds.Text = "<font color=red>×</font>";
                }

                if (model.Developedvotes == 1)
                {
                    this.Developedvotes.Text = "<font color=blue>√</font>";
                }
                else
                {
                    this.Developedvotes.Text = "<font color=red>×</font>";
                }

                // 发票要显示类型则要求订单中包含发票类型编号
                if (model.Invoiceneeds == 1)
                {
                    // The invoice type is looked up only when an invoice is needed. It is shown
                    // only if the lookup returns a record with a positive ID. lblInv shows the
                    // type's Invto value with a percent sign, so a value of 6 shows as "6%".
                    M_InvtoType invtomod = binvtype.GetSelect(model.InvoType);
                    if (invtomod != null && invtomod.ID > 0)
                    {
                        Developedvotes.Text += " 发票类型：" + invtomod.InvtoType;
                        lblInv.Text = invtomod.Invto + "%";
                    }
                }
                // Button2 marks the order as paid, so it is enabled only while Paymentstatus is
                // not 1; the block after it repeats the same rule.
                if (model.Paymentstatus == 1)
                {
                    this.Paymentstatus.Text = "<font color=blue>已经汇款</font>";
                    Button2.Enabled = false;
                }
                else
                {
                    this.Paymentstatus.Text = "<font color=red>等待汇款</font>";
                    Button2.Enabled = true;
                }

                if (model.Paymentstatus == 1)
                {
                    Button2.Enabled = false;
                }
                else
                {
                    Button2.Enabled = true;
                }
                if (model.Settle == 1)
                {
                    Button9.Enabled = false;
                }
                else
                {
                    Button9.Enabled = true;
                }
                if (model.Suspended == 1)
                {
                    Button13.Enabled = false;
                }
                else
                {
                    Button13.Enabled = true;
                }
                if (model.OrderStatus == 1)
                {
                    Button4.Enabled = false;
                }
                else
                {
                    Button4.Enabled = true;
                }

                // Point gifting (sendScore) is allowed only when the order carries points, has
                // been paid and has not had its points sent. When the points were already sent,
                // ISsend reads "sent".
                if (model.Integral > 0 && model.Paymentstatus == 1)
                {
                    if (model.SendPointStatus == 1)
                    {
                        sendScore.Enabled = false;
                        ISsend.Text = "已送出";
                    }
                    else
                    {
                        sendScore.Enabled = true;
                    }
                }
                else
                {
                    sendScore.Enabled = false;
                }
                if (model.Developedvotes == 1)
                {
                    Button11.Enabled = false;
                }
                else
                {
                    Button11.Enabled = true;
                }
                if (model.Signed == 1)
                {
                    Button7.Enabled = false;
                }
                else
                {
                    Button7.Enabled = true;
                }
                // Aside and Settle are checked after the single-flag rules above, so their
                // disabling wins over any button those rules enabled. Aside also turns off
                // Button6, which sets Aside; otherwise Button6 is enabled.
                if (model.Aside == 1)
                {
                    Button2.Enabled = false;
                    Button3.Enabled = false;
                    Button4.Enabled = false;
                    Button5.Enabled = false;
                    Button7.Enabled = false;
                    Button9.Enabled = false;
                    Button11.Enabled = false;
                    Button13.Enabled = false;
                    Button6.Enabled = false;
                }
                else
                {
                    Button6.Enabled = true;
                }



                // A settled order keeps Button9 disabled through the Settle check earlier and here
                // loses every other action button. Button14, which clears Aside, Suspended and
                // Settle, is not touched by any of these rules.
                int Settlenum = model.Settle;

                if (Settlenum == 1)
                {
                    Button2.Enabled = false;
                    Button3.Enabled = false;
                    Button4.Enabled = false;
                    Button5.Enabled = false;
                    Button6.Enabled = false;
                    Button7.Enabled = false;
                    Button11.Enabled = false;
                    Button13.Enabled = false;
                }

                M_PayPlat PayPlatmodel = this.Pay.GetPayPlatByid(model.Payment);
                Reusers.Text = model.Reuser.ToString();

                // The address shown joins province, city, district and street with no separators.
                Jiedao.Text = model.Shengfen.ToString() + model.Chengshi.ToString() + model.Diqu.ToString() + model.Jiedao.ToString();
                Email.Text = model.Email.ToString();
                Invoice.Text = model.Invoice.ToString();
                if (model.Outstock == 1)
                {
                    this.Outstock.Text = "缺货时，取消此订单";
                }
                else
                {
                    this.Outstock.Text = "缺货时，将有货的商品发出，取消无货商品的订购";
                }
                // Ordertype 1–4 map to normal, out of stock, problem and points orders; any other
                // value is shown as a normal order. Type 4 also switches the price labels below to
                // whole numbers.
                switch (model.Ordertype)
                {
                    case 1: this.Ordertype.Text = "正常订单"; break;
                    case 2: this.Ordertype.Text = "缺货的订单"; break;
                    case 3: this.Ordertype.Text = "有问题的订单"; break;
                    case 4: this.Ordertype.Text = "积分商品"; break;
                    default: this.Ordertype.Text = "正常订单"; break;
                }
                // The raw Deliverytime number is written first, so a value outside 1–3 stays
                // visible as the number itself.
                this.Deliverytime.Text = model.Deliverytime.ToString();
                switch (model.Deliverytime)
                {
                    case 1: this.Deliverytime.Text = "对送货时间没有特殊要求"; break;
                    case 2: this.Deliverytime.Text = "双休日或者周一至周五的晚上送达"; break;
                    case 3: this.Deliverytime.Text = "周一至周五的白天送达"; break;
                }
                M_Delivier Deliviermodel = this.dll.GetDelivierByid(model.Delivery);

                Phone.Text = model.Phone.ToString();
                ZipCode.Text = model.ZipCode.ToString();
                Mobile.Text = model.MobileNum;
                // Any exception in this block, such as a missing delivery or pay-platform record
                // or no payment row for the order number, is swallowed. The assignments after the
                // failing line are skipped, so PayClass can remain 0 and lbAlipayNO can keep its
                // default text.
                try
                {
                    Delivery.Text = Deliviermodel.deliname.ToString();
                    this.PayClass = PayPlatmodel.PayClass;
                    Payment.Text = PayPlatmodel.PayPlatName.ToString();

                    B_Payment bllPay = new B_Payment();
                    DataTable dtPay = bllPay.GetPaymentByPaynum(Outnum);
                    lbAlipayNO.Text = dtPay.Rows[0]["AlipayNO"].ToString();
                }
                catch
                {
                }
                this.AddUser.Text = model.AddUser.ToString();

                this.Internalrecords.Text = model.Internalrecords.ToString();
                this.inter_Div.InnerHtml = model.Internalrecords;
                this.inter_Text.Text = model.Internalrecords;
                this.Ordermessage.Text = Server.HtmlEncode(model.Ordermessage);
                this.omg_Text.Text = model.Ordermessage;

                LabScore.Text = model.Integral.ToString();

                // The cart lines for this order feed the procart repeater. Its item template
                // presumably calls the public helper methods below for each line.
                DataTable dt = this.cpl.GetCartProOrderID(id);
                procart.DataSource = dt;
                procart.DataBind();

                DataView dv = dt.DefaultView;
                // ToTable with distinct false keeps every row, so newdt has exactly as many rows
                // as dt and indexing dt by jj stays in range.
                DataTable newdt = dv.ToTable(false, new string[2] { "Shijia", "Pronum" });

                double allsj = 0;
                for (int jj = 0; jj < newdt.Rows.Count; jj++)
                {
                    allsj += DataConverter.CDouble(dt.Rows[jj]["Allmoney"]);
                }


                // Money strings get ".00" only when the rounded value has no decimal point: 100
                // becomes "100.00", while 99.5 stays "99.5".
                double ordermoneys = Math.Round(model.Ordersamount, 2);
                string ordermoney = ordermoneys.ToString();
                if (ordermoney.IndexOf(".") == -1)
                {
                    ordermoney = ordermoney + ".00";
                }
                int DeliveryID = model.Delivery;
                M_Delivier mm = dll.GetDelivierByid(DeliveryID);
                // The shipping charge is the delivery method's delitype plus shuilv percent of it.
                // For example, delitype 10 and shuilv 6 give 10 + 0.6 = 10.6, shown as "10.6";
                // with shuilv 0 it becomes "10.00".
                double shl = mm.shuilv;

                double dy = mm.delitype;

                double sj = dy + (dy * (shl / 100));
                sj = Math.Round(sj, 2);
                string zj = sj.ToString();
                if (zj.IndexOf(".") == -1)
                {
                    zj = zj + ".00";
                }
				
				
				
				if (!Page.IsPostBack)
                {
				// Label2 starts as the stored order amount; Button8_Click later reads it back as
				// the new amount.
				Label2.Text=model.Ordersamount.ToString();
				}
				
				
                double zjs = DataConverter.CDouble(ordermoney) + DataConverter.CDouble(zj);
                zjs = Math.Round(zjs, 2);
                string zongjiage = zjs.ToString();

                double jiage = model.Receivablesamount;
                jiage = System.Math.Round(jiage, 2);
                string jiage2 = jiage.ToString();
                // Points orders show the fee, goods amount, total and received amount as whole
                // numbers from DataConverter.CLng, with no currency suffix. Other orders show
                // two-decimal strings with "元".
                if (model.Ordertype == 4)
                {
                    Label32.Text = DataConverter.CLng(DataConverter.CDouble(zj)).ToString();
                    Label29.Text = DataConverter.CLng(DataConverter.CDouble(ordermoney)).ToString();
                    Label30.Text = DataConverter.CLng(DataConverter.CDouble(zj)).ToString();
                    Label31.Text = DataConverter.CLng(model.Ordersamount + DataConverter.CDouble(zj)).ToString();
                    Label28.Text = DataConverter.CLng(DataConverter.CDouble(jiage2)).ToString();
                }
                else
                {
                    Label32.Text = zj + "元";
                    Label29.Text = ordermoney;
                    Label30.Text = zj;
                    if (zongjiage.IndexOf(".") == -1)
                    {
                        zongjiage = zongjiage + ".00";
                    }
                    // The displayed total adds the unrounded stored order amount to the shipping
                    // charge. With 100 and 10.6 it reads "110.6元", and Button2_Click strips the
                    // trailing "元" from this text before storing it.
                    Label31.Text = (model.Ordersamount + DataConverter.CDouble(zj)).ToString() + "元";
                    if (jiage2.IndexOf(".") == -1)
                    {
                        jiage2 = jiage2 + ".00";
                    }
                    Label28.Text = jiage2 + "元";
                }
                // Getsouchinfo(14, order id) finds a linked order record. Its amount, service
                // charge and their difference fill Label3, Label5 and Label4; for example, 100 and
                // 3 give 97. Button1 can mark that linked record paid only while it is still
                // unpaid.
                DataTable sdt = this.oll.Getsouchinfo(14, model.id + "");
                if (sdt != null && sdt.Rows.Count > 0)
                {
                    M_OrderList sarlist = this.oll.GetOrderListByid(DataConverter.CLng(sdt.Rows[0]["id"] + ""));
                    this.Label3.Text = sarlist.Ordersamount + "";//收入金额
                    this.Label5.Text = sarlist.Service_charge + "";//手续费
                    this.Label4.Text = (sarlist.Ordersamount - sarlist.Service_charge).ToString();//订单金额
                    if (sarlist.Paymentstatus == 1)
                    {
                        Label6.Text = "<font color=blue>已经汇款</font>";
                        Button1.Enabled = false;
                    }
                    else
                    {
                        Label6.Text = "<font color=red>等待汇款</font>";
                        Button1.Enabled = true;
                    }
                }
                System.Text.StringBuilder strTemp = new System.Text.StringBuilder();
                // Builds extra order-field rows from the base-field definitions of type 0. Each
                // definition's FieldName selects a column of the first row of GetOrderListByids,
                // and its FieldAlias is the caption.
                DataTable ModelTable = oll.GetOrderListByids(model.id);
                if (ModelTable != null && ModelTable.Rows.Count > 0)
                {
                    DataTable dt2 = borderbasefiled.Select_Type(0);
                    if (dt2 != null && dt2.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt2.Rows.Count; i++)
                        {
                            // Fields are laid out two per table row: an odd position (1st, 3rd, …)
                            // opens a row and an even position closes it. With an odd number of
                            // fields, the last row gets no closing tag before "</table>".
                            if ((i + 1) % 2 != 0)
                            {
                                strTemp.Append("\n<tr class='tdbg' >\n");
                            }
                            strTemp.Append("<td class='tdbgleft' style='width: 15%; height: 22px' align='right'>\n");
                            strTemp.Append(dt2.Rows[i]["FieldAlias"].ToString() + "：\n");
                            strTemp.Append(" </td>\n");
                            strTemp.Append(" <td style='width: 35%; height: 22px' align='left'>\n");
                            strTemp.Append(ModelTable.Rows[0][dt2.Rows[i]["FieldName"].ToString()].ToString() + "\n");
                            strTemp.Append(" </td>\n");

                            if ((i + 1) % 2 == 0)
                            {
                                strTemp.Append("</tr>" );
                            }
                        }
                    }
                }
                strTemp.Append("</table>");
                ModelHtml.Text = strTemp.ToString();

                //查看付款纪录
                if (model.Paymentstatus == 1)
                {

                    // For paid orders the payment log decides the method label. Methods 1 and 2
                    // also show the amount with format ".00", so 12.5 shows as "12.50" and 0.5 as
                    // ".50". Method 3 shows no amount, and an unknown method shows an empty type.
                    paylogMod = paylogBll.SelModelByOrderID(model.id);
                    if (paylogMod != null)
                    {
                        switch (paylogMod.PayMethod)
                        {
                            case 1:
                                PayType.Text = "余额";
                                PayMoney.Text = paylogMod.PayMoney.ToString(".00") + "元";

                                break;
                            case 2:
                                PayType.Text = "银币";
                                PayMoney.Text = paylogMod.PayMoney.ToString(".00") + "元";
                                break;
                            case 3:
                                PayType.Text = "其他";
                                break;
                            default: PayType.Text = ""; break;
                        }
                    }
                }
                else
                {
                    // Unpaid orders hide the payed panel and show the nopayed panel instead.
                    payed.Visible = false;
                    nopayed.Visible = true;
                }

            }
            else
            {
                function.WriteErrMsg("找不到购物车信息");
            }

            if (!Page.IsPostBack)
            {
                //物流信息
                XmlDocument doc = new XmlDocument();
                // Each child element of /company in TrackProduct.xml adds its "china" attribute as
                // a courier name, inserted from position 1 onward. ListItemCollection.Insert needs
                // an index no greater than the item count, so DR_Company must already hold one
                // item when this runs.
                doc.Load(Server.MapPath("~/config/TrackProduct.xml"));
                XmlNode root = doc.SelectSingleNode("/company");
                XmlNodeList companyList = root.ChildNodes;
                int i = 1;
                foreach (XmlNode company in companyList)
                {
                    XmlElement node = (XmlElement)company;
                    string companyName = node.Attributes["china"].Value;
                    DR_Company.Items.Insert(i, companyName);
                    i++;
                }
            }
            {
                // Splitting is disabled when the order has no cart lines; BT_FreeSplit_Click
                // checks again, because the count can change after the page is shown.
                DataTable dtbase = cpl.GetCartProOrderID(id);
                if (dtbase.Rows.Count < 1)
                {
                    BT_FreeSplit.Enabled = false;
                }
            }
        }
    }
    /// <summary>
    /// Returns an img tag for a product's thumbnail at 60×45. Paths are lower-cased and accepted
    /// only if they contain .gif, .jpg or .png; anything else, or an empty path, gets the nopic.gif
    /// placeholder.
    /// </summary>
    public string getproimg(string proid)
    {
        int proidint = DataConverter.CLng(proid);
        M_Product mpro = pll.GetproductByid(proidint);
        string img = "";
        string thumbnails = mpro.Thumbnails;
        if (!string.IsNullOrEmpty(thumbnails))
        {
            thumbnails = thumbnails.ToLower();
        }

        if (!string.IsNullOrEmpty(thumbnails))
        {


            if (thumbnails.IndexOf(".gif") > -1 || (thumbnails.IndexOf(".jpg") > -1 || thumbnails.IndexOf(".png") > -1))
            {   //防止误传

                string uploadFileDir = SiteConfig.SiteOption.UploadDir.Replace("/", "") + "/";
                if (thumbnails.StartsWith("http://", true, System.Globalization.CultureInfo.CurrentCulture)
                    || thumbnails.StartsWith("/", true, System.Globalization.CultureInfo.CurrentCulture)
                    || thumbnails.StartsWith(uploadFileDir, true, System.Globalization.CultureInfo.CurrentCulture))
                {
                    img = "<img src=../../" + thumbnails + " width=60 height=45>";
                }
                else
                {
                    img = "<img src=../../" + SiteConfig.SiteOption.UploadDir + "/" + thumbnails + " width=60 height=45>";
                }
            }
            else
            {
                img = "<img src=../../UploadFiles/nopic.gif width=60 height=45>";
            }
        }
        else
        {
            img = "<img src=../../UploadFiles/nopic.gif width=60 height=45>";
        }

        return img;

    }
    public string getProUnit(string proid)
    {
        int proidint = DataConverter.CLng(proid);
        M_Product mpro = pll.GetproductByid(proidint);
        return mpro.ProUnit.ToString();
    }
    /// <summary>
    /// Formats a product price for the cart grid: type "1" takes ShiPrice and type "2" takes
    /// LinPrice, rounded to two places and padded with ".00" when whole. Product class "3" always
    /// returns the points value instead.
    /// </summary>
    public string getjiage(string proclass, string type, string proid)
    {
        int proidint = DataConverter.CLng(proid);
        M_Product mpro = pll.GetproductByid(proidint);
        string jiage = "";
        if (type == "1")
        {
            double jiages = Math.Round(mpro.ShiPrice, 2);
            jiage = jiages.ToString();

        }
        else if (type == "2")
        {
            jiage = Math.Round(mpro.LinPrice, 2).ToString();
        }
        if (jiage.IndexOf(".") == -1)
        {
            jiage = jiage + ".00";
        }
        if (proclass == "3")
        {
            jiage = mpro.PointVal.ToString();
        }
        return jiage;

    }

    /// <summary>
    /// Returns a coloured note for ProClass 2 (special offer) or 1 (normal sale), and an empty
    /// string for any other class.
    /// </summary>
    public string beizhu(string proid)
    {
        int proidint = DataConverter.CLng(proid);
        M_Product mm = pll.GetproductByid(proidint);
        int pc = mm.ProClass;
        string output1 = "";
        if (pc == 2)
        {
            output1 = "<font color=red>特价处理</font>";

        }
        else if (pc == 1)
        {
            output1 = "<font color=blue>正常销售</font>";

        }

        return output1;
    }
    /// <summary>
    /// Takes the line total from the cart-line record rather than from the product, so the price
    /// charged on the order is shown even if the product record has since changed. A product of
    /// class 3 replaces it with the points value. A missing product is tolerated here, but a
    /// missing cart line is not checked.
    /// </summary>
    public string getprojia(string pids, string cid)
    {
        //新加购物车表价格没该品牌了需在后台显示出来
        int cids = DataConverter.CLng(cid);
        string jiage = "";

        M_CartPro mcart = this.cpl.GetCartProByid(cids);
        double jiages = Math.Round(mcart.AllMoney, 2);
        jiage = jiages.ToString();
        if (jiage.IndexOf(".") == -1)
        {
            jiage = jiage + ".00";
        }
        M_Product mpro = pll.GetproductByid(DataConverter.CLng(pids));
        if (mpro != null)
        {
            if (mpro.ProClass == 3)
            {
                jiage = mpro.PointVal.ToString();
            }
        }
        return jiage;
    }
    /// <summary>
    /// Despite the parameter name, cid is used as a product id. The method returns the product's
    /// ShiPrice in the same two-decimal format, or the points value for class 3.
    /// </summary>
    public string getshichangjiage(string cid)
    {
        int cids = DataConverter.CLng(cid);
        string jiage = "";
        M_Product mpro = pll.GetproductByid(cids);

        jiage = Math.Round(mpro.ShiPrice, 2).ToString();

        if (jiage.IndexOf(".") == -1)
        {
            jiage = jiage + ".00";
        }
        if (mpro.ProClass == 3)
        {
            jiage = mpro.PointVal.ToString();
        }
        return jiage;
    }
    /// <summary>
    /// Delegates to the product layer to turn the product's ServerPeriod and ServerType into
    /// display text.
    /// </summary>
    public string qixian(string cid)
    {
        M_Product mpro = pll.GetproductByid(DataConverter.CLng(cid));
        return pll.GetServerPeriod(mpro.ServerPeriod, mpro.ServerType);
    }
    /// <summary>
    /// Formats the price passed in, for example "12" as "12.00" and "12.345" as "12.35". When type
    /// is "3" it returns the product's points value instead, so the product is loaded even when its
    /// data is not used.
    /// </summary>
    public string shijia(string type, string ProID, string jiage)
    {
        double jiages = DataConverter.CDouble(jiage);
        double ajiages = Math.Round(jiages, 2);
        M_Product mpro = pll.GetproductByid(DataConverter.CLng(ProID));
        string jiages1 = ajiages.ToString();
        if (jiages1.IndexOf(".") == -1)
        {
            jiages1 = jiages1 + ".00";
        }
        if (type == "3")
        {
            jiages1 = mpro.PointVal.ToString();
        }
        return jiages1;
    }
    /// <summary>
    /// Confirms the order, reruns PromotionComfirm on the reloaded order, then reloads this page by
    /// script so Page_Load rebuilds the buttons from the saved flags.
    /// </summary>
    protected void Button4_Click(object sender, System.EventArgs e)
    {
        int id = DataConverter.CLng(Request.QueryString["id"]);
        string PRms = "OrderStatus=1";
        this.oll.UpOrderinfo(PRms, id);
        PromotionComfirm(oll.GetOrderListByid(id));
        Response.Write("<script language=javascript>location.href='Orderlistinfo.aspx?id=" + id + "';</script>");
    }
    protected void Button7_Click(object sender, System.EventArgs e)
    {
        int id = DataConverter.CLng(Request.QueryString["id"]);
        string PRms = "Signed=1";
        this.oll.UpOrderinfo(PRms, id);
        Response.Write("<script language=javascript>location.href='Orderlistinfo.aspx?id=" + id + "';</script>");

    }
    /// <summary>
    /// The green "[bind]" tag appears only for products with Priority 1 and a positive Propeid. The
    /// product is fetched twice for the two checks.
    /// </summary>
    protected string Getprotype(string proid)
    {
        int proidint = DataConverter.CLng(proid);
        if (pll.GetproductByid(proidint).Priority == 1 && pll.GetproductByid(proidint).Propeid > 0)
        {
            return "<font color=green>[绑]</font>";
        }
        return "";
    }
    protected void Button13_Click(object sender, System.EventArgs e)
    {
        int id = DataConverter.CLng(Request.QueryString["id"]);
        string PRms = "Suspended=1";
        this.oll.UpOrderinfo(PRms, id);
        Response.Write("<script language=javascript>location.href='Orderlistinfo.aspx?id=" + id + "';</script>");

    }
    /// <summary>
    /// Marks the order paid and records the received amount from the total label (Label31). A
    /// trailing "元" is stripped first, so "110.6元" is stored as 110.6; points orders show no
    /// suffix, and their number is used as is.
    /// </summary>
    protected void Button2_Click(object sender, System.EventArgs e)
    {
        int id = DataConverter.CLng(Request.QueryString["id"]);
        string input = Label31.Text.Trim();
        if (Label31.Text.Trim().IndexOf("元") > -1)
        {
            input = Label31.Text.Trim().Substring(0, Label31.Text.Trim().Length - 1);
        }
        string PRms = ("Paymentstatus=1" + ",Receivablesamount=" + input);
        this.oll.UpOrderinfo(PRms, id);
        PromotionComfirm(oll.GetOrderListByid(id));
        Response.Write("<script language=javascript>location.href='Orderlistinfo.aspx?id=" + id + "';</script>");
    }
    protected void Button5_Click(object sender, System.EventArgs e)
    {
        int id = DataConverter.CLng(Request.QueryString["id"]);
        string PRms = "OrderStatus=0";
        this.oll.UpOrderinfo(PRms, id);
        Response.Write("<script language=javascript>location.href='Orderlistinfo.aspx?id=" + id + "';</script>");
    }

    /// <summary>
    /// Gives the buyer the order's points as experience. The operator's login name comes from the
    /// Base64-encoded LoginName value in the ManageState cookie and is then looked up as a user.
    /// </summary>
    protected void sendScore_Click(object sender, EventArgs e)
    {

        int orderid = DataConverter.CLng(Request.QueryString["id"]);
        // LabScore holds the order's Integral as written on the first load; that text, not a fresh
        // database read, sets the amount awarded.
        int score = DataConverter.CLng(LabScore.Text);
        string admin=System.Web.HttpContext.Current.Request.Cookies["ManageState"]["LoginName"];
        admin = StringHelper.Base64StringDecode(admin);
        EvreTix.Model.M_OrderList omode = oll.GetOrderListByid(orderid);
        EvreTix.Model.M_UserInfo admode = buser.GetUserByName(admin);
        // A history entry is written only when AddExp succeeds, but SendPointStatus is set to 1
        // either way, which disables the gift button on the next load.
        if (buser.AddExp(omode.Userid, score))
        {


            EvreTix.Model.M_UserExpHis UserExpHismodel = new EvreTix.Model.M_UserExpHis();
            UserExpHismodel.UserID = omode.Userid;
            UserExpHismodel.Operator = admode.UserID;
            UserExpHismodel.detail = "管理员操作商城订单" + omode.OrderNo + "赠送积分+" + score + "分 ";
            UserExpHismodel.score = score;

            UserExpHismodel.HisTime = System.DateTime.Now;
            UserExpHismodel.OperatorIP = Request.UserHostAddress;

            B_History.AddExpHis(UserExpHismodel);



        }

        string PRms = "SendPointStatus=1";
        this.oll.UpOrderinfo(PRms, orderid);


        Response.Write("<script>alert('成功添加用户" + score + "个积分');window.location.href=window.location.href;</script>");

    }
    protected void Button11_Click(object sender, System.EventArgs e)
    {
        int id = DataConverter.CLng(Request.QueryString["id"]);
        string PRms = "Developedvotes=1";
        this.oll.UpOrderinfo(PRms, id);
        Response.Write("<script language=javascript>location.href='Orderlistinfo.aspx?id=" + id + "';</script>");
    }
    /// <summary>
    /// Clears Aside, Suspended and Settle in one update, which lifts the blanket button disabling
    /// that Page_Load applies for Aside and Settle.
    /// </summary>
    protected void Button14_Click(object sender, System.EventArgs e)
    {
        int id = DataConverter.CLng(Request.QueryString["id"]);
        string PRms = "Aside=0"
                   + ",Suspended=0"
                   + ",Settle=0";
        this.oll.UpOrderinfo(PRms, id);
        Response.Write("<script language=javascript>location.href='Orderlistinfo.aspx?id=" + id + "';</script>");
    }
    /// <summary>
    /// Ships the order. The express number is required and is saved before the company is
    /// validated, so a rejected company choice still leaves the new number stored.
    /// </summary>
    protected void Button3_Click(object sender, System.EventArgs e)
    {
        M_OrderList mod = new M_OrderList();
        int id = System.Convert.ToInt32(Request.QueryString["id"]);
        if (txtMSnoAlipay.Text == "")
        {
            Response.Write("<script type=text/javascript>alert('快递单号必填！');</script>");
            return;
        }
        mod.ExpressNum = txtMSnoAlipay.Text;
        oll.UpdateExpressNum(mod.ExpressNum, id);
        // A selected value of "0" means no company was chosen. Value "77" requires the free-text
        // kdgs box to be filled before continuing.
        if (this.DR_Company.SelectedItem.Value == "0")
        {
            Response.Write("<script type=text/javascript>alert('你还没选择物流公司！');</script>");
            return;
        }
        else if (DR_Company.SelectedItem.Value == "77" && kdgs.Value == "")
        {
            Response.Write("<script type=text/javascript>alert('你还没填写物流公司！');</script>");
            return;
        }
        string company = "";
        string downvalue = this.DR_Company.SelectedItem.Text;
        // The company name is the dropdown text, except that the "其他" entry takes the typed kdgs
        // value. Single quotes are doubled before the name is placed in the update text.
        if (downvalue == "其他")
        {
            company = kdgs.Value;
        }
        else
        {
            company = downvalue;
        }
        mod.Company = company;
        oll.Update("Company='" + (company ?? "").Replace("'", "''") + "'", "id=" + id);
        DataTable cartTable = this.cpl.GetCartProOrderID(id);
        EvreTix.Model.M_OrderList orlist = oll.GetOrderListByid(id);

        // When PayClass is 1, shipping goes through sendgoods.aspx with the trade number,
        // logistics name, invoice, transport type and order id in the query string. In that case
        // fahuo is not called here, so stock and status are left to that page.
        if (PayClass == 1)
        {
            //物流公司当前限为向支付宝传出商品名称，运单号，物流公司等信息
            Response.Write("<script language=javascript>location.href='sendgoods.aspx?trade_no=" + trade_no.Text + "&logistics_name=" + logistics_name.Text + "&invoice_no=" + Invoice.Text + "&transport_type=" + DropDownList1.SelectedValue + "&id=" + id + "';</script>");
            return;
        }
        fahuo(id, cartTable, orlist);
        Response.Write("<script language=javascript>location.href='Orderlistinfo.aspx?id=" + id + "';</script>");


    }
    /// <summary>
    /// Records the shipment. For each cart line it lowers stock when the product's JisuanFs is 0
    /// and always adds a stock-out record. It then marks the order shipped and reruns
    /// PromotionComfirm.
    /// </summary>
    private void fahuo(int id, DataTable cartTable, M_OrderList orlist)
    {
        for (int i = 0; i < cartTable.Rows.Count; i++)
        {
            int pronum = DataConverter.CLng(cartTable.Rows[i]["Pronum"]);
            int proid = DataConverter.CLng(cartTable.Rows[i]["ProID"]);
            EvreTix.Model.M_Product pinmod = pll.GetproductByid(proid);
            if (pinmod.JisuanFs == 0)
            {
                // The new stock is the current stock minus the line quantity, with no floor, so
                // shipping 5 against a stock of 3 stores -2.
                int stock = pinmod.Stock - pronum;
                pll.ProUpStock(proid, stock);
            }
            // 加入到商品出入库管理
            EvreTix.Model.M_Stock mls_lowstock = new EvreTix.Model.M_Stock();
            // Stock type 1 and a document number of "CK" followed by the order number identify
            // this movement as the order's shipment.
            mls_lowstock.id = 0;
            mls_lowstock.proid = proid;
            mls_lowstock.stocktype = 1;
            mls_lowstock.proname = pinmod.Proname;
            mls_lowstock.danju = "CK" + orlist.OrderNo.ToString();
            mls_lowstock.adduser = orlist.Reuser.ToString();
            mls_lowstock.addtime = System.DateTime.Now;
            mls_lowstock.content = "订单:" + orlist.Reuser.ToString() + "发货";
            mls_lowstock.Pronum = DataConverter.CLng(cartTable.Rows[i]["Pronum"]);
            Sll.AddStock(mls_lowstock);
        }
        // ExpressDelivery is added to the update only when txtMS has text, with single quotes
        // doubled.
        string pmst = "StateLogistics=1";
        if (!string.IsNullOrEmpty(txtMS.Text))
        {
            pmst = pmst + ",ExpressDelivery='" + txtMS.Text.Replace("'", "''") + "'";
        }
        this.oll.UpOrderinfo(pmst, id);
        PromotionComfirm(orlist);
    }

    /// <summary>
    /// Enables the promotion record tied to each cart line, matched by cartproid, but only when the
    /// order passed in is settled. Callers pass a freshly loaded order, except fahuo, which passes
    /// the one it loaded before its own status update.
    /// </summary>
    public void PromotionComfirm(M_OrderList orlist)
    {
        EvreTix.BLL.B_ArticlePromotion bll = new EvreTix.BLL.B_ArticlePromotion();
        System.Data.DataTable dt = cpl.GetCartProOrderID(orlist.id);
        if (dt != null && dt.Rows.Count > 0)
        {
            if (orlist.Settle == 1)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Response.Write(dt.Rows[i]["id"].ToString());
                    EvreTix.Model.M_ArticlePromotion ARTmodel = bll.GetSelectBySqlParams("select * from ZL_ArticlePromotion where cartproid=" + dt.Rows[i]["id"].ToString(), null);
                    // Records with Id 0 or less are skipped, so lines without a promotion are left
                    // alone.
                    if (ARTmodel.Id > 0)
                    {
                        ARTmodel.IsEnable = true;
                        bll.GetUpdate(ARTmodel);
                    }
                }
            }
        }
    }
    protected void Button6_Click(object sender, System.EventArgs e)
    {
        int id = DataConverter.CLng(Request.QueryString["id"]);
        string PRms = "Aside=1";
        this.oll.UpOrderinfo(PRms, id);
        Response.Write("<script language=javascript>location.href='Orderlistinfo.aspx?id=" + id + "';</script>");
    }
    /// <summary>
    /// Marks the order settled; the reload script is written before PromotionComfirm runs, and
    /// PromotionComfirm sees the settled flag because the order is reloaded after the update.
    /// </summary>
    protected void Button9_Click(object sender, System.EventArgs e)
    {
        int id = DataConverter.CLng(Request.QueryString["id"]);
        string PRms = "Settle=1";
        this.oll.UpOrderinfo(PRms, id);
        Response.Write("<script language=javascript>location.href='Orderlistinfo.aspx?id=" + id + "';</script>");
        PromotionComfirm(oll.GetOrderListByid(id));
    }
    /// <summary>
    /// Deletes the order after returning stock for every line whose product has JisuanFs 1, adding
    /// the line quantity back. Lines with any other JisuanFs value leave stock unchanged. The
    /// script then shows an alert and goes to the order list.
    /// </summary>
    protected void Button12_Click(object sender, System.EventArgs e)//删除
    {
        int id = DataConverter.CLng(Request.QueryString["id"]);

        DataTable myTable = this.cpl.GetCartProOrderID(id);
        for (int i = 0; i < myTable.Rows.Count; i++)
        {
            int pronum = DataConverter.CLng(myTable.Rows[i]["Pronum"]);
            int proid = DataConverter.CLng(myTable.Rows[i]["ProID"]);
            EvreTix.Model.M_Product pinmod = pll.GetproductByid(proid);
            if (pinmod.JisuanFs == 1)
            {
                int stock = pinmod.Stock + pronum;
                pll.ProUpStock(proid, stock);
            }
        }
        this.oll.DeleteByID(id);
        Response.Write("<script language=javascript>alert('删除成功!');location.href='OrderList.aspx';</script>");
    }
    /// <summary>
    /// For product and alternating rows, binds the nested Repeater1 to the products listed in the
    /// row's Bindpro value; rows with an empty Bindpro leave it unbound.
    /// </summary>
    public void cartinfo_ItemDataBound(Object sender, RepeaterItemEventArgs e)
    {

        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            Repeater rep2 = (Repeater)e.Item.FindControl("Repeater1");
            DataRowView drv = (DataRowView)e.Item.DataItem;
            string Bindpro = drv["Bindpro"].ToString();
            if (!string.IsNullOrEmpty(Bindpro))
            {
                DataTable dt2 = pll.Souchprolist(Bindpro);
                rep2.DataSource = dt2.DefaultView;
                rep2.DataBind();
            }
        }

    }
    /// <summary>
    /// Looks up the record linked to this order's number with Getsouchinfo(1, …) and marks it paid,
    /// then reloads. When nothing is found, the page simply stays as it was.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        int id = DataConverter.CLng(Request.QueryString["id"]);
        string outnum = oll.GetOrderListByid(id).OrderNo.ToString();
        DataTable dt = oll.Getsouchinfo(1, outnum);
        if (dt != null && dt.Rows.Count > 0)
        {
            M_OrderList omodel = oll.GetOrderListByid(DataConverter.CLng(dt.Rows[0]["id"] + ""));
            omodel.Paymentstatus = 1;
            oll.Update(omodel);
            Response.Redirect("Orderlistinfo.aspx?id=" + Request.QueryString["id"]);
        }
        if (dt != null)
        {
            dt.Dispose();
        }
    }
    /// <summary>
    /// Saves Label2's text as the new order amount; a non-numeric value is converted by
    /// DataConverter.CDouble before it is stored.
    /// </summary>
    protected void Button8_Click(object sender, EventArgs e)//修改订单价
    {
        int id = DataConverter.CLng(Request.QueryString["id"]);
        M_OrderList orderModel = oll.GetOrderListByid(id);
        orderModel.Ordersamount = DataConverter.CDouble(Label2.Text);
        oll.Update(orderModel);
        Response.Redirect("Orderlistinfo.aspx?id=" + id);
    }
    protected void Button10_Click(object sender, EventArgs e)
    {
        
        Response.Redirect("../iServer/BiServer.aspx?orderid="+this.oid.ToString());
    }
    /// <summary>
    /// Opens the split page in a popup only when the order has at least two cart lines; zero or one
    /// line produces an alert instead.
    /// </summary>
    protected void BT_FreeSplit_Click(object sender, EventArgs e)
    {
        int orderid = DataConverter.CLng(Request.QueryString["id"]);
        DataTable dt = cpl.GetCartProOrderID(orderid);

        if (dt.Rows.Count < 1)
        {
            Response.Write("<script type=text/javascript>alert('没有商品，不能再拆分了！');</script>");
        }
        else if (dt.Rows.Count == 1)
        {
            Response.Write("<script type=text/javascript>alert('只有一件商品，不能再拆分了！');</script>");
        }
        else if (dt.Rows.Count > 1)
        {
            string url = "OrderFreeSplit.aspx?id=" + orderid;
            Response.Write("<script> window.open('" + url + "', 'newWin', 'modal=yes,width=900,height=600,resizable=yes,scrollbars=yes'); </script>");
        }

    }

    protected void btnPre_Click(object sender, EventArgs e)//上一条
    {
        showData("pre");
    }
    protected void btnNext_Click(object sender, EventArgs e)//下一条
    {
        showData("next");
    }
    /// <summary>
    /// Finds the nearest order id above ("next", ascending) or below ("pre", descending) the
    /// current one, then filters the rows by the logged-in admin's region. The first remaining row
    /// is the target. When none remains, both buttons for that direction are disabled and
    /// relabelled as the last or first order.
    /// </summary>
    protected void showData(String str)
    {
        DataTable dt = new DataTable();
        if (str == "next")
        {
            dt = oll.Sel("id>" + id, "id Asc");
            dt = bworkrole.RegionDataTable(dt, badmin.GetAdminLogin());
            if (dt != null && dt.Rows.Count > 0)
            {
                Response.Redirect("Orderlistinfo.aspx?id=" + dt.Rows[0]["id"]);
            }
            else
            {
                btnNext.Text = "已是最后一个订单";
                btnNext.Enabled = false;
                btnNext2.Enabled = false;

            }
        }
        else if (str == "pre")
        {
            dt = oll.Sel("id<" + id, "id Desc");
            dt = bworkrole.RegionDataTable(dt, badmin.GetAdminLogin());
            if (dt != null && dt.Rows.Count > 0)
            {
                Response.Redirect("Orderlistinfo.aspx?id=" + dt.Rows[0]["id"]);
            }
            else
            {
                btnPre.Text = "已是第一个订单";
                btnPre.Enabled = false;
                btnPre2.Enabled = false;
            }
        }

    }

    /// <summary>
    /// With ReturnMoney checked, the refund goes through the user layer with the order id, admin
    /// id, client IP and the logged pay method, or 0 when there is no log. Otherwise the order is
    /// only marked OrderStatus -99. QueryString lookups ignore case, so "ID" and "id" read the same
    /// value.
    /// </summary>
    protected void SureDelBtn_Click(object sender, EventArgs e)
    {
        if (this.ReturnMoney.Checked)
        {
            paylogMod = paylogBll.SelModelByOrderID(Convert.ToInt32(Request.QueryString["ID"]));
            buser.ReturnMoney(Convert.ToInt32(Request.QueryString["id"]), badmin.GetAdminLogin().AdminId, Request.UserHostAddress, paylogMod == null ? 0 : paylogMod.PayMethod);
        }
        else
        {
            oll.UpOrderinfo("OrderStatus=-99", Convert.ToInt32(Request.QueryString["ID"]));
        }
        Page.ClientScript.RegisterStartupScript(GetType(), "", "alert('删除成功！');location.href='OrderList.aspx'", true);
    }
    /// <summary>
    /// Reloads the order by the id field, stores the trimmed message and shows it HTML-encoded,
    /// matching how Page_Load displays it.
    /// </summary>
    protected void omg_Save_Btn_Click(object sender, EventArgs e)
    {
        M_OrderList model = oll.SelReturnModel(id);
        model.Ordermessage = omg_Text.Text.Trim();
        oll.UpdateByID(model);
       
        Ordermessage.Text = Server.HtmlEncode(model.Ordermessage);
    }
    /// <summary>
    /// Saves the trimmed internal notes the same way, using the id field parsed in Page_Load.
    /// </summary>
    protected void inter_Save_Btn_Click(object sender, EventArgs e)
    {
        M_OrderList model = oll.SelReturnModel(id);
        model.Internalrecords = inter_Text.Text.Trim();
        oll.UpdateByID(model);
        
        Internalrecords.Text = model.Internalrecords;
    }
}
