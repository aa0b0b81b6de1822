/*
 * Fills and runs the main shell panel after the designer has built its controls. The constructor
 * only calls InitializeComponent; OnLoad then fills the labels, top menu, shortcut links,
 * sub-system and ledger popups, and either the left tree (DefaultMainTag 2) or the tile grid with
 * quick search. Tiles and menu items carry a six-entry string[] tag (dll file, purview id, menu
 * id, url params, sub-system id, caption), which click handlers reorder into Manager.OpenModule
 * calls. _allMenus, _menus and _menuItemList are shared by the loading steps and the handlers.
 * Window buttons and title-panel mouse events go to the host through public events, and the host
 * keeps State current.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;

using Talsanix.Business;
using Talsanix.Business.Impl;
using Talsanix.Control;
using Talsanix.Control.Model;
using Talsanix.Core;
using Talsanix.Data;
using Talsanix.Main.Model;
using Talsanix.Main.Properties;
using Talsanix.Main.View;
using Talsanix.Model;
using Talsanix.Util;
namespace Talsanix.Main.Control
{
	public partial  class MainPanelControlEx : UserControl
	{
		#region variables and events
		
		
		#region variables
		
		/// <summary>
		/// Screen DPI, set from outside before OnLoad. Every tile size and step is inches times
		/// these values, so zero gives zero-size tiles. At 96 DPI a tile is 1.14*96 = 109 px wide
		/// and 1.32*96 = 127 px high.
		/// </summary>
		public float DpiX;
		public float DpiY;
		
		/// <summary>
		/// Passed unchanged as the permission condition to MainImpl.GetChildsMenu in
		/// OnMenuTopItemClick.
		/// </summary>
		string _purviewCond = string.Empty;
		/// <summary>
		/// Filled by SetTopMenus only outside DefaultMainTag 2 mode. In that mode it stays an empty
		/// table with no columns, so SetDefaultMenu finds no row and hides lblMenuTitle.
		/// </summary>
		DataTable _allMenus = new DataTable();
		/// <summary>
		/// Key is the two-character MenuStruct of a group row that has at least one child. Value is
		/// that group's tiles, which OnTriggerMenu shows or hides as a set.
		/// </summary>
		Dictionary<string,List<Menu_Item>> _menus = new Dictionary<string, List<Menu_Item>>();
		/// <summary>
		/// Every tile created by SetMenus. SetMenus counts it for fixed-row placement, and
		/// SetNotifys searches it for badge numbers.
		/// </summary>
		List<Menu_Item> _menuItemList = new List<Menu_Item>();
		bool _isFinish = true;
		/// <summary>
		/// Set just before a popup is focused, so the first LostFocus after opening is ignored.
		/// Only a later loss of focus hides the popup.
		/// </summary>
		bool _firstSubItemFocus = false;
		bool _firstAccountsFocus = false;
		/// <summary>
		/// Filled through ref by MainImpl.GetMenusByMenuType and handed to the quick-search lookup
		/// as its SourceSQL.
		/// </summary>
		private string _menuSql;
		/// <summary>
		/// Tree button chosen last. OnMenuTopItemClick ignores clicks while this is null, and
		/// OnMenuButtonClick compares against it to decide whether to ask before closing pages.
		/// </summary>
		private Button _lastMenuButton;
		/// <summary>
		/// Same columns as the sub-system table. Rows are imported only for sub-systems that got a
		/// top menu entry. In DefaultMainTag 2 mode it stays empty.
		/// </summary>
		DataTable _subItemMenu;
		/// <summary>
		/// First top menu item in DefaultMainTag 2 mode. OnMenuButtonClick reloads it whenever a
		/// tree button is chosen.
		/// </summary>
		ToolStripMenuItem _firstMenuItem;
		/// <summary>
		/// Top menu item whose children fill the tiles now. A second click on the same item is
		/// ignored.
		/// </summary>
		ToolStripMenuItem _lastMenuItem;
		SubItemForm _subItemForm;
		SubItemForm _accountsItemForm;
		/// <summary>
		/// Window state written by the host. The maximize button reads it to choose between the
		/// maximize and restore images.
		/// </summary>
		public FormWindowState State;
		#endregion
		
		#region events
		
		
		/// <summary>
		/// The three button events are raised with null sender and arguments. The host does the
		/// actual window change.
		/// </summary>
		public event EventHandler OnMaxButtonCallBack;
		public event EventHandler OnMinButtonCallBack;
		public event EventHandler OnCloseButtonCallBack;
		public event EventHandler OnTopPanelMouseDoubleClickCallBack;
		/// <summary>
		/// These forward the original sender and mouse arguments from the title panels, so the host
		/// can use them, for example to move the window.
		/// </summary>
		public event MouseEventHandler OnTopMouseDownCallback;
		public event MouseEventHandler OnTopMouseUpCallBack;
		public event MouseEventHandler OnTopMouseMoveCallBack;
		
		
		#endregion
		
		#endregion
		
		#region constructors
		
		public MainPanelControlEx()
		{
			InitializeComponent();
		}
		#endregion
		
		#region private method
		/// <summary>
		/// 	初始化数据，绑定
		/// </summary>
		public  void OnLoad()
		{
			// The steps run in a fixed order. SetTopMenus fills _allMenus, _subItemMenu, _menuSql
			// and _firstMenuItem, which the later steps read. An exception in any step skips the
			// rest and shows its message.
			try {
				// The wait form is hidden in finally, so it goes away on both success and failure.
				WaitForm.ShowForm();
				toolStripLabel1.Text = "版本号：" + SystemInfo.Instance.Version;
				SetDesktop();
				SetFormObject();
				// Must precede SetDefaultMenu, SetSubItemForm and SetMenus, which read the tables
				// it fills.
				SetTopMenus();
				SetGallerys();
				SetDefaultMenu();
				SetSubItemForm();
				SetAccounts();
				// Mode 2 builds the left tree, and tiles load per top-menu click. Any other value
				// builds all tiles from _allMenus plus the quick-search lookup, and hides the
				// tree.
				if(SystemInfo.Instance.DefaultMainTag == 2){
					InitLeftMenu();
				}else{
					SetMenus();
					SetSearchMenus();
					tv_left.Visible = false;
				}
				// Returns at once in mode 2, because no tiles exist in _menuItemList yet.
				SetNotifys();
				SetHostEntry();
				// Runs on a new thread that is not joined, so loading goes on in parallel with it.
				new Thread(MainImpl.DnsHostEntry).Start();
				mark_timer.Start();
			} catch(Exception ex) {
				MessageUtil.Show(ex.Message);
			} finally {
				WaitForm.HideForm();
			}
		}
		/// <summary>
		/// 	设置窗体对象
		/// </summary>
		private void SetFormObject()
		{
			this.lbUserName.Text = ERPInfo.Instance.UserName;
			this.tsmi_userName.Text = "用户名：" + ERPInfo.Instance.UserName;
			
			this.tsmi_account_book.Text = "账套：" + ERPInfo.Instance.AccountBook;
			// Example: ClientName "A" and SubSysName "B" give "A-B". With an empty SubSysName only
			// "A" is shown.
			lblSubTitle.Text = !string.IsNullOrEmpty(ERPInfo.Instance.SubSysName) ? SystemInfo.Instance.ClientName + "-" + ERPInfo.Instance.SubSysName : SystemInfo.Instance.ClientName;
			pl_top_left.BackgroundImage = BitMapHelper.getBitmap(BitMapEnum.logobg);
			// Splits the right-hand column evenly between the two shortcut lists.
			ResetPanelWidth();
		}
		/// <summary>
		/// 	设置子系统窗体
		/// </summary>
		private void SetSubItemForm()
		{
			// The popup is a child of this control at (180,40) and is brought to front so it
			// overlays the panels. It stays hidden until label2 is clicked.
			_subItemForm = new SubItemForm();
			_subItemForm.Location = new Point(180, 40);
			Controls.Add(_subItemForm);
			_subItemForm.BringToFront();
			_subItemForm.OnbtnSubItemClick += new EventHandler(OnSubItemClick);
			_subItemForm.LostFocus += OnSubFormLostFocus;
			// The popup lists every sub-system except the current one.
			_subItemForm.SetDataSource(GetSubItem());
		}
		/// <summary>
		/// 	设置切换账套
		/// </summary>
		private void SetAccounts()
		{
			//暂时去掉当前账套
			string _sqlWhere = string.Format("where ShowName !='{0}'",(ERPInfo.Instance.AccountBook + "").Replace("'", "''"));
			// Lists every ledger except the current one by ShowName. Single quotes are doubled, so
			// a'b is sent as a''b.
			DataTable _dataSource = MainImpl.GetLedgerList(_sqlWhere);
			// With no other ledger, the switch button and label are hidden and _accountsItemForm
			// stays null. The label that opens it can then not be clicked.
			if(_dataSource.Rows.Count == 0){
				button4.Visible = false;
				label1.Visible = false;
				return;
			}
			_accountsItemForm = new SubItemForm();
			_accountsItemForm.BackColor = Color.Transparent;
			// A first parent only; CalcPopupLocation later moves it onto the enclosing Form.
			xtpFirst.Controls.Add(_accountsItemForm);
			// Each resize of this control recomputes the popup position and size.
			this.Resize += new EventHandler(FrmMain_Resize);
			_accountsItemForm.LostFocus += OnAccountLostFocus;
			_accountsItemForm.OnbtnSubItemClick += new EventHandler(OnAccountsClick);
			_accountsItemForm.SetAccountsSource(_dataSource);
		}
		private void FrmMain_Resize(object sender, EventArgs e)
		{
			CalcPopupLocation();
		}
		/// <summary>
		/// 计算 账套 弹出框 的位置。
		/// </summary>
		private void CalcPopupLocation()
		{
			// Moves the popup onto the nearest Form above this control. Without such a Form,
			// Parent becomes null and nothing else is done.
			_accountsItemForm.Parent = GetParent(this.Parent);
			Form form = _accountsItemForm.Parent as Form;
			if(form!=null){
				// Starts from the point just below label1 in its panel's coordinates. The loop
				// adds the Top and Left of each ancestor from this.Parent up to, but not
				// including, the form.
				int top = label1.Top + label1.Height;
				int left = label1.Left;
				System.Windows.Forms.Control ct = this.Parent;

				while(ct!=form){
					top += ct.Top;
					left += ct.Left;
					ct = ct.Parent;
				}
				// Size and position are only adjusted when the form is taller than 100 px.
				if(ct.Height>100){
					// The popup would pass the bottom edge. If there is more room above, it goes
					// above the label, shrunk and pinned to top 0 when too tall. Otherwise it is
					// shrunk to end 30 px above the bottom. Example: form 600, top 500, label 12,
					// popup 200: room above 488 > 100, so top = 500 - 12 - 200 = 288.
					if(top+label1.Height+ _accountsItemForm.Height>ct.Height){
						if(top-label1.Height>ct.Height-top){
							if(_accountsItemForm.Height>top-label1.Height){
								_accountsItemForm.Height=top-label1.Height;
								top = 0;
							}else{
								top = top-label1.Height - _accountsItemForm.Height;
							}
						}else{
							_accountsItemForm.Height=ct.Height-top-30;
						}
					}
					// Same fit rule on the horizontal axis, with label1.Width in place of the
					// height.
					if(left + _accountsItemForm.Width>ct.Width){
						if(left+label1.Width>ct.Width-left){
							if(_accountsItemForm.Width>left + label1.Width){
								_accountsItemForm.Width=left + label1.Width;
								left=0;
							}else
								left = left + label1.Width - _accountsItemForm.Width;
						}
						else
							_accountsItemForm.Width = ct.Width - left - 30;
					}
					
					// Centers the popup under label1. The term this.Width - pl_top_right.Width is
					// the right panel's x offset. Example: 1275 - 370 = 905. With left 23, label
					// 53 and popup 200: 23 + 905 + 26 - 100 = 854.
					_accountsItemForm.Left=left+(this.Width-pl_top_right.Width)+label1.Width/2-_accountsItemForm.Width/2;
					_accountsItemForm.Top = top;
				}
				// Brings the popup to front even when the form is too short to be adjusted.
				_accountsItemForm.BringToFront();
			}
		}
		/// <summary>
		/// 获取窗体的父窗体
		/// </summary>
		/// <param name="ctr"></param>
		/// <returns></returns>
		private Form GetParent(System.Windows.Forms.Control ctr)
		{
			// Walks Parent links recursively. Returns the first Form found, or null at the top of
			// the chain.
			if(ctr==null) return null;
			else return ctr is Form? ctr as Form:GetParent(ctr.Parent);
		}
		/// <summary>
		/// 	设置主菜单窗体
		/// </summary>
		private void SetMenus()
		{
			//判断是否在线版 在线版默认进入线上版
			DataRow[] _onlineSubs = MainImpl.GetSubSystems().Select(string.Format("SubSysId={0}", ERPInfo.Instance.SubSysId));
			// If the current sub-system is not in use, ERPInfo switches to the first sub-system
			// marked in use before any tiles are built.
			if("False".Equals(_onlineSubs[0]["UseEd"] + "")){
				_onlineSubs = MainImpl.GetSubSystems().Select("UseEd=true");
				ERPInfo.Instance.SubSysId = _onlineSubs[0]["SubSysId"] + "";
				ERPInfo.Instance.SubSysName= _onlineSubs[0]["SubSysName"] + "";
			}
			// Rows with a two-character MenuStruct are groups. Rows with four characters are tiles
			// of the group named by their first two characters.
			DataRow[] rows = _allMenus.Select("subsysid=" + ERPInfo.Instance.SubSysId);
			if(rows!=null && rows.Length>0){
				// _locationX is the vertical position of the next group bar. Example: 0.05*96 = 5
				// px to start and 0.45*96 = 43 px per bar.
				int _locationX = Convert.ToInt32(0.05 * DpiY);
				int _locationY = Convert.ToInt32(0.05 * DpiY);
				int itemX = Convert.ToInt32(0.05 * DpiY);
				int width = Convert.ToInt32(1.14 * DpiX);
				int height = Convert.ToInt32(1.32 * DpiY);
				// Tiles wrap before they reach the right-hand shortcut column.
				int maxWidth = pl_center_main.Width - pl_center_main_right.Width;
				string menuStruct = string.Empty;
				// Combined again for each bar, so later bars call OnTriggerMenu several times. It
				// only sets visibility, so the result is the same.
				MenuBar.ButtonHoverEventHandler enetEvetnHandler = null;
				foreach(DataRow r in rows){
					Func<DataRow,bool> datarow = null;
					string menuStruct2 = r["menustruct"] + "";
					string menuCaption = r["menucaption"] + "";
					string menuid = r["menuid"] + "";
					if(menuStruct2.Length == 2) {
						
						// Selects the group row plus its children, since the group's own
						// MenuStruct starts with itself. A count above 1 therefore means at least
						// one child.
						var dr = rows.Cast<DataRow>().Where(datarow ?? (datarow = (x) =>{ return (x["MenuStruct"] + "").Substring(0, 2) == menuStruct2; })); ;
						DataTable dt2 = dr.CopyToDataTable();
						if(dt2!=null && dt2.Rows.Count > 1) {
							// The first group with children becomes the selected one. Only its
							// tiles start visible (see the check further down).
							if(string.IsNullOrEmpty(menuStruct)) menuStruct = menuStruct2;
							// Tile layout restarts at the top left for each group, since only one
							// group's tiles are visible at a time.
							itemX = Convert.ToInt32(0.05 * DpiX);
							_locationY = Convert.ToInt32(0.05 * DpiY);
							MenuBar menuBar = new MenuBar();
							menuBar.Size = new System.Drawing.Size(Convert.ToInt32(1.52 * DpiX), Convert.ToInt32(0.46 * DpiX));
							menuBar.Location = new System.Drawing.Point(2, _locationX);
							menuBar.BackColor = Color.Transparent;
							menuBar.GetButton().Text = r["menucaption"] + "";
							menuBar.GetButton().Tag = r;
							enetEvetnHandler += new MenuBar.ButtonHoverEventHandler(OnTriggerMenu);
							// The hover or click behaviour of the bar comes from the MemuEventType
							// setting.
							menuBar.SetHoverEvent(enetEvetnHandler, (MenuEventType)SystemInfo.Instance.MemuEventType);
							_locationX += Convert.ToInt32(0.45 * DpiY);

							if(menuStruct2 == menuStruct){
								menuBar.SetDefaultSelectMenu(menuBar);
								menuBar.SetButtonState(MenuButtonState.selectState);
							}
							// Group bars sit in the left panel, where the tree would be in mode 2.
							pl_center_left.Controls.Add(menuBar);
							// Registers the group before its tiles. A tile is added to _menus only
							// if its group row came earlier in rows.
							if(!_menus.Keys.Contains(menuStruct2)){
								_menus.Add(menuStruct2, new List<Menu_Item>());
							}
						}
					}
					if(menuStruct2.Length == 4) {
						string MouseOutImg = PubUtil.MainMenuDefaultImage + r["MouseOutImg"];
						string MouseOverImg = PubUtil.MainMenuDefaultImage + r["MouseOverImg1"];
						// Tag layout, shared with SetTopMenus and OnMenuTopItemClick: 0 dll file,
						// 1 purview id, 2 menu id, 3 url params, 4 sub-system id, 5 caption.
						string[] tag = new[] {
							r["DllFileName"] + "",
							r["PurviewId"] + "",
							r["MenuId"] + "",
							r["UrlParams"] + "",
							r["SubSysId"] + "",
							r["menucaption"] + ""
						};
						Menu_Item menu = new Menu_Item();
						// The menuRow column is optional. Missing or empty gives 0, which means
						// flowing placement.
						menu.menuRow = r.Table.Columns.Contains("menuRow") && !string.IsNullOrEmpty(r["menuRow"] + "") ? Convert.ToInt32(r["menuRow"]+"") : 0;
						menu.Name = menuid;
						menu.Size = new Size(width, height);
						menu.menuNode = menuStruct2.Substring(0, 2);
						menu.SetMenuCaption(menuCaption);
						menu.SetRoundRadius = 20;
						menu.GetButton().Tag = tag;
						menu.GetButton().Click += new EventHandler(this.OnMenuItemClick);
						// Missing image files fall back to the embedded default_icon.
						menu.SetMenuImg(File.Exists(MouseOutImg) ? Image.FromFile(MouseOutImg) : Resources.default_icon);
						menu.SetMenuHoverImg(File.Exists(MouseOverImg) ?  Image.FromFile(MouseOverImg) : Resources.default_icon);
						// Fixed row: x follows the count of tiles already in the same row and
						// group. Count 0 gives 5; count 2 at 96 DPI gives 2*115 + 5 = 235. y is
						// height*(row-1), so row 3 gives 254.
						if(menu.menuRow > 0){
							int count = _menuItemList.Where(o=>o.menuRow==menu.menuRow && o.menuNode==menu.menuNode).Count();
							itemX= count == 0 ?5: count * Convert.ToInt32(1.2 * DpiX) +5;
							_locationY = (height + 0) * (menu.menuRow - 1);
							menu.Location = new Point(itemX, _locationY);
						}else{
							menu.Location = new Point(itemX, _locationY);
							itemX += Convert.ToInt32(1.2 * DpiX);
							if(itemX+ width>maxWidth){
								itemX = 5;
								_locationY += height;
							}
						}
						// Tiles outside the default group start hidden until OnTriggerMenu shows
						// them.
						if(menuStruct != menuStruct2.Substring(0, 2)){
							menu.Visible = false;
						}
						pl_center_main.Controls.Add(menu);
						var menuList = new List<Menu_Item>();
						// TryGetValue replaces menuList with the stored list, so the tile goes
						// into its group's entry in _menus.
						if(_menus.TryGetValue(menuStruct2.Substring(0, 2), out menuList)){
							menuList.Add(menu);
						}
						_menuItemList.Add(menu);
					}
				}
			}
		}
		/// <summary>
		/// 	设置快捷查询菜单
		/// </summary>
		private void SetSearchMenus()
		{
			// The lookup stores MenuId as its value and shows SearchMenuCaption.
			// OnOpenSearchModule reads the value back to find the row.
			this.lueUserName.ValueMember = this.lueUserName.ValueField = "MenuId";
			this.lueUserName.TextMember = "SearchMenuCaption";
			this.lueUserName.SourceSQL = this._menuSql;
			// Only four-character MenuStruct rows (openable tiles) are searchable, not group rows.
			this.lueUserName.DataSource = _allMenus.Select("len(MenuStruct)=4").CopyToDataTable();
		}
		/// <summary>
		/// 	设置快捷通道
		/// </summary>
		private void SetGallerys()
		{
			// Rows with grouptagid 1 go to the left list and grouptagid 2 to the right list. Each
			// link is an arrow picture plus a label.
			DataTable dt = MainImpl.GetGallerysByUserId();
			int _locationY = 10;
			int _itemHeight = 30;
			int _left = 12;
			int _width = pl_center_main_bottom_left_main.Width;
			int col = _width / 3;
			DataRow[] rows = dt.Select("grouptagid=1");
			DataRow[] rows2 = dt.Select("grouptagid=2");
			for(var i = 0; i < rows.Count(); i++) {
				DataRow r = rows[i];
				// Links are 30 px apart from y 10, so the third link sits at 10 + 2*30 = 70. Its
				// label is 20 px right of the arrow and 3 px higher.
				if(i > 0) {
					_locationY += _itemHeight;
				}
				PictureBox pb = new PictureBox();
				pb.BackgroundImage = Resources.arrows;
				pb.Size = new Size(16, 16);
				pb.Location = new Point(_left, _locationY);
				Label lb = new Label();
				lb.Location = new Point(_left + 20, _locationY - 3);
				lb.Text = r["DllShowCaption"] + "";
				lb.Font = new Font("微软雅黑", 10F);
				lb.ForeColor = ColorTranslator.FromHtml("#0a57a7");
				// The whole row is kept on the label; OnLabelMouseClick reads its columns to open
				// the module.
				lb.Tag = r;
				lb.MouseMove += new MouseEventHandler(this.OnLabelMouseMove);
				lb.MouseLeave += new EventHandler(this.OnLabelMouseLeave);
				lb.MouseClick += new MouseEventHandler(this.OnLabelMouseClick);
				pl_center_main_bottom_left_main.Controls.Add(pb);
				pl_center_main_bottom_left_main.Controls.Add(lb);
			}
			// The second list restarts at the top of its own panel.
			_locationY = 10;
			for(var i = 0; i < rows2.Count(); i++) {
				DataRow r = rows2[i];
				if(i > 0) {
					_locationY += _itemHeight;
				}
				PictureBox pb = new PictureBox();
				pb.BackgroundImage = Resources.arrows;
				pb.Size = new Size(16, 16);
				pb.Location = new Point(_left, _locationY);
				Label lb = new Label();
				lb.Location = new Point(_left + 20, _locationY - 3);
				lb.Text = r["DllShowCaption"] + "";
				lb.Font = new Font("微软雅黑", 10F);
				lb.ForeColor = ColorTranslator.FromHtml("#0a57a7");
				lb.Tag = r;
				lb.MouseMove += new MouseEventHandler(this.OnLabelMouseMove);
				lb.MouseLeave += new EventHandler(this.OnLabelMouseLeave);
				lb.MouseClick += new MouseEventHandler(this.OnLabelMouseClick);
				pl_center_main_bottom_right_main.Controls.Add(pb);
				pl_center_main_bottom_right_main.Controls.Add(lb);
			}
		}
		/// <summary>
		/// 	BOM卡子系统子项
		/// </summary>
		/// <returns></returns>
		private DataRow[] GetSubItem()
		{
			// Every listed sub-system except the current one. In mode 2, _subItemMenu has no rows,
			// so the result is empty.
			var dataRow = _subItemMenu.Select(string.Format("SubSysId <>'{0}'", ERPInfo.Instance.SubSysId));
			return dataRow;
		}
		/// <summary>
		/// 	初始化左侧菜单集合
		/// </summary>
		private void InitLeftMenu()
		{
			DataTable dt = MainImpl.GetLeftTreeView();
			// Tree nodes are keyed by speciesno, with parents taken as two-character key prefixes.
			// A button click goes to OnMenuButtonClick.
			this.tv_left.ParentField = "speciesno";
			this.tv_left.ParentKeyLength = 2;
			this.tv_left.TextField = "speciesname";
			this.tv_left.OnButtonClickEvent += new TreeViewCustom.ButtonClickEventHandler(OnMenuButtonClick);
			tv_left.SetDataSource(dt);
		}
		/// <summary>
		/// 	初始化顶部菜单
		/// </summary>
		private void SetTopMenus()
		{
			DataTable dtSystems = MainImpl.GetSubSystems();
			// Clone copies the columns only. Rows are imported later for each sub-system that gets
			// a top menu.
			_subItemMenu = dtSystems.Clone();
			// Mode 2: each returned row becomes one top item tagged with its DataRow. A click
			// loads that row's children as tiles, and _allMenus is not filled.
			if(SystemInfo.Instance.DefaultMainTag == 2){
				DataTable Menus = MainImpl.GetMenusByMenuType(ref _menuSql);
				for(int j = 0; j < Menus.Rows.Count; j++) {
					DataRow item2 = Menus.Rows[j];
					string d = item2["MenuCaption"] + "";
					ToolStripMenuItem mysheIermi = new ToolStripMenuItem();
					mysheIermi.Text = d;
					mysheIermi.Tag = item2;
					mysheIermi.Font = new Font("微软雅黑", 12F);
					mysheIermi.BackColor = Color.Transparent;
					mysheIermi.ForeColor = Color.White;
					mysheIermi.Click += new EventHandler(this.OnMenuTopItemClick);
					this.menuMain.Items.Add(mysheIermi);
					if(j==0) _firstMenuItem = mysheIermi;

				}
			}else{
				// Other modes: each sub-system in use gets a top item with two dropdown levels,
				// groups (two-character MenuStruct) and their items (four characters with the same
				// prefix).
				_allMenus = MainImpl.GetMenusByMenuType(ref _menuSql);
				foreach(DataRow item in dtSystems.Rows) {
					
					string subSysId = item["SubSysId"] + "";
					string tag = item["useed"] + "";
					// Only the literal "True" passes. Any other value, DBNull included, skips the
					// sub-system.
					if(!"True".Equals(tag))
					{
						continue;
					}
					bool flag = false;
					ToolStripMenuItem mysheIermi = new ToolStripMenuItem();
					mysheIermi.Text = item["SubSysName"] + "";
					mysheIermi.Tag = subSysId;
					mysheIermi.Font = new Font("微软雅黑", 12F);
					mysheIermi.BackColor = Color.Transparent;
					mysheIermi.ForeColor = Color.White;
					mysheIermi.DropDownClosed += new EventHandler(this.OnMenuItemDropDownClosed);
					mysheIermi.DropDownOpened += new EventHandler(this.OnMenuItemDropDownOpened);
					DataTable dtMemus = new DataTable();
					// CopyToDataTable throws on an empty sequence. The catch leaves an empty
					// table, so the check below skips a sub-system without groups.
					try {
						Func<DataRow,bool> datarow = null;
						DataRow[] dr = _allMenus.Rows.Cast<DataRow>().Where(datarow ?? (datarow = (x) => { return x["subsysid"] + "" == subSysId && (x["MenuStruct"]+"").Length == 2 ; })).ToArray(); ;
						dtMemus = dr.CopyToDataTable();
					} catch(Exception) {
					}
					if(dtMemus != null && dtMemus.Rows.Count > 0) {
						foreach(DataRow item2 in dtMemus.Rows) {
							string menuStruct = item2["MenuStruct"] + "";
							string d = item2["MenuCaption"] + "";
							ToolStripMenuItem mysheIermiSub = new ToolStripMenuItem(d);
							mysheIermiSub.Font = new Font("微软雅黑", 10F);
							try {
								DataTable dt = new DataTable();
								try {
									Func<DataRow,bool> datarow = null;
									DataRow[] dr = _allMenus.Rows.Cast<DataRow>().Where(datarow ?? (datarow = (x) => { return x["subsysid"] + "" == subSysId && (x["MenuStruct"]+"").Length == 4 && (x["MenuStruct"]+"").Substring(0, 2) == menuStruct; })).ToArray(); ;
									dt = dr.CopyToDataTable();
								} catch(Exception) {
								}
								// A group is added only when it has items. flag then records that
								// the sub-system has at least one non-empty group.
								if(dt != null && dt.Rows.Count > 0) {
									flag = true;
									foreach(DataRow sub in dt.Rows) {
										ToolStripMenuItem mysheIermi1 = new ToolStripMenuItem();
										mysheIermi1.Text = sub["MenuCaption"] + "";
										mysheIermi1.Font = new Font("微软雅黑", 10F);
										// Same six-entry tag layout as the tiles, read by
										// OnItemClick.
										mysheIermi1.Tag = new[] {sub["DllFileName"]  + "",
											sub["PurviewId"]  + "",
											sub["MenuId"]  + "",
											sub["UrlParams"]  + "",
											subSysId ?? "",sub["MenuCaption"] + ""};
										mysheIermi1.Click += new EventHandler(this.OnItemClick);
										mysheIermiSub.DropDownItems.Add(mysheIermi1);
									}
									mysheIermi.DropDownItems.Add(mysheIermiSub);
								}
							} catch(Exception ex) {
								MessageUtil.Show(ex);
							}

						}
						// Sub-systems without any item get no top entry and no row in
						// _subItemMenu, so the switch popup does not list them either.
						if(flag) {
							this.menuMain.Items.Add(mysheIermi);
							_subItemMenu.ImportRow(item);
						}
					}
				}
			}
		}
		/// <summary>
		/// 	设置默认菜单
		/// </summary>
		private void SetDefaultMenu()
		{
			// Looks up HeadMenuId by string comparison with menuid. No match, or an empty
			// _allMenus, hides the title link.
			DataRow m = _allMenus.AsEnumerable().FirstOrDefault(x => SystemInfo.Instance.HeadMenuId == (x["menuid"] + ""));
			if(m != null)
			{
				lblMenuTitle.Text = m["menucaption"] + "";
				// Same tag layout as the tiles, so OnMenuTitleClick opens it the same way.
				lblMenuTitle.Tag = new[] {
					m["DllFileName"] + "",
					m["PurviewId"] + "",
					m["MenuId"] + "",
					m["UrlParams"] + "",
					m["SubSysId"] + "",
					m["menucaption"] + ""
				};
				lblMenuTitle.Visible = true;
			}
			else
			{
				lblMenuTitle.Visible = false;
			}
		}
		/// <summary>
		/// 	设置菜单数字
		/// </summary>
		private void SetNotifys()
		{
			// Badges exist only on tiles built by SetMenus; with none, the database is not
			// queried.
			if (_menuItemList == null || _menuItemList.Count == 0) return;
			DataTable dt = MainImpl.GetNotifys(ERPInfo.Instance.SubSysId, ERPInfo.Instance.UserId);
			foreach(DataRow r in dt.Rows) {
				string menuId = r["menuid"] + "";
				string moduleId= r["moduleid"] + "";
				string num = r["num"] + "";
				// Rows need a menu id or a module id; rows with neither are skipped.
				if(string.IsNullOrWhiteSpace(menuId) && string.IsNullOrWhiteSpace(moduleId)) continue;
				Menu_Item item = null;
				// A menu id matches a tile's Name. Otherwise the module id is matched against
				// tag[1], the purview id.
				if(!string.IsNullOrWhiteSpace(menuId)){
					Func<Menu_Item,bool> menu = null;
					item = _menuItemList.Cast<Menu_Item>().FirstOrDefault(menu ?? (menu = (x) => { return x.Name  == menuId;}));
				}else{
					try {
						Func<Menu_Item,bool> menu = null;
						item = _menuItemList.Cast<Menu_Item>().FirstOrDefault(menu ?? (menu = (x) => { return (x.GetButton().Tag as string[])[1] == moduleId ;}));
					} catch(Exception ex) {
						MessageUtil.Show(ex);
					}
				}
				int _n = 0;
				// A badge is set only when the tile exists and num parses as an int. Non-numeric
				// counts are ignored.
				if(item!=null && int.TryParse(num,out _n))
					item.SetMenuNum(_n);
			}
		}
		/// <summary>
		/// 	设置域名跳转
		/// </summary>
		private void SetHostEntry(){
			try {
				// 字段检查
				InitHostEntryField();
				
				string sql = "select DnsHostEntry from p_systemtab";
				DataTable dt = SqlHelper.ExecuteDataTable(sql);
				if(dt != null && dt.Rows.Count > 0) {
					string hostEntry = dt.Rows[0]["DnsHostEntry"] + "";
					// A value whose first dot-separated part parses as an int is treated as a
					// numeric address and left as is. Otherwise the name is resolved and its first
					// address is stored in InternetIP. Every failure is swallowed.
					var p = hostEntry.Substring(0, hostEntry.IndexOf("."));
					int n = 0;
					if(!string.IsNullOrWhiteSpace(hostEntry) && !int.TryParse(p, out n)) {
						string ip = Dns.GetHostEntry(hostEntry).AddressList[0]+"";
						sql = string.Format("update p_systemtab set InternetIP = '{0}'", ip.Replace("'", "''"));
						int result = SqlHelper.ExecuteNonQuery(sql);
					}
				}
			} catch(Exception) {
				
			}
		}
		/// <summary>
		/// 初始化域名跳转字段
		/// </summary>
		private void InitHostEntryField(){
			try {
				// When the column already exists, the ALTER throws. The update below is then
				// skipped, so existing DnsHostEntry values keep their content.
				string sql = "alter table p_systemtab add DnsHostEntry varchar(50)";
				int result = SqlHelper.ExecuteNonQuery(sql);
				sql = "update p_systemtab set DnsHostEntry = InternetIP";
				result = SqlHelper.ExecuteNonQuery(sql);
			} catch(Exception) {
			}
		}
		/// <summary>
		/// 	设置我的桌面
		/// </summary>
		private void SetDesktop(){
			// The desktop tab appears only when DesktopUrl is set. User placeholders in the URL
			// are filled by ReplaceHelper first.
			if(!string.IsNullOrEmpty(SystemInfo.Instance.DesktopUrl)){
				xtpDesktop.PageVisible = true;
				moduleWebView1.Navigate(ReplaceHelper.ReplaceUserInfo(SystemInfo.Instance.DesktopUrl), 1);
			}else{
				xtpDesktop.PageVisible = false;
			}
		}
		#endregion
		#region 子菜单事件
		/// <summary>
		/// 	顶层菜单项下拉打开事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnMenuItemDropDownOpened(object sender, EventArgs e)
		{
			ToolStripMenuItem sm = sender as ToolStripMenuItem;
			if(sm != null){
				// The menu bar text is white on a colored band. It turns black while the dropdown
				// is open and white again when it closes.
				sm.ForeColor = Color.Black;
			}
		}
		/// <summary>
		/// 	顶层菜单项下拉关闭事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnMenuItemDropDownClosed(object sender, EventArgs e)
		{
			ToolStripMenuItem sm = sender as ToolStripMenuItem;
			if (sm != null){
				sm.ForeColor = Color.White;
			}
		}
		/// <summary>
		/// 	顶层菜单子项单击事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnItemClick(object sender, EventArgs e)
		{
			try {
				ToolStripMenuItem sm = sender as ToolStripMenuItem;
				string[] tag = (string[]) sm.Tag;
				// TabMain is set before each call so the module opens as a page in this control's
				// tab set.
				Manager.TabMain = tabMain;
				// Arguments in order: menu id, caption, dll file, purview id, url params. The
				// sub-system id in tag[4] is not passed.
				Manager.OpenModule(tag[2], tag[5], tag[0], tag[1], tag[3]);
			} catch(Exception ex) {
				MessageUtil.Show(ex.Message);
			}
		}
		/// <summary>
		/// 	快捷查询Label鼠标离开
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void OnLabelMouseLeave(object sender, EventArgs e)
		{
			Label lb = sender as Label;
			// Restores the look given in SetGallerys after the hover style.
			lb.Font = new Font("微软雅黑", 10F);
			lb.ForeColor = ColorTranslator.FromHtml("#0a57a7");

		}
		/// <summary>
		/// 	快捷查询Label鼠标经过
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void OnLabelMouseMove(object sender, MouseEventArgs e)
		{
			Label lb = sender as Label;
			lb.Font = new Font("微软雅黑", 10F, FontStyle.Bold | FontStyle.Underline);
			lb.ForeColor = ColorTranslator.FromHtml("#1ba109");
			// The hand cursor is set on this whole control, not on the label alone.
			Cursor = Cursors.Hand;
		}
		/// <summary>
		/// 	快捷查询Label击事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void OnLabelMouseClick(object sender, MouseEventArgs e)
		{
			Label lb = sender as Label;
			DataRow r = lb.Tag as DataRow;
			if(r != null)
			{ 
				Manager.TabMain = tabMain;
				// Gallery rows use their own columns. LinkModeTag takes the fifth argument, where
				// tiles pass UrlParams.
				Manager.OpenModule(r["LMenuId"]+"", r["DllShowCaption"]+"", r["ObjDll"]+"", r["PurviewId"]+"",r["LinkModeTag"]+"");
			}
		}
		/// <summary>
		/// 	顶层工具栏触发事件
		/// </summary>
		/// <param name="before"></param>
		/// <param name="after"></param>
		public void OnTriggerMenu(Button before,Button after)
		{
			// No previous bar means the first selection, and nothing changes. Otherwise the old
			// group's tiles are hidden and the new group's tiles are shown, both keyed by the
			// bar's group MenuStruct.
			if(before != null) {
				DataRow dtBefore = before.Tag as DataRow;
				DataRow dtAfter = after.Tag as DataRow;
				if(dtBefore!=null){
					var itemsBefore = new List<Menu_Item>();
					var itemsAfter = new List<Menu_Item>();
					if(_menus.TryGetValue(dtBefore["menustruct"]+"", out itemsBefore)){
						foreach(Menu_Item o in itemsBefore){
							o.Visible = false;
						}
					}
					if(_menus.TryGetValue(dtAfter["menustruct"]+"", out itemsAfter)){
						foreach(Menu_Item o in itemsAfter){
							o.Visible = true;
						}
					}
				}
				
			}
		}
		/// <summary>
		/// 菜单按钮点击事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void OnMenuItemClick(object sender, EventArgs e)
		{
			try {
				// Reads the tile tag set in SetMenus or OnMenuTopItemClick. Failures are logged
				// and shown, not rethrown.
				Button btn = (Button) sender;
				string[] tag = (string[]) btn.Tag;
				Manager.TabMain = tabMain;
				Manager.OpenModule( tag[2], tag[5], tag[0], tag[1], tag[3]);
			} catch(Exception ex) {
				LogUtil.WriteError("打开模块失败!", ex);
				MessageUtil.Show(ex.Message);
			}
		}
		/// <summary>
		/// Menu Title 点击事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnMenuTitleClick(object sender, EventArgs e)
		{
			try {
				Label lbl = (Label) sender;
				// The tag comes from SetDefaultMenu.
				string[] tag = (string[]) lbl.Tag;
				Manager.TabMain = tabMain;
				Manager.OpenModule(tag[2], tag[5], tag[0], tag[1], tag[3]);
			} catch(Exception ex) {
				MessageUtil.Show(ex.Message);
			}
		}
		/// <summary>
		/// Left TreeView 按钮点击事件
		/// </summary>
		/// <param name="button"></param>
		private void OnMenuButtonClick(Button button)
		{
			try {
				// Only switching to a different button with modules open asks first. The count of
				// 2 covers the two designer pages, even when the desktop page is hidden.
				if(_lastMenuButton != button) {
					if(tabMain.TabPages.Count > 2) {
						DialogResult _res = MessageUtil.Show(ResourceKeys.ChangeMenu, MessageBoxButtons.YesNo);
						if(_res == DialogResult.Yes) {
							// Walks backwards so removing a page does not shift the pages still to
							// visit. Only pages whose Tag is a ModuleForms key are removed.
							int _tabPageCount =  tabMain.TabPages.Count;
							for(int i = _tabPageCount; i>0; i--) {
								XtraTabPage _tbp = tabMain.TabPages[i - 1];
								string _tbpName = _tbp.Tag+"";
								if(Manager.ModuleForms.ContainsKey((_tbpName))) {
									DllModule _dm = Manager.ModuleForms[_tbpName];
									tabMain.TabPages.Remove(_tbp);
									Manager.ModuleForms.Remove(_dm.Id);
								}
							}
						} else
						{
							// Answering No keeps the old button and leaves the tiles unchanged.
							return; 
						}
					}
				}
				
				
				// Widens the left title panel to the label width plus 50 px.
				lblSubTitle.Text = SystemInfo.Instance.ClientName + "-" + button.Text;
				pl_top_left.Width = lblSubTitle.Width + 50;
				_lastMenuButton = button;
				// GroupId must be set before the first top menu loads. _lastMenuButton is set
				// first because OnMenuTopItemClick ignores clicks while it is null, and
				// _lastMenuItem is cleared so the first item loads again for the new button.
				ERPInfo.Instance.GroupId = (_lastMenuButton.Tag as DataRow)["smid"]+"";
				_lastMenuItem = null;
				OnMenuTopItemClick(_firstMenuItem, null);
			} catch(Exception ex) {
				MessageUtil.Show(ex.Message);
			}
		}
		/// <summary>
		/// BOM卡顶层菜单项单击事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnMenuTopItemClick(object sender, EventArgs e)
		{
			try {
				ToolStripMenuItem sm = sender as ToolStripMenuItem;
				// Ignores a null sender, clicks before any tree button was chosen, and a second
				// click on the item already shown.
				if (sm==null || _lastMenuButton == null || _lastMenuItem == sm) return;
				_lastMenuItem = sm;
				DataRow dr = sm.Tag as DataRow;
				DataTable dt = MainImpl.GetChildsMenu(dr["subsysid"] + "", dr["MenuStruct"] + "", _purviewCond);
				int _locationX = Convert.ToInt32(0.05 * DpiY);
				int _locationY = Convert.ToInt32(0.05 * DpiY);
				int itemX = Convert.ToInt32(0.05 * DpiY);
				int width = Convert.ToInt32(1.14 * DpiX);
				int height = Convert.ToInt32(1.32 * DpiY);
				int maxWidth = pl_center_main.Width - pl_center_main_right.Width;
				// Clears the old tiles before the new ones are added, so only this item's children
				// remain.
				pl_center_main.Controls.Clear();
				if(dt != null && dt.Rows.Count > 0) {
					foreach(DataRow item in dt.Rows) {
						// Lets the UI repaint while tiles are built; other queued events can run
						// inside this loop.
						Application.DoEvents();
						string MouseOutImg = PubUtil.MainMenuDefaultImage + item["MouseOutImg"];
						string MouseOverImg = PubUtil.MainMenuDefaultImage + item["MouseOverImg1"];
						Menu_Item mysheIermi = new Menu_Item();
						mysheIermi.Name = item["menuid"] + "";
						mysheIermi.Size = new System.Drawing.Size(width, height);
						// Tiles flow left to right. At 96 DPI: x 5, 120, 235 … 810. After 810 the
						// next x is 925, and 925 + 109 > 966 (1128 - 162), so it wraps to 5. That
						// gives 8 tiles per row.
						mysheIermi.Location = new Point(itemX, _locationY);
						mysheIermi.SetMenuCaption(item["menuCaption"] + "");
						mysheIermi.SetRoundRadius = 20;
						mysheIermi.GetButton().Tag = new[] {
							item["DllFileName"] + "", item["PurviewId"] + "",
							item["MenuId"] + "", item["UrlParams"] + "",item[ "SubSysId"] + "",item["menucaption"] + ""
						};
						mysheIermi.GetButton().Click += new EventHandler(this.OnMenuItemClick);
						// A missing or unreadable image file falls back to default_icon. Here only
						// the normal image is set, with no hover image.
						try {
							mysheIermi.SetMenuImg(System.Drawing.Image.FromFile(MouseOutImg));
						} catch(Exception) {
							mysheIermi.SetMenuImg(Talsanix.Main.Properties.Resources.default_icon);
						}
						itemX+=Convert.ToInt32(1.2 * DpiX);
						if(itemX + width> maxWidth){
							itemX = 5;
							_locationY += height;
						}
						pl_center_main.Controls.Add(mysheIermi);
					}
				}
			} catch(Exception ex) {
				MessageUtil.Show(ex.Message);
			}
		}
		/// <summary>
		///     重置菜单宽度
		/// </summary>
		private void ResetPanelWidth()
		{
			// Sets heights, not widths: each shortcut list gets half the column. Example: 584
			// gives 292 each.
			pl_center_main_bottom_left.Height =
				pl_center_main_bottom_right.Height = pl_center_main_right.Height / 2;
		}
		private void ResetMenuLocation(){}
		#endregion
		#region 顶部
		/// <summary>
		/// 	顶部坐标面板双击事件 实现了窗体的最大化或还原
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnTopMouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (OnTopPanelMouseDoubleClickCallBack != null)
			{
				// The host toggles the window. The image below reads State, so the host must have
				// updated State by the time the call returns.
				OnTopPanelMouseDoubleClickCallBack(null, null);
				// Normal shows the maximize image; any other state shows the restore image.
				btnMax.BackgroundImage = State == FormWindowState.Normal ? Resources.max_default : Resources.window_default;
				ResetPanelWidth();
				ResetMenuLocation();
			}
		}
		/// <summary>
		/// 	顶部坐标面板鼠标单击事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnTopMouseDown(object sender, MouseEventArgs e)
		{
			if (OnTopMouseDownCallback != null)
				OnTopMouseDownCallback(sender, e);
		}
		/// <summary>
		/// 	顶部坐标面板鼠标弹起事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnTopMouseUp(object sender, MouseEventArgs e)
		{
			if (OnTopMouseUpCallBack != null)
				OnTopMouseUpCallBack(sender, e);
		}
		/// <summary>
		/// 	顶部坐标面板鼠标移动事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnTopMouseMove(object sender, MouseEventArgs e)
		{
			if (OnTopMouseMoveCallBack != null)
				OnTopMouseMoveCallBack(sender, e);
		}
		/// <summary>
		/// 	顶部最小化按钮单击
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnBtnMinClick(object sender, EventArgs e)
		{
			if (OnMinButtonCallBack != null)
			{
				// The panels are resized even when no host is subscribed.
				OnMinButtonCallBack(null, null);
			}
			ResetPanelWidth();
			ResetMenuLocation();
		}
		/// <summary>
		/// 	顶部最小化鼠标离去
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnBtnMinMouseLeave(object sender, EventArgs e)
		{
			btnMin.BackgroundImage = Resources.smail_default;
		}
		/// <summary>
		/// 	顶部最小化按钮鼠标经过
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnBtnMinMouseMove(object sender, MouseEventArgs e)
		{
			btnMin.BackgroundImage = Resources.smail_select;
		}
		/// <summary>
		/// 	顶部最大化按钮单击事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnBtnMaxClick(object sender, EventArgs e)
		{
			if (OnMaxButtonCallBack != null)
			{
				OnMaxButtonCallBack(null, null);
				btnMax.BackgroundImage =
					State == FormWindowState.Normal ? Resources.max_default : Resources.window_default;
				ResetPanelWidth();
				ResetMenuLocation();
			}
		}
		/// <summary>
		/// 	顶部最大化按钮鼠标离科
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnBtnMaxMouseLeave(object sender, EventArgs e)
		{
			// Restores the resting image that matches the current window state.
			if (State == FormWindowState.Normal)
			{
				btnMax.BackgroundImage = Resources.max_default;
			}
			else
			{
				btnMax.BackgroundImage = Resources.window_default;
			}
		}
		/// <summary>
		/// 	顶部最大化按钮鼠标经过
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnBtnMaxMouseMove(object sender, MouseEventArgs e)
		{
			// Hover image: maximize when Normal, restore otherwise.
			if (State == FormWindowState.Normal)
			{
				btnMax.BackgroundImage = Resources.max_select;
			}
			else
			{
				btnMax.BackgroundImage = Resources.window_select;
			}
		}
		/// <summary>
		/// 	顶部关闭按钮单击
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnBtnCloseClick(object sender, EventArgs e)
		{
			//是否退出
			if (ERPInfo.Instance.SubMenuCount == 1)
			{
				// Asks for confirmation only when SubMenuCount is 1; any other count closes at
				// once.
				DialogResult _dialog = MessageUtil.Show(ResourceKeys.IsExit, MessageBoxButtons.YesNo);
				if (_dialog == DialogResult.Yes)
				{
					OnCloseButtonCallBack(null, null);
				}
			}
			else
			{
				OnCloseButtonCallBack(null, null);
			}
		}
		/// <summary>
		/// 	顶部关闭按钮鼠标离开
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnBtnCloseMouseLeave(object sender, EventArgs e)
		{
			btnClose.BackgroundImage = Resources.close_default;
		}
		/// <summary>
		/// 	顶部关闭按钮鼠标经过
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnBtnCloseMouseMove(object sender, MouseEventArgs e)
		{
			btnClose.BackgroundImage = Resources.close_select;
		}
		#endregion
		#region tabMain
		/// <summary>
		/// 	关闭module窗体 
		/// .net 关闭 的 就是 tabPage 中该 module 的窗体
		/// delphi 关闭 的 就是 tabPage
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnTabMainClick(object sender, EventArgs e)
		{
			
			try {
				// Close-button clicks and double clicks both land here. The page is found by
				// hit-testing the current mouse position, not the event arguments.
				var _pt = MousePosition;

				DevExpress.XtraTab.ViewInfo.XtraTabHitInfo _tabInfo = tabMain.CalcHitInfo(tabMain.PointToClient(_pt));
				// Only page headers whose TabIndex is not 0 are handled. Pages whose Tag is empty
				// or not a ModuleForms key stay open.
				if (_tabInfo.HitTest == DevExpress.XtraTab.ViewInfo.XtraTabHitTest.PageHeader &&_tabInfo.Page.TabIndex != 0)
				{
					XtraTabPage _tbp = _tabInfo.Page;
					string _tbpName = _tbp.Tag + "";
					if (!string.IsNullOrWhiteSpace(_tbpName))
					{
						if (Manager.ModuleForms.ContainsKey(_tbpName))
						{
							DllModule _dm = Manager.ModuleForms[_tbpName];
							Form _f = _dm.ModuleForm as Form;
							if (_f != null)
							{
								// The module's form is closed before its page is removed and its
								// entry dropped from ModuleForms.
								_f.Close();
							}
							tabMain.TabPages.Remove(_tbp);
							Manager.ModuleForms.Remove(_dm.Id);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogHelper.Instance.WriteError(ex);
				MessageUtil.Show(ex.Message);
			}
		}
		/// <summary>
		/// 	切换系统
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnSwapUserClick(object sender, EventArgs e)
		{
			FrmSwap frmSwap = new FrmSwap();
			frmSwap.ShowDialog();
		}
		/// <summary>
		/// 	修改密码
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnUserNameClick(object sender, EventArgs e)
		{
			FrmUpdatePassword frmUpdatePwd = new FrmUpdatePassword();
			frmUpdatePwd.ShowDialog();
		}
		/// <summary>
		/// 	界面换肤
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnSettingClick(object sender, EventArgs e)
		{
			// The hand cursor stays until OnSettingMouseLeave puts the default one back.
			this.Cursor = Cursors.Hand;
			var skins = new FrmSkins();
			skins.ShowDialog();
		}
		/// <summary>
		/// 	界面换肤鼠标离开事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnSettingMouseLeave(object sender, EventArgs e)
		{
			this.Cursor = Cursors.Default;
		}
		/// <summary>
		/// 	快捷查询LookUpEdit 关闭时触发  --与手工点击查询时触发的方法作为同一方法处理
		/// 	当选中时按回车实现查询（包括查询时弹出框点选查询）
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnUserNamePopupClosed(object sender, EventArgs e){
			// Closing the lookup popup opens the chosen entry the same way as the search picture
			// does.
			OnOpenSearchModule();
		}
		/// <summary>
		/// 	单击搜索按钮
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnSearchClick(object sender, EventArgs e)
		{
			OnOpenSearchModule();
		}
		private void OnOpenSearchModule(){
			try {
				// EditValue holds the MenuId from SetSearchMenus; empty means nothing is chosen.
				string _menuId = this.lueUserName.EditValue;
				if (!string.IsNullOrEmpty(_menuId))
				{
					// Builds an unquoted filter, e.g. "MenuId=123", so a numeric MenuId column is
					// assumed.
					DataRow[] _menuRows = _allMenus.Select("MenuId=" + _menuId);
					if (_menuRows != null && _menuRows.Length > 0)
					{
						// The user confirms with the shown caption. No keeps everything as it was.
						DialogResult dlr =
							MessageUtil.Show(string.Format(ResourceKeys.OpenMenuConfirm, this.lueUserName.Text),
							                 MessageBoxButtons.YesNo);
						if (dlr == DialogResult.Yes)
						{
							DataRow menu = _menuRows[0];
							Manager.TabMain = tabMain;
							Manager.OpenModule(_menuId, menu["MenuCaption"] + "", menu["DllFileName"] + "",
							                   menu["PurviewId"] + "", menu["UrlParams"] + "");
						}
					}
				}
			} catch(Exception ex) {
				LogUtil.WriteError("搜索模块出错!", ex);
				MessageUtil.Show(ex.Message);
			}
		}
		private void OnMarkTimerTick(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// 	切换子系统按钮单击事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnSubItemClick(object sender, EventArgs e)
		{
			if (sender != null)
			{
				// The button carries the sub-system name as Text and its id as Tag. Both go into
				// ERPInfo before the main view restarts.
				SimpleButton btn = sender as SimpleButton;
				ERPInfo.Instance.SubSysName = btn.Text;
				ERPInfo.Instance.SubSysId = btn.Tag as string;
				Manager.ReStartMain(true);
			}
		}
		/// <summary>
		/// 	切换账套
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnAccountsClick(object sender, EventArgs e)
		{
			if (sender != null)
			{
				SimpleButton btn = sender as SimpleButton;
				DataRow dr = btn.Tag as DataRow;
				// The button's Tag is the ledger row from MainImpl.GetLedgerList, with IP, DBName
				// and ShowName columns.
				string serverIP = dr["IP"] + "";
				string dbName = dr["DBName"] + "";
				string showName = dr["ShowName"] + "";
				// DBConfig is switched before the connection test. When either check fails, it is
				// put back to the current ledger and that ledger is connected again.
				string[] current = { DBConfig.Instance.DataBook, DBConfig.Instance.ServerName, DBConfig.Instance.DataBase };
				DBConfig.Instance.DataBook = showName;
				DBConfig.Instance.ServerName = serverIP;
				DBConfig.Instance.DataBase = dbName;
				if (!DBConfig.Instance.CreateConnection())
				{
					DBConfig.Instance.DataBook = current[0]; DBConfig.Instance.ServerName = current[1]; DBConfig.Instance.DataBase = current[2];
					DBConfig.Instance.CreateConnection();
					MessageUtil.Show(ResourceKeys.ServerAddressFault);
					return;
				}
				if (DelphiHelper.Delphi_Init(new StringBuilder(DBConfig.Instance.GetDelphiConnection())) == 0)
				{
					DBConfig.Instance.DataBook = current[0]; DBConfig.Instance.ServerName = current[1]; DBConfig.Instance.DataBase = current[2];
					DBConfig.Instance.CreateConnection();
					MessageUtil.Show(ResourceKeys.UnConnectServer+"[By Delphi]");
					return;
				}
				// The new ledger's stored skin for this user wins; with none stored, the current
				// skin is kept.
				string skinName = MainImpl.GetUserSkin(ERPInfo.Instance.UserId);
				skinName = string.IsNullOrEmpty(skinName) ? ERPInfo.Instance.SkinName : skinName;
				DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(skinName);
				ERPInfo.Instance.SkinName = skinName;
				ERPInfo.Instance.AccountBook = btn.Text;
				SystemInfo.RefreshSystemParam();
				// The new settings are written to the config before the restart check.
				DBConfig.Instance.WriteConfig();
				// When ForceUpdatePassword is set, no restart follows here, but the ledger switch
				// is already saved.
				if (!SystemInfo.Instance.ForceUpdatePassword)
				{
					SetDelphiDllParams();
					IniHelper.Write("isRefresh", "1");
					Manager.ReStartMain(true);
				}
			}
		}
		/// <summary>
		///     set Delphi dll params
		/// </summary>
		private void SetDelphiDllParams() {
			// The values are copied into StringBuilders for the DelphiHelper call. UserId and
			// SubSysId are converted to int, and a non-numeric value throws, which is shown and
			// logged.
			try {
				var _userName = new StringBuilder();
				_userName.Append(ERPInfo.Instance.UserName);
				var _titleName = new StringBuilder();
				_titleName.Append(ERPInfo.Instance.WindowName);
				var _skinName = new StringBuilder();
				_skinName.Append(ERPInfo.Instance.SkinName);
				DelphiHelper.Delphi_SetParams(Convert.ToInt32(ERPInfo.Instance.UserId), Convert.ToInt32(ERPInfo.Instance.SubSysId),
				                              _userName,
				                              _titleName, _skinName);
			} catch(Exception ex) {
				MessageUtil.Show(ex);
				LogHelper.Instance.WriteError(ex);
			}
		}
		private void OnTabMouseClick(object sender, MouseEventArgs e)
		{
			var _pt = MousePosition;
		}
		#endregion
		void OnSubFormLostFocus(object sender, EventArgs e)
		{
			// Hides the popup on a loss of focus other than the first one after opening, then
			// clears the flag.
			if (!_firstSubItemFocus)
			{
				_subItemForm.Hide();
				_subItemForm._isFocus= false;
			}
			_firstSubItemFocus = false;
		}
		void OnAccountLostFocus(object sender, EventArgs e)
		{
			// Same rule for the ledger popup, using its own flag.
			if (!_firstAccountsFocus)
			{
				_accountsItemForm.Hide();
				_accountsItemForm._isFocus= false;
			}
			_firstAccountsFocus = false;
		}
		
		void label2_MouseClick(object sender, MouseEventArgs e)
		{
			// Toggles: a popup not marked focused opens at the mouse point, otherwise it closes.
			// plMain fills this control from (0,0), so its client coordinates match the popup's
			// parent.
			if(!_subItemForm._isFocus) {
				
				_subItemForm.Location = this.plMain.PointToClient(MousePosition);
				_subItemForm.Show();
				if(!_subItemForm._isFocus){
					_firstSubItemFocus = true;
					_subItemForm.Focus();
					_subItemForm._isFocus = true;
				}
			} else {
				_subItemForm.Hide();
				_subItemForm._isFocus = false;
				_firstSubItemFocus = false;
			}
		}
		
		/// <summary>
		/// 	置顶快捷操作
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnShortCutDoubleClick(object sender, EventArgs e)
		{
			try {
				
				// A configured ShortCutDll takes precedence over the default name. Any load
				// failure shows OpenShortCutError.
				if(!string.IsNullOrEmpty(SystemInfo.Instance.ShortCutDll)) {
					DelphiHelper.LoadDelphiDll(SystemInfo.Instance.ShortCutDll);
				} else {
					DelphiHelper.LoadDelphiDll("P_Dalbevia.lsp");
				}
			} catch(Exception) {
				MessageUtil.Show(ResourceKeys.OpenShortCutError);
			}
		}
		void label1_Click(object sender, EventArgs e)
		{
			// The position is recomputed before each show, because the window may have moved or
			// resized.
			CalcPopupLocation();
			_accountsItemForm.Show();
			if(!_accountsItemForm._isFocus){
				_firstAccountsFocus = true;
				_accountsItemForm.Focus();
				_accountsItemForm._isFocus = true;
			} else{
				_accountsItemForm.Hide();
				_accountsItemForm._isFocus = false;
				_firstAccountsFocus = false;
			}
		}
	}
}
