namespace CALLEMEX
{
    /// <summary>
    /// 受注プルーフリスト
    /// </summary>
    public class ProofListModelJuchu : ProofListModelBase<System.Windows.Forms.UserControl>
    {
        public ProofListModelJuchu() : base("B000000002", "受注プルーフリスト")
        {
        }
    }
}
