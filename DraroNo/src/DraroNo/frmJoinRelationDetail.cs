/*
 * Lets the user build the join conditions between two tables as text rows, and hands the result
 * back through shared state in GJoin. When the form loads, Gen_Act_Cmd(6) reads the join type and
 * the two table names from GJoin. It fills one column list per table through GCom, puts the
 * placeholder @変数 at the top of each list, and shows the saved conditions in SelectJyoken that fit
 * this table pair. The add buttons build strings such as "A.ID = B.ID" into lstDetail, Delete
 * removes a row from both lstDetail and SelectJyoken, and Confirm or Back writes QuitSTS before
 * closing. Every button and the Load event go through Gen_Act_Cmd, and mblnBATSU records whether a
 * close came through it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DraroNo
{
    /// <summary>
    /// 結合詳細フォーム
    /// </summary>
    internal class frmJoinRelationDetail : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Its Text is replaced on load by the name of table ①. That text is then the "table."
        /// prefix of every condition built or matched here, so the label carries data as well as a
        /// caption.
        /// </summary>
        private System.Windows.Forms.Label lblTable1;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Holds the placeholder at index 0, followed by the columns of table ①. The selected row
        /// is the left side of a new condition.
        /// </summary>
        private System.Windows.Forms.ListBox lstTable1;
        /// <summary>
        /// Gives the right side of a new condition. It holds the placeholder and, unless both
        /// labels name one table, the columns of table ②.
        /// </summary>
        private System.Windows.Forms.ListBox lstTable2;
        /// <summary>
        /// Plays the same role as lblTable1 for table ②. When both labels hold the same name, the
        /// load step handles the pair as one table.
        /// </summary>
        private System.Windows.Forms.Label lblTable2;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Holds one condition string per row. Only case 2 copies these rows to SelectJyoken.
        /// </summary>
        private System.Windows.Forms.ListBox lstDetail;
        /// <summary>
        /// The add buttons run codes 4, 7, 8 and 9 of Gen_Act_Cmd for the operators =, &lt;&gt;,
        /// &gt;= and &lt;=, which is also their order from left to right on the form.
        /// </summary>
        private System.Windows.Forms.Button cmdAdd;
        private System.Windows.Forms.Button cmdDel;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdQuit;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button cmdFutou;
        private System.Windows.Forms.Button cmdXiaoyu;
        private System.Windows.Forms.Button cmdDayu;

        /// <summary>
        /// Stays true unless the form is closed through Gen_Act_Cmd(1). The Closed handler uses it
        /// to tell a close from the title bar apart from a close driven by a button.
        /// </summary>
        bool mblnBATSU = true;



        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The lists stay empty until the Load event runs code 6, so GJoin must hold the join type
        /// and table names before the form is shown.
        /// </summary>
        public frmJoinRelationDetail()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
        }

        /// <summary>
        /// リソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DraroNo.frmJoinRelationDetail));
            this.label1 = new System.Windows.Forms.Label();
            this.lblTable1 = new System.Windows.Forms.Label();
            this.lstTable1 = new System.Windows.Forms.ListBox();
            this.lstTable2 = new System.Windows.Forms.ListBox();
            this.lblTable2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lstDetail = new System.Windows.Forms.ListBox();
            this.cmdAdd = new System.Windows.Forms.Button();
            this.cmdDel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdQuit = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.cmdFutou = new System.Windows.Forms.Button();
            this.cmdXiaoyu = new System.Windows.Forms.Button();
            this.cmdDayu = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.label1.Location = new System.Drawing.Point(6, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(338, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "テーブル①";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTable1
            // 
            this.lblTable1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.lblTable1.ForeColor = System.Drawing.Color.Maroon;
            this.lblTable1.Location = new System.Drawing.Point(6, 44);
            this.lblTable1.Name = "lblTable1";
            this.lblTable1.Size = new System.Drawing.Size(338, 18);
            this.lblTable1.TabIndex = 1;
            this.lblTable1.Text = "テーブル①";
            this.lblTable1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lstTable1
            // 
            this.lstTable1.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.lstTable1.Location = new System.Drawing.Point(4, 64);
            this.lstTable1.Name = "lstTable1";
            this.lstTable1.Size = new System.Drawing.Size(340, 238);
            this.lstTable1.TabIndex = 2;
            // 
            // lstTable2
            // 
            this.lstTable2.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.lstTable2.Location = new System.Drawing.Point(350, 64);
            this.lstTable2.Name = "lstTable2";
            this.lstTable2.Size = new System.Drawing.Size(340, 238);
            this.lstTable2.TabIndex = 5;
            // 
            // lblTable2
            // 
            this.lblTable2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.lblTable2.ForeColor = System.Drawing.Color.Maroon;
            this.lblTable2.Location = new System.Drawing.Point(350, 44);
            this.lblTable2.Name = "lblTable2";
            this.lblTable2.Size = new System.Drawing.Size(340, 18);
            this.lblTable2.TabIndex = 4;
            this.lblTable2.Text = "テーブル②";
            this.lblTable2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.label3.Location = new System.Drawing.Point(350, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(340, 18);
            this.label3.TabIndex = 3;
            this.label3.Text = "テーブル②";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(300, 306);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 18);
            this.label2.TabIndex = 6;
            this.label2.Text = "結合明細";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lstDetail
            // 
            this.lstDetail.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.lstDetail.Location = new System.Drawing.Point(4, 324);
            this.lstDetail.Name = "lstDetail";
            this.lstDetail.Size = new System.Drawing.Size(686, 147);
            this.lstDetail.TabIndex = 7;
            // 
            // cmdAdd
            // 
            this.cmdAdd.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.cmdAdd.Location = new System.Drawing.Point(140, 476);
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.TabIndex = 8;
            this.cmdAdd.Text = "追加 =";
            this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
            // 
            // cmdDel
            // 
            this.cmdDel.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.cmdDel.Location = new System.Drawing.Point(488, 476);
            this.cmdDel.Name = "cmdDel";
            this.cmdDel.TabIndex = 9;
            this.cmdDel.Text = "削除";
            this.cmdDel.Click += new System.EventHandler(this.cmdDel_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(254, 506);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 27);
            this.cmdOK.TabIndex = 10;
            this.cmdOK.Text = "確定";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdQuit
            // 
            this.cmdQuit.Location = new System.Drawing.Point(374, 506);
            this.cmdQuit.Name = "cmdQuit";
            this.cmdQuit.Size = new System.Drawing.Size(75, 27);
            this.cmdQuit.TabIndex = 11;
            this.cmdQuit.Text = "戻る";
            this.cmdQuit.Click += new System.EventHandler(this.cmdQuit_Click);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.PaleGreen;
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label4.Dock = System.Windows.Forms.DockStyle.Top;
            this.label4.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.label4.Location = new System.Drawing.Point(0, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(694, 22);
            this.label4.TabIndex = 12;
            this.label4.Text = "結合詳細";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmdFutou
            // 
            this.cmdFutou.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.cmdFutou.Location = new System.Drawing.Point(227, 476);
            this.cmdFutou.Name = "cmdFutou";
            this.cmdFutou.TabIndex = 13;
            this.cmdFutou.Text = "追加 <>";
            this.cmdFutou.Click += new System.EventHandler(this.cmdFutou_Click);
            // 
            // cmdXiaoyu
            // 
            this.cmdXiaoyu.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.cmdXiaoyu.Location = new System.Drawing.Point(401, 476);
            this.cmdXiaoyu.Name = "cmdXiaoyu";
            this.cmdXiaoyu.TabIndex = 15;
            this.cmdXiaoyu.Text = "追加 <=";
            this.cmdXiaoyu.Click += new System.EventHandler(this.cmdXiaoyu_Click);
            // 
            // cmdDayu
            // 
            this.cmdDayu.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.cmdDayu.Location = new System.Drawing.Point(314, 476);
            this.cmdDayu.Name = "cmdDayu";
            this.cmdDayu.TabIndex = 14;
            this.cmdDayu.Text = "追加 >=";
            this.cmdDayu.Click += new System.EventHandler(this.cmdDayu_Click);
            // 
            // frmJoinRelationDetail
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.ClientSize = new System.Drawing.Size(694, 537);
            this.Controls.Add(this.cmdXiaoyu);
            this.Controls.Add(this.cmdDayu);
            this.Controls.Add(this.cmdFutou);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmdQuit);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdDel);
            this.Controls.Add(this.cmdAdd);
            this.Controls.Add(this.lstDetail);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lstTable2);
            this.Controls.Add(this.lblTable2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lstTable1);
            this.Controls.Add(this.lblTable1);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmJoinRelationDetail";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "結合詳細";
            this.Load += new System.EventHandler(this.frmJoinRelationDetail_Load);
            this.Closed += new System.EventHandler(this.frmJoinRelationDetail_Closed);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Only a close that did not go through Gen_Act_Cmd(1), such as the window's close box,
        /// reaches the reset below. The caller then sees QuitSTS 0, the same result as pressing 戻る.
        /// </summary>
        private void frmJoinRelationDetail_Closed(object sender, System.EventArgs e)
        {
            if (mblnBATSU)
            {
                DraroNo.GJoin.QuitSTS = DraroNo.GJoin.QuitSTS_Modoru;
            }
        }

        /// <summary>
        /// Runs one action per code. 1 closes the form, 2 confirms, 3 goes back, 4 adds an =
        /// condition, 5 deletes, 6 loads, 7 adds &lt;&gt;, 8 adds &gt;= and 9 adds &lt;=. Any
        /// exception is reported in a message box and the form stays open.
        /// </summary>
        private void Gen_Act_Cmd(int pintCmd)
        {
            int intLoop;
            string strWK = "";

            // These are filled only in the branch where neither side is the placeholder.
            string wTable1, wColumn1, wTable2, wColumn2;

            // A failure in any case, including one raised inside the GCom helpers, ends that
            // action and shows the exception text. Steps already taken in that case, such as
            // hiding the form, stay in effect.
            try
            {
                switch (pintCmd)
                {
                    // No button calls code 1 directly. It is reached only from cases 2 and 3,
                    // after QuitSTS has been written.
                    case 1:
                        // Clearing the flag before Close keeps the Closed handler from overwriting
                        // the QuitSTS value that case 2 or case 3 has just set.
                        mblnBATSU = false;
                        this.Close();
                        break;
                    case 2:
                        this.Visible = false;
                        // Each row of lstDetail is passed to GCom.AddArrayListByString on the
                        // shared SelectJyoken list, which the calling form reads after this dialog
                        // returns.
                        for (intLoop = 0; intLoop <= lstDetail.Items.Count - 1; intLoop++)
                        {
                            DraroNo.GCom.AddArrayListByString(DraroNo.GJoin.SelectJyoken, lstDetail.Items[intLoop].ToString());
                        }
                        // A value of 1 tells the caller the conditions were confirmed. It must be
                        // set before Gen_Act_Cmd(1), which closes the form.
                        DraroNo.GJoin.QuitSTS = DraroNo.GJoin.QuitSTS_KAKUTEI;
                        Gen_Act_Cmd(1);
                        break;
                    case 3:
                        this.Visible = false;
                        // Back leaves SelectJyoken as it is. Rows added since the form loaded are
                        // dropped with the form, but a row removed through case 5 is already gone
                        // from the shared list.
                        DraroNo.GJoin.QuitSTS = DraroNo.GJoin.QuitSTS_Modoru;
                        Gen_Act_Cmd(1);
                        break;
                    case 4:
                        // A condition needs at least one real column, so the placeholder cannot be
                        // compared with itself. SelectedItem is expected to be set here, because
                        // case 6 selects row 0 in both lists.
                        if (lstTable1.SelectedItem.ToString() == "@変数" && lstTable2.SelectedItem.ToString() == "@変数")
                        {
                            // After the message both selections are unchanged, so the user can
                            // pick a real column on either side and press the button again.
                            System.Windows.Forms.MessageBox.Show("＠変数＝＠変数という条件はできません。", "規則違反", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        else
                        {
                            strWK = "";
                            // With the placeholder on one side, the column side is always written
                            // first, qualified by its table label. For example, table T2 and
                            // column ID give "T2.ID = @変数".
                            if (lstTable1.SelectedItem.ToString() == "@変数")
                            {
                                strWK = lblTable2.Text + "." + lstTable2.SelectedItem.ToString() + " = @変数" ;
                            }
                            else if (lstTable2.SelectedItem.ToString() == "@変数")
                            {
                                strWK = lblTable1.Text + "." + lstTable1.SelectedItem.ToString() + " = @変数" ;
                            }
                            else
                            {
                                // With two columns, the text takes the form table1.column =
                                // table2.column, for example "A.ID = B.ID". Case 6 later matches
                                // saved conditions by these "table." prefixes.
                                wTable1 = lblTable1.Text;
                                wColumn1 = lstTable1.SelectedItem.ToString();
                                wTable2 = lblTable2.Text;
                                wColumn2 = lstTable2.SelectedItem.ToString();
                                strWK = wTable1 + "." + wColumn1 + " = " + wTable2 + "." + wColumn2;
                            }
                            // The new row goes only to lstDetail. SelectJyoken does not change
                            // until case 2 runs.
                            DraroNo.GCom.AddListBoxByString(lstDetail, strWK);
                        }
                        break;
                    case 5:
                        // The same string is removed from SelectJyoken as well as from the visible
                        // list, so a deleted row is not kept in the shared list.
                        DraroNo.GJoin.SelectJyoken.Remove(lstDetail.SelectedItem);
                        lstDetail.Items.Remove(lstDetail.SelectedItem);
                        break;
                    case 6:
                        // JoinType 0 takes the two INNER JOIN tables. JoinType 1 takes the OUTER
                        // JOIN main table as table ① and the joined table as table ②.
                        switch (DraroNo.GJoin.JoinType)
                        {
                            case DraroNo.GJoin.JoinType_INNER:
                                lblTable1.Text = DraroNo.GJoin.INNER_JOIN_Table1;
                                lblTable2.Text = DraroNo.GJoin.INNER_JOIN_Table2;
                                break;
                            case DraroNo.GJoin.JoinType_OUTTER:
                                lblTable1.Text = DraroNo.GJoin.OUTTER_JOIN_MainTable;
                                lblTable2.Text = DraroNo.GJoin.OUTTER_JOIN_JoinTable;
                                break;
                        }

                        // The label text is passed as the table name, so the switch above must run
                        // first. If JoinType matched neither case, the designer captions テーブル① and
                        // テーブル② are passed instead.
                        DraroNo.GCom.SetListBoxByColumns(lstTable1, lblTable1.Text, false);
                        // When both labels name the same table after trimming, lstTable2 is not
                        // filled with columns here. It then holds only the placeholder row
                        // inserted below.
                        if (lblTable1.Text.Trim() != lblTable2.Text.Trim())
                        {
                            DraroNo.GCom.SetListBoxByColumns(lstTable2, lblTable2.Text, false);
                        }
                        // The placeholder goes at index 0 of both lists, and both are selected, so
                        // SelectedItem is never null when an add button is pressed.
                        lstTable1.Items.Insert(0, "@変数");
                        // In the one-table case lstTable2 then holds only this row. Every add
                        // button then builds a condition of the form T.column op @変数 from the
                        // column picked in lstTable1.
                        lstTable2.Items.Insert(0, "@変数");
                        lstTable1.SelectedIndex = 0;
                        lstTable2.SelectedIndex = 0;

                        lstDetail.Items.Clear();
                        strWK = "";
                        // Only saved conditions that belong to this table pair are shown. A
                        // condition qualifies if it names both tables, or names one of them
                        // together with the placeholder.
                        for (intLoop = 0; intLoop <= DraroNo.GJoin.SelectJyoken.Count - 1; intLoop++)
                        {
                            strWK = DraroNo.GJoin.SelectJyoken[intLoop].ToString();
                            // For labels A and B, "A.ID = B.ID" and "A.ID = @変数" are shown. "C.ID
                            // = A.ID" is not shown, because it names neither B nor the
                            // placeholder.
                            if ((strWK.IndexOf(lblTable1.Text + ".") > -1 && strWK.IndexOf(lblTable2.Text + ".") > -1) || (strWK.IndexOf(lblTable1.Text + ".") > -1 && strWK.IndexOf("@変数") > -1) || (strWK.IndexOf(lblTable2.Text + ".") > -1 && strWK.IndexOf("@変数") > -1))
                            {
                                // When both labels are the same table, a single "T." match proves
                                // nothing about a pairing. The condition is kept only if the
                                // prefix occurs twice, as in "T.A = T.B", or if it uses the
                                // placeholder.
                                if (lblTable1.Text == lblTable2.Text)
                                {
                                    // For "T.A = T.B", IndexOf of "T." gives 0 and LastIndexOf
                                    // gives 6, so the row is kept. "T.A = X.B" has one "T." and no
                                    // placeholder, so it is hidden.
                                    if (strWK.IndexOf(lblTable1.Text + ".") != strWK.LastIndexOf(lblTable1.Text + ".") || strWK.IndexOf(lblTable2.Text + ".") != strWK.LastIndexOf(lblTable2.Text + ".") || strWK.IndexOf("@変数") > -1)
                                    {
                                        lstDetail.Items.Add(DraroNo.GJoin.SelectJyoken[intLoop].ToString());
                                    }
                                }
                                else
                                {
                                    lstDetail.Items.Add(DraroNo.GJoin.SelectJyoken[intLoop].ToString());
                                }
                            }
                        }
                        // Selecting the first row gives Delete an item to act on. An empty list
                        // leaves no selection.
                        if (lstDetail.Items.Count > 0)
                        {
                            lstDetail.SelectedIndex = 0;
                        }
                        break;
                    // Cases 7, 8 and 9 repeat case 4 with <>, >= and <= in place of =. A change to
                    // the rule or to the string format must be made in all four.
                    case 7:
                        if (lstTable1.SelectedItem.ToString() == "@変数" && lstTable2.SelectedItem.ToString() == "@変数")
                        {
                            System.Windows.Forms.MessageBox.Show("＠変数＝＠変数という条件はできません。", "規則違反", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        else
                        {
                            strWK = "";
                            if (lstTable1.SelectedItem.ToString() == "@変数")
                            {
                                strWK = lblTable2.Text + "." + lstTable2.SelectedItem.ToString() + " <> @変数" ;
                            }
                            else if (lstTable2.SelectedItem.ToString() == "@変数")
                            {
                                strWK = lblTable1.Text + "." + lstTable1.SelectedItem.ToString() + " <> @変数" ;
                            }
                            else
                            {
                                wTable1 = lblTable1.Text;
                                wColumn1 = lstTable1.SelectedItem.ToString();
                                wTable2 = lblTable2.Text;
                                wColumn2 = lstTable2.SelectedItem.ToString();
                                strWK = wTable1 + "." + wColumn1 + " <> " + wTable2 + "." + wColumn2;
                            }
                            DraroNo.GCom.AddListBoxByString(lstDetail, strWK);
                        }
                        break;
                    // For column Qty of table A against the placeholder, this case builds "A.Qty
                    // >= @変数".
                    case 8:
                        if (lstTable1.SelectedItem.ToString() == "@変数" && lstTable2.SelectedItem.ToString() == "@変数")
                        {
                            System.Windows.Forms.MessageBox.Show("＠変数＝＠変数という条件はできません。", "規則違反", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        else
                        {
                            strWK = "";
                            if (lstTable1.SelectedItem.ToString() == "@変数")
                            {
                                strWK = lblTable2.Text + "." + lstTable2.SelectedItem.ToString() + " >= @変数" ;
                            }
                            else if (lstTable2.SelectedItem.ToString() == "@変数")
                            {
                                strWK = lblTable1.Text + "." + lstTable1.SelectedItem.ToString() + " >= @変数" ;
                            }
                            else
                            {
                                wTable1 = lblTable1.Text;
                                wColumn1 = lstTable1.SelectedItem.ToString();
                                wTable2 = lblTable2.Text;
                                wColumn2 = lstTable2.SelectedItem.ToString();
                                strWK = wTable1 + "." + wColumn1 + " >= " + wTable2 + "." + wColumn2;
                            }
                            DraroNo.GCom.AddListBoxByString(lstDetail, strWK);
                        }
                        break;
                    // With column X of table A and column Y of table B selected, this case builds
                    // "A.X <= B.Y".
                    case 9:
                        if (lstTable1.SelectedItem.ToString() == "@変数" && lstTable2.SelectedItem.ToString() == "@変数")
                        {
                            System.Windows.Forms.MessageBox.Show("＠変数＝＠変数という条件はできません。", "規則違反", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        else
                        {
                            strWK = "";
                            if (lstTable1.SelectedItem.ToString() == "@変数")
                            {
                                strWK = lblTable2.Text + "." + lstTable2.SelectedItem.ToString() + " <= @変数" ;
                            }
                            else if (lstTable2.SelectedItem.ToString() == "@変数")
                            {
                                strWK = lblTable1.Text + "." + lstTable1.SelectedItem.ToString() + " <= @変数" ;
                            }
                            else
                            {
                                wTable1 = lblTable1.Text;
                                wColumn1 = lstTable1.SelectedItem.ToString();
                                wTable2 = lblTable2.Text;
                                wColumn2 = lstTable2.SelectedItem.ToString();
                                strWK = wTable1 + "." + wColumn1 + " <= " + wTable2 + "." + wColumn2;
                            }
                            DraroNo.GCom.AddListBoxByString(lstDetail, strWK);
                        }
                        break;
                }

            }
            catch (System.Exception exp)
            {
                string strMsg = exp.Message;
                // Only the exception message is shown, under the caption エラー情報. The switch does
                // not resume after it.
                System.Windows.Forms.MessageBox.Show(strMsg, "エラー情報", MessageBoxButtons.OK, MessageBoxIcon.Stop);

            }
        }

        /// <summary>
        /// 確定 copies the rows in lstDetail to the shared list, marks the result as confirmed and
        /// closes the form.
        /// </summary>
        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(2);
        }

        /// <summary>
        /// 戻る closes the form without copying the rows in lstDetail.
        /// </summary>
        private void cmdQuit_Click(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(3);
        }

        private void cmdAdd_Click(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(4);
        }

        /// <summary>
        /// Deletes the row selected in lstDetail, both from the form and from SelectJyoken.
        /// </summary>
        private void cmdDel_Click(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(5);
        }

        /// <summary>
        /// Code 6 runs once, before the form first appears. Changes made to GJoin while the form is
        /// open are not shown.
        /// </summary>
        private void frmJoinRelationDetail_Load(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(6);
        }

        private void cmdFutou_Click(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(7);
        }

        private void cmdDayu_Click(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(8);
        }

        private void cmdXiaoyu_Click(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(9);
        }
    }
}
