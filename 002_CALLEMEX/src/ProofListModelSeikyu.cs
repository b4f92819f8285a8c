namespace CALLEMEX
{
    /// <summary>
    /// 請求プルーフリスト
    /// </summary>
    public class ProofListModelSeikyu : ProofListModelBase<HeaderProofListSeikyu>
    {
        public ProofListModelSeikyu() : base("J000000007", "請求プルーフリスト")
        {
        }
    }
}
