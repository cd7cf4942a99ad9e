/*
 * Lists text lines as they were before replacement in three columns: line number, a 置換 marker, and
 * the text. Lines whose zero-based indices appear in the edit list get the marker. The caller
 * passes the lines, the edited-line indices and a title prefix through DataSet before the form
 * loads. Load then sets the caption, creates the columns with ListView1_Set, and fills the rows
 * with ListView1_Bind. The list is anchored to all four sides, and the text column is re-widened
 * each time a resize ends.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using YsTxLIB;

namespace YsTxDiff
{
    /// <summary>
    /// YsTxConv 編集表示フォーム
    /// </summary>
    public class fmView : System.Windows.Forms.Form
    {
        #region Windows フォーム デザイナで生成されたコード 
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView ListView1;
        private System.Windows.Forms.Button btnClose;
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

        // 初期化メソッド
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmView));

            this.ListView1 = new System.Windows.Forms.ListView();
            this.btnClose = new System.Windows.Forms.Button();

            this.SuspendLayout();
            // 
            // ListView1
            // 
            this.ListView1.Location = new System.Drawing.Point(12, 12);
            this.ListView1.Name = "ListView1";
            this.ListView1.Size = new System.Drawing.Size(425, 290);
            this.ListView1.TabIndex = 0;
            this.ListView1.UseCompatibleStateImageBehavior = false;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(147, 308);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(111, 33);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "閉じる";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // fmView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(449, 353);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.ListView1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "fmView";
            this.Text = "***置換前表示";
            this.Load += new System.EventHandler(this.fmView_Load);
            this.ResizeEnd += new System.EventHandler(this.fmView_ResizeEnd);
            this.ResumeLayout(false);
        }

        public fmView()
        {
            this.InitializeComponent();
            // Anchoring all four sides makes the list stretch with the form, while the button
            // keeps its distance from the form's bottom-left corner.
            this.ListView1.Anchor =
                AnchorStyles.Top | AnchorStyles.Bottom |
                AnchorStyles.Left | AnchorStyles.Right;
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            // Both lists start empty, so loading without a DataSet call shows no rows instead of
            // failing in ListView1_Bind.
            lineAry = new List<string>();
            edtList = new List<int>();
        }

        #region メンバ変数
        private List<String> lineAry;                   // テキストの行を格納する配列
        private List<int> edtList;                      // 置換え実施行リスト
        private String dspTitle;                        // 表示タイトル
        #endregion

        #region メンバ設定儀関数
        /// <summary>
        /// メンバ設定関数
        /// </summary>
        /// <returns>bool</returns>
        public bool DataSet(List<String> vLineAry, List<int> vEdtList, String vTitle)
        {
            // The lists are stored by reference and not copied; their contents are read only when
            // the form loads.
            this.lineAry = vLineAry;    /* インデックス番号付き文字列ー配列　*/
            this.edtList = vEdtList;    /* 置換え実施行リスト、インデックスリスト  */
            // For a title "A", the caption becomes "A置換前表示".
            this.dspTitle = vTitle + "置換前表示";

            return true;
        }
        #endregion

        #region disp_iniメソッド
        /// <summary>
        /// 編集フォーム表示時に初期設定を行います。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fmView_Load(object sender, EventArgs e)
        {
            this.Text = this.dspTitle;

            this.ListView1_Set();
            // Each entry of edtList is a zero-based index into lineAry, while the number column
            // shows index plus one: index 0 appears as line 1.
            this.ListView1_Bind(this.lineAry, this.edtList);
        }
        #endregion

        #region 終了ボタン
        /// <summary>
        /// 終了ボタンを押した場合の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region バインド処理
        /// <summary>
        /// ListView表示処理
        /// </summary>
        /// <param name="pLineAry"></param>
        /// <param name="pEdtList"></param>
        private void ListView1_Bind(List<String> pLineAry, List<int> pEdtList)
        {
            int maxLine = pLineAry.Count;
            int cuLine = 0;

            this.ListView1.Items.Clear();

            // An empty lineAry gives an empty list, not an error.
            for (cuLine = 0; cuLine <= maxLine - 1; cuLine++)
            {
                // Each row holds three strings, matching the three columns ListView1_Set creates;
                // for line index 4 listed in edtList, the row is "5", "置換", then the text.
                String[] ItemData = new String[3];
                // 行番号
                ItemData[0] = (cuLine + 1).ToString();
                // 編集有り線ならば「置換」を入れる
                if (this.CheckEditLine(cuLine, pEdtList))
                {
                    ItemData[1] = "置換";
                }
                else
                {
                    ItemData[1] = "";
                }
                // テキスト(置換え前)
                ItemData[2] = pLineAry[cuLine];
                // リストに追加
                System.Windows.Forms.ListViewItem itm1 = new System.Windows.Forms.ListViewItem(ItemData);
                this.ListView1.Items.Add(itm1);
            }
        }
        #endregion

        #region バインド判定
        /// <summary>
        /// 置換え実施行リスト、インデックスリストとの突き合わせ
        /// 該当すれば、true
        /// 該当なければ、false
        /// </summary>
        /// <param name="pLine"></param>
        /// <param name="pEdtList"></param>
        /// <returns></returns>
        private bool CheckEditLine(int pLine, List<int> pEdtList)
        {
            // A linear scan that runs once per line, so the cost grows with the number of lines
            // times the number of edited indices; duplicate indices change nothing.
            foreach (int sgEdtLine in pEdtList)
            {
                if (pLine == sgEdtLine)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region リサイズイベント
        /// <summary>
        /// リサイズイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fmView_ResizeEnd(object sender, EventArgs e)
        {
            // リスト幅変更
            int wid = this.ListView1.Size.Width;
            // Uses the same arithmetic as ListView1_Set: the two 45-pixel columns come off the
            // list width and the text column gets 40 less again, so a 425-wide list gives
            // 425−90−40 = 295. Columns[2] exists only after Load has run ListView1_Set.
            int colwid = wid - 45 - 45;
            this.ListView1.Columns[2].Width = colwid - 40;
        }
        #endregion

        #region ListView作成
        /// <summary>
        /// ListViewの項目設定
        /// </summary>
        private void ListView1_Set()
        {
            this.ListView1.FullRowSelect = true;
            this.ListView1.GridLines = true;
            // Details view is required for the column headers and the sub-item texts to be shown.
            this.ListView1.View = View.Details;

            // リストの幅を設定
            int wid = this.ListView1.Size.Width;
            int colwid = wid - 45 - 45;
            // リス項目を定義
            System.Windows.Forms.ColumnHeader clm1, clm2, clm3;
            clm1 = new ColumnHeader();
            clm2 = new ColumnHeader();
            clm3 = new ColumnHeader();

            clm1.Text = "番号";
            clm1.Width = 45;
            clm2.Text = "編集";
            clm2.Width = 45;
            clm3.Text = "テキスト";
            clm3.Width = colwid - 40;

            ColumnHeader[] clmKey = {clm1,clm2,clm3};

            // リスト項目追加
            this.ListView1.Columns.AddRange(clmKey);
        }
        #endregion

    }
}
