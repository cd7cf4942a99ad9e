/*
 * Shows a fixed-size, screen-centered version dialog with a logo from the image resources, the
 * product name and version in two labels, and a close button. The constructor must call
 * InitializeComponent first, because that call creates the labels whose text the constructor then
 * overwrites.
 */
using System;
using System.Windows.Forms;

namespace YsTxDiff
{
    /// <summary>
    /// バージョン情報表示フォーム
    /// </summary>
    public class FormVer : System.Windows.Forms.Form
    {
        #region Windows フォーム デザイナで生成されたコード 
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The designer placeholder texts "label1" and "label2" are replaced in the constructor, so
        /// LB1 ends up showing the name and LB2 the version.
        /// </summary>
        private System.Windows.Forms.Label LB1;
        private System.Windows.Forms.Label LB2;
        private System.Windows.Forms.Button close_btn;
        private System.Windows.Forms.PictureBox pictureBox1;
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

        #region Windows フォーム デザイナ生成コード 
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormVer));
            this.LB1 = new System.Windows.Forms.Label();
            this.LB2 = new System.Windows.Forms.Label();
            this.close_btn = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // LB1
            // 
            this.LB1.AutoSize = true;
            this.LB1.Location = new System.Drawing.Point(74, 120);
            this.LB1.Name = "LB1";
            this.LB1.Size = new System.Drawing.Size(35, 12);
            this.LB1.TabIndex = 0;
            this.LB1.Text = "label1";
            // 
            // LB2
            // 
            this.LB2.AutoSize = true;
            this.LB2.Location = new System.Drawing.Point(74, 155);
            this.LB2.Name = "LB2";
            this.LB2.Size = new System.Drawing.Size(35, 12);
            this.LB2.TabIndex = 1;
            this.LB2.Text = "label2";
            // 
            // close_btn
            // 
            this.close_btn.Location = new System.Drawing.Point(101, 214);
            this.close_btn.Name = "close_btn";
            this.close_btn.Size = new System.Drawing.Size(75, 23);
            this.close_btn.TabIndex = 2;
            this.close_btn.Text = "閉じる";
            this.close_btn.UseVisualStyleBackColor = true;
            this.close_btn.Click += new System.EventHandler(this.close_btn_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Assets.ImageResources.Logo;
            this.pictureBox1.Location = new System.Drawing.Point(86, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(120, 82);
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // FormVer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.close_btn);
            this.Controls.Add(this.LB2);
            this.Controls.Add(this.LB1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormVer";
            this.Text = "バージョン";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// フォーム初期化
        /// </summary>
        public FormVer()
        {
            this.InitializeComponent();
            this.MaximizeBox = false;
            // A fixed single border and no maximize box keep the designed 284×262 client area, so
            // the controls placed at absolute positions stay where they were laid out.
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.StartPosition = FormStartPosition.CenterScreen;
            // The name and version shown come from the assembly attributes read through
            // Application.
            //パネル名やラベルにデータ挿入
            LB1.Text = Application.ProductName;
            LB2.Text = Application.ProductVersion;
        }

        #region 画面終了処理
        /// <summary>
        /// 閉じるボタンによる画面終了
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void close_btn_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

    }
}
