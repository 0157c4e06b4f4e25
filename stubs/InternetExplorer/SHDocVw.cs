// Stand-in for Internet Explorer's automation types (SHDocVw: InternetExplorer, InternetExplorerClass, IWebBrowser2), COM
// servers that can't be had here. Making an InternetExplorerClass starts nothing (the program's screens that make one in a
// field initialiser never use it); its Navigate loads pages through the stand-in browser (Browser.cs), which shows no window.
// Only the members the program calls.
namespace SHDocVw
{
	public interface IWebBrowser2
	{
		void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers);
		object Document { get; }
		bool Visible { get; set; }
	}

	public interface InternetExplorer : IWebBrowser2
	{
	}

	public class InternetExplorerClass : InternetExplorer
	{
		internal readonly Browser browser = new Browser();
		public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
		{
			browser.Navigate(URL, null, null);
		}
		public object Document { get { return browser.Document; } }
		public bool Visible { get; set; }
	}
}
