/*
 * Starts the Windows Forms application with visual styles and default text rendering, which must
 * be set before any window exists, then runs fmMain until it closes.
 */
using System;
using System.Windows.Forms;

namespace YsTxDiff
{
    /// <summary>
    /// アプリケーション起動クラス
    /// </summary>
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new fmMain());
        }
    }
}
