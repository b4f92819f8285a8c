namespace CALLEMEX
{
    /// <summary>
    /// 支払プルーフリスト
    /// </summary>
    public class ProofListModelShiharai : ProofListModelBase<HeaderProofListShiharai>
    {
        public ProofListModelShiharai() : base("K000000002", "支払プルーフリスト")
        {
        }
    }
}
