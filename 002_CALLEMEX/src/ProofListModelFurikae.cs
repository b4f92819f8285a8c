namespace CALLEMEX
{
    /// <summary>
    /// 振替プルーフリスト
    /// </summary>
    public class ProofListModelFurikae : ProofListModelBase<HeaderProofListFurikae>
    {
        public ProofListModelFurikae() : base("L000000014", "振替プルーフリスト")
        {
        }
    }
}
