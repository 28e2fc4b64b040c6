// Stand-in for the SHDocVw types (the Internet Explorer browser's COM library) that the client names:
// the command ids and options of AxWebBrowser.ExecWB, and the InternetExplorer interface, which the
// client only names in an alias.
namespace SHDocVw
{
	public enum OLECMDID
	{
		OLECMDID_PRINT = 6,
		OLECMDID_PRINTPREVIEW = 7
	}

	public enum OLECMDEXECOPT
	{
		OLECMDEXECOPT_DODEFAULT = 0,
		OLECMDEXECOPT_PROMPTUSER = 1
	}

	public interface InternetExplorer
	{
	}
}
