/*
 * Unit tests for TxConv that need no forms: one checks which line indexes GetEditList reports for
 * hand-made rules, the other checks that ReadRuleFile fails on a missing file.
 */
using System.Collections.Generic;
using System.IO;
using Xunit;

using YsTxLIB;

namespace YsTxDiff.Tests
{
    /// <summary>
    /// 置換処理のテスト
    /// </summary>
    public class TxConvTests
    {
        private static stTxtRule Rule(string vSrc, string vRep)
        {
            stTxtRule work = new stTxtRule();
            work.srcstr = vSrc;
            work.repstr = vRep;
            return work;
        }

        [Fact]
        public void EditListHasEachChangedLineOnce()
        {
            TxConv conv = new TxConv();
            conv.pConvInf.txtRule = new[] { Rule("a", "A"), Rule("b", "B"), Rule("", "X") };

            // "ab" hits two rules but is listed once. "xyz" is untouched, the empty rule is
            // skipped instead of throwing, and "cb" becomes "cB", giving {0, 2}.
            Assert.Equal(new List<int> { 0, 2 }, conv.GetEditList(new List<string> { "ab", "xyz", "cb" }));
        }

        [Fact]
        public void MissingRuleFileThrows()
        {
            // A random name in the temp folder is never created, so the exception from
            // ReadAllLines propagates.
            Assert.Throws<FileNotFoundException>(() => new TxConv().ReadRuleFile(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())));
        }
    }
}
