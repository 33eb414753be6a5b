/*
 * Fills its parent with a hosted EWebBrowser and routes its page-load completion to an overridable
 * handler.
 */
using System.Windows.Forms;

namespace WelriNo.Forms
{
	public class HtmlSkin : System.Windows.Forms.Control
	{
		protected EWebBrowser Ewb;

		public void Run(EWebBrowser wb)
		{
			//设置给窗口加载的外壳
			this.Dock=System.Windows.Forms.DockStyle.Fill;
			Ewb=wb;
			Ewb.Dock=System.Windows.Forms.DockStyle.Fill;
			this.Controls.Add(Ewb);
			// Removing before adding keeps repeated Run calls from attaching the handler twice.
			Ewb.DocumentCompleted-=new WebBrowserDocumentCompletedEventHandler(Ewb_DocumentCompleted);
			Ewb.DocumentCompleted+=new WebBrowserDocumentCompletedEventHandler(Ewb_DocumentCompleted);
		}

		/// <summary>
		/// Does nothing here; subclasses override it to react when a page finishes loading.
		/// </summary>
		public virtual void Ewb_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{

		}
		private void InitializeComponent()
		{
			this.SuspendLayout();


			this.ResumeLayout(false);
		}
	}
}
