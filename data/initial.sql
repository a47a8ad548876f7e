-- 账套模板 data/initial.db：ActMgr 的数据初始化把它复制为 data/<账套名>.db，再改 sys_param 的启用/当前年度期间。
-- 列取自 009_peltaNor 的模型与各功能运行的 SQL；日期存文本（yyyy-MM-dd HH:mm:ss），金额、数量用 real（SQL 里的除法不按整数截断）；业务行 TID 默认 1。

-- 系统
create table sys_user(ID integer primary key autoincrement, TID integer default 1, Name text not null, Description text default '',
  Phone text default '', Email text default '', Pwd text default '', EmpID integer default 0, FStatus integer default 1,
  CreateUserID integer default 0, CreateAt text, UpdateUserID integer default 0, UpdateAt text, AuditUserID integer default 0, AuditAt text);
-- FFormat: int / bool（'true'/'false'）/ string，见 branoNo.System.Param.List
create table sys_param(ID integer primary key autoincrement, TID integer default 1, FType text not null, FKey text not null,
  Value text default '', FFormat text default 'string', Name text default '');
-- 会计期间；CWJZ 财务结账、CHGZ 存货关账、CHJZ 存货结账：'是' 或 ''
create table sys_perioddate(TID integer default 1, Year integer not null, Period integer not null, StartDate text, EndDate text,
  CWJZ text default '', CHGZ text default '', CHJZ text default '', primary key(TID, Year, Period));
-- 菜单：PID '0' 为模块，功能的 PID 为模块 ID；RunMode 为 Show、ShowDialog，其它值（MDI）在工作区最大化打开
create table sys_menu(ID text primary key, PID text default '0', Name text not null, FIndex integer default 0, DllFile text default '',
  ClassName text default '', Parameter text default '', RunMode text default '', Power text default '', Visible integer default 1);
create table sys_menu_disable(ID integer primary key autoincrement, TID integer default 1, UserID integer not null, MenuID text not null);
create table sys_listformat(ID integer primary key autoincrement, TID integer default 1, UserID integer default 0, FormName text, ColName text,
  ColTitle text default '', ColVisible integer default 1, ColWidth integer default 0, ColAlign text default '', ColFormat text default '',
  FIndex integer default 0, ColMerge integer default 0);
create table sys_userlog(ID integer primary key autoincrement, TID integer default 1, CreateAt text, UserID integer default 0,
  UserName text default '', FFunction text default '', Description text default '', Computer text default '', IP text default '', Disk text default '');
-- 授权（branoNo.License.CheckLicenseSimple 经 Ado 读本库）；不授权：空码，Pub.Demo 保持 true
create table sys_license(ID integer primary key autoincrement, LicenseCode text default '', Product text default '', Terminal text default '',
  UserCount integer default 0, Customer text default '', Phone text default '', VerificationCode text default '', VerificationWin text default '');

-- 基础资料
-- 科目类别：TypeID 1-9，GroupID 0 为类别本身，100-999 为其下的组
create table bas_acctgroup(TID integer default 1, TypeID integer not null, GroupID integer not null, Name text not null,
  primary key(TID, TypeID, GroupID));
-- 会计科目：ID 由 Account.PrepareAndCheck 给出；下级代码用 '.' 分隔（1002.01）；DC 1 借 -1 贷
create table bas_account(ID integer primary key autoincrement, TID integer default 1, Code text not null, Name text not null,
  FullName text default '', MnemonicCode text default '', GroupID integer default 0, DC integer default 1, CurrencyID integer default 1,
  DetailID integer default 0, IsCash integer default 0, IsBank integer default 0, IsCashFlow integer default 0, RootID integer default 0,
  PID integer default 0, FLevel integer default 1, Detail integer default 1, FStatus integer default 1, CreateUserID integer default 0,
  CreateAt text, UpdateUserID integer default 0, UpdateAt text, AuditUserID integer default 0, AuditAt text);
create table bas_currency(ID integer primary key autoincrement, TID integer default 1, Code text, Name text, MnemonicCode text default '',
  ExchangeRate real default 1, FDefault integer default 0, FStatus integer default 1, CreateUserID integer default 0, CreateAt text,
  UpdateUserID integer default 0, UpdateAt text, AuditUserID integer default 0, AuditAt text);
create table bas_voucher_type(ID integer primary key autoincrement, TID integer default 1, Name text, DRange text default '',
  CRange text default '', DCRange text default '', NDRange text default '', NCRange text default '', NDCRange text default '',
  FDefault integer default 0, FStatus integer default 1, CreateUserID integer default 0, CreateAt text, UpdateUserID integer default 0,
  UpdateAt text, AuditUserID integer default 0, AuditAt text);
-- 核算项目种类：ID 1-13 内置（客户 1、供应商 2、职员 3、部门 4 与 EM_itemtype/ypm.ItemTypes 一致，往来 12、营业项目 13 为 branoNo 里写定的 ID），自定义从 10001 起，其资料在 bas_item
create table bas_itemtype(ID integer primary key, TID integer default 1, Code text, Name text, FTable text default 'bas_item',
  IsAccItem integer default 1);
create table bas_itemdetail(ID integer primary key autoincrement, TID integer default 1, DetailMx text default '',
  Description text default '', Code text default '');
create table bas_itemdetailmx(ID integer primary key autoincrement, TID integer default 1, DetailID integer, ItemTypeID integer, ItemID integer);
-- 资料被引用的检查规则（branoNo.ItemUse.CheckUse）：SrcTable.SrcField 的值出现在 DestTable.DestField 中即不能删除
create table bas_itemuse(ID integer primary key autoincrement, TID integer default 1, SrcTable text, SrcField text, DestTable text,
  DestField text, Note text default '');
create table bas_item(ID integer primary key autoincrement, TID integer default 1, TypeID integer default 0, Code text, Name text,
  MnemonicCode text default '', PID integer default 0, Detail integer default 1, FStatus integer default 1);
create table bas_item_group(ID integer primary key autoincrement, TID integer default 1, TypeID integer default 0, Code text, Name text,
  PCode text default '', FStatus integer default 1);
create table bas_department(ID integer primary key autoincrement, TID integer default 1, Code text, Name text, MnemonicCode text default '',
  OrgID integer default 0, Phone text default '', Note text default '', PID integer default 0, Detail integer default 1,
  FStatus integer default 1, CreateUserID integer default 0, CreateAt text, UpdateUserID integer default 0, UpdateAt text,
  AuditUserID integer default 0, AuditAt text);
create table bas_emp(ID integer primary key autoincrement, TID integer default 1, Code text, Name text, MnemonicCode text default '',
  Phone text default '', Mobile text default '', QQ text default '', PID integer default 0, FullName text default '', Detail integer default 1,
  Address text default '', Email text default '', Wechat text default '', Dingtalk text default '', Douyin text default '',
  OtherLink text default '', Note text default '', FStatus integer default 1, CreateUserID integer default 0, CreateAt text,
  UpdateUserID integer default 0, UpdateAt text, AuditUserID integer default 0, AuditAt text);
create table bas_customer(ID integer primary key autoincrement, TID integer default 1, Code text, Name text, MnemonicCode text default '',
  Linkman text default '', TaobaoNickName text default '', PID integer default 0, FullName text default '', Detail integer default 1,
  Address text default '', Phone text default '', Mobile text default '', QQ text default '', Email text default '', HomePage text default '',
  TaxRate real default 0, FStatus integer default 1, CreateUserID integer default 0, CreateAt text, UpdateUserID integer default 0,
  UpdateAt text, AuditUserID integer default 0, AuditAt text);
create table bas_supplier(ID integer primary key autoincrement, TID integer default 1, Code text, Name text, MnemonicCode text default '',
  Linkman text default '', PID integer default 0, FullName text default '', Detail integer default 1, Address text default '',
  Phone text default '', Mobile text default '', Email text default '', QQ text default '', HomePage text default '', Wechat text default '',
  Dingtalk text default '', Douyin text default '', Taobao text default '', F1688 text default '', OtherLink text default '',
  Note text default '', TaxRate real default 0, FStatus integer default 1, CreateUserID integer default 0, CreateAt text,
  UpdateUserID integer default 0, UpdateAt text, AuditUserID integer default 0, AuditAt text);
create table bas_wanglai(ID integer primary key autoincrement, TID integer default 1, Code text, Name text, MnemonicCode text default '',
  Linkman text default '', PID integer default 0, FullName text default '', Detail integer default 1, Phone text default '',
  Mobile text default '', QQ text default '', Note text default '', Address text default '', Wechat text default '', Dingtalk text default '',
  Douyin text default '', Email text default '', OtherLink text default '', TaxRate real default 0, FStatus integer default 1,
  CreateUserID integer default 0, CreateAt text, UpdateUserID integer default 0, UpdateAt text, AuditUserID integer default 0, AuditAt text);
-- bas_itemtype.FTable 所指的表都有 Code、Name、MnemonicCode、Detail（Item.ItemQuery 按 t1.Detail 过滤）
create table bas_costitem(ID integer primary key autoincrement, TID integer default 1, Code text, Name text, MnemonicCode text default '',
  Detail integer default 1, FStatus integer default 1, CreateUserID integer default 0, CreateAt text, UpdateUserID integer default 0, UpdateAt text,
  AuditUserID integer default 0, AuditAt text);
create table bas_fee(ID integer primary key autoincrement, TID integer default 1, Code text, Name text, MnemonicCode text default '',
  Detail integer default 1, FStatus integer default 1, CreateUserID integer default 0, CreateAt text, UpdateUserID integer default 0, UpdateAt text,
  AuditUserID integer default 0, AuditAt text);
create table bas_yyxm(ID integer primary key autoincrement, TID integer default 1, Code text, Name text, MnemonicCode text default '',
  Detail integer default 1, FStatus integer default 1, CreateUserID integer default 0, CreateAt text, UpdateUserID integer default 0, UpdateAt text,
  AuditUserID integer default 0, AuditAt text);
create table bas_stock(ID integer primary key autoincrement, TID integer default 1, Code text, Name text, MnemonicCode text default '',
  HasSP integer default 0, FStatus integer default 1, CreateUserID integer default 0, CreateAt text, UpdateUserID integer default 0,
  UpdateAt text, AuditUserID integer default 0, AuditAt text);
create table bas_stockplace(ID integer primary key autoincrement, TID integer default 1, StockID integer default 0, Code text, Name text,
  MnemonicCode text default '', FDefault integer default 0, FStatus integer default 1, CreateUserID integer default 0, CreateAt text,
  UpdateUserID integer default 0, UpdateAt text, AuditUserID integer default 0, AuditAt text);
create table bas_wlitem(ID integer primary key autoincrement, TID integer default 1, Code text, Name text, MnemonicCode text default '',
  Model text default '', AuxID integer default 0, HasBatchNo integer default 0, HasBatchIn integer default 0, Unit text default '',
  Units text default '', PurPrice real default 0, PurTaxPrice real default 0, SalePrice real default 0, SaleTaxPrice real default 0,
  CostPrice real default 0, DefaultStockID integer default 0, DefaultSPID integer default 0, Detail integer default 1, FStatus integer default 1,
  CreateUserID integer default 0, CreateAt text, UpdateUserID integer default 0, UpdateAt text, AuditUserID integer default 0, AuditAt text);
create table bas_wl_unit(ID integer primary key autoincrement, TID integer default 1, WlID integer, Name text, Ratio real default 1);
create table bas_wl_price(ID integer primary key autoincrement, TID integer default 1, WlID integer, Year integer, Period integer,
  InPrice real default 0, OutPrice real default 0);
create table bas_wlbatchno(ID integer primary key autoincrement, TID integer default 1, WlID integer default 0, BatchNo text,
  StartDate text, EndDate text);
create table bas_wlbatchin(ID integer primary key autoincrement, TID integer default 1, WlID integer default 0, BatchIn text);
create table bas_auxattr_type(ID integer primary key autoincrement, TID integer default 1, Name text, FStatus integer default 1);
create table bas_auxattr(ID integer primary key autoincrement, TID integer default 1, PID integer default 0, Name text,
  FStatus integer default 1, CreateUserID integer default 0, CreateAt text, UpdateUserID integer default 0, UpdateAt text,
  AuditUserID integer default 0, AuditAt text);
create table bas_auxattr_wl(ID integer primary key autoincrement, TID integer default 1, AuxMx text default '', Description text default '');
create table bas_auxattr_wlmx(ID integer primary key autoincrement, TID integer default 1, AuxID integer, TypeID integer, ValueID integer);

-- 财务
-- 凭证：Audited/Posted 0/1；SrcTable/SrcField 为生成凭证的业务表及其凭证字段
create table fin_voucher(ID integer primary key autoincrement, TID integer default 1, Ver integer default 0, OldVer integer default 0,
  CreateDate text, Year integer, Period integer, VoucherTypeID integer default 0, Code integer default 0, Reference text default '',
  Explanation text default '', Attachments integer default 0, MxCount integer default 0, Amount real default 0, InternalTag text default '',
  Audited integer default 0, Posted integer default 0, CreateUserID integer default 0, AuditUserID integer default 0,
  PostUserID integer default 0, CashUserID integer default 0, Handler text default '', SerialNum integer default 0, TransDate text,
  FrameworkUserID integer default 0, ApproveUserID integer default 0, Footnote text default '', SrcTable text default '',
  SrcField text default '');
create table fin_vouchermx(ID integer primary key autoincrement, TID integer default 1, PID integer, FIndex integer default 0,
  Explanation text default '', AccountID integer default 0, DetailID integer default 0, CurrencyID integer default 1,
  ExchangeRate real default 1, DC integer default 1, AmountFor real default 0, Amount real default 0, InternalTag text default '',
  AccountID2 integer default 0, SettleType text default '', SettleNo text default '', TransNo text default '', CashflowItem integer default 0,
  TaskID integer default 0, ResourceID integer default 0);
create table fin_voucher_file(ID integer primary key autoincrement, TID integer default 1, PID integer, FileName text);
create table fin_voucher_print_set(ID integer primary key autoincrement, TID integer default 1, Name text, Title text default '',
  FDefault integer default 0, TaoDa integer default 0, Landscape integer default 0, Width integer default 0, Height integer default 0,
  Top integer default 0, Left integer default 0, Rows integer default 0, Col1Width integer default 0, Col2Width integer default 0,
  Col3Width integer default 0, Col4Width integer default 0, RowHeight integer default 0, HeadHeight integer default 0,
  EndHeight integer default 0, TitleFontSize integer default 0, ContentFontSize integer default 0, Attachments integer default 0);
create table fin_settle(ID integer primary key autoincrement, TID integer default 1, Code text, Name text);
-- 凭证模板：FTable/MxTable 别名 h/b；DateField 为 FTable 的日期列，分录 Amount 如 b.Amount，DetailMx 如 1:h.DeptID
create table fin_vouchertpl(ID integer primary key autoincrement, TID integer default 1, BillName text, Name text, FTable text,
  MxTable text, TranType text default '', DateField text default '', FDefault integer default 0);
create table fin_vouchertplmx(ID integer primary key autoincrement, TID integer default 1, PID integer, FIndex integer default 0,
  Explanation text default '', AccountID integer default 0, DC integer default 1, Amount text default '', DetailMx text default '');
create table fin_vouchertpl_bill(ID integer primary key autoincrement, TID integer default 1, BillName text, FTable text, MxTable text,
  TranType text default '', Kind text default '');
create table fin_vouchertpl_bill_field(ID integer primary key autoincrement, TID integer default 1, Kind text, Field text, Name text);
-- 科目余额（过账写入）：CurrencyID 0 为本位币合计行
create table fin_balance(TID integer default 1, Year integer, Period integer, AccountID integer, DetailID integer default 0,
  CurrencyID integer default 0, BeginBalance real default 0, Debit real default 0, Credit real default 0,
  YtdDebit real default 0, YtdCredit real default 0, EndBalance real default 0);
create table fin_balini(ID integer primary key autoincrement, TID integer default 1, AccountID integer, CurrencyID integer default 1,
  DetailID integer default 0, Amount real default 0, TransNo text default '', YtdDebit real default 0, YtdCredit real default 0);
-- 报表：ID 1000 资产负债表、2000 损益表（利润表）、2001 利润分配表、3000 现金流量表
create table fin_rptparam(TID integer default 1, ID integer not null, FKey text not null, Value text default '', primary key(TID, ID, FKey));
create table fin_rptformat(TID integer default 1, ID integer not null, FRow integer not null, Ver integer default 0, FA text default '',
  FB text default '', FC text default '', FD text default '', FE text default '', FF text default '', FG text default '', FH text default '',
  primary key(TID, ID, FRow));
create table fin_rptdata(TID integer default 1, ID integer not null, FRow integer not null, Ver integer default 0, FA text default '',
  FB text default '', FC text default '', FD text default '', FE text default '', FF text default '', FG text default '', FH text default '',
  primary key(TID, ID, FRow));

-- 进销存：jxc_stockbill.TranType WGRK 外购入库、QTRK 其他入库、CPRK 产品入库、LLD 领料、XSCK 销售出库、QTCK 其他出库、DBD 调拨
create table jxc_stockbill(ID integer primary key autoincrement, TID integer default 1, Code text, TranType text, Date text,
  Note text default '', StockID integer default 0, Stock2ID integer default 0, DeptID integer default 0, SupplyID integer default 0,
  CustID integer default 0, WanglaiID integer default 0, FStatus integer default 1, PosterID integer default 0, AuditUserID integer default 0,
  AuditAt text, YwyEmpID integer default 0, CangGuanEmpID integer default 0, YyxmID integer default 0, CostitemID integer default 0,
  CreateUserID integer default 0, VoucherID integer default 0, VoucherName text default '');
create table jxc_stockbillmx(ID integer primary key autoincrement, TID integer default 1, PID integer, FIndex integer default 0,
  WlID integer default 0, AuxID integer default 0, BatchNoID integer default 0, BatchInID integer default 0, FSign integer default 0,
  Qty real default 0, Price real default 0, Amount real default 0, SalePrice real default 0, SaleAmount real default 0,
  TaxRate real default 0, TaxPrice real default 0, Tax real default 0, TaxAmount real default 0, Note text default '',
  StockID integer default 0, SPID integer default 0, Stock2ID integer default 0, SP2ID integer default 0, SrcTable text default '',
  SrcType text default '', SrcBillNo text default '', SrcPID integer default 0, SrcID integer default 0);
create table jxc_wlbal(TID integer default 1, Year integer, Period integer, WlID integer default 0, AuxID integer default 0,
  BatchNoID integer default 0, BatchInID integer default 0, StockID integer default 0, SPID integer default 0, BeginQty real default 0,
  BeginAmount real default 0, InQty real default 0, InAmount real default 0, OutQty real default 0, OutAmount real default 0,
  YtdInQty real default 0, YtdInAmount real default 0, YtdOutQty real default 0, YtdOutAmount real default 0,
  EndQty real default 0, EndAmount real default 0);
create table jxc_wlbalini(ID integer primary key autoincrement, TID integer default 1, WlID integer default 0, AuxID integer default 0,
  BatchNoID integer default 0, BatchInID integer default 0, StockID integer default 0, SPID integer default 0, Qty real default 0,
  Amount real default 0, YtdInQty real default 0, YtdInAmount real default 0, YtdOutQty real default 0,
  YtdOutAmount real default 0, Note text default '');
-- 即时库存（库存单据保存、删除后由 evriNo.Jxc.Jskc.Check 重算）
create table jxc_inventory(TID integer default 1, WlID integer default 0, AuxID integer default 0, BatchNoID integer default 0,
  BatchInID integer default 0, StockID integer default 0, SPID integer default 0, Qty real default 0, Price real default 0,
  Amount real default 0);
create table jxc_inventory_tmp(TID integer default 1, NID text, WlID integer default 0, AuxID integer default 0, BatchNoID integer default 0,
  BatchInID integer default 0, StockID integer default 0, SPID integer default 0, Qty real default 0, Price real default 0,
  Amount real default 0);
create table pur_order(ID integer primary key autoincrement, TID integer default 1, Ver integer default 0, Code text, CreateAt text,
  Note text default '', DeptID integer default 0, SupplyID integer default 0, AuditUserID integer default 0, AuditAt text,
  YwyEmpID integer default 0, CreateUserID integer default 0, FStatus integer default 1, VoucherID integer default 0, VoucherName text default '');
create table pur_ordermx(ID integer primary key autoincrement, TID integer default 1, PID integer, FIndex integer default 0,
  WlID integer default 0, AuxID integer default 0, BatchNoID integer default 0, BatchInID integer default 0, Qty real default 0,
  Price real default 0, Amount real default 0, Note text default '', RkQty real default 0, RkClose integer default 0);
create table sal_order(ID integer primary key autoincrement, TID integer default 1, Code text, CreateAt text, Note text default '',
  DeptID integer default 0, CustID integer default 0, AuditUserID integer default 0, AuditAt text, YwyEmpID integer default 0,
  CreateUserID integer default 0, FStatus integer default 1, VoucherID integer default 0, VoucherName text default '');
create table sal_ordermx(ID integer primary key autoincrement, TID integer default 1, PID integer, FIndex integer default 0,
  WlID integer default 0, AuxID integer default 0, BatchNoID integer default 0, BatchInID integer default 0, Qty real default 0,
  Price real default 0, Amount real default 0, Note text default '', CkQty real default 0, CkClose integer default 0);

-- 固定资产
create table asset_kind(ID integer primary key autoincrement, TID integer default 1, Ver integer default 0, Code text, Name text,
  FullName text default '', MnemonicCode text default '', PID integer default 0, Detail integer default 1, BMQZ text default '',
  FStatus integer default 1, CreateUserID integer default 0, CreateAt text, UpdateUserID integer default 0, UpdateAt text,
  AuditUserID integer default 0, AuditAt text);
create table asset_add_way(ID integer primary key autoincrement, TID integer default 1, Ver integer default 0, Code text, Name text,
  MnemonicCode text default '', FStatus integer default 1, CreateUserID integer default 0, CreateAt text, UpdateUserID integer default 0,
  UpdateAt text, AuditUserID integer default 0, AuditAt text);
-- 折旧方法：ID 为 branoNo.Asset.Depreciation 的 MethodID（1-4）
create table asset_depreciation_method(ID integer primary key, TID integer default 1, Name text);
-- 卡片：GDZCLBID 种类、GDZCZJFSID 增加方式；*KMID/*KMDetailID 为固定资产、累计折旧、付款、费用、清理科目
create table asset_card(ID integer primary key autoincrement, TID integer default 1, Ver integer default 0, Code text, Name text,
  GDZCLBID integer default 0, GDZCZJFSID integer default 0, Unit text default '', DeptID integer default 0, EmpID integer default 0,
  Qty integer default 0, YuanZhi real default 0, YuJiJinCanZhi real default 0, QcZheJiu real default 0, QiShu integer default 0,
  TotalWork integer default 0, MeiYueZheJiu real default 0, LeiJiZheJiu real default 0, CleanAmt real default 0,
  JinZhi real default 0, Note text default '', GDZCKMID integer default 0, GDZCKMDetailID integer default 0, LJZJKMID integer default 0,
  LJZJKMDetailID integer default 0, FKKMID integer default 0, FKKMDetailID integer default 0, FYKMID integer default 0,
  FYKMDetailID integer default 0, CleanKMID integer default 0, CleanKMDetailID integer default 0, FStatus integer default 1,
  CreateUserID integer default 0, CreateAt text, UpdateUserID integer default 0, UpdateAt text, AuditUserID integer default 0, AuditAt text,
  VoucherID integer default 0, VoucherName text default '', MethodID integer default 0, Method text default '', CleanAt text,
  CleanVoucherID integer default 0, CleanVoucherName text default '', RecordDate text);
create table asset_depreciation(ID integer primary key autoincrement, TID integer default 1, Ver integer default 0, ZCID integer,
  Year integer, Period integer, Amt real default 0, PostUserID integer default 0, FStatus integer default 1,
  CreateUserID integer default 0, CreateAt text, UpdateUserID integer default 0, UpdateAt text, AuditUserID integer default 0, AuditAt text,
  VoucherID integer default 0, VoucherName text default '');
create table asset_workload(ID integer primary key autoincrement, TID integer default 1, ZCID integer, Year integer, Period integer,
  Workload real default 0, UpdateAt text);
create table asset_net_value(ID integer primary key autoincrement, TID integer default 1, ZCID integer, CreateAt text,
  Explanation text default '', Amount real default 0, NetValue real default 0);

-- 初始数据（TID 1）

-- 管理员 admin，密码 123456（yUtil.Md5.MD5：UTF-8 的 MD5 小写十六进制）
insert into sys_user(ID, Name, Description, Pwd, FStatus, CreateUserID, CreateAt)
  values(1, 'admin', '系统管理员', 'e10adc3949ba59abbe56e057f20f883e', 100, 1, '2026-01-01 00:00:00');

insert into sys_license(Product) values('Mini');

-- 启用与当前期间：2026 年 1 期（ActMgr 的数据初始化按账套改写 StartYear/CurrentYear、StartPeriod/CurrentPeriod）
insert into sys_param(FType, FKey, Value, FFormat, Name) values
  ('Finance', 'StartYear', '2026', 'int', '财务启用年度'), ('Finance', 'StartPeriod', '1', 'int', '财务启用期间'),
  ('Finance', 'CurrentYear', '2026', 'int', '财务当前年度'), ('Finance', 'CurrentPeriod', '1', 'int', '财务当前期间'),
  ('Finance', 'PostMustCheck', 'true', 'bool', '凭证审核后才能过账'),
  ('Jxc', 'StartYear', '2026', 'int', '存货启用年度'), ('Jxc', 'StartPeriod', '1', 'int', '存货启用期间'),
  ('Jxc', 'CurrentYear', '2026', 'int', '存货当前年度'), ('Jxc', 'CurrentPeriod', '1', 'int', '存货当前期间'),
  ('Jxc', 'WlIniAudit', 'false', 'bool', '存货初始数据已审核'),
  ('Cashier', 'StartYear', '2026', 'int', '出纳启用年度'), ('Cashier', 'StartPeriod', '1', 'int', '出纳启用期间'),
  ('Cashier', 'CurrentYear', '2026', 'int', '出纳当前年度'), ('Cashier', 'CurrentPeriod', '1', 'int', '出纳当前期间'),
  ('Cashier', 'IniAudit', 'false', 'bool', '出纳初始数据已审核'),
  ('Asset', 'StartYear', '2026', 'int', '固定资产启用年度'), ('Asset', 'StartPeriod', '1', 'int', '固定资产启用期间'),
  ('Asset', 'CurrentYear', '2026', 'int', '固定资产当前年度'), ('Asset', 'CurrentPeriod', '1', 'int', '固定资产当前期间'),
  ('General', 'CompanyName', '', 'string', '公司名称');

insert into sys_perioddate(Year, Period, StartDate, EndDate) values
  (2026, 1, '2026-01-01', '2026-01-31'), (2026, 2, '2026-02-01', '2026-02-28'), (2026, 3, '2026-03-01', '2026-03-31'),
  (2026, 4, '2026-04-01', '2026-04-30'), (2026, 5, '2026-05-01', '2026-05-31'), (2026, 6, '2026-06-01', '2026-06-30'),
  (2026, 7, '2026-07-01', '2026-07-31'), (2026, 8, '2026-08-01', '2026-08-31'), (2026, 9, '2026-09-01', '2026-09-30'),
  (2026, 10, '2026-10-01', '2026-10-31'), (2026, 11, '2026-11-01', '2026-11-30'), (2026, 12, '2026-12-01', '2026-12-31');

-- 模块与功能（只列本仓库有窗体的功能）
insert into sys_menu(ID, PID, Name, FIndex, DllFile, ClassName, Parameter, RunMode, Power) values
  ('1', '0', '系统管理', 1, '', '', '', '', ''), ('2', '0', '基础资料', 2, '', '', '', '', ''),
  ('3', '0', '财务管理', 3, '', '', '', '', ''), ('4', '0', '进销存', 4, '', '', '', '', ''),
  ('5', '0', '固定资产', 5, '', '', '', '', ''), ('6', '0', '出纳管理', 6, '', '', '', '', ''),
  ('211', '2', '会计科目', 1, 'xBas.dll', 'xBas.KjkmList', '', 'MDI', 'bas_kjkm'),
  ('21E', '2', '成本项目', 2, 'xBas.dll', 'xBas.CostItemEdit', 'New,int:0,', 'ShowDialog', 'bas_costitem'),
  ('313', '3', '凭证过账', 1, 'xFin.dll', 'xFin.frmVchPost', '', 'ShowDialog', 'fin_voucher_post'),
  ('342', '3', '损益表', 2, 'xFin.dll', 'xFin.SYBParam', '', 'ShowDialog', 'fin_rpt_syb'),
  ('344', '3', '利润表', 3, 'xFin.dll', 'xFin.LRBParam', '', 'ShowDialog', 'fin_rpt_lrb'),
  ('452', '4', '成本核算', 1, 'xJXC.dll', 'xJXC.CBHS', '', 'ShowDialog', 'jxc_cbhs'),
  ('510', '5', '资产卡片', 1, 'xAsset.dll', 'xAsset.AssetEdit', 'New,int:0,', 'MDI', 'asset_asset_add'),
  ('511', '5', '资产列表', 2, 'xAsset.dll', 'xAsset.AssetList', '', 'MDI', 'asset_asset'),
  ('515', '5', '工作量列表', 3, 'xAsset.dll', 'xAsset.AssetWorkloadList', '', 'MDI', 'asset_workload');

insert into bas_currency(ID, Code, Name, MnemonicCode, ExchangeRate, FDefault, CreateUserID, CreateAt)
  values(1, 'RMB', '人民币', 'rmb', 1, 1, 1, '2026-01-01 00:00:00');
insert into bas_voucher_type(ID, Name, FDefault, CreateUserID, CreateAt) values(1, '记', 1, 1, '2026-01-01 00:00:00');
-- 进销存：一个仓库、一个物料（xJXC.CBHS 的 ItemFind 从 bas_wlitem 选物料）
insert into bas_stock(ID, Code, Name, CreateUserID, CreateAt) values(1, '01', '原料仓', 1, '2026-01-01 00:00:00');
insert into bas_wlitem(ID, Code, Name, Unit, DefaultStockID, CreateUserID, CreateAt) values(1, '01', '钢材', '千克', 1, 1, '2026-01-01 00:00:00');

insert into bas_itemtype(ID, Code, Name, FTable) values
  (1, '01', '客户', 'bas_customer'), (2, '02', '供应商', 'bas_supplier'), (3, '03', '职员', 'bas_emp'),
  (4, '04', '部门', 'bas_department'), (7, '07', '费用', 'bas_fee'), (8, '08', '成本项目', 'bas_costitem'),
  (9, '09', '物料', 'bas_wlitem'), (12, '12', '往来单位', 'bas_wanglai'), (13, '13', '营业项目', 'bas_yyxm');

insert into bas_itemuse(SrcTable, SrcField, DestTable, DestField, Note) values
  ('bas_account', 'ID', 'fin_vouchermx', 'AccountID', '凭证分录'), ('bas_account', 'ID', 'fin_balance', 'AccountID', '科目余额'),
  ('bas_account', 'ID', 'fin_balini', 'AccountID', '科目初始数据'), ('bas_account', 'ID', 'fin_vouchertplmx', 'AccountID', '凭证模板'),
  ('bas_account', 'ID', 'asset_card', 'GDZCKMID', '固定资产卡片'), ('bas_costitem', 'ID', 'jxc_stockbill', 'CostitemID', '库存单据'),
  ('asset_card', 'ID', 'asset_workload', 'ZCID', '工作量'), ('asset_card', 'ID', 'asset_depreciation', 'ZCID', '计提折旧'),
  ('asset_kind', 'ID', 'asset_card', 'GDZCLBID', '固定资产卡片'), ('asset_add_way', 'ID', 'asset_card', 'GDZCZJFSID', '固定资产卡片');

-- 默认会计科目（与 evdadorLite.db 中 TID 1 的默认科目相同）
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
-- 一级科目：全名即名称、RootID 为自身；1002.01 为 1002 的明细，1002 不再是明细科目
update bas_account set FullName = Name, RootID = ID, CreateUserID = 1, CreateAt = '2026-01-01 00:00:00';
update bas_account set FullName = '银行存款_工商银行', RootID = 2, PID = 2, FLevel = 2 where Code = '1002.01';
update bas_account set Detail = 0 where Code = '1002';

-- 报表取数参数（xFin.SYBParam/LRBParam 经 Statement.ParamSet 只更新这些行）
insert into fin_rptparam(ID, FKey, Value) values
  (2000, 'Year', '2026'), (2000, 'Year2', '2026'), (2000, 'Period', '1'), (2000, 'Period2', '1'), (2000, 'Currency', '0'),
  (2000, 'UnPostedVch', 'False'),
  (2001, 'Year', '2026'), (2001, 'Year2', '2026'), (2001, 'Period', '1'), (2001, 'Period2', '1'), (2001, 'Currency', '0'),
  (2001, 'UnPostedVch', 'False');

-- 默认凭证打印设置（evriNo.Finance.Voucher.Prints 取 FDefault=1 的一行；尺寸为 1/100 英寸，TaoDa 0 时连表格线一起打印）
insert into fin_voucher_print_set(Name, Title, FDefault, TaoDa, Landscape, Width, Height, Top, Left, Rows, Col1Width, Col2Width,
  Col3Width, Col4Width, RowHeight, HeadHeight, EndHeight, TitleFontSize, ContentFontSize, Attachments)
  values('默认', '记账凭证', 1, 0, 0, 945, 551, 20, 20, 5, 200, 300, 150, 150, 30, 20, 30, 16, 10, 0);

-- 可生成凭证的单据及其字段，和一个领料单模板（借 生产成本，贷 原材料）
insert into fin_vouchertpl_bill(BillName, FTable, MxTable, TranType, Kind) values
  ('外购入库单', 'jxc_stockbill', 'jxc_stockbillmx', 'WGRK', 'jxc_stockbill'),
  ('其他入库单', 'jxc_stockbill', 'jxc_stockbillmx', 'QTRK', 'jxc_stockbill'),
  ('产品入库单', 'jxc_stockbill', 'jxc_stockbillmx', 'CPRK', 'jxc_stockbill'),
  ('领料单', 'jxc_stockbill', 'jxc_stockbillmx', 'LLD', 'jxc_stockbill'),
  ('销售出库单', 'jxc_stockbill', 'jxc_stockbillmx', 'XSCK', 'jxc_stockbill'),
  ('其他出库单', 'jxc_stockbill', 'jxc_stockbillmx', 'QTCK', 'jxc_stockbill');
insert into fin_vouchertpl_bill_field(Kind, Field, Name) values
  ('jxc_stockbill', 'Date', '单据日期'), ('jxc_stockbill', 'b.Amount', '金额'), ('jxc_stockbill', 'b.SaleAmount', '销售金额'),
  ('jxc_stockbill', 'b.Tax', '税额'), ('jxc_stockbill', 'b.TaxAmount', '价税合计'), ('jxc_stockbill', 'h.DeptID', '部门'),
  ('jxc_stockbill', 'h.SupplyID', '供应商'), ('jxc_stockbill', 'h.CustID', '客户'), ('jxc_stockbill', 'h.WanglaiID', '往来单位'),
  ('jxc_stockbill', 'h.YyxmID', '项目'), ('jxc_stockbill', 'h.CostitemID', '成本项目');
insert into fin_vouchertpl(ID, BillName, Name, FTable, MxTable, TranType, DateField, FDefault)
  values(1, '领料单', '领料单凭证', 'jxc_stockbill', 'jxc_stockbillmx', 'LLD', 'Date', 1);
insert into fin_vouchertplmx(PID, FIndex, Explanation, AccountID, DC, Amount) values
  (1, 1, '领用材料', 22, 1, 'b.Amount'), (1, 2, '领用材料', 6, -1, 'b.Amount');

-- 固定资产：种类、增加方式、折旧方法
insert into asset_kind(Code, Name, FullName) values
  ('01', '房屋及建筑物', '房屋及建筑物'), ('02', '机器设备', '机器设备'), ('03', '运输工具', '运输工具'),
  ('04', '电子设备', '电子设备'), ('05', '办公设备', '办公设备');
insert into asset_add_way(Code, Name) values ('01', '购入'), ('02', '自建'), ('03', '投资者投入'), ('04', '捐赠'), ('05', '盘盈');
insert into asset_depreciation_method(ID, Name) values (1, '平均年限法'), (2, '工作量法'), (3, '双倍余额递减法'), (4, '年数总和法');
-- 一个部门（固定资产卡片的使用部门）
insert into bas_department(Code, Name, CreateUserID, CreateAt) values('01', '综合部', 1, '2026-01-01 00:00:00');
