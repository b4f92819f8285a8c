namespace CALLEMEX
{
    /// <summary>
    /// 受払伝票の定義
    /// </summary>
    public class DenpyoModelUkeharai
    {
        /// <summary>
        /// 明細区分
        /// </summary>
        public enum EnumMeisaiKb
        {
            Deleted = 9
        }
    }
}
