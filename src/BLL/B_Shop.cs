/*
 * Gives each shop table a small class that passes a fixed query to SqlHelper, with its arguments
 * bound as @p0, @p1 and so on. Single-row getters go through SqlHelper.Model and return an empty
 * model when nothing matches, while the pay log lookup uses Fill and can return null. Writes use
 * SqlHelper.Insert or Update, which take their column lists from the model's properties. B_Cart,
 * B_Model and B_Group declare no members.
 */
using System.Data;
using EvreTix.BLL.Helper;
using EvreTix.Model;

namespace EvreTix.BLL
{
    public class B_Cart
    {
    }

    public class B_Model
    {
    }

    public class B_Group
    {
    }

    public class B_CartPro
    {
        // The order's cart rows, each with its product's ProClass.
        public DataTable GetCartProOrderID(int orderId)
        {
            // The left join keeps cart rows that have no matching product, with ProClass as
            // DBNull.
            return SqlHelper.Table("select c.*, p.ProClass from ZL_CartPro c left join ZL_Product p on p.id=c.ProID where c.Orderlistid=@p0 order by c.id", orderId);
        }

        public M_CartPro GetCartProByid(int id)
        {
            return SqlHelper.Model<M_CartPro>("select * from ZL_CartPro where id=@p0", id);
        }
    }

    public class B_Product
    {
        public M_Product GetproductByid(int id)
        {
            return SqlHelper.Model<M_Product>("select * from ZL_Product where id=@p0", id);
        }

        public void ProUpStock(int id, int stock)
        {
            // Stock is set to the given value, not adjusted by it.
            SqlHelper.Execute("update ZL_Product set Stock=@p0 where id=@p1", stock, id);
        }

        // The products of a comma list of ids.
        public DataTable Souchprolist(string idList)
        {
            // idList goes into the SQL as given, so it must be a non-empty comma list such as
            // 3,7,9.
            return SqlHelper.Table("select * from ZL_Product where id in (" + idList + ")");
        }

        // The period with its unit: 1 年, 2 月, 3 天.
        public string GetServerPeriod(int period, int type)
        {
            // A type outside 1 to 3 adds no unit, so period 6 with type 4 gives "6".
            return period + (type == 1 ? "年" : type == 2 ? "月" : type == 3 ? "天" : "");
        }
    }

    public class B_Stock
    {
        public void AddStock(M_Stock model)
        {
            // Insert skips any property named id in any letter case, so the model supplies no
            // value for that column.
            SqlHelper.Insert("ZL_Stock", model);
        }
    }

    public class B_Delivier
    {
        public M_Delivier GetDelivierByid(int id)
        {
            return SqlHelper.Model<M_Delivier>("select * from ZL_Delivier where id=@p0", id);
        }
    }

    public class B_PayPlat
    {
        public M_PayPlat GetPayPlatByid(int id)
        {
            return SqlHelper.Model<M_PayPlat>("select * from ZL_PayPlat where id=@p0", id);
        }
    }

    public class B_InvtoType
    {
        public M_InvtoType GetSelect(int id)
        {
            return SqlHelper.Model<M_InvtoType>("select * from ZL_InvtoType where ID=@p0", id);
        }
    }

    public class B_OrderBaseField
    {
        // The order's custom fields of that type.
        public DataTable Select_Type(int type)
        {
            return SqlHelper.Table("select * from ZL_OrderBaseField where Type=@p0", type);
        }
    }

    public class B_Order_PayLog
    {
        // The order's pay log, or null.
        public M_Order_PayLog SelModelByOrderID(int orderId)
        {
            return SqlHelper.Fill<M_Order_PayLog>(SqlHelper.Table("select * from ZL_Order_PayLog where OrderID=@p0", orderId));
        }
    }

    public class B_Payment
    {
        public DataTable GetPaymentByPaynum(string orderNo)
        {
            return SqlHelper.Table("select * from ZL_Payment where PaymentNum=@p0", orderNo);
        }
    }

    public class B_ArticlePromotion
    {
        public M_ArticlePromotion GetSelectBySqlParams(string sql, object[] parameters)
        {
            // The sql must name its placeholders @p0, @p1 and so on, in the order of parameters.
            return SqlHelper.Model<M_ArticlePromotion>(sql, parameters);
        }

        public void GetUpdate(M_ArticlePromotion model)
        {
            // The key "Id" must equal the model's property name exactly, because SqlHelper.Update
            // compares it ordinally to move that property into the where clause.
            SqlHelper.Update("ZL_ArticlePromotion", model, "Id");
        }
    }
}
