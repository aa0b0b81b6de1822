/*
 * Drives the production module through its form. The test seeds a second card and opens the module
 * with ModuleMenu.Open. It then feeds the form keystrokes and button clicks, reaching private
 * controls and handlers by name through MainSession. After each step it checks the card's State in
 * P_ProduceCardTab and the records grid held in the lower-left tab page's Tag. The finally block
 * puts C0001 back to state 0, removes the seeded card and every record row, so the shared database
 * is as the other Database-collection tests expect.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Talsanix.Business.Impl;
using Talsanix.Control;
using Talsanix.Control.Model;
using Talsanix.Core;
using Talsanix.Model;
using Talsanix.Util;
using Xunit;

namespace Talsanix.Tests
{
    /// <summary>
    /// 019 生产工序 (module MESCS01_1, layout F_MESCS01), opened as the main program opens it from its menu item.
    /// </summary>
    [Collection("Database")]
    public class ProductionTests
    {
        [Fact]
        public void Production_ScansTheCard_StartsPausesAndSubmitsIt_RefusesAnUnknownCard_AndDownShowsTheNextCardsRecords()
        {
            using (var s = new MainSession())
            {
                try
                {
                    // Inserted before the form opens; C0002 has the same KeyValue as C0001 and
                    // state 0, so Down has a second card to move to.
                    SqlHelper.ExecuteNonQuery("insert into P_ProduceCardTab (CardNo, KeyValue, State) values ('C0002', 'GD0001', 0)");
                    using (Form form = ModuleMenu.Open("Talsanix.Production.dll"))
                    {
                        // The header shows the first card; its records are the lower-left page.
                        MyControl header = MainSession.Get<MyControl>(form, "ControlObj");
                        Assert.Equal("C0001", header.GetControlValue("CardNo"));
                        Assert.Equal("GD0001", header.GetControlValue("KeyValue"));
                        XtraTabPage page = MainSession.Get<TabControlEx>(form, "tabLeftBottomDetail").TabControlObj.TabPages.Cast<XtraTabPage>().Single();
                        Assert.StartsWith("生产记录", page.Text);

                        // The hidden card box, the message label and the start button are looked
                        // up by their field names; renaming any of them breaks the test.
                        TextBox card = MainSession.Get<TextBox>(form, "textBox");
                        LabelControl message = MainSession.Get<LabelControl>(form, "messageInfo");
                        SimpleButton start = MainSession.Get<SimpleButton>(form, "btnStart");
                        // Acts as a scanner: puts the code in the card box, then calls the form's
                        // private Form_KeyDown with Return as if Enter were pressed in it.
                        Action<string> scan = code => { card.Text = code; MainSession.Call(form, "Form_KeyDown", card, new KeyEventArgs(Keys.Return)); };

                        // An unknown code is refused on the label, with the code quoted as typed,
                        // lower case included.
                        scan("c9999");
                        Assert.Equal("卡片[c9999]不存在!", message.Text);
                        scan("C0001");
                        start.PerformClick();
                        // Start moves the card from state 0 to 1; the same button then reads 暂停,
                        // and pressing it again pauses, 1 to 2.
                        Assert.Equal(1, Convert.ToInt32(SqlHelper.ExecuteScalar("select State from P_ProduceCardTab where CardNo='C0001'")));
                        Assert.Equal("暂停", start.Text);
                        start.PerformClick();
                        Assert.Equal(2, Convert.ToInt32(SqlHelper.ExecuteScalar("select State from P_ProduceCardTab where CardNo='C0001'")));
                        // Down moves to the second card: 开始 there refreshes the page with its records, not the first card's.
                        MainSession.Call(form, "Form_KeyDown", card, new KeyEventArgs(Keys.Down));
                        start.PerformClick();
                        // The records grid now shows exactly one row, KeyValue C0002 with OperType
                        // 1, so none of C0001's earlier records remain on the page.
                        Assert.Equal(new[] { "C0002:1" }, GridExtend.DataSourceTable(((GridControlEx)page.Tag).GridControl).Rows.Cast<DataRow>().Select(r => r["KeyValue"] + ":" + r["OperType"]).ToArray());
                        start.PerformClick(); // pause it, then back up to the first card
                        // C0002 is paused first, leaving it at state 2, before Up returns to
                        // C0001.
                        MainSession.Call(form, "Form_KeyDown", card, new KeyEventArgs(Keys.Up));
                        // A 查询 that finds no card leaves the first card current.
                        MyControl search = MainSession.Get<MyControl>(form, "SearchObj");
                        // EditText on the search panel's CardNo field plus its button runs the
                        // query; C9999 matches nothing, so the next start still acts on C0001.
                        search.FindControl("CardNo").EditText = "C9999";
                        search.ButtonObj.PerformClick();
                        start.PerformClick();
                        MainSession.Get<SimpleButton>(form, "btnSubmit").PerformClick();

                        // Submit takes C0001 from its resumed state 1 to 3.
                        Assert.Equal(3, Convert.ToInt32(SqlHelper.ExecuteScalar("select State from P_ProduceCardTab where CardNo='C0001'")));
                        // Each accepted step refreshes the records page: scan, start, pause, start, submit.
                        DataTable records = GridExtend.DataSourceTable(((GridControlEx)page.Tag).GridControl);
                        // Five rows in this order show that neither the refused c9999 scan nor the
                        // empty search added a record.
                        Assert.Equal(new[] { 0, 1, 2, 1, 3 }, records.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["OperType"])).ToArray());
                        // Nothing reached the session's Messages: the refusal went to the label
                        // only.
                        Assert.Empty(s.Messages);
                    }
                }
                finally
                {
                    // Runs even when an assertion fails; P_ProduceRecordTab is emptied entirely,
                    // not just of this test's rows.
                    SqlHelper.ExecuteNonQuery("update P_ProduceCardTab set State=0,OperUser=NULL,OperDate=NULL where CardNo='C0001'");
                    SqlHelper.ExecuteNonQuery("delete from P_ProduceRecordTab");
                    SqlHelper.ExecuteNonQuery("delete from P_ProduceCardTab where CardNo='C0002'");
                }
            }
        }
    }
}
