// Stand-in for the Internet Explorer WebBrowser ActiveX control (AxSHDocVw.AxWebBrowser), which Mono can't host: a plain
// control (it shows nothing; the program keeps it off-screen) whose Navigate loads pages through the stand-in browser
// (Browser.cs) and whose Document is the loaded page. Only the members the program calls.
using System.ComponentModel;
using System.Windows.Forms;

namespace AxSHDocVw
{
	public class AxWebBrowser : Control, ISupportInitialize
	{
		readonly SHDocVw.Browser browser = new SHDocVw.Browser();
		public ContainerControl ContainingControl { get; set; }
		public AxHost.State OcxState { get; set; }
		public object Document { get { return browser.Document; } }
		public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
		{
			browser.Navigate(URL, null, null);
		}
		public void BeginInit() { }
		public void EndInit() { }
	}
}
