/*
 * Edits one fixed-asset card in New, Modify or View mode. On load, LoadList fills every drop-down
 * with ID/name pairs, and LoadData then creates or fetches the card and copies it into the
 * controls. On save, SaveData copies the controls back into that same card object, recomputes
 * JinZhi, stamps the user and time, and hands the card to branoNo.Asset.Card.Save. toolSave_Click
 * turns the returned message, or any exception, into a message box.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using branoNo;
using yPub;

namespace xAsset
{
    /// <summary>
    /// 固定资产卡片：新增、修改、查看。保存成功后返回 OK，列表据此刷新。
    /// </summary>
    public partial class AssetEdit : System.Windows.Forms.Form
    {
        /// <summary>
        /// The card being edited, set in LoadData. SaveData writes into this same object, so
        /// properties the form never shows keep the values loaded from the card.
        /// </summary>
        private peltaNor.Asset.Card item;
        /// <summary>
        /// Compared as exact strings: anything other than "New" loads the card by fid, and only
        /// "View" turns saving off.
        /// </summary>
        private string mode;
        private int fid;

        /// <summary>
        /// Mode 为 "New"、"Modify" 或 "View"；FID 为卡片 ID（新增为 0）。
        /// sys_menu 的参数 "New,int:0," 按逗号拆成 "New"、0、"" 三个值，对应这三个参数。
        /// </summary>
        public AssetEdit(string Mode, int FID, string FNumber)
        {
            InitializeComponent();

            mode = Mode;
            fid = FID;
        }

        private void AssetEdit_Load(object sender, EventArgs e)
        {
            // LoadList must run first, because SetCombo in LoadData can only select entries that
            // already exist.
            LoadList();
            LoadData();

            // View mode only disables the Save button; the fields can still be edited but cannot
            // be saved.
            if (mode == "View")
            {
                toolSave.Enabled = false;
            }
        }

        // 下拉框的项为 DictionaryEntry：Key 为 ID，Value 为显示的名称；第一项空白（ID 0）
        private void LoadList()
        {
            // The array order matters: the loop below adds accounts to indexes 4 onward, which are
            // the five account combos after kind, add way, method and department.
            ComboBox[] cmbs = { comboBoxKind, comboBoxAddWay, comboBoxMethod, comboBoxDept,
                comboBoxGDZCKM, comboBoxLJZJKM, comboBoxFKKM, comboBoxFYKM, comboBoxCleanKM };
            foreach (ComboBox cmb in cmbs)
            {
                cmb.Items.Clear();
                cmb.Items.Add(new DictionaryEntry(0, ""));
                cmb.ValueMember = "Key";
                cmb.DisplayMember = "Value";
            }

            foreach (peltaNor.Asset.Kind k in branoNo.Asset.Kind.List(null))
                comboBoxKind.Items.Add(new DictionaryEntry(k.ID, k.Name));
            foreach (peltaNor.Asset.AddWay w in branoNo.Asset.AddWay.List(null))
                comboBoxAddWay.Items.Add(new DictionaryEntry(w.ID, w.Name));
            foreach (peltaNor.Asset.DepreciationMethod m in branoNo.Asset.DepreciationMethod.List(null))
                comboBoxMethod.Items.Add(new DictionaryEntry(m.ID, m.Name));

            // 没有部门时 Gets 返回 null
            peltaNor.Basic.Department[] depts = branoNo.Basic.Department.Gets(null);
            if (depts != null)
            {
                foreach (peltaNor.Basic.Department d in depts)
                    comboBoxDept.Items.Add(new DictionaryEntry(d.ID, d.Code + " " + d.Name));
            }

            // Every detail account is added to each of the five account combos, so all five offer
            // the same list.
            foreach (peltaNor.Basic.Account a in branoNo.Basic.Account.DetailAccountList(null))
            {
                for (int i = 4; i < cmbs.Length; i++)
                    cmbs[i].Items.Add(new DictionaryEntry(a.ID, a.Code + " " + a.FullName));
            }
        }

        private void LoadData()
        {
            // A new card starts with today's date and quantity 1; every other value is the
            // object's default.
            if (mode == "New")
            {
                item = new peltaNor.Asset.Card();
                item.RecordDate = DateTime.Today;
                item.Qty = 1;
            }
            else
            {
                item = branoNo.Asset.Card.Get(fid);
            }

            textBoxCode.Text = item.Code;
            textBoxName.Text = item.Name;
            textBoxUnit.Text = item.Unit;
            textBoxQty.Text = item.Qty.ToString();
            // Skips unset dates such as DateTime.MinValue, which a DateTimePicker would reject;
            // the picker then keeps its current value.
            if (item.RecordDate.Year > 1900) dateTimePickerRecordDate.Value = item.RecordDate;
            textBoxQiShu.Text = item.QiShu.ToString();
            textBoxYuanZhi.Text = item.YuanZhi.ToString();
            textBoxYuJiJinCanZhi.Text = item.YuJiJinCanZhi.ToString();
            textBoxQcZheJiu.Text = item.QcZheJiu.ToString();
            textBoxTotalWork.Text = item.TotalWork.ToString();
            // LeiJiZheJiu and JinZhi are shown but never read back. SaveData recomputes JinZhi
            // from YuanZhi, QcZheJiu and the card's own CleanAmt and LeiJiZheJiu, e.g. 10000 -
            // 2000 - 0 - 500 = 7500.
            textBoxLeiJiZheJiu.Text = item.LeiJiZheJiu.ToString();
            textBoxJinZhi.Text = item.JinZhi.ToString();
            textBoxNote.Text = item.Note;

            SetCombo(comboBoxKind, item.GDZCLBID);
            SetCombo(comboBoxAddWay, item.GDZCZJFSID);
            SetCombo(comboBoxMethod, item.MethodID);
            SetCombo(comboBoxDept, item.DeptID);
            SetCombo(comboBoxGDZCKM, item.GDZCKMID);
            SetCombo(comboBoxLJZJKM, item.LJZJKMID);
            SetCombo(comboBoxFKKM, item.FKKMID);
            SetCombo(comboBoxFYKM, item.FYKMID);
            SetCombo(comboBoxCleanKM, item.CleanKMID);
        }

        /// <summary>
        /// Selects the blank first item, then scans every item without stopping. An ID that is not
        /// listed leaves the blank item selected, and if IDs repeat the last match wins. For
        /// example, id 0 matches the blank item at index 0.
        /// </summary>
        private void SetCombo(ComboBox cmb, int id)
        {
            cmb.SelectedIndex = 0;
            for (int i = 0; i < cmb.Items.Count; i++)
            {
                if (Convert.ToInt32(((DictionaryEntry)cmb.Items[i]).Key) == id) cmb.SelectedIndex = i;
            }
        }

        /// <summary>
        /// A combo with no selection reads as 0, the same value as the blank item.
        /// </summary>
        private int GetCombo(ComboBox cmb)
        {
            if (cmb.SelectedItem == null) return 0;
            return Convert.ToInt32(((DictionaryEntry)cmb.SelectedItem).Key);
        }

        /// <summary>
        /// 把界面的值写回卡片并保存，返回 "" 为成功，否则为提示信息。
        /// </summary>
        private string SaveData()
        {
            // Only code and name are checked here. A number box that is empty or non-numeric makes
            // Convert throw below, and toolSave_Click shows that exception's message.
            if (textBoxCode.Text == "" || textBoxName.Text == "")
            {
                return "资产编号、名称不能为空！";
            }

            item.Code = textBoxCode.Text;
            item.Name = textBoxName.Text;
            item.Unit = textBoxUnit.Text;
            item.Qty = Convert.ToInt32(textBoxQty.Text);
            item.RecordDate = dateTimePickerRecordDate.Value.Date;
            item.QiShu = Convert.ToInt32(textBoxQiShu.Text);
            item.YuanZhi = Convert.ToDecimal(textBoxYuanZhi.Text);
            item.YuJiJinCanZhi = Convert.ToDecimal(textBoxYuJiJinCanZhi.Text);
            item.QcZheJiu = Convert.ToDecimal(textBoxQcZheJiu.Text);
            item.TotalWork = Convert.ToInt32(textBoxTotalWork.Text);
            item.Note = textBoxNote.Text;

            item.GDZCLBID = GetCombo(comboBoxKind);
            item.GDZCZJFSID = GetCombo(comboBoxAddWay);
            item.MethodID = GetCombo(comboBoxMethod);
            // Text is the DisplayMember value, so the method name is stored next to its ID, or as
            // empty when the blank item is chosen.
            item.Method = item.MethodID == 0 ? "" : comboBoxMethod.Text;
            item.DeptID = GetCombo(comboBoxDept);
            item.GDZCKMID = GetCombo(comboBoxGDZCKM);
            item.LJZJKMID = GetCombo(comboBoxLJZJKM);
            item.FKKMID = GetCombo(comboBoxFKKM);
            item.FYKMID = GetCombo(comboBoxFYKM);
            item.CleanKMID = GetCombo(comboBoxCleanKM);

            // 净值与计提折旧（Depreciation）的算法相同
            item.JinZhi = item.YuanZhi - item.QcZheJiu - item.CleanAmt - item.LeiJiZheJiu;

            // An ID of 0 marks a card not yet saved, so only a new card gets creator fields; the
            // update fields are set on every save.
            if (item.ID == 0)
            {
                item.CreateUserID = Pub.FUserID;
                item.CreateAt = DateTime.Now;
            }
            item.UpdateUserID = Pub.FUserID;
            item.UpdateAt = DateTime.Now;

            // Save's return value goes straight back to toolSave_Click as the success or error
            // message.
            return branoNo.Asset.Card.Save(item);
        }

        private void toolSave_Click(object sender, EventArgs e)
        {
            string strMsg;
            try
            {
                // Exceptions from the conversions or from Save become the message, so one path
                // shows every failure.
                strMsg = SaveData();
            }
            catch (Exception ex)
            {
                strMsg = ex.Message;
            }

            if (strMsg == "")
            {
                MessageBox.Show("保存完成！", "提示");
                // Setting DialogResult closes the form only when it was shown with ShowDialog; the
                // caller then sees OK and refreshes.
                DialogResult = DialogResult.OK;
                // 从菜单（510）打开时不是对话框，保存后关闭，免得再次保存又新增一张
                if (!Modal) Close();
            }
            else { MessageBox.Show(strMsg, "错误"); }
        }

        private void toolClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
