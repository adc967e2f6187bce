-- POS database of the SQL Server stand-in: the tables, the view and the columns that the
-- program's SQL and the POS service stand-in read, with a little sample data.
-- Run through the stand-in's own T-SQL translation at every start, on an empty database.

CREATE TABLE da_qyda (id INT, qy VARCHAR(50));
INSERT INTO da_qyda VALUES (1, N'华东区');

-- bmlx: B 店铺, K 仓库
CREATE TABLE da_bmda (bmbh VARCHAR(20), bmmc VARCHAR(50), qy INT, bmlx VARCHAR(1));
INSERT INTO da_bmda VALUES ('001', N'旗舰店', 1, 'B'), ('002', N'万达店', 1, 'B'), ('900', N'总仓', 1, 'K');

CREATE TABLE da_qx_bmqxsz (yhbh VARCHAR(20), bmbh VARCHAR(20), lingshoucx VARCHAR(1));
INSERT INTO da_qx_bmqxsz VALUES ('SYSTEM', '001', '1'), ('SYSTEM', '002', '1'), ('SYSTEM', '900', '0');

CREATE TABLE da_qj_csb (csfl VARCHAR(20), csbh VARCHAR(20), csmc VARCHAR(50), qybz VARCHAR(1));
INSERT INTO da_qj_csb VALUES ('LSFSB', '1', N'正常零售', '1'), ('DA_SPDA_SPSX', '1', N'正价', '1'), ('QJFS', '1', N'按部门取价', '1'),
  ('SKFS', 'xj', N'现金', '1'), ('SKFS', 'wx', N'微信', '1'), ('SKFS', 'ali', N'支付宝', '1'), ('SKFS', 'hyk', N'会员卡', '1'),
  ('SKFS', 'xyk', N'银行卡', '1');

CREATE TABLE da_sp_ppda (bh VARCHAR(20), mc VARCHAR(50));
INSERT INTO da_sp_ppda VALUES ('P01', N'衣佳');
CREATE TABLE da_sp_jjda (bh VARCHAR(20), mc VARCHAR(50));
INSERT INTO da_sp_jjda VALUES ('J1', N'春季'), ('J3', N'秋季');
CREATE TABLE da_sp_mlda (bh VARCHAR(20), mc VARCHAR(50));
INSERT INTO da_sp_mlda VALUES ('M01', N'纯棉'), ('M02', N'牛仔布');
CREATE TABLE da_sp_lbda (lbbh VARCHAR(20), lbmc VARCHAR(50));
INSERT INTO da_sp_lbda VALUES ('L01', N'T恤'), ('L02', N'牛仔裤');
CREATE TABLE da_sp_bxda (bxbh VARCHAR(20), bxmc VARCHAR(50));
INSERT INTO da_sp_bxda VALUES ('00', N'标准');
CREATE TABLE da_sp_ysda (yslsh VARCHAR(20), ysbh VARCHAR(20), ysmc VARCHAR(50));
INSERT INTO da_sp_ysda VALUES ('1', '01', N'白色'), ('2', '02', N'黑色'), ('3', '03', N'蓝色');
CREATE TABLE da_sp_spfjsx (lbdm VARCHAR(10), bh VARCHAR(20), mc VARCHAR(50));

CREATE TABLE da_sp_spda (spkh VARCHAR(50), ksmc VARCHAR(200), jldw VARCHAR(10), hplb VARCHAR(20), jypp VARCHAR(20),
  spjj VARCHAR(20), spnf VARCHAR(10), spml VARCHAR(20), bd VARCHAR(50), bz VARCHAR(500), gysbh VARCHAR(20), gysmc VARCHAR(100),
  ssrq DATE, lsjg DECIMAL(18, 2), jhjg DECIMAL(18, 2), dpjg DECIMAL(18, 2), pfjg1 DECIMAL(18, 2), pfjg2 DECIMAL(18, 2),
  pfjg3 DECIMAL(18, 2), pfjg4 DECIMAL(18, 2), lshyj DECIMAL(18, 2), spsx VARCHAR(20), spsx1 VARCHAR(20), spsx2 VARCHAR(20),
  spsx3 VARCHAR(20), spsx4 VARCHAR(20), fztm VARCHAR(50));
INSERT INTO da_sp_spda VALUES
  ('TX001', N'纯棉圆领T恤', N'件', 'L01', 'P01', 'J1', '2026', 'M01', N'第一波', '', 'G01', N'衣源服饰', '2026-03-01', 99, 40, 99, 60, 58, 56, 55, 89, '1', '', '', '', '', ''),
  ('TX002', N'条纹短袖T恤', N'件', 'L01', 'P01', 'J1', '2026', 'M01', N'第二波', '', 'G01', N'衣源服饰', '2026-04-15', 129, 52, 129, 78, 75, 72, 70, 119, '1', '', '', '', '', ''),
  ('NZ001', N'直筒牛仔裤', N'条', 'L02', 'P01', 'J3', '2026', 'M02', N'第一波', '', 'G02', N'蓝海制衣', '2026-08-20', 299, 120, 299, 180, 175, 170, 165, 279, '1', '', '', '', '', '');

CREATE TABLE da_sp_spda_mx (spbh VARCHAR(50), spkh VARCHAR(50), ysbh VARCHAR(20), bxbh VARCHAR(20), cm VARCHAR(20), tmbh VARCHAR(50));
INSERT INTO da_sp_spda_mx VALUES
  ('TX0010100M', 'TX001', '01', '00', 'M', '6901000000011'), ('TX0010200L', 'TX001', '02', '00', 'L', '6901000000028'),
  ('TX0020100M', 'TX002', '01', '00', 'M', '6901000000035'), ('TX0020200L', 'TX002', '02', '00', 'L', '6901000000042'),
  ('NZ001030030', 'NZ001', '03', '00', '30', '6901000000059'), ('NZ001030031', 'NZ001', '03', '00', '31', '6901000000066');

CREATE TABLE da_ygda (ygbh VARCHAR(20), ygmc VARCHAR(50));
INSERT INTO da_ygda VALUES ('Y001', N'王芳'), ('Y002', N'李娜'), ('Y003', N'赵强');

CREATE TABLE da_khda (khbh VARCHAR(20), khmc VARCHAR(100));
INSERT INTO da_khda VALUES ('K001', N'苏州恒达商贸'), ('K002', N'杭州衣家服饰');

-- members: klx 1 is an ordinary card, other types are stored-value cards with a password (mm)
CREATE TABLE da_hy_hyjb (bh VARCHAR(20), mc VARCHAR(50), xj VARCHAR(20), zkfs VARCHAR(10), zkfsmc VARCHAR(50), hyzk DECIMAL(18, 2), zszkl DECIMAL(18, 2));
INSERT INTO da_hy_hyjb VALUES ('01', N'普通会员', N'一星', '1', N'九五折', 0.95, 1), ('02', N'金卡会员', N'三星', '1', N'九折', 0.9, 1);
CREATE TABLE da_hy_hyda (hyh VARCHAR(20), xm VARCHAR(50), dh VARCHAR(20), xb VARCHAR(1), bkbm VARCHAR(20), img VARCHAR(200));
INSERT INTO da_hy_hyda VALUES ('H0001', N'张伟', '13800000001', '1', '001', ''), ('H0002', N'李娜', '13900000002', '2', '001', ''),
  ('H0003', N'王芳', '13700000003', '2', '002', ''), ('H0004', N'张敏', '13600000004', '2', '002', '');
CREATE TABLE da_hy_hyda_kmx (kh VARCHAR(20), hyh VARCHAR(20), hyjb VARCHAR(20), klx VARCHAR(1), mm VARCHAR(20), dqye DECIMAL(18, 2), dqjf DECIMAL(18, 2), kzt VARCHAR(1));
INSERT INTO da_hy_hyda_kmx VALUES ('8800001', 'H0001', '01', '1', '', 0, 1200, '1'), ('8800002', 'H0002', '02', '2', '123456', 1500, 300, '1'),
  ('8800003', 'H0003', '01', '1', '', 0, 80, '1'), ('8800004', 'H0004', '02', '2', '888888', 620.5, 45, '1');

-- retail sales: header, lines, payments (skfs as the day-end slip names them), till float
CREATE TABLE yw_pos_zb (jyh VARCHAR(30), rq DATETIME, bmbh VARCHAR(20), jqbh VARCHAR(10), skyh VARCHAR(20), lsfs VARCHAR(10),
  hyh VARCHAR(20), hykh VARCHAR(20), diejiacxfa VARCHAR(50), ybcxfa VARCHAR(50), hyjf DECIMAL(18, 2), bzxx VARCHAR(200));
INSERT INTO yw_pos_zb VALUES
  ('S2026110201', '2026-11-02 10:15:00', '001', '01', 'Y001', '1', 'H0001', '8800001', '', '', 467, ''),
  ('S2026111501', '2026-11-15 14:30:00', '002', '01', 'Y003', '1', '', '', '', '', 0, ''),
  ('S2026120101', '2026-12-01 11:00:00', '001', '01', 'Y001', '1', '', '', '', '', 0, ''),
  ('S2026121001', '2026-12-10 16:20:00', '001', '01', 'Y002', '1', 'H0002', '8800002', '', '', 720, N'顾客自提'),
  ('S2026121002', '2026-12-10 18:05:00', '002', '01', 'Y003', '1', '', '', '', '', 0, '');
CREATE TABLE yw_pos_mx (jyh VARCHAR(30), xh INT, spbh VARCHAR(50), spkh VARCHAR(50), ysbh VARCHAR(20), yslsh VARCHAR(20),
  bxbh VARCHAR(20), cm VARCHAR(20), yyyh VARCHAR(20), sl INT, lsj DECIMAL(18, 2), zkl DECIMAL(18, 2), yszkl DECIMAL(18, 2),
  xsje DECIMAL(18, 2), dbjg DECIMAL(18, 2));
INSERT INTO yw_pos_mx VALUES
  ('S2026110201', 1, 'TX0010100M', 'TX001', '01', '1', '00', 'M', 'Y001', 2, 99, 1, 1, 198, 60),
  ('S2026110201', 2, 'NZ001030030', 'NZ001', '03', '3', '00', '30', 'Y001', 1, 299, 0.9, 1, 269.1, 180),
  ('S2026111501', 1, 'TX0020200L', 'TX002', '02', '2', '00', 'L', 'Y003', 1, 129, 1, 1, 129, 78),
  ('S2026120101', 1, 'TX0010200L', 'TX001', '02', '2', '00', 'L', 'Y001', 3, 99, 1, 1, 297, 60),
  ('S2026121001', 1, 'TX0020100M', 'TX002', '01', '1', '00', 'M', 'Y002', 1, 129, 0.95, 1, 122.55, 78),
  ('S2026121001', 2, 'NZ001030031', 'NZ001', '03', '3', '00', '31', 'Y002', 2, 299, 1, 1, 598, 180),
  ('S2026121002', 1, 'NZ001030030', 'NZ001', '03', '3', '00', '30', 'Y003', 1, 299, 1, 1, 299, 180);
CREATE TABLE yw_pos_sk (jyh VARCHAR(30), skfs VARCHAR(20), skje DECIMAL(18, 2));
INSERT INTO yw_pos_sk VALUES ('S2026110201', 'xj', 200), ('S2026110201', 'wx', 267.1), ('S2026111501', 'ali', 129),
  ('S2026120101', 'xj', 297), ('S2026121001', 'hyk', 500), ('S2026121001', 'wx', 220.55), ('S2026121002', 'xj', 299);
CREATE TABLE yw_pos_byj (bmbh VARCHAR(20), jqbh VARCHAR(10), rq DATE, byj DECIMAL(18, 2));
INSERT INTO yw_pos_byj VALUES ('001', '01', '2026-12-10', 500), ('002', '01', '2026-12-10', 300);

CREATE VIEW VIEW_YW_POS_TZ AS
  SELECT z.jyh, z.rq, z.bmbh, z.jqbh, z.skyh, z.lsfs, z.hyh, z.hykh, z.diejiacxfa, z.ybcxfa, z.bzxx,
         m.xh, m.spbh, m.spkh, m.ysbh, m.yslsh, m.bxbh, m.cm, m.yyyh, m.sl, m.lsj, m.zkl, m.yszkl, m.xsje, m.dbjg
  FROM yw_pos_zb z JOIN yw_pos_mx m ON m.jyh = z.jyh;

-- wholesale documents
CREATE TABLE yw_pf_zb (djh VARCHAR(30), rq DATE, bmbh VARCHAR(20), khbh VARCHAR(20));
INSERT INTO yw_pf_zb VALUES ('PF2026110501', '2026-11-05', '900', 'K001'), ('PF2026120301', '2026-12-03', '900', 'K002');
CREATE TABLE yw_pf_mx (djh VARCHAR(30), spkh VARCHAR(50), ysbh VARCHAR(20), cm VARCHAR(20), sl INT, dj DECIMAL(18, 2), je DECIMAL(18, 2));
INSERT INTO yw_pf_mx VALUES ('PF2026110501', 'TX001', '01', 'M', 10, 60, 600), ('PF2026110501', 'TX002', '02', 'L', 5, 78, 390),
  ('PF2026120301', 'NZ001', '03', '30', 4, 180, 720);

-- stock ledger by month: sqkc + bqrk - bqck = bqkc
CREATE TABLE yw_kcz (year VARCHAR(4), month VARCHAR(2), bmbh VARCHAR(20), spbh VARCHAR(50), spkh VARCHAR(50), ysbh VARCHAR(20),
  yslsh VARCHAR(20), bxbh VARCHAR(20), cmdm VARCHAR(20), ycsl DECIMAL(18, 2), sqkc DECIMAL(18, 2), bqkc DECIMAL(18, 2),
  bqrk DECIMAL(18, 2), bqck DECIMAL(18, 2), cbjg DECIMAL(18, 2), cbje DECIMAL(18, 2), spkw VARCHAR(50),
  cm1 DECIMAL(18, 2), cm2 DECIMAL(18, 2), cm3 DECIMAL(18, 2), cm4 DECIMAL(18, 2), cm5 DECIMAL(18, 2), cm6 DECIMAL(18, 2),
  cm7 DECIMAL(18, 2), cm8 DECIMAL(18, 2), cm9 DECIMAL(18, 2), cm10 DECIMAL(18, 2), cm11 DECIMAL(18, 2), cm12 DECIMAL(18, 2),
  cm13 DECIMAL(18, 2), cm14 DECIMAL(18, 2), cm15 DECIMAL(18, 2), cm16 DECIMAL(18, 2), cm17 DECIMAL(18, 2), cm18 DECIMAL(18, 2),
  cm19 DECIMAL(18, 2), cm20 DECIMAL(18, 2), cm21 DECIMAL(18, 2), cm22 DECIMAL(18, 2), cm23 DECIMAL(18, 2), cm24 DECIMAL(18, 2),
  cm25 DECIMAL(18, 2), cm26 DECIMAL(18, 2), cm27 DECIMAL(18, 2), cm28 DECIMAL(18, 2), cm29 DECIMAL(18, 2), cm30 DECIMAL(18, 2),
  cm31 DECIMAL(18, 2), cm32 DECIMAL(18, 2), cm33 DECIMAL(18, 2), cm34 DECIMAL(18, 2), cm35 DECIMAL(18, 2),
  yrksl DECIMAL(18, 2), yphsl DECIMAL(18, 2));
INSERT INTO yw_kcz (year, month, bmbh, spbh, spkh, ysbh, yslsh, bxbh, cmdm, sqkc, bqrk, bqck, bqkc, cbjg) VALUES
  ('2026', '10', '900', 'TX0010100', 'TX001', '01', '1', '00', '', 0, 100, 0, 100, 40),
  ('2026', '10', '900', 'TX0010200', 'TX001', '02', '2', '00', '', 0, 80, 0, 80, 40),
  ('2026', '10', '900', 'TX0020100', 'TX002', '01', '1', '00', '', 0, 50, 0, 50, 52),
  ('2026', '10', '900', 'TX0020200', 'TX002', '02', '2', '00', '', 0, 50, 0, 50, 52),
  ('2026', '10', '900', 'NZ0010300', 'NZ001', '03', '3', '00', '', 0, 60, 0, 60, 120),
  ('2026', '11', '900', 'TX0010100', 'TX001', '01', '1', '00', '', 100, 0, 30, 70, 40),
  ('2026', '11', '900', 'TX0010200', 'TX001', '02', '2', '00', '', 80, 0, 20, 60, 40),
  ('2026', '11', '900', 'TX0020200', 'TX002', '02', '2', '00', '', 50, 0, 15, 35, 52),
  ('2026', '11', '900', 'NZ0010300', 'NZ001', '03', '3', '00', '', 60, 0, 25, 35, 120),
  ('2026', '11', '001', 'TX0010100', 'TX001', '01', '1', '00', '', 0, 20, 2, 18, 40),
  ('2026', '11', '001', 'TX0010200', 'TX001', '02', '2', '00', '', 0, 20, 0, 20, 40),
  ('2026', '11', '001', 'NZ0010300', 'NZ001', '03', '3', '00', '', 0, 15, 1, 14, 120),
  ('2026', '11', '002', 'TX0010100', 'TX001', '01', '1', '00', '', 0, 10, 0, 10, 40),
  ('2026', '11', '002', 'TX0020200', 'TX002', '02', '2', '00', '', 0, 15, 1, 14, 52),
  ('2026', '11', '002', 'NZ0010300', 'NZ001', '03', '3', '00', '', 0, 10, 0, 10, 120),
  ('2026', '12', '900', 'TX0020100', 'TX002', '01', '1', '00', '', 50, 0, 10, 40, 52),
  ('2026', '12', '001', 'TX0010200', 'TX001', '02', '2', '00', '', 20, 0, 3, 17, 40),
  ('2026', '12', '001', 'TX0020100', 'TX002', '01', '1', '00', '', 0, 10, 1, 9, 52),
  ('2026', '12', '001', 'NZ0010300', 'NZ001', '03', '3', '00', '', 14, 0, 2, 12, 120),
  ('2026', '12', '002', 'NZ0010300', 'NZ001', '03', '3', '00', '', 10, 0, 1, 9, 120);
