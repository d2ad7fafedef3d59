<%@ Page Language="C#" AutoEventWireup="true" Inherits="manage_Shop_Orderlistinfo" %>
<script runat="server">
    // Mono's ListItemCollection, once Page_Load inserts items, keeps across a postback only the items changed after
    // TrackViewState: set the declared 请选择 item again so that it is kept.
    protected override void OnPreRender(EventArgs e)
    {
        base.OnPreRender(e);
        DR_Company.Items[0].Text = DR_Company.Items[0].Text;
        DR_Company.Items[0].Value = DR_Company.Items[0].Value;
    }
</script>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>订单信息</title>
    <script type="text/javascript">
        function opentitle(url, title) { window.open(url, "_blank"); }
    </script>
</head>
<body>
<form id="form1" runat="server">
<h2><asp:Label ID="Label1" runat="server" /></h2>
<p>
    <asp:ImageButton ID="btnPre2" runat="server" AlternateText="上一个订单" OnClick="btnPre_Click" />
    <asp:Button ID="btnPre" runat="server" Text="上一个订单" OnClick="btnPre_Click" />
    <asp:Button ID="btnNext" runat="server" Text="下一个订单" OnClick="btnNext_Click" />
    <asp:ImageButton ID="btnNext2" runat="server" AlternateText="下一个订单" OnClick="btnNext_Click" />
</p>
<table border="1">
    <tr><td>收货人</td><td><asp:Label ID="Reuser" runat="server" /></td><td>会员</td><td><span id="Rename" runat="server"></span></td></tr>
    <tr><td>下单日期</td><td><asp:Label ID="adddate" runat="server" /></td><td>下单时间</td><td><asp:Label ID="addtime" runat="server" /></td></tr>
    <tr><td>订单状态</td><td><asp:Label ID="OrderStatus" runat="server" /></td><td>订单类型</td><td><asp:Label ID="Ordertype" runat="server" /></td></tr>
    <tr><td>付款状态</td><td><asp:Label ID="Paymentstatus" runat="server" /></td><td>物流状态</td><td><asp:Label ID="StateLogistics" runat="server" /></td></tr>
    <tr><td>需要发票</td><td><asp:Label ID="Invoiceneeds" runat="server" /></td><td>已开发票</td><td><asp:Label ID="Developedvotes" runat="server" /></td></tr>
    <tr><td>收货人姓名</td><td><asp:Label ID="Reusers" runat="server" /></td><td>收货地址</td><td><asp:Label ID="Jiedao" runat="server" /></td></tr>
    <tr><td>电话</td><td><asp:Label ID="Phone" runat="server" /></td><td>手机</td><td><asp:Label ID="Mobile" runat="server" /></td></tr>
    <tr><td>邮编</td><td><asp:Label ID="ZipCode" runat="server" /></td><td>Email</td><td><asp:Label ID="Email" runat="server" /></td></tr>
    <tr><td>付款方式</td><td><asp:Label ID="Payment" runat="server" /></td><td>支付宝交易号</td><td><asp:Label ID="lbAlipayNO" runat="server" /></td></tr>
    <tr><td>送货方式</td><td><asp:Label ID="Delivery" runat="server" /></td><td>送货时间</td><td><asp:Label ID="Deliverytime" runat="server" /></td></tr>
    <tr><td>发票信息</td><td><asp:Label ID="Invoice" runat="server" /></td><td>缺货处理</td><td><asp:Label ID="Outstock" runat="server" /></td></tr>
    <tr><td>下单人</td><td><asp:Label ID="AddUser" runat="server" /></td><td>服务</td><td><asp:Button ID="Button10" runat="server" Text="订单服务" OnClick="Button10_Click" /></td></tr>
    <tr><td>订单留言</td><td><asp:Label ID="Ordermessage" runat="server" /><br /><asp:TextBox ID="omg_Text" runat="server" TextMode="MultiLine" />
        <asp:Button ID="omg_Save_Btn" runat="server" Text="保存留言" OnClick="omg_Save_Btn_Click" /></td>
        <td>内部记录</td><td><asp:Label ID="Internalrecords" runat="server" /><div id="inter_Div" runat="server" hidden></div><br /><asp:TextBox ID="inter_Text" runat="server" TextMode="MultiLine" />
        <asp:Button ID="inter_Save_Btn" runat="server" Text="保存记录" OnClick="inter_Save_Btn_Click" /></td></tr>
<asp:Literal ID="ModelHtml" runat="server" />
<table border="1">
    <tr><th>图片</th><th>商品名称</th><th>单位</th><th>数量</th><th>市场价</th><th>零售价</th><th>实价</th><th>金额</th><th>服务期限</th><th>备注</th></tr>
    <asp:Repeater ID="procart" runat="server" OnItemDataBound="cartinfo_ItemDataBound"><ItemTemplate>
    <tr><td><%# getproimg(Eval("ProID") + "") %></td>
        <td><%# Eval("Proname") %><%# Getprotype(Eval("ProID") + "") %>
            <asp:Repeater ID="Repeater1" runat="server"><ItemTemplate><br />[绑定] <%# Eval("Proname") %></ItemTemplate></asp:Repeater></td>
        <td><%# getProUnit(Eval("ProID") + "") %></td>
        <td><%# Eval("Pronum") %></td>
        <td><%# getshichangjiage(Eval("ProID") + "") %></td>
        <td><%# getjiage(Eval("ProClass") + "", "2", Eval("ProID") + "") %></td>
        <td><%# shijia(Eval("ProClass") + "", Eval("ProID") + "", Eval("Shijia") + "") %></td>
        <td><%# getprojia(Eval("ProID") + "", Eval("id") + "") %></td>
        <td><%# qixian(Eval("ProID") + "") %></td>
        <td><%# beizhu(Eval("ProID") + "") %></td></tr>
    </ItemTemplate></asp:Repeater>
</table>
<asp:Repeater ID="procart2" runat="server" />
<p>
    商品金额：<asp:Label ID="Label29" runat="server" /> 运费：<asp:Label ID="Label30" runat="server" />（含税 <asp:Label ID="Label32" runat="server" />）
    发票税率：<asp:Label ID="lblInv" runat="server" /> 订单总金额：<asp:Label ID="Label31" runat="server" />
    已收款：<asp:Label ID="Label28" runat="server" /><asp:Label ID="Label33" runat="server" />
</p>
<p>修改订单金额：<asp:TextBox ID="Label2" runat="server" /> <asp:Button ID="Button8" runat="server" Text="修改" OnClick="Button8_Click" /></p>
<p>赠送积分：<asp:Label ID="LabScore" runat="server" /> <asp:Label ID="ISsend" runat="server" /> <asp:Button ID="sendScore" runat="server" Text="送出积分" OnClick="sendScore_Click" /></p>
<p>
    关联订单 收入金额：<asp:Label ID="Label3" runat="server" /> 订单金额：<asp:Label ID="Label4" runat="server" />
    手续费：<asp:Label ID="Label5" runat="server" /> <asp:Label ID="Label6" runat="server" />
    <asp:Button ID="Button1" runat="server" Text="已经汇款" OnClick="Button1_Click" />
</p>
<p>
    <asp:Button ID="Button4" runat="server" Text="确认订单" OnClick="Button4_Click" />
    <asp:Button ID="Button5" runat="server" Text="取消确认" OnClick="Button5_Click" />
    <asp:Button ID="Button2" runat="server" Text="已经汇款" OnClick="Button2_Click" />
    <asp:Button ID="Button7" runat="server" Text="客户已签收" OnClick="Button7_Click" />
    <asp:Button ID="Button9" runat="server" Text="结清订单" OnClick="Button9_Click" />
    <asp:Button ID="Button13" runat="server" Text="暂停处理" OnClick="Button13_Click" />
    <asp:Button ID="Button6" runat="server" Text="订单作废" OnClick="Button6_Click" />
    <asp:Button ID="Button14" runat="server" Text="还原订单" OnClick="Button14_Click" />
    <asp:Button ID="Button11" runat="server" Text="已开发票" OnClick="Button11_Click" />
    <asp:Button ID="BT_FreeSplit" runat="server" Text="拆分订单" OnClick="BT_FreeSplit_Click" />
    <asp:Button ID="Button12" runat="server" Text="删除订单" OnClick="Button12_Click" OnClientClick="return confirm('确定删除此订单？');" />
    <asp:Button ID="buttonorder" runat="server" Text="订单" Visible="false" />
    <asp:Button ID="Button15" runat="server" Text="订单" Visible="false" />
</p>
<p>
    快递单号：<asp:TextBox ID="txtMSnoAlipay" runat="server" />
    <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtMSnoAlipay" ValidationExpression="[0-9A-Za-z]+" ErrorMessage="快递单号只能是字母和数字" />
    物流公司：<asp:DropDownList ID="DR_Company" runat="server"><asp:ListItem Value="0">请选择</asp:ListItem><asp:ListItem Value="77">其他</asp:ListItem></asp:DropDownList>
    <input type="text" id="kdgs" runat="server" placeholder="其他物流公司" />
    发货备注：<asp:TextBox ID="txtMS" runat="server" />
    支付宝交易号：<asp:TextBox ID="trade_no" runat="server" /> 物流名称：<asp:TextBox ID="logistics_name" runat="server" />
    <asp:DropDownList ID="DropDownList1" runat="server"><asp:ListItem>EXPRESS</asp:ListItem><asp:ListItem>POST</asp:ListItem><asp:ListItem>EMS</asp:ListItem></asp:DropDownList>
    <asp:Button ID="Button3" runat="server" Text="发货" OnClick="Button3_Click" />
    <asp:Button ID="btnfahuo" runat="server" Text="发货" Visible="false" />
</p>
<div id="HavePay" runat="server">
    <div id="payed" runat="server">付款记录：<asp:Label ID="PayType" runat="server" /> <asp:Label ID="PayMoney" runat="server" />
        <asp:CheckBox ID="ReturnMoney" runat="server" Text="删除时退款给会员" /></div>
    <div id="nopayed" runat="server" visible="false">尚未付款</div>
    <asp:Button ID="SureDelBtn" runat="server" Text="确定删除" OnClick="SureDelBtn_Click" OnClientClick="return confirm('确定删除此订单？');" />
</div>
<p>短信内容：<%= sendMsm_sys %> 手机：<%= phone_sys %></p>
</form>
</body>
</html>
