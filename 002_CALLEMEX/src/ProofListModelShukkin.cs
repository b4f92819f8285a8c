namespace CALLEMEX
{
    /// <summary>
    /// 出金プルーフリスト
    /// </summary>
    public class ProofListModelShukkin : ProofListModelBase<HeaderProofListShukkin>
    {
        public ProofListModelShukkin() : base("H000000002", "出金プルーフリスト")
        {
        }
    }
}
