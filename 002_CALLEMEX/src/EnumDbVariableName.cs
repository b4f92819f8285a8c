/*
 * Control IDs used to look up initial values in mst_shokichi, as From/To pairs for each search
 * screen.
 */
namespace CALLEMEX
{
    /// <summary>
    /// 初期値マスタ(mst_shokichi)のコントロールID
    /// </summary>
    public enum EnumDbVariableName
    {
        FurikaeDenpyoKensaku_HasseibiFr,
        FurikaeDenpyoKensaku_HasseibiTo,
        HatchuDenpyoKensaku_HatchubiFr,
        HatchuDenpyoKensaku_HatchubiTo,
        ShiireDenpyoKensaku_ShiirebiFr,
        ShiireDenpyoKensaku_ShiirebiTo,
        UkeharaiDenpyoKensaku_UkeharaibiFr,
        UkeharaiDenpyoKensaku_UkeharaibiTo,
    }
}
