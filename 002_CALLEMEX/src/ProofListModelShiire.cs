namespace CALLEMEX
{
    /// <summary>
    /// 仕入プルーフリスト
    /// </summary>
    public class ProofListModelShiire : ProofListModelBase<HeaderProofListShiire>
    {
        public ProofListModelShiire() : base("D000000003", "仕入プルーフリスト")
        {
        }
    }
}
