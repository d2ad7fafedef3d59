ALTER TABLE ZL_OrderList ADD COLUMN Remark2 TEXT NOT NULL DEFAULT '';
INSERT INTO ZL_OrderBaseField(FieldName, FieldAlias, Type) VALUES ('Remark2', '附加说明', 0);
INSERT INTO ZL_Manager VALUES (1, 'admin', 'pw', 'r1', 'OrderList', ''), (2, 'clerk', 'pw', 'r2', 'Other', ''),
  (3, 'south', 'pw', 'r3', 'OrderList', '江苏');
INSERT INTO ZL_User VALUES (1, 'buyer', 1, 10, 5, 100, 'pw'), (2, 'admin', 1, 0, 0, 0, 'pw');
INSERT INTO ZL_Product(id, Proname, Stock, JisuanFs, ProUnit, ShiPrice, LinPrice, ProClass, ServerPeriod, ServerType, Priority, Propeid)
  VALUES (1, '笔记本', 10, 0, '台', 5200, 4999, 1, 2, 1, 1, 3), (2, '鼠标', 20, 1, '个', 99, 89, 2, 0, 0, 0, 0),
  (3, '电脑包', 5, 0, '个', 150, 120, 1, 0, 0, 0, 0);
INSERT INTO ZL_Delivier VALUES (1, '快递', 10, 20);
INSERT INTO ZL_PayPlat VALUES (1, '余额支付', 0);
INSERT INTO ZL_InvtoType VALUES (1, '增值税发票', 6);
INSERT INTO ZL_OrderList(id, OrderNo, Userid, Reuser, Rename, Shengfen, OrderStatus, Paymentstatus, Ordersamount, Delivery, Payment,
  Invoiceneeds, InvoType, Integral, Parentid, Remark2) VALUES
  (1, 'DD001', 1, '张三', 'buyer<VIP>', '北京', 0, 1, 5088, 1, 1, 1, 1, 50, 0, '请周末送货'),
  (2, 'DD002', 1, '张三', 'buyer', '北京', 0, 0, 100, 1, 1, 0, 0, 0, 0, ''),
  (3, 'DD003', 1, '张三', 'buyer', '江苏', 0, 0, 100, 1, 1, 0, 0, 0, 0, ''),
  (4, 'DD004', 1, '张三', 'buyer', '北京', 0, 0, 100, 1, 1, 0, 0, 0, 0, ''),
  (5, 'DD005', 1, '张三', 'buyer', '北京', 1, 1, 100, 1, 1, 0, 0, 0, 0, ''),
  (6, 'DD006', 1, '张三', 'buyer', '北京', 0, 0, 100, 1, 1, 0, 0, 0, 0, ''),
  (7, 'DD007', 1, '张三', 'buyer', '北京', 0, 0, 100, 1, 1, 0, 0, 0, 0, ''),
  (8, 'DD008', 1, '张三', 'buyer', '北京', 0, 0, 50, 1, 1, 0, 7, 0, 0, ''),
  (9, 'DD009', 1, '张三', 'buyer', '北京', 0, 0, 100, 1, 1, 0, 0, 0, 0, ''),
  (10, 'DD010', 1, '张三', 'buyer', '北京', 0, 0, 100, 1, 1, 0, 0, 0, 0, ''),
  (11, 'DD011', 1, '张三', 'buyer', '北京', 0, 0, 100, 1, 1, 0, 0, 0, 0, ''),
  (12, 'DD012', 1, '张三', 'buyer', '北京', 1, 1, 100, 1, 1, 0, 0, 0, 0, ''),
  (13, 'DD013', 1, '张三', 'buyer', '北京', 1, 0, 100, 1, 1, 0, 0, 0, 0, ''),
  (14, 'DD014', 1, '张三', 'buyer', '北京', 1, 1, 100, 1, 1, 0, 0, 30, 0, ''),
  (15, 'DD015', 1, '张三', 'buyer', '北京', 0, 1, 20, 1, 1, 0, 0, 0, 0, ''),
  (16, 'DD016', 1, '张三', 'buyer', '北京', 0, 1, 7, 1, 1, 0, 0, 0, 0, ''),
  (17, 'DD017', 1, '张三', 'buyer', '北京', 0, 0, 300, 1, 1, 0, 0, 0, 0, ''),
  (18, 'DD018', 1, '张三', 'buyer', '北京', 0, 1, 100, 1, 1, 0, 0, 0, 0, '');
UPDATE ZL_OrderList SET Parentid = 7, Service_charge = 2 WHERE id = 8;
UPDATE ZL_OrderList SET Ordertype = 4 WHERE id = 17;
INSERT INTO ZL_CartPro(id, Orderlistid, ProID, Proname, Pronum, Shijia, AllMoney, Bindpro) VALUES
  (1, 1, 1, '笔记本', 1, 4999, 4999, '3'), (2, 1, 2, '鼠标', 1, 89, 89, ''),
  (3, 5, 2, '鼠标', 1, 89, 89, ''), (4, 10, 1, '笔记本', 2, 4999, 9998, ''), (5, 10, 2, '鼠标', 3, 89, 267, ''),
  (6, 12, 1, '笔记本', 1, 4999, 4999, ''), (7, 12, 3, '电脑包', 2, 120, 240, ''), (8, 2, 2, '鼠标', 1, 89, 89, '');
INSERT INTO ZL_ArticlePromotion(cartproid, IsEnable) VALUES (3, 0);
INSERT INTO ZL_Order_PayLog(OrderID, PayMethod, PayMoney) VALUES (1, 1, 5110), (15, 1, 20), (16, 2, 7);
INSERT INTO ZL_Payment(PaymentNum, AlipayNO) VALUES ('DD001', 'ALI2026001');
