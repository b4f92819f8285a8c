namespace CALLEMEX
{
    /// <summary>
    /// 前受請求プルーフリスト
    /// </summary>
    public class ProofListModelMaeukeSeikyu : ProofListModelBase<HeaderProofListMaeukeSeikyu>
    {
        public ProofListModelMaeukeSeikyu() : base("J000000008", "前受請求プルーフリスト")
        {
        }
    }
}
