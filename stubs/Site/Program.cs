// Stand-in of the site server: dotnet run --project stubs/Site -- PORT [FOLDER]
using System;
using System.IO;
using System.Threading;

namespace Site
{
    static class Program
    {
        static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("usage: dotnet run --project stubs/Site -- PORT [FOLDER]");
                return;
            }
            string folder = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "www");
            new SiteServer(int.Parse(args[0]), folder);
            Console.WriteLine("site stand-in: serving " + folder + " on http://127.0.0.1:" + args[0] + "/");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
