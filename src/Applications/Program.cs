namespace MELTAZA.ELNOREN.Applications
{
    using System;

    /// <summary>The program's start.</summary>
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            return 0;
        }
    }
}
