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

	protected void Page_Load(object sender, EventArgs e) {

        System.Threading.Thread thr = new System.Threading.Thread(new ThreadStart(SavePostedDataThread));
        thr.Start();

        while (thr.IsAlive) {
            System.Threading.Thread.Sleep(1500);
            Response.Write(" ");
            Response.Flush();
        }
	}

	private void SavePostedDataThread() {
		string REQUEST_VIRTUAL_DIR = BaseHelper.GetAppSettingString("ScanResult") + "/";

		for (int i = 0; i < Request.Files.Count; ++i) {
			HttpPostedFile file = Request.Files[i];
			string fileName = System.IO.Path.GetFileName(file.FileName);
			string path = Request.MapPath(REQUEST_VIRTUAL_DIR + fileName);
			file.SaveAs(path);
		}
	}
}
