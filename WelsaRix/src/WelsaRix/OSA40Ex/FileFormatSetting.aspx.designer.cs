namespace WelsaRix.OSA40Ex
{
    public partial class FileFormatSetting
    {
        protected global::System.Web.UI.WebControls.Literal activeStyleSheet;
        protected global::System.Web.UI.WebControls.Label id_Label_Title;
        protected global::System.Web.UI.WebControls.HiddenField HiddenColorMode;
        protected global::System.Web.UI.WebControls.HiddenField HiddenFileFormat;
        protected global::System.Web.UI.WebControls.HiddenField HiddenCompression;
        protected global::System.Web.UI.WebControls.HiddenField HiddenCompressionRatio;
        protected global::System.Web.UI.WebControls.DropDownList id_monochro_color_list;
        protected global::System.Web.UI.WebControls.DropDownList id_file_format_mono_list;
        protected global::System.Web.UI.WebControls.DropDownList id_file_format_color_list;
        protected global::System.Web.UI.WebControls.DropDownList id_compression_mono_list;
        protected global::System.Web.UI.WebControls.DropDownList id_compression_ratio_priority_black_list;
        protected global::System.Web.UI.WebControls.DropDownList id_compression_ratio_list;
        protected global::System.Web.UI.WebControls.TextBox id_inp_encpdfpass;
    }
}
