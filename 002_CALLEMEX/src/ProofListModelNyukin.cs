namespace CALLEMEX
{
    /// <summary>
    /// 入金プルーフリスト
    /// </summary>
    public class ProofListModelNyukin : ProofListModelBase<HeaderProofListNyukin>
    {
        public ProofListModelNyukin() : base("G000000003", "入金プルーフリスト")
        {
        }
    }
}
