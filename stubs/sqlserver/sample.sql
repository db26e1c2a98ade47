-- Sample data of the SQL Server stand-in (tds.py): the enterprise's purchase, sale and stock tables.
CREATE TABLE PurchaseRecords (PurchaseDate TEXT, DrugCode TEXT, DrugName TEXT, BatchNo TEXT, Quantity INTEGER, Supplier TEXT);
CREATE TABLE SaleRecords (SaleDate TEXT, DrugCode TEXT, DrugName TEXT, BatchNo TEXT, Quantity INTEGER, Customer TEXT);
CREATE TABLE Storages (DrugCode TEXT, DrugName TEXT, BatchNo TEXT, Quantity INTEGER);
INSERT INTO PurchaseRecords VALUES
  ('2026/12/01', '86900001', '阿莫西林胶囊', 'A2611', 200, '江苏医药公司'),
  ('2026/12/01', '86900002', '复方甘草片', 'F2610', NULL, NULL),
  ('2026/12/02', '86900003', '布洛芬缓释胶囊', 'B2612', 80, '南京医药公司');
INSERT INTO SaleRecords VALUES
  ('2026/12/01', '86900001', '阿莫西林胶囊', 'A2611', 20, '鼓楼医院'),
  ('2026/12/02', '86900003', '布洛芬缓释胶囊', 'B2612', 5, NULL),
  ('2026/12/02', '86900002', '复方甘草片', 'F2610', 12, '社区卫生服务中心');
INSERT INTO Storages VALUES
  ('86900001', '阿莫西林胶囊', 'A2611', 180),
  ('86900002', '复方甘草片', NULL, 108),
  ('86900003', '布洛芬缓释胶囊', 'B2612', 75);
