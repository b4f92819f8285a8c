namespace CALLEMEX
{
    /// <summary>
    /// 見積プルーフリスト
    /// </summary>
    public class ProofListModelMitsumori : ProofListModelBase<HeaderProofListMitsumori>
    {
        public ProofListModelMitsumori() : base("A000000002", "見積プルーフリスト")
        {
        }
    }
}
