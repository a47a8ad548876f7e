-- 账套注册库 evdadorLite.db（yPub.Pub.LiteSet，Main.exe 与 ActMgr.exe 共用）：账套、账套管理用户、授权、日志、默认会计科目。
-- 表结构与 initial.sql 中同名的表相同。

-- 账套：FStatus 1 创建、100 已初始化（已审核）、负数禁用；账套文件为 data/<Name>.db，其中业务行 TID 为 TID
create table sys_tenant(AID integer primary key autoincrement, TID integer default 1, Name text not null, StartYear integer,
  StartPeriod integer, FStatus integer default 1, CreateUserID integer default 0, CreateAt text, UpdateAt text, BackupAt text default '',
  BackupFile text default '');
-- 账套管理用户（branoNo.User.CheckUserActMgr），Pwd 为 yUtil.Md5.MD5
create table sys_actmgr_user(ID integer primary key autoincrement, Name text not null unique, Pwd text default '', Description text default '',
  Phone text default '', Email text default '', FStatus integer default 100, CreateAt text, UpdateAt text);
-- 授权：不授权（空码），ActMgr.Demo() 为 true
create table sys_license(ID integer primary key autoincrement, LicenseCode text default '', Product text default '', Terminal text default '',
  UserCount integer default 0, Customer text default '', Phone text default '', VerificationCode text default '', VerificationWin text default '');
create table sys_userlog(ID integer primary key autoincrement, TID integer default 1, CreateAt text, UserID integer default 0,
  UserName text default '', FFunction text default '', Description text default '', Computer text default '', IP text default '', Disk text default '');

-- 默认会计科目（Account.ImportDefault(TID) 读 TID 的类别与科目；此处为 TID 1）
create table bas_acctgroup(TID integer default 1, TypeID integer not null, GroupID integer not null, Name text not null,
  primary key(TID, TypeID, GroupID));
create table bas_account(ID integer primary key autoincrement, TID integer default 1, Code text not null, Name text not null,
  FullName text default '', MnemonicCode text default '', GroupID integer default 0, DC integer default 1, CurrencyID integer default 1,
  DetailID integer default 0, IsCash integer default 0, IsBank integer default 0, IsCashFlow integer default 0, RootID integer default 0,
  PID integer default 0, FLevel integer default 1, Detail integer default 1, FStatus integer default 1, CreateUserID integer default 0,
  CreateAt text, UpdateUserID integer default 0, UpdateAt text, AuditUserID integer default 0, AuditAt text);

-- 初始数据

-- 账套管理员 admin，密码 123456（UTF-8 的 MD5 小写十六进制）
insert into sys_actmgr_user(ID, Name, Pwd, Description, CreateAt)
  values(1, 'admin', 'e10adc3949ba59abbe56e057f20f883e', '超级管理员', '2026-01-01 00:00:00');

insert into sys_license(Product) values('Mini');

-- demo 已初始化（data/demo.db 由构建从 initial.db 复制）；company 刚创建，待 ActMgr 数据初始化
insert into sys_tenant(AID, TID, Name, StartYear, StartPeriod, FStatus, CreateUserID, CreateAt, UpdateAt) values
  (1, 1, 'demo', 2026, 1, 100, 1, '2026-01-01 00:00:00', '2026-01-01 00:00:00'),
  (2, 1, 'company', 2026, 1, 1, 1, '2026-01-01 00:00:00', '2026-01-01 00:00:00');

insert into bas_acctgroup(TypeID, GroupID, Name) values
  (1, 0, '资产'), (1, 101, '流动资产'), (1, 102, '非流动资产'), (2, 0, '负债'), (2, 201, '流动负债'), (2, 202, '非流动负债'),
  (3, 0, '共同'), (3, 301, '共同类'), (4, 0, '权益'), (4, 401, '所有者权益'), (5, 0, '成本'), (5, 501, '成本类'),
  (6, 0, '损益'), (6, 601, '收入类'), (6, 602, '费用类'), (7, 0, '表外'), (7, 701, '表外科目');
insert into bas_account(ID, Code, Name, GroupID, DC, IsCash, IsBank, IsCashFlow) values
  (1, '1001', '库存现金', 101, 1, 1, 0, 1), (2, '1002', '银行存款', 101, 1, 0, 1, 1), (3, '1002.01', '工商银行', 101, 1, 0, 1, 1),
  (4, '1122', '应收账款', 101, 1, 0, 0, 0), (5, '1221', '其他应收款', 101, 1, 0, 0, 0), (6, '1403', '原材料', 101, 1, 0, 0, 0),
  (7, '1405', '库存商品', 101, 1, 0, 0, 0), (8, '1601', '固定资产', 102, 1, 0, 0, 0), (9, '1602', '累计折旧', 102, -1, 0, 0, 0),
  (10, '1606', '固定资产清理', 102, 1, 0, 0, 0), (11, '2001', '短期借款', 201, -1, 0, 0, 0), (12, '2202', '应付账款', 201, -1, 0, 0, 0),
  (13, '2211', '应付职工薪酬', 201, -1, 0, 0, 0), (14, '2221', '应交税费', 201, -1, 0, 0, 0), (15, '2501', '长期借款', 202, -1, 0, 0, 0),
  (16, '3101', '衍生工具', 301, 1, 0, 0, 0), (17, '4001', '实收资本', 401, -1, 0, 0, 0), (18, '4002', '资本公积', 401, -1, 0, 0, 0),
  (19, '4101', '盈余公积', 401, -1, 0, 0, 0), (20, '4103', '本年利润', 401, -1, 0, 0, 0), (21, '4104', '利润分配', 401, -1, 0, 0, 0),
  (22, '5001', '生产成本', 501, 1, 0, 0, 0), (23, '5101', '制造费用', 501, 1, 0, 0, 0), (24, '6001', '主营业务收入', 601, -1, 0, 0, 0),
  (25, '6051', '其他业务收入', 601, -1, 0, 0, 0), (26, '6301', '营业外收入', 601, -1, 0, 0, 0), (27, '6401', '主营业务成本', 602, 1, 0, 0, 0),
  (28, '6403', '税金及附加', 602, 1, 0, 0, 0), (29, '6601', '销售费用', 602, 1, 0, 0, 0), (30, '6602', '管理费用', 602, 1, 0, 0, 0),
  (31, '6603', '财务费用', 602, 1, 0, 0, 0), (32, '6711', '营业外支出', 602, 1, 0, 0, 0), (33, '6801', '所得税费用', 602, 1, 0, 0, 0),
  (34, '7001', '代管物资', 701, 1, 0, 0, 0);
update bas_account set FullName = Name, RootID = ID, CreateUserID = 1, CreateAt = '2026-01-01 00:00:00';
update bas_account set FullName = '银行存款_工商银行', RootID = 2, PID = 2, FLevel = 2 where Code = '1002.01';
update bas_account set Detail = 0 where Code = '1002';
