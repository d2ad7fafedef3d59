/*
 * Covers the two money paths on the order page. One sends an order's points to its buyer; the
 * other deletes orders with the refund box checked. The tests compare UserExp, Purse and
 * SilverCoin before and after, and check the ZL_UserExpHis rows and the -99 status.
 */
using Xunit;

[Collection("site")]
public class PointsAndRefundTests(Site site)
{
    [Fact]
    public async Task SendScoreGivesTheBuyerTheOrdersPoints()
    {
        int before = int.Parse(site.Sql("select UserExp from ZL_User where UserID=1"));
        Assert.Contains("alert('成功添加用户30个积分')", await site.Post(14, "sendScore"));
        Assert.Equal(before + 30, int.Parse(site.Sql("select UserExp from ZL_User where UserID=1")));
        // The history row holds buyer 1, operator 2, the 30 points and the loopback address of the
        // test client.
        Assert.Equal("1|2|30|127.0.0.1", site.Sql("select UserID, Operator, score, OperatorIP from ZL_UserExpHis where detail like '%DD014%'"));
        Assert.Equal("1", site.Sql("select SendPointStatus from ZL_OrderList where id=14"));
        Assert.Contains("<span id=\"ISsend\">已送出</span> <input type=\"submit\" name=\"sendScore\" value=\"送出积分\" disabled=\"disabled\"", await site.Get(14));
    }

    [Fact]
    public async Task DeleteWithRefundPaysBalanceAndSilverCoinsBack()
    {
        string money = "select Purse || ',' || SilverCoin from ZL_User where UserID=1";
        double[] before = site.Sql(money).Split(',').Select(double.Parse).ToArray();
        Assert.Contains("alert('删除成功！')", await site.Post(15, "SureDelBtn", new() { ["ReturnMoney"] = "on" }));
        await site.Post(16, "SureDelBtn", new() { ["ReturnMoney"] = "on" });
        Assert.Contains("alert('删除成功！')", await site.Post(18, "SureDelBtn", new() { ["ReturnMoney"] = "on" }));
        // The three refunds together add 20 to Purse and 7 to SilverCoin.
        Assert.Equal(new[] { before[0] + 20, before[1] + 7 }, site.Sql(money).Split(',').Select(double.Parse));
        Assert.Equal("-99|-99|-99", site.Sql("select group_concat(OrderStatus, '|') from ZL_OrderList where id in (15, 16, 18)"));
        // Only DD015 and DD016 are checked here, one history row each, both by operator 1.
        Assert.Equal("1|1|127.0.0.1\n1|1|127.0.0.1", site.Sql("select UserID, Operator, OperatorIP from ZL_UserExpHis where detail like '%DD015%' or detail like '%DD016%'"));
    }
}
