// Stand-in for the catalogue engine: facts about the running process. Not the real engine.
namespace Welletec.Polynom.Common
{
    public static class Environment
    {
        public static string ProcessName => System.Diagnostics.Process.GetCurrentProcess().ProcessName;
    }
}
