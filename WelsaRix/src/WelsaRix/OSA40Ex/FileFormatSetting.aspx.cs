/*
 * Builds a scan file-format settings page from a job property object and writes the user's choices
 * back to it. OnInit reads helper state and the device session, creates the property object if
 * none exists yet, and records the default color mode. It then copies the current color mode, file
 * format, compression and compression ratio into hidden fields, and builds each drop-down list
 * from those hidden values. The lists combine fixed value arrays with value lists from the
 * property object, and each item is labelled through GetResourcePropVal. On OK, SaveData writes
 * the hidden field values and the password text back, saves helper state and redirects to
 * Main.aspx.
 */
namespace WelsaRix.OSA40Ex
{
    using System;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using CommonOSA;
    using System.Web.UI.HtmlControls;

    /// <summary>
    /// File Format Setting Id of the class.
    /// </summary>
    public partial class FileFormatSetting : BasePage
    {
        /// <summary>
        /// color mode list.
        /// </summary>
        public static string[] monochroColorList = { "monochrome", "color_grayscale" };

        /// <summary>
        /// compression ratio priority black list.
        /// </summary>
        public static string[] compresionRatioPriorityBlackList = { "low", "middle", "high", "priority_black" };

        /// <summary>
        /// Default color mode of the class.
        /// </summary>
        protected string strDefColorMode = string.Empty;

        /// <summary>
        /// current session.
        /// </summary>
        protected DeviceSession currentSession;

        /// <summary>
        /// Page Load.
        /// </summary>
        /// <param name="sender">sender object.</param>
        /// <param name="e">event param.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// On Init.
        /// </summary>
        /// <param name="e">event param.</param>
        protected override void OnInit(EventArgs e)
        {
            // The title is set before the session check, so the heading still shows when the
            // method returns early below.
            this.id_Label_Title.Text = Resources.OSAStrings.TITLE_LABEL_MAIN + " / " + Resources.OSAStrings.TITLE_LABEL_FILE_FORMAT;

            // When no session is found inside this block, the method returns before CreateControls
            // and before base.OnInit, so no lists are built.
            if (this.prop == null)
            {
                // Helper state is loaded before the session is read. SaveData pairs this call with
                // BaseHelper.Save.
                CommonOSA.BaseHelper.Load(this.Request);

                this.currentSession = Helper.GetSession(this.Request);
                if (this.currentSession == null)
                {
                    return;
                }

                this.prop = new JobSettableProp(this.currentSession);
                // The stylesheet name comes from the session. For example, cssFile "blue" gives
                // href 'blue.css'.
                this.activeStyleSheet.Text = "<link rel='stylesheet' type='text/css' href='" + this.currentSession.cssFile + ".css'>";
            }

            // An empty default makes SaveData skip both the color mode and the compression ratio
            // writes.
            this.strDefColorMode = this.prop.GetDefaultPropValue(OSAScan.PropName.COLOR_MODE.value);

            // Button Create
            this.CreateControls();

            // base.OnInit runs only after the dynamic lists exist and have their selections.
            base.OnInit(e);
        }

        /// <summary>
        /// OK button click.
        /// </summary>
        /// <param name="sender">sender object.</param>
        /// <param name="e">event param.</param>
        protected void Btn_OK_Click(object sender, EventArgs e)
        {
            // SaveData has to run before the redirect, because Response.Redirect(string) ends the
            // response and nothing after it executes.
            this.SaveData();
            this.Response.Redirect("Main.aspx");
        }

        /// <summary>
        /// Create Controls.
        /// </summary>
        private void CreateControls()
        {
            // hidden values
            this.HiddenColorMode.Value = this.prop.GetPropValue(OSAScan.PropName.COLOR_MODE.value);
            // SaveData reads these hidden fields rather than the lists, so whatever is posted in
            // them decides what gets stored.
            this.HiddenFileFormat.Value = this.prop.GetPropValue(OSAScan.PropName.FILE_FORMAT.value);
            this.HiddenCompression.Value = this.prop.GetPropValue(OSAScan.PropName.COMPRESSION.value);
            this.HiddenCompressionRatio.Value = this.prop.GetPropValue(OSAScan.PropName.COMPRESSION_RATIO.value);

            // Each builder below takes its selection from the hidden fields, so those fields must
            // be filled first.
            this.CreateMonochroColorList();
            this.CreateFileFormatMonoList();
            this.CreateFileFormatColorList();
            this.CreateEncryptPDFPasswordInput();
            this.CreateCompressionList();
            this.CreateCompresionRatioPriorityBlackList();
            this.CreateCompressionRatioList();
        }

        /// <summary>
        /// Create monochrome color list.
        /// </summary>
        private void CreateMonochroColorList()
        {
            foreach (string item in FileFormatSetting.monochroColorList)
            {
                ListItem listItem = new ListItem(this.prop.GetResourcePropVal(OSAScan.PropName.COLOR_MODE, item), item);
                this.id_monochro_color_list.Items.Add(listItem);
            }

            // An empty value or "monochrome" selects monochrome. Any other stored mode, such as
            // "auto", selects color_grayscale.
            if (string.IsNullOrEmpty(this.HiddenColorMode.Value) || "monochrome" == this.HiddenColorMode.Value)
            {
                this.id_monochro_color_list.SelectedValue = "monochrome";
            }
            else
            {
                this.id_monochro_color_list.SelectedValue = "color_grayscale";
            }
        }

        /// <summary>
        /// Create File Format Mono list.
        /// </summary>
        private void CreateFileFormatMonoList()
        {
            // Only formats that the property object reports and that are also in the fixed set
            // below are offered.
            string[] fileFormats = (string[])this.prop.GetPropList(OSAScan.PropName.FILE_FORMAT.value);

            foreach (string strVal in fileFormats)
            {
                // The monochrome list admits five formats. Compact PDF variants and jpeg appear
                // only in the color list.
                if ("pdf" == strVal || "pdfa" == strVal || "encrypt_pdf" == strVal || "tiff" == strVal || "xps" == strVal)
                {
                    ListItem listItem = new ListItem(this.prop.GetResourcePropVal(OSAScan.PropName.FILE_FORMAT, strVal), strVal);
                    this.id_file_format_mono_list.Items.Add(listItem);
                }
            }

            // The stored format has to be one of the items added above, because ListControl
            // rejects a SelectedValue it cannot find among its items.
            this.id_file_format_mono_list.SelectedValue = this.HiddenFileFormat.Value;
        }

        /// <summary>
        /// Create File Format Color list.
        /// </summary>
        private void CreateFileFormatColorList()
        {
            string[] fileFormats = (string[])this.prop.GetPropList(OSAScan.PropName.FILE_FORMAT.value);

            foreach (string strVal in fileFormats)
            {
                if ("pdf" == strVal || "pdfa" == strVal || "encrypt_pdf" == strVal || "encrypt_compact_pdf" == strVal || "encrypt_compact_pdf_ultra_fine" == strVal || "tiff" == strVal || "jpeg" == strVal || "xps" == strVal || "compact_pdf" == strVal || "compact_pdf_ultra_fine" == strVal)
                {
                    ListItem listItem = new ListItem(this.prop.GetResourcePropVal(OSAScan.PropName.FILE_FORMAT, strVal), strVal);
                    this.id_file_format_color_list.Items.Add(listItem);
                }
            }

            // Priority-black formats have no entry of their own in the color list, so each is
            // shown as its base format. For example, "encrypt_priority_black_pdf" selects
            // "encrypt_pdf" here and "priority_black" in the ratio list.
            switch (this.HiddenFileFormat.Value)
            {
                case "priority_black_pdf":
                    this.id_file_format_color_list.SelectedValue = "pdf";
                    break;
                case "priority_black_pdfa":
                    this.id_file_format_color_list.SelectedValue = "pdfa";
                    break;
                case "encrypt_priority_black_pdf":
                    this.id_file_format_color_list.SelectedValue = "encrypt_pdf";
                    break;
                default:
                    this.id_file_format_color_list.SelectedValue = this.HiddenFileFormat.Value;
                    break;
            }
        }

        /// <summary>
        /// Create Encrypt PDF Password Input.
        /// </summary>
        private void CreateEncryptPDFPasswordInput()
        {
            // The stored password is written through the value attribute so the input shows it.
            // SaveData reads the control's Text back.
            this.id_inp_encpdfpass.Attributes["value"] = this.prop.GetPropValue(OSAScan.PropName.PDF_PASSWORD.value);
        }

        /// <summary>
        /// Create Compression list.
        /// </summary>
        private void CreateCompressionList()
        {
            string[] compressions = (string[])this.prop.GetPropList(OSAScan.PropName.COMPRESSION.value);

            foreach (string strVal in compressions)
            {
                // The monochrome compression list keeps only these four values, even if the
                // property object reports more.
                if ("none" == strVal || "mh" == strVal || "mr" == strVal || "mmr" == strVal)
                {
                    ListItem listItem = new ListItem(this.prop.GetResourcePropVal(OSAScan.PropName.COMPRESSION, strVal), strVal);
                    this.id_compression_mono_list.Items.Add(listItem);
                }
            }

            this.id_compression_mono_list.SelectedValue = this.HiddenCompression.Value;
        }

        /// <summary>
        /// Create Compresion Ratio Priority Black list.
        /// </summary>
        private void CreateCompresionRatioPriorityBlackList()
        {
            foreach (string item in FileFormatSetting.compresionRatioPriorityBlackList)
            {
                ListItem listItem = new ListItem(this.prop.GetResourcePropVal(OSAScan.PropName.COMPRESSION_RATIO, item), item);
                this.id_compression_ratio_priority_black_list.Items.Add(listItem);
            }

            // The same three priority-black formats that the color list maps to base formats
            // select "priority_black" here. Every other format selects the stored ratio.
            switch (this.HiddenFileFormat.Value)
            {
                case "priority_black_pdf":
                case "priority_black_pdfa":
                case "encrypt_priority_black_pdf":
                    this.id_compression_ratio_priority_black_list.SelectedValue = "priority_black";
                    break;
                default:
                    this.id_compression_ratio_priority_black_list.SelectedValue = this.HiddenCompressionRatio.Value;
                    break;
            }
        }

        /// <summary>
        /// Create Compression Ratio list.
        /// </summary>
        private void CreateCompressionRatioList()
        {
            string[] compresionRatioList = (string[])this.prop.GetPropList(OSAScan.PropName.COMPRESSION_RATIO.value);

            // When the property object returns no ratio list, this list stays empty and no
            // selection is attempted.
            if (compresionRatioList != null)
            {
                foreach (string item in compresionRatioList)
                {
                    ListItem listItem = new ListItem(this.prop.GetResourcePropVal(OSAScan.PropName.COMPRESSION_RATIO, item), item);
                    this.id_compression_ratio_list.Items.Add(listItem);
                }

                this.id_compression_ratio_list.SelectedValue = this.HiddenCompressionRatio.Value;
            }
        }

        /// <summary>
        /// Save Data.
        /// </summary>
        private void SaveData()
        {
            if (this.currentSession == null)
            {
                return;
            }

            // Color mode and compression ratio are written only when a default color mode exists.
            // File format, compression and password are written in either case.
            if (!string.IsNullOrEmpty(this.strDefColorMode))
            {
                if ("monochrome" == this.HiddenColorMode.Value)
                {
                    // A monochrome choice is stored as-is, and the session is switched to
                    // monochrome as well.
                    this.prop.SetPropValue(OSAScan.PropName.COLOR_MODE.value, this.HiddenColorMode.Value);
                    this.currentSession.colorMode = "monochrome";
                }
                else if (string.Compare("monochrome", this.currentSession.colorMode, true) == 0)
                {
                    // When the user picks color and the session was in monochrome (compared
                    // ignoring case, so "MONOCHROME" also matches), both the property and the
                    // session move to "auto".
                    this.prop.SetPropValue(OSAScan.PropName.COLOR_MODE.value, "auto");
                    this.currentSession.colorMode = "auto";
                }
                else
                {
                    // A color choice with a non-monochrome session keeps the session's existing
                    // mode. For example, a session in "full_color" stays "full_color".
                    this.prop.SetPropValue(OSAScan.PropName.COLOR_MODE.value, this.currentSession.colorMode);
                }

                this.prop.SetPropValue(OSAScan.PropName.COMPRESSION_RATIO.value, this.HiddenCompressionRatio.Value);
            }

            this.prop.SetPropValue(OSAScan.PropName.FILE_FORMAT.value, this.HiddenFileFormat.Value);
            this.prop.SetPropValue(OSAScan.PropName.COMPRESSION.value, this.HiddenCompression.Value);
            this.prop.SetPropValue(OSAScan.PropName.PDF_PASSWORD.value, this.id_inp_encpdfpass.Text);

            // Helper state is saved only after all property writes, so it includes them.
            CommonOSA.BaseHelper.Save(this.Request);
        }
    }
}
