using System.Drawing;
using System.Windows.Forms;

namespace M_CHECKMETHOD
{
    partial class MainForm
    {
        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            toolStrip1 = new ToolStrip();
            lblYear = new ToolStripLabel();
            txtYear = new ToolStripTextBox();
            btnRefresh = new ToolStripButton();
            btnAdd = new ToolStripButton();
            btnModify = new ToolStripButton();
            btnDelete = new ToolStripButton();
            btnSave = new ToolStripButton();
            btnDelList = new ToolStripButton();
            btnBack = new ToolStripButton();
            btnExit = new ToolStripButton();
            dgvMethod = new DataGridView();
            dgvList = new DataGridView();
            colStartfee = new DataGridViewTextBoxColumn();
            colEndfee = new DataGridViewTextBoxColumn();
            colAidrate = new DataGridViewTextBoxColumn();
            toolStrip1.Items.AddRange(new ToolStripItem[] {
            lblYear, txtYear, btnRefresh, btnAdd, btnModify, btnDelete, btnSave, btnDelList, btnBack, btnExit});
            lblYear.Text = "年度";
            btnRefresh.Image = Properties.Resources.刷新;
            btnRefresh.Text = "刷新";
            btnRefresh.Click += btnRefresh_Click;
            btnAdd.Image = Properties.Resources.增加;
            btnAdd.Text = "增加";
            btnAdd.Click += btnAdd_Click;
            btnModify.Image = Properties.Resources.修改;
            btnModify.Text = "修改";
            btnModify.Click += btnModify_Click;
            btnDelete.Image = Properties.Resources.删除;
            btnDelete.Text = "删除";
            btnDelete.Click += btnDelete_Click;
            btnSave.Image = Properties.Resources.保存;
            btnSave.Text = "保存";
            btnSave.Click += btnSave_Click;
            btnDelList.Image = Properties.Resources.删明细;
            btnDelList.Text = "删明细";
            btnDelList.Click += btnDelList_Click;
            btnBack.Image = Properties.Resources.退回;
            btnBack.Text = "退回";
            btnBack.Click += btnBack_Click;
            btnExit.Image = Properties.Resources.退出;
            btnExit.Text = "退出";
            btnExit.Click += btnExit_Click;
            dgvMethod.AllowUserToAddRows = false;
            dgvMethod.Dock = DockStyle.Top;
            dgvMethod.ReadOnly = true;
            dgvMethod.Size = new Size(900, 280);
            dgvMethod.CurrentCellChanged += dgvMethod_CurrentCellChanged;
            dgvList.AllowUserToAddRows = false;
            dgvList.Columns.AddRange(new DataGridViewColumn[] { colStartfee, colEndfee, colAidrate });
            dgvList.Dock = DockStyle.Fill;
            colStartfee.HeaderText = "人工费大于";
            colEndfee.HeaderText = "人工费小于等于";
            colAidrate.HeaderText = "补贴比例";
            dgvList.ReadOnly = true;
            ClientSize = new Size(900, 500);
            Controls.Add(dgvList);
            Controls.Add(dgvMethod);
            Controls.Add(toolStrip1);
            Text = "审核方法";
            Load += MainForm_Load;
        }

        #endregion

        private ToolStrip toolStrip1;
        private ToolStripLabel lblYear;
        private ToolStripTextBox txtYear;
        private ToolStripButton btnRefresh, btnAdd, btnModify, btnDelete, btnSave, btnDelList, btnBack, btnExit;
        private DataGridView dgvMethod;
        private DataGridView dgvList;
        private DataGridViewTextBoxColumn colStartfee, colEndfee, colAidrate;
    }
}
