namespace CALLEMEX
{
    /// <summary>
    /// 発注書プルーフリスト
    /// </summary>
    public class ProofListModelHatchusho : ProofListModelBase<HeaderProofListHatchusho>
    {
        public ProofListModelHatchusho() : base("C000000007", "発注書プルーフリスト")
        {
        }
    }
}
