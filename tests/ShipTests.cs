/*
 * Ships orders through Button3 and checks the stored express data, the stock drop and the ZL_Stock
 * rows. It also checks that the required inputs are enforced before anything is saved.
 */
using Xunit;

[Collection("site")]
public class ShipTests(Site site)
{
    /// <summary>
    /// Products 1 and 3 are the two items of order 12.
    /// </summary>
    const string Stock = "select group_concat(Stock) from ZL_Product where id in (1, 3)";

    [Fact]
    public async Task ShippingTakesTheProductsOffStock()
    {
        int[] before = site.Sql(Stock).Split(',').Select(int.Parse).ToArray();
        await site.Post(12, "Button3", new() { ["txtMSnoAlipay"] = "SF123", ["DR_Company"] = "顺丰速运" });
        Assert.Equal("SF123|顺丰速运|1", site.Sql("select ExpressNum, Company, StateLogistics from ZL_OrderList where id=12"));
        // Shipping order 12 takes 1 unit of product 1 and 2 units of product 3.
        Assert.Equal(before[0] - 1 + "," + (before[1] - 2), site.Sql(Stock));
        Assert.Equal("1|1|笔记本|1\n3|1|电脑包|2", site.Sql("select proid, stocktype, proname, Pronum from ZL_Stock where danju='CKDD012' order by proid"));
        Assert.Contains("<font color=blue>已发货</font>(快递单号：顺丰速运/SF123)", await site.Get(12));
    }

    [Fact]
    public async Task ShippingNeedsTheNumberAndTheCompany()
    {
        Assert.Contains("alert('快递单号必填！')", await site.Post(13, "Button3", new() { ["DR_Company"] = "顺丰速运" }));
        // A DR_Company value of 0 counts as nothing chosen. Value 77 also needs the free-text kdgs
        // field, which then becomes Company.
        Assert.Contains("alert('你还没选择物流公司！')", await site.Post(13, "Button3", new() { ["txtMSnoAlipay"] = "SF1", ["DR_Company"] = "0" }));
        Assert.Contains("alert('你还没填写物流公司！')", await site.Post(13, "Button3", new() { ["txtMSnoAlipay"] = "SF1", ["DR_Company"] = "77" }));
        // None of the refused posts changed the logistics state.
        Assert.Equal("0", site.Sql("select StateLogistics from ZL_OrderList where id=13"));
        await site.Post(13, "Button3", new() { ["txtMSnoAlipay"] = "SF1", ["DR_Company"] = "77", ["kdgs"] = "同城快递" });
        Assert.Equal("同城快递|1", site.Sql("select Company, StateLogistics from ZL_OrderList where id=13"));
    }
}
