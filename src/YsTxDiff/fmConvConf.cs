/*
 * Edits a list of string-replacement rules, each a search text and its replacement, in a grid
 * bound to a one-table DataSet. The caller passes a TxConvInf to RuleSet before showing the form
 * and reads it back with RuleGet afterwards. RuleSet records in f_init whether rules were given,
 * and the Load handler uses that value to decide whether to start from the initial rules TxConv
 * prepares. Load fills the table from CRule, and the read button appends rules from rule.ini. The
 * update and save buttons both rebuild CRule.txtRule from the table rows, and save also writes
 * them to rule.ini.
 */
using System;
using System.Data;
using System.Windows.Forms;

using YsTxLIB;

namespace YsTxDiff
{
    /// <summary>
    /// 置換ルール設定フォーム
    /// </summary>
    public class fmConvConf : System.Windows.Forms.Form
    {
        #region Windows フォーム デザイナで生成されたコード 
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnUPDATE;
        private System.Windows.Forms.DataGridView dgvConvConf;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnSAVE;
        private System.Windows.Forms.Button btnLOAD;
        private System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1;
        /// <summary>
        /// Holds only dtConvConf; the grid binds to it, with DataMember naming that table.
        /// </summary>
        private System.Data.DataSet dsConvConf;
        private DataTable dtConvConf;
        /// <summary>
        /// A scratch reference reused for each row built in Load and btnLOAD_Click; it only ever
        /// points at the last row added.
        /// </summary>
        private DataRow emptyRow;
        private TxConvInf CRule;                // 置換ルールの情報
        /// <summary>
        /// Set to -1 when RuleSet gets null, 0 when the given rules are empty, and 1 when there is
        /// at least one rule; Load substitutes TxConv's initial rules only when the value is
        /// negative.
        /// </summary>
        private int f_init;                     // データ取得済みステータス

        #endregion

        /// <summary>
        /// リソースをクリーンアップする
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード 
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmConvConf));

            this.btnUPDATE = new System.Windows.Forms.Button();
            this.dgvConvConf = new System.Windows.Forms.DataGridView();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSAVE = new System.Windows.Forms.Button();
            this.btnLOAD = new System.Windows.Forms.Button();

            ((System.ComponentModel.ISupportInitialize)(this.dgvConvConf)).BeginInit();
            this.SuspendLayout();
            // 
            // btnUPDATE
            // 
            this.btnUPDATE.Location = new System.Drawing.Point(103, 217);
            this.btnUPDATE.Name = "btnUPDATE";
            this.btnUPDATE.Size = new System.Drawing.Size(75, 32);
            this.btnUPDATE.TabIndex = 0;
            this.btnUPDATE.Text = "変更";
            this.btnUPDATE.UseVisualStyleBackColor = true;
            this.btnUPDATE.Click += new System.EventHandler(this.btnUPDATE_Click);
            // 
            // dgvConvConf
            // 
            this.dgvConvConf.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvConvConf.Location = new System.Drawing.Point(21, 12);
            this.dgvConvConf.Name = "dgvConvConf";
            this.dgvConvConf.RowTemplate.Height = 21;
            this.dgvConvConf.Size = new System.Drawing.Size(327, 189);
            this.dgvConvConf.TabIndex = 1;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(273, 217);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 32);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "閉じる";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSAVE
            // 
            this.btnSAVE.Location = new System.Drawing.Point(190, 217);
            this.btnSAVE.Name = "btnSAVE";
            this.btnSAVE.Size = new System.Drawing.Size(75, 32);
            this.btnSAVE.TabIndex = 0;
            this.btnSAVE.Text = "保存";
            this.btnSAVE.UseVisualStyleBackColor = true;
            this.btnSAVE.Click += new System.EventHandler(this.btnSAVE_Click);
            // 
            // btnLOAD
            // 
            this.btnLOAD.Location = new System.Drawing.Point(21, 217);
            this.btnLOAD.Name = "btnLOAD";
            this.btnLOAD.Size = new System.Drawing.Size(75, 32);
            this.btnLOAD.TabIndex = 3;
            this.btnLOAD.Text = "読込";
            this.btnLOAD.UseVisualStyleBackColor = true;
            this.btnLOAD.Click += new System.EventHandler(this.btnLOAD_Click);
            // 
            // fmConvConf
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 268);
            this.Controls.Add(this.btnLOAD);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.dgvConvConf);
            this.Controls.Add(this.btnSAVE);
            this.Controls.Add(this.btnUPDATE);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "fmConvConf";
            this.Text = "置換フィルター";
            this.Load += new System.EventHandler(this.fmConvConf_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvConvConf)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region 初期化メソッド
        /// <summary>
        /// フォーム初期化
        /// </summary>
        public fmConvConf()
        {
            this.InitializeComponent();
        }
        #endregion

        #region メンバ設定儀関数
        /// <summary>
        /// メンバ設定関数
        /// </summary>
        /// <param name="vRule">置換ルール</param>
        public bool RuleSet(TxConvInf vRule)
        {
            // A null argument returns false and sets f_init to -1, so that Load builds a default
            // rule set instead.
            if (vRule != null)
            {
                this.CRule = vRule;
                int ICnt = this.CRule.getRuleCnt();

                // ルールが無ければ、0 (作成）
                if (ICnt > 0)
                {
                    f_init = 1;
                }
                else
                {
                    f_init = 0;
                }

                return true;
            }

            // 初期値は、-1
            f_init = -1;
            return false;
        }

        /// <summary>
        /// メンバ参照関数
        /// </summary>
        /// <param name="vRule">置換ルール</param>
        public int RuleGet(out TxConvInf vRule)
        {
            // Hands back the same CRule the form edits, so after the update or save button runs it
            // carries the rebuilt txtRule; the return value is its rule count.
            vRule = this.CRule;
            int ICnt = this.CRule.getRuleCnt();

            return ICnt;
        }

        #endregion

        #region set_disp
        /// <summary>
        /// 置換ルール設定フォーム表示時に初期設定を行います。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fmConvConf_Load(object sender, EventArgs e)
        {
            /* ボタン表示初期化 */
            this.btnClose.FlatStyle = FlatStyle.System;

            /* 枠を固定する */
            this.MaximizeBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;

            /* スタイル作成 */
            this.dataGridViewCellStyle1 = new DataGridViewCellStyle();

            // データグリッドビュー表示設定
            try
            {
                // The grid columns are declared by hand and tied to the table through
                // DataPropertyName: VSctVal shows ISctVal and VChgVal shows IChgVal.
                DataGridViewTextBoxColumn dataColumn1 = new DataGridViewTextBoxColumn();
                DataGridViewTextBoxColumn dataColumn2 = new DataGridViewTextBoxColumn();
                dataColumn1.Name = "VSctVal";
                dataColumn1.HeaderText = "文字列";
                dataColumn1.Width = 130;
                dataColumn1.DataPropertyName = "ISctVal";
                dataColumn2.Name = "VChgVal";
                dataColumn2.HeaderText = "変更値";
                dataColumn2.Width = 130;
                dataColumn2.DataPropertyName = "IChgVal";
                dgvConvConf.Columns.AddRange(new DataGridViewTextBoxColumn[] { dataColumn1, dataColumn2 });

                // テーブル作成
                this.dtConvConf = new System.Data.DataTable("dataTable1");
                // Both table columns are typed String, which is what lets the update and save
                // buttons cast every non-DBNull cell with (String).
                this.dtConvConf.Columns.Add("ISctVal", Type.GetType("System.String"));
                this.dtConvConf.Columns.Add("IChgVal", Type.GetType("System.String"));

                TxConv aRule = new TxConv();
                // 初回ならば
                if (this.f_init < 0)
                {
                    // Reached when RuleSet received null: CRule becomes the rules
                    // TxConv.InitConvInf prepares, and f_init takes their count instead of -1.
                    aRule.InitConvInf();
                    this.CRule = aRule.pConvInf;
                    this.f_init = this.CRule.getRuleCnt();
                }
                // Adds one table row per rule, in array order, with srcstr going to ISctVal and
                // repstr to IChgVal.
                foreach (stTxtRule work in CRule.txtRule)
                {
                    this.emptyRow = dtConvConf.NewRow();
                    this.emptyRow["ISctVal"] = work.srcstr;
                    this.emptyRow["IChgVal"] = work.repstr;
                    this.dtConvConf.Rows.Add(this.emptyRow);
                }

                // このデータテーブルを単体の表として取り扱う
                this.dsConvConf = new DataSet();
                dsConvConf.Tables.Add(this.dtConvConf);
                // The binding is made after the rows are filled, so the grid shows them on first
                // display; rows the user adds in the grid are stored in dtConvConf.
                dgvConvConf.DataSource = this.dsConvConf;
                dgvConvConf.DataMember = this.dtConvConf.TableName;

            }
            catch (Exception Ex)
            {
                // A failure while building the columns or rows is only reported; the form stays
                // open with whatever was set up before the failure.
                MessageBox.Show("!!ERROR!! dataGridView BIND" + Ex.Message, "Info", MessageBoxButtons.OK);
            }

        }
        #endregion

        #region ファイル読込ボタン
        /// <summary>
        /// ファイル読込ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLOAD_Click(object sender, EventArgs e)
        {
            try
            {
                // データ作成
                TxConv aRule = new TxConv();
                // rule.ini is a relative path, so it resolves against the current working
                // directory. The rules read from it are appended after the rows already in the
                // table rather than replacing them.
                aRule.ReadRuleFile("rule.ini");
                foreach (stTxtRule work in aRule.pConvInf.txtRule)
                {
                    this.emptyRow = dtConvConf.NewRow();
                    this.emptyRow["ISctVal"] = work.srcstr;
                    this.emptyRow["IChgVal"] = work.repstr;
                    this.dtConvConf.Rows.Add(this.emptyRow);
                }

            }
            catch (Exception Ex)
            {
                // File read failures show the same message text that Load uses.
                MessageBox.Show("!!ERROR!! dataGridView BIND" + Ex.Message, "Info", MessageBoxButtons.OK);
            }
        }
        #endregion

        #region 変更ボタン
        /// <summary>
        /// 変更ボタン押下
        /// 最後にCRuleに置換ルールを格納
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUPDATE_Click(object sender, EventArgs e)
        {
            // 格納バッファ
            System.Collections.Generic.List<stTxtRule> aWk = new System.Collections.Generic.List<stTxtRule>();

            // 文字列変更ルールを作る
            for (int ii = 0; ii < this.dtConvConf.Rows.Count; ii++)
            {
                stTxtRule work = new stTxtRule();

                // 検索文字列
                if (Convert.IsDBNull(this.dtConvConf.Rows[ii][0])
                    || Convert.IsDBNull(this.dtConvConf.Rows[ii][1]))
                {
                    // A blank cell holds DBNull. For example, a row with search text "abc" but no
                    // replacement stops the loop here, and the form closes without assigning
                    // CRule.txtRule, so the old rules remain.
                    MessageBox.Show("値が無い項目があります。", "確認", MessageBoxButtons.OK);
                    this.Close();
                    return;
                }
                // Cell 0 is ISctVal and cell 1 is IChgVal, following the order in which Load added
                // the table columns.
                work.srcstr = (String)this.dtConvConf.Rows[ii][0];
                // 変更値
                work.repstr = (String)this.dtConvConf.Rows[ii][1];

                // ルール作成
                aWk.Add(work);
            }

            // ルール格納
            CRule.txtRule = aWk.ToArray();

            // At this point CRule.txtRule has been replaced by every table row in table order,
            // including rows appended from rule.ini; the caller reads the result through RuleGet.
            this.Close();
        }
        #endregion

        #region 終了ボタンイベント
        /// <summary>
        /// 終了ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region データ保存ボタン
        /// <summary>
        /// データ保存ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSAVE_Click(object sender, EventArgs e)
        {
            // 格納バッファ
            System.Collections.Generic.List<stTxtRule> aWk = new System.Collections.Generic.List<stTxtRule>();
            int Ii;

            // 文字列変更ルールを作る
            for (Ii = 0; Ii < this.dtConvConf.Rows.Count; Ii++)
            {
                stTxtRule work = new stTxtRule();

                if (Convert.IsDBNull(this.dtConvConf.Rows[Ii][0])
                    || Convert.IsDBNull(this.dtConvConf.Rows[Ii][1]))
                {
                    // Unlike the update button, an empty cell here leaves the form open so the
                    // user can fill it in, and nothing is written to rule.ini.
                    MessageBox.Show("値が無い項目があります。", "確認", MessageBoxButtons.OK);
                    return;
                }
                // 検索文字列
                work.srcstr = (String)this.dtConvConf.Rows[Ii][0];
                // 変更値
                work.repstr = (String)this.dtConvConf.Rows[Ii][1];

                aWk.Add(work);
            }

            // ルール格納
            this.CRule.txtRule = aWk.ToArray();
            TxConv aRule = new TxConv();
            // The new TxConv writes the form's own CRule, which already holds the rebuilt rules,
            // so saving also changes what RuleGet returns.
            aRule.pConvInf = this.CRule;
            aRule.WriteRuleFile("rule.ini");

            this.Close();
        }
        #endregion

    }
}
