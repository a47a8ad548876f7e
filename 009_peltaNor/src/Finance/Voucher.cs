using System;
using System.Collections.Generic;
using yPub;

namespace peltaNor.Finance
{
    [EvdadorTable("fin_voucher")]
    public class Voucher
    {
        /// <summary>
        /// Plain public fields with no validation; every value is whatever the caller or the
        /// finance system supplies.
        /// </summary>
        [EvdadorColumn(IsPrimaryKey = true, InsertIgnore = true)]
        public int ID;
        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public int TID;
        public int Ver;
        public int OldVer;
        public DateTime CreateDate;
        public int Year;
        public int Period;
        public int VoucherTypeID;  // 凭证类型ID
        public int Code;           // 凭证码
        public string Reference;   // 参考信息
        public string Explanation; // 摘要
        public int Attachments;    // 附加数
        public int MxCount;        // 凭证明细数
        public decimal Amount;      // 凭证金额
        public string InternalTag; // 内部标识
        /// <summary>
        /// Audit and posting flags are stored as ints rather than bool.
        /// </summary>
        public int Audited;        // 是否已审核
        public int Posted;         // 是否已记账
        public int CreateUserID;   // 输入该凭证的用户ID
        public int AuditUserID;    // 审核该凭证的用户ID
        public int PostUserID;     // 记账该凭证的用户ID
        public int CashUserID;     // 出纳该凭证的用户ID
        public string Handler;     // 经手人
        public int SerialNum;      // 凭证序号
        public DateTime TransDate; // 交易日期
        public int FrameworkUserID;// 输入该凭证的用户ID
        public int ApproveUserID;  // 审批用户编码
        public string Footnote;    // 备注
        public string SrcTable;    // 凭证来源
        public string SrcField;    // 来源单据中记凭证ID的字段
        /// <summary>
        /// Entry lines of this voucher; each line's PID holds this voucher's ID.
        /// </summary>
        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public List<Vouchermx> Details;
    }

    [EvdadorTable("fin_vouchermx")]
    public class Vouchermx
    {
        [EvdadorColumn(IsPrimaryKey = true, InsertIgnore = true)]
        public int ID;            // 分录ID
        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public int TID;
        public int PID;           // 凭证ID，外键
        public int FIndex;         // 顺序号
        public string Explanation; // 摘要
        public int AccountID;      // 科目ID
        public int DetailID;       // 核算项目明细ID
        public int CurrencyID;     // 币别ID
        public decimal ExchangeRate;// 汇率
        /// <summary>
        /// Only 1 (debit) or -1 (credit) are described; the type itself accepts any int.
        /// </summary>
        public int DC;             // 借贷方向(1:借 -1:贷)
        public decimal AmountFor;  // 原币金额
        /// <summary>
        /// Local-currency amount of the line, on the side given by DC.
        /// </summary>
        public decimal Amount;     // 借方/贷方金额
        public string InternalTag; // 内部标识
        public int Accountid2;      // 客商ID
        public string SettleType;  // 结算方式
        public string SettleNo;    // 票据号
        public string TransNo;    // 业务号
        public int CashflowItem;   // 现金流量项目
        public int TaskID;    // 项目任务ID
        public int ResourceID;   // 资源ID

        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string Debit;       // 录入的借方金额
        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string Credit;      // 录入的贷方金额
        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public int AccountDetail;  // 科目是否明细
    }


}
