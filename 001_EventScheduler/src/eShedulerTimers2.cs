/*
 * Declares an internal callback delegate for timer expiry that takes a timerEvent argument.
 */
using System.Windows.Forms;
using System.Runtime;
using System.Runtime.CompilerServices;
namespace EventScheduler
{
    internal delegate void timersUp(object source, timerEvent arg);
}
