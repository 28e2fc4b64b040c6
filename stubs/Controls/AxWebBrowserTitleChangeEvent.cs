// Stand-in for the TitleChange event data of the browser ActiveX wrapper (AxSHDocVw), raised by
// AxWebBrowser with the title of the page it reached.
namespace AxSHDocVw
{
	public delegate void DWebBrowserEvents2_TitleChangeEventHandler(object sender, DWebBrowserEvents2_TitleChangeEvent e);

	public class DWebBrowserEvents2_TitleChangeEvent
	{
		public string text;

		public DWebBrowserEvents2_TitleChangeEvent(string text)
		{
			this.text = text;
		}
	}
}
