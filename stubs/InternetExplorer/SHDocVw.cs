// Stand-in for Internet Explorer's automation types (SHDocVw: InternetExplorer, InternetExplorerClass), COM servers that
// can't be had here. No browser exists on this machine: making an InternetExplorerClass starts nothing, as the program's
// screens that make one in a field initialiser never use it. Only the members the program calls.
namespace SHDocVw
{
	public interface InternetExplorer
	{
	}

	public class InternetExplorerClass : InternetExplorer
	{
	}
}
