// Stand-in for the updater Zenterix.UpdateTool.exe (another program, which can't be had here). It
// takes what MainUP launches it with - the plugin name, the Base64 Jce UpdateArgs and the running
// version - decodes the UpdateArgs and prints what it would install; it installs nothing.
using System;
using System.Text;
using Wup.Jce;
using ZENTERIX;

namespace Zenterix.UpdateTool
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("usage: Zenterix.UpdateTool <plugin> <base64 UpdateArgs> <running version>");
                return 2;
            }
            var update = new UpdateArgs();
            update.ReadFrom(new JceInputStream(Convert.FromBase64String(args[1])));
            var text = new StringBuilder();
            update.Display(text, 0);
            Console.WriteLine($"plugin {args[0]}, running version {args[2]}");
            Console.Write(text);
            Console.WriteLine($"would install version {update.tUpdateInfoRsp?.sNewVersion} from {update.tUpdateInfoRsp?.sAppUrl}{(update.iTestMode == 1 ? " (test mode)" : "")}");
            return 0;
        }
    }
}
