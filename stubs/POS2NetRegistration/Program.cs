// STAND-IN for the registration tool POS2NetRegistration that CynoTia's Program.Main runs when no
// registration file exists. It always refuses: it writes no registration file and exits, so the
// program ends quietly.
namespace POS2NetRegistration
{
    static class Program
    {
        static void Main()
        {
        }
    }
}
