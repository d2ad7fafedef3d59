/*
 * Reads, updates and deletes ZL_OrderList rows through SqlHelper, returning either an M_OrderList
 * filled from the first matching row or a DataTable. Several members only forward to others:
 * SelReturnModel to GetOrderListByid, UpdateByID to Update(model), and UpOrderinfo to
 * Update(string, string) with an id filter.
 */
using System.Data;
using EvreTix.BLL.Helper;
using EvreTix.Model;

namespace EvreTix.BLL
{
    public class B_OrderList
    {
        public bool FondOrder(int id)
        {
            // Model returns a new M_OrderList rather than null when no row matches, so the answer
            // rests on that model's id being above zero.
            return GetOrderListByid(id).id > 0;
        }

        public M_OrderList GetOrderListByid(int id)
        {
            return SqlHelper.Model<M_OrderList>("select * from ZL_OrderList where id=@p0", id);
        }

        public M_OrderList SelReturnModel(int id)
        {
            return GetOrderListByid(id);
        }

        // The order's whole row, custom field columns included.
        public DataTable GetOrderListByids(int id)
        {
            return SqlHelper.Table("select * from ZL_OrderList where id=@p0", id);
        }

        // Orders found by one field: 1 = OrderNo, 14 = Parentid.
        public DataTable Getsouchinfo(int type, string text)
        {
            // Any type other than 14 searches OrderNo, and text is bound as @p0.
            return SqlHelper.Table("select * from ZL_OrderList where " + (type == 14 ? "Parentid" : "OrderNo") + "=@p0 order by id", text);
        }

        public DataTable Sel(string where, string order)
        {
            return SqlHelper.Table("select * from ZL_OrderList where " + where + " order by " + order);
        }

        public void UpOrderinfo(string setClause, int id)
        {
            // The set clause goes into the SQL as given; only the filter is built here, so id 5
            // gives where id=5.
            Update(setClause, "id=" + id);
        }

        public void Update(string setClause, string whereClause)
        {
            SqlHelper.Execute("update ZL_OrderList set " + setClause + " where " + whereClause);
        }

        public void Update(M_OrderList model)
        {
            SqlHelper.Update("ZL_OrderList", model, "id");
        }

        public void UpdateByID(M_OrderList model)
        {
            Update(model);
        }

        public void UpdateExpressNum(string num, int id)
        {
            SqlHelper.Execute("update ZL_OrderList set ExpressNum=@p0 where id=@p1", num, id);
        }

        public void DeleteByID(int id)
        {
            // Both statements share @p0, and the order's cart rows are removed first so none are
            // left pointing at a removed order.
            SqlHelper.Execute("delete from ZL_CartPro where Orderlistid=@p0; delete from ZL_OrderList where id=@p0", id);
        }
    }
}
