/*
 * Presses the order page's buttons one by one against the seeded database, then checks the stored
 * columns with Site.Sql or the re-rendered page with Site.Get. All tests share one Site fixture
 * and one database, and most work on their own order ids. sqlite3 joins columns with |, which is
 * why expected values look like "1|1|1".
 */
using Xunit;

[Collection("site")]
public class OrderButtonTests(Site site)
{
    /// <summary>
    /// A second seeded admin. With this cookie, Previous and Next only reach orders in its region.
    /// </summary>
    const string South = "ManageState=LoginName=c291dGg=&Password=pw&RandNumber=r3";

    [Fact]
    public async Task ConfirmAndCancelConfirmation()
    {
        // Confirming answers with a script that reloads the same order, not with an HTTP Location
        // header.
        Assert.Contains("location.href='Orderlistinfo.aspx?id=2'", await site.Post(2, "Button4"));
        Assert.Equal("1", site.Sql("select OrderStatus from ZL_OrderList where id=2"));
        Assert.Contains("<font color=blue>已经确认</font>", await site.Get(2));
        await site.Post(2, "Button5");
        Assert.Equal("0", site.Sql("select OrderStatus from ZL_OrderList where id=2"));
    }

    [Fact]
    public async Task ReceivedPaymentStoresTheShownTotal()
    {
        await site.Post(3, "Button2");
        // The stored receivable is the total the page shows, so order 3 gets 122.0 and order 17
        // gets 322.0.
        Assert.Equal("1|122.0", site.Sql("select Paymentstatus, Receivablesamount from ZL_OrderList where id=3"));
        await site.Post(17, "Button2");
        Assert.Equal("1|322.0", site.Sql("select Paymentstatus, Receivablesamount from ZL_OrderList where id=17"));
    }

    [Fact]
    public async Task SignedSuspendedAndInvoiceIssued()
    {
        await site.Post(4, "Button7");
        await site.Post(4, "Button13");
        await site.Post(4, "Button11");
        // Each of the three buttons sets its own flag, so all three read 1.
        Assert.Equal("1|1|1", site.Sql("select Signed, Suspended, Developedvotes from ZL_OrderList where id=4"));
        Assert.Contains("name=\"Button11\" value=\"已开发票\" disabled=\"disabled\"", await site.Get(4));
    }

    [Fact]
    public async Task SettleEnablesTheCartPromotions()
    {
        await site.Post(5, "Button9");
        Assert.Equal("1|1", site.Sql("select Settle, (select IsEnable from ZL_ArticlePromotion where cartproid=3) from ZL_OrderList where id=5"));
    }

    [Fact]
    public async Task InvalidDisablesTheStateButtonsAndRestoreUndoesIt()
    {
        await site.Post(6, "Button6");
        string page = await site.Get(6);
        // All nine state buttons must come back disabled after the order is made invalid.
        foreach (string button in new[] { "Button2", "Button3", "Button4", "Button5", "Button6", "Button7", "Button9", "Button11", "Button13" })
            Assert.Matches("name=\"" + button + "\" value=\"[^\"]+\" disabled=\"disabled\"", page);
        await site.Post(6, "Button14");
        Assert.Equal("0", site.Sql("select Aside from ZL_OrderList where id=6"));
    }

    [Fact]
    public async Task LinkedOrderIsShownAndItsPaymentMarked()
    {
        string page = await site.Get(7);
        Assert.Contains("<span id=\"Label4\">48</span>", page);
        // Order 7 shows its linked order with payment still waiting. Button1 then marks DD007 paid
        // and redirects back to order 7.
        Assert.Contains("<span id=\"Label5\">2</span> <span id=\"Label6\"><font color=red>等待汇款</font>", page);
        Assert.Contains("Orderlistinfo.aspx?id=7\n", await site.Post(7, "Button1"));
        Assert.Equal("1", site.Sql("select Paymentstatus from ZL_OrderList where OrderNo='DD007'"));
    }

    [Fact]
    public async Task AmountMessageAndRecordsAreSaved()
    {
        // Each save button reads its own field: Label2 for the amount, omg_Text for the message
        // and inter_Text for the internal record.
        await site.Post(9, "Button8", new() { ["Label2"] = "88.5" });
        // The reply shows the message HTML-encoded, while the database keeps the raw text.
        Assert.Contains("<span id=\"Ordermessage\">请尽快发货&lt;周末&gt;</span>", await site.Post(9, "omg_Save_Btn", new() { ["omg_Text"] = "请尽快发货<周末>" }));
        await site.Post(9, "inter_Save_Btn", new() { ["inter_Text"] = "已电话确认" });
        Assert.Equal("88.5|请尽快发货<周末>|已电话确认", site.Sql("select Ordersamount, Ordermessage, Internalrecords from ZL_OrderList where id=9"));
        string page = await site.Get(9);
        Assert.Contains("<span id=\"Ordermessage\">请尽快发货&lt;周末&gt;</span>", page);
        Assert.Contains("<span id=\"Internalrecords\">已电话确认</span>", page);
    }

    [Fact]
    public async Task PreviousAndNextStayInTheAdminsRegion()
    {
        // Paging redirects through Location, which Send ends with a newline. On the first order,
        // Previous comes back as a disabled button instead.
        Assert.Contains("Orderlistinfo.aspx?id=2\n", await site.Post(1, "btnNext"));
        Assert.Contains("value=\"已是第一个订单\" disabled=\"disabled\"", await site.Post(1, "btnPre2.x"));
        // With the regional cookie, the order after 1 is 3, so order 2 is skipped.
        Assert.Contains("Orderlistinfo.aspx?id=3\n", await site.Post(1, "btnNext", cookie: South));
        Assert.Contains("value=\"已是最后一个订单\" disabled=\"disabled\"", await site.Post(3, "btnNext2.x", cookie: South));
    }

    [Fact]
    public async Task DeleteGivesStockBackOrMarksTheOrderDeleted()
    {
        string stock = "select group_concat(Stock) from ZL_Product where id in (1, 2)";
        string[] before = site.Sql(stock).Split(',');
        Assert.Contains("alert('删除成功!');location.href='OrderList.aspx'", await site.Post(10, "Button12"));
        // Deleting order 10 returns its 3 units to product 2 and leaves product 1 unchanged.
        Assert.Equal(new[] { before[0], (int.Parse(before[1]) + 3).ToString() }, site.Sql(stock).Split(','));
        // Joining the order count with the cart count stripped of zeros gives "0" only when both
        // are gone. For example, "0"+"" passes while "0"+"2" fails.
        Assert.Equal("0", site.Sql("select count(*) from ZL_OrderList where id=10") + site.Sql("select count(*) from ZL_CartPro where Orderlistid=10").Replace("0", ""));
        Assert.Contains("alert('删除成功！');location.href='OrderList.aspx'", await site.Post(11, "SureDelBtn"));
        // SureDelBtn keeps the row and marks it -99, while Button12 removes it.
        Assert.Equal("-99", site.Sql("select OrderStatus from ZL_OrderList where id=11"));
    }

    [Fact]
    public async Task ServiceAndSplitOpenTheirPages()
    {
        Assert.Contains("iServer/BiServer.aspx?orderid=1\n", await site.Post(1, "Button10"));
        Assert.Contains("window.open('OrderFreeSplit.aspx?id=1'", await site.Post(1, "BT_FreeSplit"));
        // Order 5 holds a single item, so splitting it is refused.
        Assert.Contains("alert('只有一件商品，不能再拆分了！')", await site.Post(5, "BT_FreeSplit"));
    }
}
