namespace IPConfig
{
    using System;

    /// <summary>
    /// The command-line switches: /hidden (or -hidden) starts the program in the tray.
    /// </summary>
    public class CmdLine
    {
        public bool fStartHidden;

        public CmdLine() : this(Environment.GetCommandLineArgs())
        {
        }

        public CmdLine(string[] args)
        {
            foreach (string arg in args)
            {
                if (arg.Equals("/hidden", StringComparison.OrdinalIgnoreCase) || arg.Equals("-hidden", StringComparison.OrdinalIgnoreCase))
                {
                    fStartHidden = true;
                }
            }
        }
    }
}
