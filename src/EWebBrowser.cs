/*
 * A WebBrowser subclass with no members of its own.
 */
using System.Windows.Forms;

namespace WelriNo.Forms
{
	public class EWebBrowser : WebBrowser
	{
	}
}
