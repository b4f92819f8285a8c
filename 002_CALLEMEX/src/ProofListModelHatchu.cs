namespace CALLEMEX
{
    /// <summary>
    /// 発注プルーフリスト
    /// </summary>
    public class ProofListModelHatchu : ProofListModelBase<HeaderProofListHatchu>
    {
        public ProofListModelHatchu() : base("C000000006", "発注プルーフリスト")
        {
        }
    }
}
