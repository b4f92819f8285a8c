/*
 * Reuses the estimate proof-list header layout, and in the constructor changes two label texts and
 * four control names and hides one radio button after the base layout is built.
 */
namespace CALLEMEX
{
    /// <summary>
    /// 受注プルーフリストのヘッダ（見積プルーフリストと同じ配置で、見積を受注に読み替える）
    /// </summary>
    public class HeaderProofListJuchu : HeaderProofListMitsumori
    {
        public HeaderProofListJuchu()
        {
            this.label2.Text = "受注No";
            this.label18.Text = "受注日";
            // Only Control.Name changes; code still reaches these controls through the inherited
            // Mitsumori field names.
            this.textBoxMitsumoriNoFr.Name = "textBoxJuchuNoFr";
            this.textBoxMitsumoriNoTo.Name = "textBoxJuchuNoTo";
            this.dateTimePickerMitsumoribiFr.Name = "dateTimePickerJuchubiFr";
            this.dateTimePickerMitsumoribiTo.Name = "dateTimePickerJuchubiTo";
            this.radioButtonGenkaKeikaku.Visible = false;
        }
    }
}
