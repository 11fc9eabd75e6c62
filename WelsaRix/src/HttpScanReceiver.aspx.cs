using System;
using System.Threading;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using System.Xml.Serialization;

using OSAScan;
using CommonOSA;

public class HttpScanReceiver : CommonOSA.BasePage, IRequiresSessionState {

	private Exception saveError;

	protected void Page_Load(object sender, EventArgs e) {

        System.Threading.Thread thr = new System.Threading.Thread(new ThreadStart(SavePostedDataThread));
        thr.Start();

        while (thr.IsAlive) {
            System.Threading.Thread.Sleep(1500);
            Response.Write(" ");
            Response.Flush();
        }
        // A save that failed on the worker thread fails this request, not the whole process.
        if (saveError != null) {
            throw new HttpException(500, saveError.Message, saveError);
        }
	}

	private void SavePostedDataThread() {
		string REQUEST_VIRTUAL_DIR = BaseHelper.GetAppSettingString("ScanResult") + "/";

		for (int i = 0; i < Request.Files.Count; ++i) {
			HttpPostedFile file = Request.Files[i];
			// A backslash separates folders too, so no folder of the client's name is kept.
			string fileName = System.IO.Path.GetFileName(file.FileName.Replace('\\', '/'));
			try {
				string path = Request.MapPath(REQUEST_VIRTUAL_DIR + fileName);
				// Only a scanned document (PDF, TIFF, JPEG, XPS) is stored, and an existing one is kept.
				if (Array.IndexOf(new[] { ".pdf", ".tif", ".jpg", ".xps" }, System.IO.Path.GetExtension(fileName).ToLowerInvariant()) < 0 || File.Exists(path)) {
					continue;
				}
				file.SaveAs(path);
			} catch (Exception ex) {
				saveError = ex;
			}
		}
	}
}
