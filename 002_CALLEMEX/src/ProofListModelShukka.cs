namespace CALLEMEX
{
    /// <summary>
    /// 出荷プルーフリスト
    /// </summary>
    public class ProofListModelShukka : ProofListModelBase<HeaderProofListShukka>
    {
        public ProofListModelShukka() : base("B000000006", "出荷プルーフリスト")
        {
        }
    }
}
