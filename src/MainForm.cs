/*
 * Lists one year's audit methods in the upper grid and the selected method's fee bands in the
 * lower one, and edits one method at a time. The state field drives both grids: null means
 * browsing, where moving the current row reloads the bands, while "增加" or "修改" makes editRow the
 * only writable row until LoadMethods resets state after a save or refresh. Reads go through Query
 * and writes go through MethodService.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace M_CHECKMETHOD
{
    public partial class MainForm : Form
    {
        public static SqlConnection con;
        MethodService service = new MethodService();
        //编辑状态："增加"、"修改"或 null
        string state;
        DataGridViewRow editRow;

        public MainForm()
        {
            InitializeComponent();
        }

        #region 查询
        /// <summary>
        /// Fill opens the closed connection and closes it again, so callers never open con; each
        /// call needs fresh SqlParameter objects, because one parameter cannot belong to two
        /// commands.
        /// </summary>
        internal static DataTable Query(string procedure, SqlParameter[] parameters)
        {
            SqlDataAdapter adapter = new SqlDataAdapter(procedure, con);
            adapter.SelectCommand.CommandType = CommandType.StoredProcedure;
            adapter.SelectCommand.Parameters.AddRange(parameters);
            DataTable table = new DataTable();
            adapter.Fill(table);
            return table;
        }

        private void LoadMethods()
        {
            // Cleared first so that rebinding, which moves the current cell, reloads the bands
            // through dgvMethod_CurrentCellChanged.
            state = null;
            dgvMethod.DataSource = Query("proc_GetCheckMethod", new SqlParameter[] { new SqlParameter("nyear", txtYear.Text) });
            // Headers are set by position, so the procedure must return at least eleven columns in
            // this order.
            string[] headers = { "审核方法编码", "年度", "方法名称", "方法档次", "进口单价", "定额补贴单价", "甲供材料费金额上限", "补贴方式", "比例补贴人工费下限", "状态", "说明" };
            for (int i = 0; i < headers.Length; i++)
                dgvMethod.Columns[i].HeaderText = headers[i];
            dgvMethod.ReadOnly = dgvList.ReadOnly = true;
            dgvList.AllowUserToAddRows = false;
            LoadList();
        }

        private void LoadList()
        {
            // No current row, or a new row whose code is DBNull, gives the empty string as the
            // code.
            string methodCode = dgvMethod.CurrentRow == null ? "" : dgvMethod.CurrentRow.Cells[0].Value.ToString();
            dgvList.Rows.Clear();
            foreach (DataRow row in Query("proc_GetMethodList", new SqlParameter[] { new SqlParameter("methodCode", methodCode) }).Rows)
                dgvList.Rows.Add(row["STARTFEE"], row["ENDFEE"], row["AIDRATE"]);
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            txtYear.Text = DateTime.Now.Year.ToString();
            //Mono 下重设宽度后文本框才显示文字
            txtYear.Width = 60;
            LoadMethods();
        }

        private void dgvMethod_CurrentCellChanged(object sender, EventArgs e)
        {
            // While editing, the band grid holds unsaved bands, so moving the cell must not reload
            // it.
            if (state == null)
                LoadList();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            LoadMethods();
        }
        #endregion

        #region 增加、修改、保存
        private void Edit(string newState)
        {
            state = newState;
            editRow = dgvMethod.CurrentRow;
            dgvMethod.ReadOnly = dgvList.ReadOnly = false;
            dgvList.AllowUserToAddRows = true;
            foreach (DataGridViewRow row in dgvMethod.Rows)
                row.ReadOnly = row != editRow;
            //编码只在增加时可改，年度不可改
            editRow.Cells[0].ReadOnly = state == "修改";
            editRow.Cells[1].ReadOnly = true;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (state != null)
                return;
            DataTable table = (DataTable)dgvMethod.DataSource;
            table.Rows.Add(null, txtYear.Text, null, null, null, null, null, null, null, "启用");
            // Moving the cell while state is still null loads the bands of the new row's empty
            // code, which clears the previous method's bands, before Edit takes this row as
            // editRow.
            dgvMethod.CurrentCell = dgvMethod.Rows[table.Rows.Count - 1].Cells[0];
            Edit("增加");
        }

        private void btnModify_Click(object sender, EventArgs e)
        {
            if (state == null && dgvMethod.CurrentRow != null)
                Edit("修改");
        }

        private object Cell(int index)
        {
            return editRow.Cells[index].Value;
        }

        //空的数值按 0 计
        private static double Number(object value)
        {
            double number;
            // TryParse sets 0 on failure, so null, DBNull and text such as "abc" also give 0.
            double.TryParse(Convert.ToString(value), out number);
            return number;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (state == null)
                return;
            // Commits the cell still being typed in; without it the old value would be saved.
            dgvMethod.EndEdit();
            dgvList.EndEdit();
            CheckMethod checkMethod = new CheckMethod
            {
                MethodCode = Cell(0) as string,
                Nyear = Cell(1) as string,
                MethodName = Cell(2) as string,
                MethodLevel = Cell(3) as string,
                Entrancefee = (decimal)Number(Cell(4)),
                Fixedaidfee = (decimal)Number(Cell(5)),
                Maxaidfee = (decimal)Number(Cell(6)),
                Aidsortcode = Cell(7) as string,
                Minfroportion = Number(Cell(8)),
                State = Cell(9) as string,
                Remark = Cell(10) as string
            };
            List<MethodList> methodList = new List<MethodList>();
            // The placeholder row is skipped, and IdNo numbers the bands 1, 2, 3 in grid order.
            foreach (DataGridViewRow row in dgvList.Rows)
                if (!row.IsNewRow)
                    methodList.Add(new MethodList { MethodCode = checkMethod.MethodCode, IdNo = methodList.Count + 1,
                        Startfee = Number(row.Cells[0].Value), Endfee = Number(row.Cells[1].Value), Aidrate = Number(row.Cells[2].Value) });
            bool saved;
            if (state == "增加")
            {
                // IsExists is true when the year lacks the code, as the tests check, so false
                // means a duplicate; returning here keeps edit mode so a new code can be entered.
                if (!service.IsExists(checkMethod.Nyear, checkMethod.MethodCode))
                {
                    MessageBox.Show("本年度已有该审核方法编码，未保存。");
                    return;
                }
                // The bands are written only after the method insert succeeds.
                saved = service.Add(checkMethod) && service.AddList(methodList);
            }
            else
                saved = service.Modify(checkMethod) && service.AddList(methodList);
            MessageBox.Show(saved ? "保存成功。" : "保存失败。");
            // Ends edit mode either way and drops anything unsaved.
            LoadMethods();
        }
        #endregion

        #region 删除、删明细、退回、退出
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (state != null || dgvMethod.CurrentRow == null
                || MessageBox.Show("确定删除该审核方法吗？", "删除", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            DataGridViewRow row = dgvMethod.CurrentRow;
            MessageBox.Show(service.Delete(row.Cells[0].Value.ToString(), row.Cells[1].Value.ToString()) ? "删除成功。" : "删除失败。");
            LoadMethods();
        }

        private void btnDelList_Click(object sender, EventArgs e)
        {
            // Only an unsaved band row is removed, and only in edit mode; the database changes on
            // the next save.
            if (state != null && dgvList.CurrentRow != null && !dgvList.CurrentRow.IsNewRow)
                dgvList.Rows.Remove(dgvList.CurrentRow);
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dgvMethod.CurrentRow;
            if (state != null || row == null)
                return;
            // "启用" becomes "停用", and any other value, null included, becomes "启用"; the reload
            // shows what was stored.
            service.ModifyState(new CheckMethod { MethodCode = row.Cells[0].Value.ToString(), Nyear = row.Cells[1].Value.ToString(),
                State = row.Cells[9].Value as string == "启用" ? "停用" : "启用" });
            LoadMethods();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion
    }
}
