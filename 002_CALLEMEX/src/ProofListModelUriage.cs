namespace CALLEMEX
{
    /// <summary>
    /// 売上プルーフリスト
    /// </summary>
    public class ProofListModelUriage : ProofListModelBase<HeaderProofListUriage>
    {
        public ProofListModelUriage() : base("E000000007", "売上プルーフリスト")
        {
        }
    }
}
