namespace CALLEMEX
{
    /// <summary>
    /// 原価プルーフリスト
    /// </summary>
    public class ProofListModelGenka : ProofListModelBase<HeaderProofListGenka>
    {
        public ProofListModelGenka() : base("I000000002", "原価プルーフリスト")
        {
        }
    }
}
