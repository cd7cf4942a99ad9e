/*
 * Main window that keeps the current rule set in CRule and offers three actions. The rule button
 * hands CRule to the modal fmConvConf dialog and takes the edited set back afterwards. The view
 * button reads the file named in txtFile as UTF-8 and picks CRule, or the default rules while
 * CRule is null. It asks TxConv which line indexes those rules would change and opens fmView with
 * the lines and those indexes. The version button shows FormVer modally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

using YsTxLIB;

namespace YsTxDiff
{
    /// <summary>
    /// メインフォーム
    /// </summary>
    public class fmMain : System.Windows.Forms.Form
    {
        #region Windows フォーム デザイナで生成されたコード 
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txtFile;
        private System.Windows.Forms.Button btnRULE;
        private System.Windows.Forms.Button btnVIEW;
        private System.Windows.Forms.Button btnVER;
        /// <summary>
        /// Stays null until the rule dialog has been closed once and RuleGet has written it.
        /// </summary>
        private TxConvInf CRule;                // 現在の置換ルール（未設定は null）
        #endregion

        /// <summary>
        /// リソースをクリーンアップする
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit dispose; the finalizer path leaves
            // managed objects alone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナ生成コード 
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.txtFile = new System.Windows.Forms.TextBox();
            this.btnRULE = new System.Windows.Forms.Button();
            this.btnVIEW = new System.Windows.Forms.Button();
            this.btnVER = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtFile
            // 
            this.txtFile.Location = new System.Drawing.Point(12, 12);
            this.txtFile.Name = "txtFile";
            this.txtFile.Size = new System.Drawing.Size(336, 19);
            this.txtFile.TabIndex = 0;
            // 
            // btnRULE
            // 
            this.btnRULE.Location = new System.Drawing.Point(12, 45);
            this.btnRULE.Name = "btnRULE";
            this.btnRULE.Size = new System.Drawing.Size(100, 32);
            this.btnRULE.TabIndex = 1;
            this.btnRULE.Text = "置換ルール";
            this.btnRULE.UseVisualStyleBackColor = true;
            this.btnRULE.Click += new System.EventHandler(this.btnRULE_Click);
            // 
            // btnVIEW
            // 
            this.btnVIEW.Location = new System.Drawing.Point(130, 45);
            this.btnVIEW.Name = "btnVIEW";
            this.btnVIEW.Size = new System.Drawing.Size(100, 32);
            this.btnVIEW.TabIndex = 2;
            this.btnVIEW.Text = "置換前表示";
            this.btnVIEW.UseVisualStyleBackColor = true;
            this.btnVIEW.Click += new System.EventHandler(this.btnVIEW_Click);
            // 
            // btnVER
            // 
            this.btnVER.Location = new System.Drawing.Point(248, 45);
            this.btnVER.Name = "btnVER";
            this.btnVER.Size = new System.Drawing.Size(100, 32);
            this.btnVER.TabIndex = 3;
            this.btnVER.Text = "バージョン";
            this.btnVER.UseVisualStyleBackColor = true;
            this.btnVER.Click += new System.EventHandler(this.btnVER_Click);
            // 
            // fmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 92);
            this.Controls.Add(this.btnVER);
            this.Controls.Add(this.btnVIEW);
            this.Controls.Add(this.btnRULE);
            this.Controls.Add(this.txtFile);
            this.Name = "fmMain";
            this.Text = "YsTxDiff";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region 初期化メソッド
        /// <summary>
        /// フォーム初期化
        /// </summary>
        public fmMain()
        {
            // Creates the controls and wires the three click handlers, so it must run before the
            // form is shown.
            this.InitializeComponent();
        }
        #endregion

        #region 置換ルールボタン
        /// <summary>
        /// 置換ルールボタン押下
        /// 置換ルール設定フォームを開き、閉じた後のルールを現在のルールとする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRULE_Click(object sender, EventArgs e)
        {
            // The using block keeps the dialog alive until RuleGet has read from it, then disposes
            // it.
            using (fmConvConf fm = new fmConvConf())
            {
                fm.RuleSet(this.CRule);
                fm.ShowDialog(this);
                // Runs however the dialog was closed, because the ShowDialog result is not
                // checked.
                fm.RuleGet(out this.CRule);
            }
        }
        #endregion

        #region 置換前表示ボタン
        /// <summary>
        /// 置換前表示ボタン押下
        /// ファイルを読み込み、置換される行に印を付けて表示する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnVIEW_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty or missing path throws here and lands in the catch below, so no preview
                // opens.
                List<String> lineAry = new List<String>(File.ReadAllLines(this.txtFile.Text, Encoding.UTF8));

                // ルール未設定ならば、既定のルール
                TxConv aConv = new TxConv();
                if (this.CRule == null)
                {
                    aConv.InitConvInf();
                }
                else
                {
                    // Assigns the same object rather than a copy, so TxConv works directly on the
                    // main form's rule set.
                    aConv.pConvInf = this.CRule;
                }

                // Shown modeless with this form as owner, so each click opens another preview
                // window.
                fmView fm = new fmView();
                // For "（a）", "none", "b：c" with the default rules, the index list is [0, 2]. Only
                // the file name, without its folder, is passed for the title.
                fm.DataSet(lineAry, aConv.GetEditList(lineAry), Path.GetFileName(this.txtFile.Text));
                fm.Show(this);
            }
            catch (Exception Ex)
            {
                // Every failure, such as a missing file or a read error, becomes a message box and
                // the main form stays usable.
                MessageBox.Show("!!ERROR!! " + Ex.Message, "Info", MessageBoxButtons.OK);
            }
        }
        #endregion

        #region バージョンボタン
        /// <summary>
        /// バージョンボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnVER_Click(object sender, EventArgs e)
        {
            // Modal, and disposed as soon as it closes.
            using (FormVer fm = new FormVer())
            {
                fm.ShowDialog(this);
            }
        }
        #endregion
    }
}
