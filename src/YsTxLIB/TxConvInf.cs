/*
 * Wraps the array of rules that TxConv applies in order; a new set holds an empty array, so
 * getRuleCnt starts at zero.
 */
using System;

namespace YsTxLIB
{
    /// <summary>
    /// 置換ルールの情報（ルールセット）
    /// </summary>
    public class TxConvInf
    {
        #region メンバ変数
        public stTxtRule[] txtRule = new stTxtRule[0];  // 置換ルール配列（空のセットは空の配列）
        #endregion

        #region ルール件数
        /// <summary>
        /// 置換ルールの件数を返す
        /// </summary>
        /// <returns>ルール件数</returns>
        public int getRuleCnt()
        {
            return this.txtRule.Length;
        }
        #endregion
    }
}
