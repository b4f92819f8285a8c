namespace CALLEMEX
{
    /// <summary>
    /// 受払プルーフリスト
    /// </summary>
    public class ProofListModelUkeharai : ProofListModelBase<HeaderProofListUkeharai>
    {
        public ProofListModelUkeharai() : base("F000000006", "受払プルーフリスト")
        {
        }
    }
}
