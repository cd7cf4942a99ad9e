/*
 * Drives the real forms in-process. Each test creates a form, shows it, finds controls by name and
 * clicks buttons with PerformClick. It reads the grid through the DataSet behind it and compares
 * rows as "search\treplace" strings. fmConvConfTests switch the process working directory to a
 * fresh temp folder for each test and restore it in Dispose. The assembly attribute turns off
 * parallel runs for every test in the assembly, including TxConvTests.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

using YsTxDiff;
using YsTxLIB;

// フォームは並列に動かさない
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace YsTxDiff.Tests
{
    /// <summary>
    /// 置換ルール設定フォームのテスト（rule.ini は一時フォルダに置く）
    /// </summary>
    public class fmConvConfTests : IDisposable
    {
        /// <summary>
        /// Captured before the constructor changes the directory, so Dispose can restore it.
        /// </summary>
        private readonly string oldDir = Environment.CurrentDirectory;
        private readonly string tmpDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public fmConvConfTests()
        {
            Directory.CreateDirectory(tmpDir);
            // The working directory is process-wide, so any relative path a form saves to or loads
            // from resolves into this folder.
            Environment.CurrentDirectory = tmpDir;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = oldDir;
            // The recursive delete also removes any file a test saved.
            Directory.Delete(tmpDir, true);
        }

        private static fmConvConf Open(TxConvInf vRule)
        {
            fmConvConf fm = new fmConvConf();
            // RuleSet is called before Show so the grid is filled before display; passing null
            // asks for the defaults.
            fm.RuleSet(vRule);
            fm.Show();
            return fm;
        }

        private static DataTable Table(Form fm)
        {
            // Searches nested controls too. Index 0 throws if the grid is renamed, and the casts
            // assume a DataSet source whose DataMember names the table.
            DataGridView dgv = (DataGridView)fm.Controls.Find("dgvConvConf", true)[0];
            return ((DataSet)dgv.DataSource).Tables[dgv.DataMember];
        }

        private static void Press(Form fm, string name)
        {
            ((Button)fm.Controls.Find(name, true)[0]).PerformClick();
        }

        private static string[] Rows(DataTable dt)
        {
            // A DBNull cell turns into an empty string in the concatenation.
            return dt.Rows.Cast<DataRow>().Select(r => r[0] + "\t" + r[1]).ToArray();
        }

        [Fact]
        public void FirstOpenShowsDefaultRules()
        {
            TxConv conv = new TxConv();
            conv.InitConvInf();
            using (fmConvConf fm = Open(null))
            {
                // Guards against the equality passing trivially on two empty sequences.
                Assert.NotEmpty(conv.pConvInf.txtRule);
                Assert.Equal(conv.pConvInf.txtRule.Select(r => r.srcstr + "\t" + r.repstr), Rows(Table(fm)));
            }
        }

        [Fact]
        public void SavedRulesLoadBackAsSameRows()
        {
            string[] saved;
            using (fmConvConf fm = Open(new TxConvInf()))
            {
                // Spaces, '=' and Japanese text check that values survive saving and loading
                // unchanged, leading and trailing spaces included.
                Table(fm).Rows.Add("a b", "c=d");
                Table(fm).Rows.Add("日本語", " x = y ");
                saved = Rows(Table(fm));
                Press(fm, "btnSAVE");
            }
            // The second form starts with an empty set, so any rows after loading can only come
            // from the saved file.
            using (fmConvConf fm = Open(new TxConvInf()))
            {
                Press(fm, "btnLOAD");
                Assert.Equal(saved, Rows(Table(fm)));
            }
        }

        [Fact]
        public void UpdateStoresAllRows()
        {
            using (fmConvConf fm = Open(null))
            {
                Table(fm).Rows.Add("新", "new");
                string[] rows = Rows(Table(fm));
                // With the three default rows plus the added one, RuleGet should report four and
                // return them in grid order.
                Press(fm, "btnUPDATE");

                TxConvInf rule;
                Assert.Equal(rows.Length, fm.RuleGet(out rule));
                Assert.Equal(rows, rule.txtRule.Select(r => r.srcstr + "\t" + r.repstr));
            }
        }
    }

    /// <summary>
    /// 置換前表示・バージョン表示のテスト
    /// </summary>
    public class ViewTests
    {
        [Fact]
        public void FormsOpenWithResources()
        {
            using (fmConvConf fm1 = new fmConvConf())
            using (fmView fm2 = new fmView())
            using (FormVer fm3 = new FormVer())
            {
                fm1.RuleSet(null);
                // Showing each form forces its resources to load; the asserts then check the
                // dialog icon and the version picture.
                fm1.Show();
                fm2.Show();
                fm3.Show();
                Assert.NotNull(fm1.Icon);
                Assert.NotNull(((PictureBox)fm3.Controls.Find("pictureBox1", true)[0]).Image);
            }
        }

        [Fact]
        public void ViewMarksReplacedLines()
        {
            List<string> lines = new List<string> { "（a）", "none", "b：c" };
            TxConv conv = new TxConv();
            conv.InitConvInf();
            using (fmView fm = new fmView())
            {
                fm.DataSet(lines, conv.GetEditList(lines), "a.txt");
                fm.Show();

                ListView lv = (ListView)fm.Controls.Find("ListView1", true)[0];
                // Each item lists the 1-based line number, a 置換 mark only on changed lines, and
                // the original unreplaced text.
                Assert.Equal(new[] { "1\t置換\t（a）", "2\t\tnone", "3\t置換\tb：c" },
                    lv.Items.Cast<ListViewItem>().Select(i => string.Join("\t", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))));
                // The title is the file name followed by 置換前表示.
                Assert.Equal("a.txt置換前表示", fm.Text);
            }
        }
    }
}
