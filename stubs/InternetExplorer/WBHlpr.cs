// Stand-in for the program's web-browser helper library (lanrerelAutoNote.WBHlpr), which drove Internet Explorer and is
// not in the code base. Only the members the program calls.
namespace lanrerelAutoNote.WBHlpr
{
	public class WBHlpr
	{
	}
}
