/*
 * Assigns read-only and editable menu permissions either to a role or to a single employee, and
 * keeps track of which employees belong to each role. The left tabs list roles, with their members
 * below, or all employees. The right tabs show a menu tree with two check columns, and a grid of
 * employees outside the selected role that can be dragged onto the member grid. Selecting a role
 * runs First and selecting an employee runs Second. Both write stored permission lists into the
 * shared table dt and set the fields id and Operatorflag, which btn_save_Click reads to decide
 * whether to save a role or an employee. Saving, removing members and deleting roles each end with
 * a call to one of two stored procedures that sync permissions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Talsanix.Control;
using Talsanix.Control.Model;
using Talsanix.Business;
using Talsanix.Business.Impl;
using Talsanix.Core;
using Talsanix.Data;
using Talsanix.Model;
using DevExpress.XtraEditors.Repository;
using System.Data.SqlClient;
using Talsanix.Util;

namespace Talsanix.PubPower {
	/// <summary>
	/// 分配只读和可编辑权限的程序
	/// </summary>
	public class FrmMain : BaseForm {

        #region 属性

        /// <summary>
		/// 权限设置器所要设置的权限
		/// </summary>
		public DynamicPowerModel PubPowerModel;

		/// <summary>
		/// 记录行信息的集合
		/// </summary>
        private List<DataRow> rows = new List<DataRow>();

		/// <summary>
		/// 记录选中的只读权限的菜单ID数组
		/// </summary>
        private List<string> readPurview = new List<string>();

		/// <summary>
		/// 记录选中的可编辑权限的菜单ID数组
		/// </summary>
        private List<string> editPurview = new List<string>();

		/// <summary>
		/// 记录用户ID的集合
		/// </summary>
		private List<string> idlist = new List<string>();

        /// <summary>
        /// rolePositionAfter holds the focused row handle of the role grid as text, and
        /// rolePositionBefore holds the role id. The oper pair does the same for the employee grid.
        /// Empty means nothing has been chosen yet, and every reader substitutes a default.
        /// </summary>
        string rolePositionAfter = string.Empty;

        string operPositionAfter = string.Empty;

        string rolePositionBefore = string.Empty;

        string operPositionBefore = string.Empty;
        #endregion

        #region 变量
        /// <summary>
        /// Current subject: a role id after First, an employee id after Second. Saving, dragging,
        /// member removal and rename all read it.
        /// </summary>
        string id = string.Empty;
        string empid = string.Empty;
        /// <summary>
        /// Set to false by First and to true by Second. btn_save_Click uses it to choose between
        /// the role and employee save paths.
        /// </summary>
        bool Operatorflag = false;
        /// <summary>
        /// Full menu table behind the tree. BindGridTreeView fills it once, and GetNodeCheckedID
        /// rewrites its flags and binds a copy of it.
        /// </summary>
        DataTable dt = new DataTable();
        /// <summary>
        /// Roles from GetWorkRole, read by id and roleName. It is reloaded after every add, rename
        /// or delete of a role.
        /// </summary>
        DataTable Roletable = new DataTable();
        /// <summary>
        /// All employees, loaded once. The employee tab falls back to its first row when no
        /// employee has been chosen.
        /// </summary>
        DataTable employeetable = new DataTable();

        #endregion

        #region 控件

        private PanelControl panelControl2;
        private LabelTextEdit employeeName;
        private XtraTabControl xtraTabControl1;
        private XtraTabPage xtraTabPage1;
        private XtraTabPage xtraTabPage2;
        private PanelControl panelControl4;
        private SimpleButton btn_save;
        /// <summary>
        /// gridControlEx2 lists roles and gridControlEx3 the members of the selected role.
        /// gridControlEx4 lists employees, and gridControlEx1 lists employees outside the selected
        /// role and is the drag source.
        /// </summary>
        private GridControlEx gridControlEx4;
        private ContextMenuStrip MenuStrip;
        private ToolStripMenuItem btn_delete;
        private SplitContainer splitContainer1;
        private GridControlEx gridControlEx2;
        private GridControlEx gridControlEx3;
        private SplitContainer splitContainer2;
        private XtraTabControl xtraTabControl2;
        private XtraTabPage xtraTabPage3;
        private DevExpress.XtraTreeList.TreeList treeList1;
        private XtraTabPage xtraTabPage4;
        private GridControlEx gridControlEx1;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private PanelControl panelControl1;
        private SimpleButton btn_Add;
        private SimpleButton btn_deleteRole;
        private LabelTextEdit employeeId;

        private IContainer components = null;

        #endregion

        /// <summary>
        /// When CreateConnection returns false, all setup is skipped, including
        /// InitializeComponent, so the form has no controls.
        /// </summary>
        public FrmMain() {
			if(DBConfig.Instance.CreateConnection()) {
			    InitializeComponent();
			    //初始化表格列
				InitializeColumns();
				//初始化表格数据
				InitializeUsers();
                // creatTreeListControl must run before BindGridTreeView, which locks Columns[0]
                // and hides Columns[1] by index.
                creatTreeListControl();
                BindGridTreeView();
				//构造表格拖放对象
				var drag = new GridDragGrid(gridControlEx1.GridView, gridControlEx3.GridView);
				drag.OnDragComplete += OnDragGridCompleted;

                gridControlEx2.GridView.Click += new EventHandler(this.OnGridViewClick);
                gridControlEx2.GridView.DoubleClick += new EventHandler(this.DoubleGridViewClick);
                gridControlEx4.GridView.Click += new EventHandler(this.OnGridView2Click);

                // Row 0 is selected to match the First call below, which loads the first role.
                GridExtend.SelectRowHandler(gridControlEx2.GridView, 0);

                gridControlEx2.GridView.BestFitColumns();
                gridControlEx3.GridView.BestFitColumns();
                gridControlEx4.GridView.BestFitColumns();

                // First sets id and clears Operatorflag, so a save before any click goes to the
                // role path.
                if (Roletable.Rows.Count > 0)
                {
                    First(Roletable.Rows[0]["id"] + "");
                }

			    // Both editors share one handler that requeries gridControlEx4. They are shown
			    // only while the employee tab is active.
			    employeeName.TextEdit.EditValueChanged += OnUserEditValueChanged;
			    employeeId.TextEdit.EditValueChanged += OnUserEditValueChanged;
			    employeeName.Visible = false;
			    employeeId.Visible = false;
            }
		}

        /// <summary>
        /// 表格拖拽完成事件
        /// </summary>
        protected void OnDragGridCompleted(object sender, GridDragGridArgs e) {
		    string validationpowerflag = string.Empty;

			try {
				// Nothing is written unless the user confirms.
				if (MessageUtil.Show(Talsanix.Data.ResourceKeys.DragSelectRow, MessageBoxButtons.YesNo) == DialogResult.Yes) {
					GridColumnCollection columns = gridControlEx3.GridView.Columns;
					var table = gridControlEx3.gridControl.DataSource as DataTable;

                    // Each dragged row is copied into the member table by matching field names. id
                    // is skipped, and columns missing from the source stay unset.
                    foreach (DataRow dr in e.GridViewSelectRows) {
						DataRow newRow = table.NewRow();

						foreach (GridColumn column in columns) {
							if ("id".Equals(column.FieldName)) 
								continue;		
							if (dr.Table.Columns.Contains(column.FieldName)) {
								newRow[column.FieldName] = dr[column.FieldName];
							}
						}

                        // DropDate stores the membership under the current id before the row joins
                        // the grid. A non-numeric 员工ID throws from Int32.Parse and is caught
                        // below, and rows already stored stay stored.
                        PowerImpl.DropDate(Int32.Parse(newRow["员工ID"] + ""), newRow["员工工号"] + "", newRow["员工姓名"] + "", newRow["所属部门"] + "", id);
					    table.Rows.Add(newRow);
                    }
				    // The available list is re-queried so it excludes every member now in the
				    // grid, including the rows just added.
				    DataTable NewDt = GetNewDt(gridControlEx3.GridControl.DataSource as DataTable);
                    gridControlEx1.GridControl.DataSource = NewDt;
					gridControlEx3.GridView.ClearSelection();
					// Selects the last row, which is the last one added.
					GridExtend.SelectRowHandler(gridControlEx3.GridView, table.Rows.Count - 1);
					gridControlEx3.GridView.UpdateCurrentRow();
					gridControlEx3.GridView.ShowEditor();
				}
			} catch (Exception ex) {

				LogUtil.WriteError("表格拖拽错误", ex);
				LogHelper.Instance.WriteError(ex);
				MessageUtil.Show(Talsanix.Data.ResourceKeys.OperFault);

			}
		}

        /// <summary>
        /// Returns the rows of P_employeeBaseView whose 员工ID is absent from the given table. The
        /// argument is only read, and idlist is rebuilt as a side effect.
        /// </summary>
        private DataTable GetNewDt(DataTable newdt)
        {
            idlist.Clear();
            string where = string.Empty;
		    foreach (DataRow dr in newdt.Rows) {
                long empId;
                // Values that don't parse as long are skipped, so only formatted numbers reach the
                // query text.
                if (long.TryParse(dr["员工ID"] + "", out empId))
                    idlist.Add(empId + " and ");
		    }
		    // The loop variable id shadows the field here. For ids 12 and 34 the text is "员工ID
		    // !=12 and 员工ID !=34 and ". Substring uses the length before Trim, so the trailing
		    // "and" is cut and "员工ID !=12 and 员工ID !=34 " remains. An empty list gives "1=1",
		    // which returns every employee.
		    foreach (var id in idlist) {
                where += string.Format("员工ID !={0}", id);
		    }
            where = !string.IsNullOrEmpty(where)
                     ? where.Trim().Substring(0, where.Length - 4)
                     : "1=1";

            newdt = SqlHelper.ExecuteDataTable("select * from  P_employeeBaseView where " + where);

            return newdt;

        }

        /// <summary>
        /// 获取行数据
        /// </summary>
        private DataRow GetForcedNodeDataRow(TreeListNode node)
        {
            // Returns null when the node is not backed by a DataRowView.
            DataRowView view = treeList1.GetDataRecordByNode(node) as DataRowView;
            return view == null ? null : view.Row;
        }

        /// <summary>
        /// 初始化表格列
        /// </summary>
        private void InitializeColumns() {
            // The role grid shows only roleName. The role id is read from the bound row, not from
            // a column.
            gridControlEx2.GridView.Columns.AddVisible("roleName", "职位");

            gridControlEx4.GridView.Columns.AddVisible("员工ID", "员工ID");
            gridControlEx4.GridView.Columns.AddVisible("员工工号", "员工工号");
            gridControlEx4.GridView.Columns.AddVisible("员工姓名", "员工姓名");
            gridControlEx4.GridView.Columns.AddVisible("所属部门", "所属部门");
        }

        /// <summary>
        /// 初始化表格行
        /// </summary>
        private void InitializeUsers() {
            // Both role queries run with empty filters. employeetable first feeds gridControlEx1
            // and gridControlEx4, and later code replaces those sources. All four grids are
            // read-only, so permission edits happen in the tree.
            Roletable = PowerImpl.GetWorkRole("", "");
            employeetable = PowerImpl.GetWorkEmployee();
            gridControlEx1.GridControl.DataSource=employeetable;
            gridControlEx2.GridControl.DataSource = Roletable;
            gridControlEx4.GridControl.DataSource = employeetable;

            gridControlEx4.GridView.OptionsBehavior.Editable = gridControlEx3.GridView.OptionsBehavior.Editable = gridControlEx2.GridView.OptionsBehavior.Editable = gridControlEx1.GridView.OptionsBehavior.Editable = false;
        }

        //初始化权限列
        private void creatTreeListControl()
        {
            // Column order is relied on elsewhere: [0] caption, [1] MenuId (hidden later), [2]
            // Readflag and [3] Editflag, which treeList_CellValueChanging fetches by index.
            TreeListColumn col0 = new TreeListColumn();
            col0.Caption = "系统名称";
            col0.FieldName = "Caption";
            col0.MinWidth = 38;
            col0.Visible = true;
            col0.VisibleIndex = 0;
            col0.Width = 400;

            TreeListColumn col1 = new TreeListColumn();
            col1.Caption = "菜单id";
            col1.FieldName = "MenuId";
            col1.Visible = true;
            col1.VisibleIndex = 1;

            TreeListColumn col2 = new TreeListColumn();
            // One check editor serves both flag columns. It stores 1 for checked, 0 for unchecked
            // and 3 for grayed, matching the int flag columns of dt.
            RepositoryItemCheckEdit checkEdt1 = new RepositoryItemCheckEdit();
            checkEdt1.ValueChecked = 1;
            checkEdt1.ValueUnchecked = 0;
            checkEdt1.ValueGrayed = 3;
            col2.ColumnEdit = checkEdt1;
            col2.Caption = "只读权限";
            col2.FieldName = "Readflag";
            // treeList_CellValueChanging compares this Name to pick the column, so renaming it
            // stops the cascading.
            col2.Name = "treeListColumnReadflagValue";
            col2.Visible = true;
            col2.VisibleIndex = 2;

            TreeListColumn col3 = new TreeListColumn();
            col3.ColumnEdit = checkEdt1;
            col3.Caption = "操作权限";
            col3.FieldName = "Editflag";
            col3.Name = "treeListColumnEditflagValue";
            col3.Visible = true;
            col3.VisibleIndex = 3;

            treeList1.Columns.AddRange(new TreeListColumn[] { col0, col1, col2, col3 });
            treeList1.Nodes.Clear();
            treeList1.Refresh();
        }

        //绑定TreeView
        public void BindGridTreeView()
        {
            // Adds columns to the shared dt, so this can run only once per form; a second call
            // would throw on the duplicate column names.
            var sourceDt = PowerImpl.GetMenuTreeViewData();

            dt.Columns.Add("ID");
            dt.Columns.Add("PARENTID");
            dt.Columns.Add("Caption");
            dt.Columns.Add("MenuId");
            dt.Columns.Add("Readflag", typeof(int));
            dt.Columns.Add("Editflag", typeof(int));

            if (sourceDt != null && sourceDt.Rows.Count > 0)
            {
                List<string> keyidname = new List<string>();
                // Tag keeps the first source row.
                this.Tag = sourceDt.Rows[0];   
                var column = sourceDt.Columns;
                for (var i = 0; i < sourceDt.Rows.Count; i++)
                {
                    var DR = sourceDt.Rows[i];
                    var dr = dt.NewRow();
                    var id = DR["id"] + "" ;
                    var menucaption = DR["MenuCaption"] + "";
                    var pid = DR["parentId"] + "";
                    var menuid = DR["MenuId"] + "";
                    // KeyFieldName values must be unique, so a repeated id gets a suffix: a second
                    // "1001" at row 7 becomes "1001re7". Rows whose parentId is "1001" still
                    // attach to the first occurrence.
                    if(keyidname.Contains(id))
                    {
                        id = id + "re" + i;
                    }
                    dr["ID"]= id;
                    dr["PARENTID"]= pid;
                    dr["Caption"]= menucaption;
                    dr["MenuId"]= menuid;
                    dr["Readflag"]= 0;
                    // DataRow lookup falls back to a case-insensitive match, so "editflag" reaches
                    // the Editflag column.
                    dr["editflag"]= 0;
                    dt.Rows.Add(dr);
                    keyidname.Add(id);
                }
                // When the source is empty, the tree gets no data source and dt has columns but no
                // rows.
                treeList1.DataSource = dt;
                treeList1.KeyFieldName = "ID";
                treeList1.ParentFieldName = "PARENTID";
                treeList1.Columns[0].OptionsColumn.AllowEdit = false;
                treeList1.Columns[1].Visible = false;
            }
        }

        /// <summary>
        /// Runs the role sync procedure for one role and returns its RETURN value. btn_save_Click
        /// treats 0 as success.
        /// </summary>
        public int saveRoledata(int roleid)
        {
            SqlParameter msg = new SqlParameter("@msg", SqlDbType.VarChar, 2000);
            msg.Direction = ParameterDirection.Output;
            SqlParameter retunValue = new SqlParameter("@return", SqlDbType.Int, 4);
            retunValue.Direction = ParameterDirection.ReturnValue;

            var paramters = new[] { new SqlParameter("@roleid ", SqlDbType.VarChar, 20), msg, retunValue };
            paramters[0].Value = roleid;
            BaseImpl.ExecProcedure("p_SystemSetRoleUserPurview", paramters);
            return Convert.ToInt32(retunValue.Value.ToString());
        }

        /// <summary>
        /// Runs the same kind of call for one employee, passing the int id as a VarChar(20). Unlike
        /// saveRoledata, btn_save_Click treats a return of 1 as success here.
        /// </summary>
        public int savedata(int operatorid)
        {
            SqlParameter msg = new SqlParameter("@msg", SqlDbType.VarChar, 2000);
            msg.Direction = ParameterDirection.Output;
            SqlParameter retunValue = new SqlParameter("@return", SqlDbType.Int, 4);
            retunValue.Direction = ParameterDirection.ReturnValue;

            var paramters = new[] { new SqlParameter("@operatorid", SqlDbType.VarChar, 20), msg, retunValue };
            paramters[0].Value = operatorid;
            BaseImpl.ExecProcedure("[p_SystemSetUserPurview]", paramters);
            return Convert.ToInt32(retunValue.Value.ToString());
        }

        //部门值改变事件
        private void OnDepEditValueChanged(object sender, EventArgs e) {
		}
        //人员值改变事件
        private void OnUserEditValueChanged(object sender, EventArgs e) {
			// Runs on every value change of either editor and replaces gridControlEx4's source.
			// Afterwards, stored row handles refer to the filtered list.
			string operatorName = employeeName.EditText;  
			string operatorId = employeeId.EditText;
			var dt = PowerImpl.GetWorkFlowUsers(operatorName, operatorId);
			gridControlEx4.gridControl.DataSource = dt;
		}

        //根据配置表中的菜单ID和TREEview的菜单ID进行查询 并将具有权限的菜单ID,保存到只读和编辑两个权限集合中
        private void GetListKeyID()
        {
                // Reads the tree's current source, which is the copy bound in GetNodeCheckedID and
                // holds the user's edits. Only rows whose ID is longer than four characters count,
                // so "10010" is collected and "1001" is not. A row with both flags set goes into
                // editPurview only, because the read check sits in the else branch.
                editPurview.Clear();
                readPurview.Clear();
                DataTable treeListdt = (DataTable)this.treeList1.DataSource;
                for (int l = 0; l < treeListdt.Rows.Count; l++)
                {
                    if (treeListdt.Rows[l]["ID"].ToString().Length > 4)
                    {
                        if ((treeListdt.Rows[l]["Editflag"] + "") == "1")
                        { editPurview.Add((treeListdt.Rows[l]["MenuId"]) + ""); }//当可以编辑的时候，将MenuId加入到编辑中。

                        else if ((treeListdt.Rows[l]["Readflag"] + "") == "1")
                        { readPurview.Add((treeListdt.Rows[l]["MenuId"]) + ""); }//当不可编辑的时候，将MenuId加入到只读中。
                    }

                }
        }

        /// <summary>
        /// Sets each row of dt to 1 when its MenuId is in the array and 0 otherwise, then binds a
        /// CopyToDataTable copy to the tree. Tree edits therefore never reach dt, and every load
        /// starts from stored values. dt needs rows, since CopyToDataTable throws on an empty
        /// source.
        /// </summary>
        private void GetNodeCheckedID(string[] ReadPurview, string[] EditPurview)
        {
                rows.Clear();
                foreach (DataRow dr in dt.Rows)
                {
                    if (ReadPurview.Contains(dr["MenuId"] + ""))
                    {
                        // The string "1" is converted by the typed int column.
                        dr["Readflag"] = "1";
                    }
                    if (EditPurview.Contains(dr["MenuId"] + ""))
                    {
                        dr["editflag"] = "1";
                    }
                    if (!EditPurview.Contains(dr["MenuId"] + ""))
                    {
                        dr["editflag"] = "0";
                    }
                    if (!ReadPurview.Contains(dr["MenuId"] + ""))
                    {
                        dr["Readflag"] = "0";
                    }
                    rows.Add(dr);
                }
                treeList1.DataSource = rows.CopyToDataTable();
                treeList1.CollapseAll();
        }

        /// <summary>
        /// Renames the role in id using the name typed into FrmAddRole. Empty positions default to
        /// row handle 0 and role id "1".
        /// </summary>
        private void DoubleGridViewClick(object sender, EventArgs e)
        {
            try
            {
            var add = new FrmAddRole();
            add.LabelObj.Text = "请输入修改角色名称：";
            if (add.ShowDialog() == DialogResult.OK)
            {
                var RoleName = add.RoleName;
                rolePositionAfter = String.IsNullOrWhiteSpace(rolePositionAfter) ? "0" : rolePositionAfter;
                rolePositionBefore = String.IsNullOrWhiteSpace(rolePositionBefore) ? "1" : rolePositionBefore;
                // After a successful update, roles are re-queried, the stored row handle is
                // reselected, and First reloads rolePositionBefore.
                if (PowerImpl.UpdOper(RoleName, id))
                {
                    Roletable = PowerImpl.GetWorkRole("", "");
                    gridControlEx2.GridControl.DataSource = Roletable;
                    GridExtend.SelectRowHandler(gridControlEx2.GridView, Int32.Parse(rolePositionAfter));
                    if (Roletable.Rows.Count > 0)
                    {
                        First(rolePositionBefore);
                    }
                }
            }
        }
            catch (Exception ex)
            {
                MessageUtil.Show(ex.Message);
                LogUtil.WriteError("角色修改模块", ex);
            }
        }

        //激活权限列的点击事件
        private void OnGridViewClick(object sender, EventArgs e)
        {
            DataRow dr = gridControlEx2.GridView.GetFocusedDataRow();
            // Stores the focused handle and the role id, so tab switches and role edits can
            // restore the selection.
            rolePositionAfter = gridControlEx2.GridView.FocusedRowHandle.ToString();
            if (dr != null)
            {
                id = dr["id"].ToString();
                rolePositionBefore = id;

                First(id);
            }
        }

        /// <summary>
        /// Loads one role. It marks the tree from the role's stored lists, fills gridControlEx3
        /// with its members and gridControlEx1 with everyone else, and clears Operatorflag.
        /// </summary>
        private void First(string Firstid)
        {
            id = Firstid;
            DataRow dr = PowerImpl.GetRoleRow(id);
            
            var ReadPurview = dr["ReadPurview"].ToString().Trim();
            var EditPurview = dr["EditPurview"].ToString().Trim();
            // Stored lists end with a comma: "12,15," becomes ["12","15"], and an empty value
            // becomes a single empty entry.
            var StReadPurview = ReadPurview.TrimEnd(',');
            var StEditPurview = EditPurview.TrimEnd(',');
            string[] StrReadPurview = StReadPurview.Split(','); 
            string[] StrEditPurview = StEditPurview.Split(',');

            GetNodeCheckedID(StrReadPurview, StrEditPurview);
            var dt = PowerImpl.GetWorkUsers(dr["id"].ToString());
            gridControlEx3.GridControl.DataSource = dt;
            DataTable NewDt = GetNewDt(dt);
            gridControlEx1.GridControl.DataSource = NewDt;
            Operatorflag = false;
            treeList1.CollapseAll();
        }

        //激活权限列的点击事件
        private void OnGridView2Click(object sender, EventArgs e)
        {
            DataRow dr = gridControlEx4.GridView.GetFocusedDataRow();
            // Stores the focused handle and the employee id for the tab switch in
            // xtraTabControl1_SelectedPageChanged.
            operPositionAfter = gridControlEx4.GridView.FocusedRowHandle.ToString();
            if (dr != null)
            {
                id = dr["员工ID"].ToString();
                operPositionBefore = id;
                
                Second(id);
            }
        }

        private void Second(string Secondid)
        {
            // From here on, id holds an employee id. Drag, member removal and rename read it too,
            // until First runs again.
            id = Secondid;

            string errMsg = string.Empty;
            try
            {
                // Type 1 returns the read list and type 2 the edit list, each taken from pid in
                // the first row of the first table and parsed as in First.
                var ds = BaseImpl.getAuthorityByEmpid(1, id, "", "", ref errMsg);
                var readPurview = ds.Tables[0].Rows[0]["pid"].ToString().Trim();
                var StReadPurview = readPurview.TrimEnd(',');
                string[] StrReadPurview = StReadPurview.Split(','); 

                var ds1 = BaseImpl.getAuthorityByEmpid(2, id, "", "", ref errMsg);
                var editPurview = ds1.Tables[0].Rows[0]["pid"].ToString().Trim();
                var StEditPurview = editPurview.TrimEnd(',');
                string[] StrEditPurview = StEditPurview.Split(','); 

                GetNodeCheckedID(StrReadPurview, StrEditPurview);
                // Operatorflag is set on both paths, so a later save writes this employee even
                // when no permissions were found.
                Operatorflag = true;
            }
            catch (Exception)
            {
                // On any failure, the tree is cleared and stays on the selected employee.
                MessageUtil.Show("权限表无此人！");
                GetNodeCheckedID(new string[0], new string[0]);
                Operatorflag = true;
            }
            
        }
        private void btn_save_Click(object sender, EventArgs e)
        {
            try
            {
                WaitForm.ShowForm("权限保存中，请稍后...");
                // The lists are joined with a trailing comma, so ["12","15"] becomes "12,15,", the
                // format First trims.
                GetListKeyID();//拿到保存在MenuId对应的全局变量只读或者编辑中。
                string ReadPurview = string.Empty;
                string EditPurview = string.Empty;
                foreach (string menuid in readPurview)
                {
                    ReadPurview = ReadPurview + menuid + ",";

                }

                foreach (string menuid in editPurview)
                {
                    EditPurview = EditPurview + menuid + ",";
                }

                // Set by First (false) or Second (true).
                if (Operatorflag)//人员界面的保存
                {

                    // Name and department for the save come from the employee row looked up by id.
                    DataRow dr = PowerImpl.GeRoleOperRow(id);

                    // When the save call returns false, no message is shown and the sync procedure
                    // is skipped.
                    if (PowerImpl.SaveRoleOperDate(id, dr["员工姓名"] + "", dr["所属部门"] + "", ReadPurview, EditPurview))
                    {
                        var num = savedata(Int32.Parse(id));
                        if (num == 1)
                        {
                            MessageUtil.Show("同步人员权限成功!");
                        }
                        else
                        {
                            MessageUtil.Show("同步人员权限失败!");
                            // The early returns still pass through finally, so the wait form
                            // closes.
                            return;
                        }
                    }

                }
                else//新建角色界面的保存

                {
                    // Role path: the lists are stored on the role, then saveRoledata syncs its
                    // users.
                    if (PowerImpl.SaveRoleDate(id, ReadPurview, EditPurview))
                    {
                        var num1 = saveRoledata(Int32.Parse(id));
                        if (num1 == 0)
                        {
                            MessageUtil.Show("同步人员权限成功!");
                        }
                        else
                        {
                            MessageUtil.Show("同步人员权限失败!");
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.WriteError("权限保存模块", ex);
                MessageUtil.Show(ex.Message);
            }
            finally
            {
                WaitForm.HideForm();
            }
        }
        //tab标签控制底层的显示和隐藏
        private void xtraTabControl1_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // Employee tab: restores the last handle and employee id, defaulting to row 0 and the
            // first row of employeetable, which then must exist. Second reloads the tree and sets
            // Operatorflag.
            if (xtraTabControl1.SelectedTabPage == xtraTabPage2)
            {
                operPositionAfter = String.IsNullOrWhiteSpace(operPositionAfter) ? "0" : operPositionAfter;
                operPositionBefore = String.IsNullOrWhiteSpace(operPositionBefore) ? employeetable.Rows[0]["员工ID"] +"" : operPositionBefore;
                GridExtend.SelectRowHandler(gridControlEx4.GridView, Int32.Parse(operPositionAfter));
                Second(operPositionBefore);
                employeeName.Visible = true;
                employeeId.Visible = true;
            }
            // Role tab: First reloads the stored role, so Operatorflag becomes false again and
            // saving targets the role.
            if (xtraTabControl1.SelectedTabPage == xtraTabPage1)
            {
                rolePositionAfter = String.IsNullOrWhiteSpace(rolePositionAfter) ? "0" : rolePositionAfter;
                rolePositionBefore = String.IsNullOrWhiteSpace(rolePositionBefore) ? Roletable.Rows[0]["id"]+"" : rolePositionBefore;

                if (Roletable.Rows.Count > 0)
                {
                    First(rolePositionBefore);
                }
                GridExtend.SelectRowHandler(gridControlEx2.GridView, Int32.Parse(rolePositionAfter));

                employeeName.Visible = false;
                employeeId.Visible = false;
            }
        }

        private void btn_delete_Click(object sender, EventArgs e)
        {

            // The selected handles of gridControlEx3 index a freshly queried GetWorkUsers(id)
            // table, so they match only while the grid shows rows in query order.
            DataTable newdt = PowerImpl.GetWorkUsers(id);
            int[] a = gridControlEx3.GridView.GetSelectedRows();
            foreach (int i in a)
            {
                PowerImpl.deletRoleDate(newdt.Rows[i]["员工ID"] + "",id);
                // Each removed employee is re-synced, then both employee grids are rebuilt from
                // the database.
                savedata(Int32.Parse(newdt.Rows[i]["员工ID"] + ""));
            }
            DataTable NewDt = PowerImpl.GetWorkUsers(id);
            gridControlEx3.GridControl.DataSource = NewDt;
            DataTable NewData = GetNewDt(NewDt);
            gridControlEx1.GridControl.DataSource = NewData;

        }
        private void btn_Add_Click(object sender, EventArgs e)
        {
            try { 
            // Creates a role from the typed name. Afterwards the stored handle is reselected and
            // First reloads rolePositionBefore (default "1"), not the new role.
            var add = new FrmAddRole();
            add.LabelObj.Text = "请输入角色名称：";
            if (add.ShowDialog() == DialogResult.OK)
            {
                var RoleName = add.RoleName;
                rolePositionAfter = String.IsNullOrWhiteSpace(rolePositionAfter) ? "0" : rolePositionAfter;
                rolePositionBefore = String.IsNullOrWhiteSpace(rolePositionBefore) ? "1" : rolePositionBefore;
                if (PowerImpl.intnewOper(RoleName))
                {
                    Roletable = PowerImpl.GetWorkRole("", "");
                    gridControlEx2.GridControl.DataSource = Roletable;
                    GridExtend.SelectRowHandler(gridControlEx2.GridView, Int32.Parse(rolePositionAfter));
                    if (Roletable.Rows.Count > 0)
                    {
                        First(rolePositionBefore);
                    }
                }
            }}
            catch (Exception ex)
            {
                MessageUtil.Show(ex.Message);
                LogUtil.WriteError("角色添加模块", ex);
            }
        }
        private void btn_deleteRole_Click(object sender, EventArgs e)
        {
            // Deletes every selected role after one confirmation that shows the count, and
            // re-syncs each role with saveRoledata.
            int[] a = gridControlEx2.GridView.GetSelectedRows();
            if (a.Length < 1)
                return;
            var result = MessageUtil.Show(string.Format(Talsanix.Data.ResourceKeys.DeleteRows, a.Length), MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes)
            {
                foreach (int i in a)
                {
                    // Row handles are resolved through the grid view, so sorting or filtering is
                    // taken into account.
                    var roleId = gridControlEx2.GridView.GetDataRow(i)["id"] + "";
                    PowerImpl.deletRoleoperDate(roleId);
                    saveRoledata(Int32.Parse(roleId));
                }
                // Roles are reloaded, and the first one is selected and loaded.
                Roletable = PowerImpl.GetWorkRole("", "");
                gridControlEx2.GridControl.DataSource = Roletable;
                GridExtend.SelectRowHandler(gridControlEx2.GridView, 0);
                if (Roletable.Rows.Count > 0)
                {
                    First(Roletable.Rows[0]["id"] + "");
                }
            }
        }

        private int getParentID(string ParentNodeName)
        {
            // Searches the top-level nodes by first-cell text and returns the match's index. With
            // no match it returns Nodes.Count, because the loop runs to the end: 3 roots and no
            // match give 3.
            int parentindex = -1;
            for (parentindex = 0; parentindex < treeList1.Nodes.Count; parentindex++)
            {
                if ((treeList1.Nodes[parentindex][0]).ToString() == ParentNodeName)
                {
                    break;
                }
            }
            return parentindex;
        }

        /// <summary>
        /// Cascades a change in either flag column down two levels, to children and grandchildren,
        /// leaving deeper nodes as they are. The node's own value is set before the ancestor pass,
        /// which reads it among its siblings.
        /// </summary>
        private void treeList_CellValueChanging(object sender, DevExpress.XtraTreeList.CellValueChangedEventArgs e)
        {
            //关联节点值的变化

                if (e.Column.Name.Equals("treeListColumnReadflagValue"))
                    {
                    var col = treeList1.Columns[2];
                    for (int i = 0; i < e.Node.Nodes.Count; i++)
                    {
                        e.Node.Nodes[i].SetValue(col, e.Value);
                        for (int j = 0; j < e.Node.Nodes[i].Nodes.Count; j++)
                        {
                            e.Node.Nodes[i].Nodes[j].SetValue(col, e.Value);
                        }

                    }
                    e.Node.SetValue(col, e.Value);
                    SetCheckedParentNodes(e.Node, e.Value, col);  
                }
                if (e.Column.Name.Equals("treeListColumnEditflagValue"))
                {
                    var col = treeList1.Columns[3];
                    for (int i = 0; i < e.Node.Nodes.Count; i++)
                    {
                        e.Node.Nodes[i].SetValue(col, e.Value);
                        for (int j = 0; j < e.Node.Nodes[i].Nodes.Count; j++)
                        {
                            e.Node.Nodes[i].Nodes[j].SetValue(col, e.Value);
                        }
                    }
                    e.Node.SetValue(col, e.Value);
                    SetCheckedParentNodes(e.Node, e.Value, col);  
                }
        }

         //对父节点进行处理
        private void SetCheckedParentNodes(TreeListNode node, object check,object obj)
        {
            // Walks up to the root. A parent takes check when all its children equal it and
            // Indeterminate as soon as one differs: children 1,1,0 with check 1 give
            // Indeterminate. Higher levels compare against the original check, not the value just
            // written, and values are cast to int to match dt's flag columns.
            if (node.ParentNode != null)
            {
                bool b = false;
                for (int j = 0; j < node.ParentNode.Nodes.Count; j++)
                {
                    int valueObj1 = (int)node.ParentNode.Nodes[j].GetValue(obj);
                    if ((int)check != valueObj1)
                    {
                        b = !b;
                        break;
                    } 
                    else
                    {
                        continue;
                    }
                }
                node.ParentNode.SetValue(obj, b ? (object)CheckState.Indeterminate : check);
                SetCheckedParentNodes(node.ParentNode, check, obj);  
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The left tabs hold the role grid with add and delete buttons, a
        /// member grid with a delete menu, and the employee grid. The right tabs hold the tree and
        /// the add-employee grid, and the bottom bar holds the filters and save. Tab, button, menu
        /// and tree handlers are wired here, and grid clicks are wired in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.employeeName = new LabelTextEdit();
            this.xtraTabControl1 = new XtraTabControl();
            this.xtraTabPage1 = new XtraTabPage();
            this.splitContainer1 = new SplitContainer();
            this.gridControlEx2 = new GridControlEx();
            this.panelControl1 = new PanelControl();
            this.btn_deleteRole = new SimpleButton();
            this.btn_Add = new SimpleButton();
            this.gridControlEx3 = new GridControlEx();
            this.MenuStrip = new ContextMenuStrip();
            this.btn_delete = new ToolStripMenuItem();
            this.xtraTabPage2 = new XtraTabPage();
            this.gridControlEx4 = new GridControlEx();
            this.panelControl2 = new PanelControl();
            this.splitContainer2 = new SplitContainer();
            this.xtraTabControl2 = new XtraTabControl();
            this.xtraTabPage3 = new XtraTabPage();
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.repositoryItemCheckEdit1 = new RepositoryItemCheckEdit();
            this.xtraTabPage4 = new XtraTabPage();
            this.gridControlEx1 = new GridControlEx();
            this.panelControl4 = new PanelControl();
            this.employeeId = new LabelTextEdit();
            this.btn_save = new SimpleButton();
            ((ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.MenuStrip.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((ISupportInitialize)(this.xtraTabControl2)).BeginInit();
            this.xtraTabControl2.SuspendLayout();
            this.xtraTabPage3.SuspendLayout();
            ((ISupportInitialize)(this.treeList1)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.xtraTabPage4.SuspendLayout();
            ((ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            this.SuspendLayout();
            // 
            // employeeName
            // 
            this.employeeName.BackColor = Color.Transparent;
            this.employeeName.EditText = "";
            this.employeeName.FontSize = 0F;
            this.employeeName.LabelText = "人员";
            this.employeeName.Location = new Point(9, 5);
            this.employeeName.Model = null;
            this.employeeName.Name = "employeeName";
            this.employeeName.NullText = "";
            this.employeeName.ReadOnly = false;
            this.employeeName.Required = false;
            this.employeeName.Size = new Size(173, 18);
            this.employeeName.TabIndex = 2;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = DockStyle.Fill;
            this.xtraTabControl1.Location = new Point(0, 0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new Size(288, 512);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            this.xtraTabControl1.SelectedPageChanged += new TabPageChangedEventHandler(this.xtraTabControl1_SelectedPageChanged);
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.splitContainer1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new Size(282, 483);
            this.xtraTabPage1.Text = "角色";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.gridControlEx2);
            this.splitContainer1.Panel1.Controls.Add(this.panelControl1);
            this.splitContainer1.Panel2.Controls.Add(this.gridControlEx3);
            this.splitContainer1.Size = new Size(282, 483);
            this.splitContainer1.SplitterDistance = 236;
            this.splitContainer1.SplitterWidth = 3;
            this.splitContainer1.TabIndex = 3;
            // 
            // gridControlEx2
            // 
            this.gridControlEx2.AdapterObj = null;
            this.gridControlEx2.Dock = DockStyle.Fill;
            this.gridControlEx2.Location = new Point(0, 0);
            this.gridControlEx2.Name = "gridControlEx2";
            this.gridControlEx2.Size = new Size(282, 209);
            this.gridControlEx2.TabIndex = 2;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.btn_deleteRole);
            this.panelControl1.Controls.Add(this.btn_Add);
            this.panelControl1.Dock = DockStyle.Bottom;
            this.panelControl1.Location = new Point(0, 209);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new Size(282, 27);
            this.panelControl1.TabIndex = 3;
            // 
            // btn_deleteRole
            // 
            this.btn_deleteRole.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btn_deleteRole.Location = new Point(146, 3);
            this.btn_deleteRole.Name = "btn_deleteRole";
            this.btn_deleteRole.Size = new Size(64, 20);
            this.btn_deleteRole.TabIndex = 0;
            this.btn_deleteRole.Text = "删除角色";
            this.btn_deleteRole.Click += new EventHandler(this.btn_deleteRole_Click);
            // 
            // btn_Add
            // 
            this.btn_Add.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btn_Add.Location = new Point(215, 3);
            this.btn_Add.Name = "btn_Add";
            this.btn_Add.Size = new Size(64, 20);
            this.btn_Add.TabIndex = 0;
            this.btn_Add.Text = "新增角色";
            this.btn_Add.Click += new EventHandler(this.btn_Add_Click);
            // 
            // gridControlEx3
            // 
            this.gridControlEx3.AdapterObj = null;
            this.gridControlEx3.ContextMenuStrip = this.MenuStrip;
            this.gridControlEx3.Dock = DockStyle.Fill;
            this.gridControlEx3.Location = new Point(0, 0);
            this.gridControlEx3.Name = "gridControlEx3";
            this.gridControlEx3.Size = new Size(282, 244);
            this.gridControlEx3.TabIndex = 3;
            // 
            // MenuStrip
            // 
            this.MenuStrip.Items.AddRange(new ToolStripItem[] {
            this.btn_delete});
            this.MenuStrip.Name = "MenuStrip";
            this.MenuStrip.Size = new Size(149, 26);
            // 
            // btn_delete
            // 
            this.btn_delete.Name = "btn_delete";
            this.btn_delete.Size = new Size(148, 22);
            this.btn_delete.Text = "删除权限分配";
            this.btn_delete.Click += new EventHandler(this.btn_delete_Click);
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.gridControlEx4);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new Size(282, 483);
            this.xtraTabPage2.Text = "人员";
            // 
            // gridControlEx4
            // 
            this.gridControlEx4.AdapterObj = null;
            this.gridControlEx4.Dock = DockStyle.Fill;
            this.gridControlEx4.Location = new Point(0, 0);
            this.gridControlEx4.Name = "gridControlEx4";
            this.gridControlEx4.Size = new Size(282, 483);
            this.gridControlEx4.TabIndex = 1;
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.splitContainer2);
            this.panelControl2.Controls.Add(this.panelControl4);
            this.panelControl2.Dock = DockStyle.Fill;
            this.panelControl2.Location = new Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new Size(871, 553);
            this.panelControl2.TabIndex = 1;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.Location = new Point(2, 2);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.Controls.Add(this.xtraTabControl1);
            this.splitContainer2.Panel2.Controls.Add(this.xtraTabControl2);
            this.splitContainer2.Size = new Size(867, 512);
            this.splitContainer2.SplitterDistance = 288;
            this.splitContainer2.SplitterWidth = 3;
            this.splitContainer2.TabIndex = 2;
            // 
            // xtraTabControl2
            // 
            this.xtraTabControl2.Dock = DockStyle.Fill;
            this.xtraTabControl2.Location = new Point(0, 0);
            this.xtraTabControl2.Name = "xtraTabControl2";
            this.xtraTabControl2.SelectedTabPage = this.xtraTabPage3;
            this.xtraTabControl2.Size = new Size(576, 512);
            this.xtraTabControl2.TabIndex = 3;
            this.xtraTabControl2.TabPages.AddRange(new XtraTabPage[] {
            this.xtraTabPage3,
            this.xtraTabPage4});
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.treeList1);
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Size = new Size(570, 483);
            this.xtraTabPage3.Text = "权限设置表";
            // 
            // treeList1
            // 
            this.treeList1.Dock = DockStyle.Fill;
            this.treeList1.Location = new Point(0, 0);
            this.treeList1.Name = "treeList1";
            this.treeList1.OptionsClipboard.AllowCopy = DevExpress.Utils.DefaultBoolean.True;
            this.treeList1.OptionsClipboard.CopyNodeHierarchy = DevExpress.Utils.DefaultBoolean.True;
            this.treeList1.RepositoryItems.AddRange(new RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.treeList1.Size = new Size(570, 483);
            this.treeList1.TabIndex = 2;
            this.treeList1.CellValueChanging += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.treeList_CellValueChanging);
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // xtraTabPage4
            // 
            this.xtraTabPage4.Controls.Add(this.gridControlEx1);
            this.xtraTabPage4.Name = "xtraTabPage4";
            this.xtraTabPage4.Size = new Size(570, 483);
            this.xtraTabPage4.Text = "添加人员";
            // 
            // gridControlEx1
            // 
            this.gridControlEx1.AdapterObj = null;
            this.gridControlEx1.Dock = DockStyle.Fill;
            this.gridControlEx1.Location = new Point(0, 0);
            this.gridControlEx1.Name = "gridControlEx1";
            this.gridControlEx1.Size = new Size(570, 483);
            this.gridControlEx1.TabIndex = 0;
            // 
            // panelControl4
            // 
            this.panelControl4.Controls.Add(this.employeeId);
            this.panelControl4.Controls.Add(this.employeeName);
            this.panelControl4.Controls.Add(this.btn_save);
            this.panelControl4.Dock = DockStyle.Bottom;
            this.panelControl4.Location = new Point(2, 514);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new Size(867, 37);
            this.panelControl4.TabIndex = 1;
            // 
            // employeeId
            // 
            this.employeeId.BackColor = Color.Transparent;
            this.employeeId.EditText = "";
            this.employeeId.FontSize = 0F;
            this.employeeId.LabelText = "工号";
            this.employeeId.Location = new Point(200, 5);
            this.employeeId.Model = null;
            this.employeeId.Name = "employeeId";
            this.employeeId.NullText = "";
            this.employeeId.ReadOnly = false;
            this.employeeId.Required = false;
            this.employeeId.Size = new Size(173, 18);
            this.employeeId.TabIndex = 3;
            // 
            // btn_save
            // 
            this.btn_save.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btn_save.Location = new Point(795, 9);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new Size(64, 20);
            this.btn_save.TabIndex = 0;
            this.btn_save.Text = "保存";
            this.btn_save.Click += new EventHandler(this.btn_save_Click);
            // 
            // FrmMain
            // 
            this.Appearance.BackColor = SystemColors.Control;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(871, 553);
            this.Controls.Add(this.panelControl2);
            this.Name = "FrmMain";
            this.Text = "权限设置器";
            ((ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.MenuStrip.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            ((ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((ISupportInitialize)(this.xtraTabControl2)).EndInit();
            this.xtraTabControl2.ResumeLayout(false);
            this.xtraTabPage3.ResumeLayout(false);
            ((ISupportInitialize)(this.treeList1)).EndInit();
            ((ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.xtraTabPage4.ResumeLayout(false);
            ((ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
