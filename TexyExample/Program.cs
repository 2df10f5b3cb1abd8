// Example: converts the Texy text given as the first argument (or read from standard input)
// and prints ToXhtml(true), ToString() and Version.
using System;
using DaldaRio.Gryphoon.TexyRpc;

namespace TexyExample
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Texy texy = new Texy(args.Length > 0 ? args[0] : Console.In.ReadToEnd());
            texy.Configuration.HeadingModule.Top = 4;
            Console.WriteLine(texy.ToXhtml(true));
            Console.WriteLine(texy.ToString());
            Console.WriteLine(texy.Version);
        }
    }
}
