using System;

namespace YsTxLIB
{
    /// <summary>
    /// 置換ルール（１件分）
    /// </summary>
    public struct stTxtRule
    {
        public String srcstr;                   // 検索文字列
        public String repstr;                   // 置換文字列
    }
}
