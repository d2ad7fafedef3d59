/*
 * Checks what the order page renders for order 1: its fields, cart lines with bound items, totals
 * and payment. It then checks the responses for a user without permission, an unknown order, a bad
 * admin cookie and good or stale buyer cookies.
 */
using Xunit;

[Collection("site")]
public class OrderViewTests(Site site)
{
    [Fact]
    public async Task ShowsTheOrderWithItsCartTotalsAndCustomField()
    {
        string page = await site.Get(1);
        // Site puts the Content-Type line first, then an empty Location line, then the body.
        Assert.StartsWith("text/html; charset=utf-8\n", page);
        Assert.Contains("订单编号：DD001", page);
        // The buyer name is HTML-encoded inside the member link.
        Assert.Contains("title='查看会员'>buyer&lt;VIP&gt;</a>", page);
        Assert.Contains("<span id=\"Paymentstatus\"><font color=blue>已经汇款</font>", page);
        Assert.Contains("发票类型：增值税发票", page);
        Assert.Contains("<span id=\"lbAlipayNO\">ALI2026001</span>", page);
        Assert.Contains("笔记本<font color=green>[绑]</font>", page);
        Assert.Contains("[绑定] 电脑包", page);
        Assert.Contains("<td>鼠标", page);
        Assert.Contains("<td>2年</td>", page);
        // The cart subtotal 5088.00 plus 22.00 gives the 5110 shown as the total and as the paid
        // amount.
        Assert.Contains("<span id=\"Label29\">5088.00</span>", page);
        Assert.Contains("<span id=\"Label30\">22.00</span>", page);
        Assert.Contains("<span id=\"Label31\">5110元</span>", page);
        Assert.Contains("附加说明：\n </td>\n <td style='width: 35%; height: 22px' align='left'>\n请周末送货", page);
        Assert.Contains("<span id=\"PayType\">余额</span> <span id=\"PayMoney\">5110.00元</span>", page);
        Assert.Contains("<option value=\"顺丰速运\">顺丰速运</option>", page);
        Assert.Contains("短信内容：订单1,", page);
    }

    [Fact]
    public async Task RefusesAnAdminWithoutPermissionAndAnUnknownOrder()
    {
        // An admin without the permission code gets only the refusal text as the body.
        Assert.EndsWith("\n没有权限进行此项操作", await site.Get(1, "ManageState=LoginName=Y2xlcms=&Password=pw&RandNumber=r2"));
        Assert.EndsWith("\n找不到购物车信息", await site.Get(999));
        // A wrong password or a RandNumber other than the stored one keeps the order hidden.
        Assert.DoesNotContain("DD001", await site.Get(1, "ManageState=LoginName=YWRtaW4=&Password=wrong&RandNumber=r1"));
        Assert.DoesNotContain("DD001", await site.Get(1, "ManageState=LoginName=YWRtaW4=&Password=pw&RandNumber=old"));
        // A matching buyer cookie puts that user's name in the brackets, while a stale password
        // leaves them empty.
        Assert.Contains("已确认+[buyer]", await site.Get(1, Site.Admin + "; UserState=LoginName=YnV5ZXI=&Password=pw"));
        Assert.Contains("已确认+[]", await site.Get(1, Site.Admin + "; UserState=LoginName=YnV5ZXI=&Password=old"));
    }
}
