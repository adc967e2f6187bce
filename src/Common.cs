/*
 * Declares a delegate type for methods taking one string and returning nothing.
 */
using System.Windows.Forms;

namespace pos
{
	public delegate void MyDelegate(string text);
}
