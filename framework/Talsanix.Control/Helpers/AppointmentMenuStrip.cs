/*
 * Builds a context menu for a scheduler appointment from the configured right-menu table. Each
 * item is enabled according to the data row the appointment is bound to. Clicking an item runs it
 * through BaseRightMenu on that row. When the run succeeds and the menu asks for a refresh, the
 * callback is called, or, if there is none, the search object's last search is run again. Any
 * failure while building is logged and shown.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraScheduler;
using Talsanix.Control.Model;
using Talsanix.Control;
using Talsanix.Model;
using Talsanix.Util;

namespace Talsanix.Control.Model.MenuStrip
{
    /// <summary>
    /// 甘特图(排程)右键菜单：按右键菜单配置对当前任务执行
    /// </summary>
    public class AppointmentMenuStrip
    {
        /// <summary>
        /// 最后显示的菜单
        /// </summary>
        public ContextMenuStrip MenuStripObj { get; private set; }

        /// <summary>
        /// 在鼠标位置显示配置的菜单；菜单对当前任务的数据行执行，需刷新时回调或按查询对象刷新
        /// </summary>
        public void SetRightMenus(SchedulerStorage storage, Appointment appointment, DataTable menus, DynamicModel model, EventHandler callback, MyControl searchObj, PopupMenuShowingEventArgs e)
        {
            try
            {
                DataRow row = null;
                // The row stays null when there is no appointment or storage, or when the bound
                // object is not a DataRowView. Items are then judged with a null row and run with
                // an empty array.
                if (appointment != null && storage != null)
                {
                    DataRowView view = appointment.GetRow(storage) as DataRowView;
                    if (view != null) row = view.Row;
                }
                ContextMenuStrip strip = new ContextMenuStrip();
                foreach (GridRightMenuModel menuModel in GridExtend.BuildMenuModels(menus, model))
                {
                    ToolStripMenuItem item = new ToolStripMenuItem(menuModel.MenuName);
                    item.Enabled = GridExtend.IsMenuEnabled(menuModel, row);
                    // Each handler captures its own menuModel from this iteration, together with
                    // the shared row.
                    item.Click += delegate
                    {
                        BaseRightMenu exec = new BaseRightMenu();
                        exec.Model = model;
                        if (exec.ExecRightMenu(menuModel, row == null ? new DataRow[0] : new[] { row }) && menuModel.Refresh)
                        {
                            // The callback takes priority over searchObj and receives the
                            // appointment as its sender.
                            if (callback != null) callback(appointment, EventArgs.Empty);
                            else if (searchObj != null) searchObj.SearchLastGrid();
                        }
                    };
                    strip.Items.Add(item);
                }
                MenuStripObj = strip;
                // The strip is stored even when it is empty, but it is shown at the cursor only
                // when it has items.
                if (strip.Items.Count > 0) strip.Show(Cursor.Position);
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ex);
            }
        }
    }
}
