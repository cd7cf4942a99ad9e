/*
 * Holds one rule set in pConvInf and finds which text lines it would change, without altering the
 * lines. Rules come from InitConvInf's built-in defaults, from a UTF-8 file of tab-separated pairs
 * via ReadRuleFile, or by assigning pConvInf directly. WriteRuleFile writes the same format, so
 * the two file methods round-trip. GetEditList runs every rule in array order over each line and
 * keeps the indexes whose final text differs from the original.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace YsTxLIB
{
    /// <summary>
    /// 文字列置換処理
    /// </summary>
    public class TxConv
    {
        #region メンバ変数
        public TxConvInf pConvInf = new TxConvInf();    // 置換ルールの情報
        #endregion

        #region ルール初期化
        /// <summary>
        /// 既定の置換ルールを設定する
        /// </summary>
        public void InitConvInf()
        {
            // Replaces the whole set, so any rules held before are dropped rather than extended.
            this.pConvInf = new TxConvInf();
            // Three rules map full-width parentheses and the full-width colon to their ASCII
            // forms.
            this.pConvInf.txtRule = new stTxtRule[] {
                NewRule("（", "("),
                NewRule("）", ")"),
                NewRule("：", ":")
            };
        }

        /// <summary>
        /// 置換ルール１件を作成する
        /// </summary>
        private static stTxtRule NewRule(String vSrc, String vRep)
        {
            stTxtRule work = new stTxtRule();
            work.srcstr = vSrc;
            work.repstr = vRep;
            return work;
        }
        #endregion

        #region ルールファイル入出力
        /// <summary>
        /// ルールファイルを読み込む（１行１ルール、検索文字列と置換文字列をタブで区切る）
        /// ファイルが無ければ例外を投げる
        /// </summary>
        /// <param name="vFileName">ファイル名</param>
        public void ReadRuleFile(String vFileName)
        {
            List<stTxtRule> aWk = new List<stTxtRule>();

            // If the file is missing, ReadAllLines throws before pConvInf is touched, so the
            // previous rules stay in place.
            foreach (String line in File.ReadAllLines(vFileName, Encoding.UTF8))
            {
                // タブの無い行（空行など）は読み飛ばす
                int pos = line.IndexOf('\t');
                // Only the first tab splits the line: "a\tb\tc" yields search "a" and replacement
                // "b\tc". A line that starts with a tab yields an empty search string, which
                // GetEditList skips.
                if (pos < 0)
                {
                    continue;
                }
                aWk.Add(NewRule(line.Substring(0, pos), line.Substring(pos + 1)));
            }

            // The new set is built only after the whole file has been read.
            this.pConvInf = new TxConvInf();
            this.pConvInf.txtRule = aWk.ToArray();
        }

        /// <summary>
        /// ルールファイルを書き込む（UTF-8）
        /// </summary>
        /// <param name="vFileName">ファイル名</param>
        public void WriteRuleFile(String vFileName)
        {
            List<String> aWk = new List<String>();

            foreach (stTxtRule work in this.pConvInf.txtRule)
            {
                // Null strings concatenate as empty, so they are written as empty fields.
                aWk.Add(work.srcstr + "\t" + work.repstr);
            }

            // UTF-8 here writes a byte-order mark, which ReadAllLines recognises and strips when
            // the file is read back.
            File.WriteAllLines(vFileName, aWk.ToArray(), Encoding.UTF8);
        }
        #endregion

        #region 置換え実施行の判定
        /// <summary>
        /// ルールを順に適用して内容が変わる行の、０始まりの行番号リストを返す
        /// 検索文字列が空のルールは何も変えない
        /// </summary>
        /// <param name="vLineAry">テキストの行</param>
        /// <returns>置換え実施行リスト</returns>
        public List<int> GetEditList(List<String> vLineAry)
        {
            List<int> edtList = new List<int>();

            for (int ii = 0; ii < vLineAry.Count; ii++)
            {
                // Works on a copy, so the caller's list is left unchanged.
                String work = vLineAry[ii];
                foreach (stTxtRule rule in this.pConvInf.txtRule)
                {
                    // String.Replace throws on an empty search string, hence the skip.
                    if (!String.IsNullOrEmpty(rule.srcstr))
                    {
                        // Each rule sees the previous rule's output: with a→b then b→c, "a"
                        // becomes "c".
                        work = work.Replace(rule.srcstr, rule.repstr);
                    }
                }
                // Only the end result counts: with a→b then b→a, "a" ends as "a" and is not
                // listed. Each index appears at most once, in ascending order.
                if (work != vLineAry[ii])
                {
                    edtList.Add(ii);
                }
            }

            return edtList;
        }
        #endregion
    }
}
