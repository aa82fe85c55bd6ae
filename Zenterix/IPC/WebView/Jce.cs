using System;
using System.Text;
using Wup.Jce;

namespace Zenterix.IPC.WebView.Jce
{
    /// <summary>
    /// What the browser process is started with: the pipe to connect to, the first page, the
    /// parent window and size, and the inspector's path.
    /// </summary>
    public class LaunchArgs : JceStruct
    {
        public string PipeName { get; set; } = "";
        public string Url { get; set; } = "";
        public IntPtr ParentWindow { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public string InspectorPath { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(PipeName, 0);
            _os.Write(Url, 1);
            // Sent as a 64-bit value. Reading one that does not fit in 32 bits makes new IntPtr
            // throw in a 32-bit process.
            _os.Write(ParentWindow.ToInt64(), 2);
            _os.Write(Width, 3);
            _os.Write(Height, 4);
            _os.Write(InspectorPath, 5);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each missing tag keeps its default: an empty string, a size of 0 or a zero window.
            PipeName = _is.Read(PipeName, 0, false);
            Url = _is.Read(Url, 1, false);
            ParentWindow = new IntPtr(_is.Read(0L, 2, false));
            Width = _is.Read(Width, 3, false);
            Height = _is.Read(Height, 4, false);
            InspectorPath = _is.Read(InspectorPath, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            var ds = new JceDisplayer(_os, _level);
            ds.Display(PipeName, "PipeName").Display(Url, "Url").Display(ParentWindow.ToInt64(), "ParentWindow")
              .Display(Width, "Width").Display(Height, "Height").Display(InspectorPath, "InspectorPath");
        }
    }

    /// <summary>
    /// LaunchArgs as one command-line word: its Jce encoding in Base64.
    /// </summary>
    public static class JceSerializer
    {
        public static string ToString(LaunchArgs args)
        {
            var os = new JceOutputStream();
            args.WriteTo(os);
            // The Base64 alphabet has no spaces, so the bytes survive as one command-line word.
            return Convert.ToBase64String(os.toByteArray());
        }

        public static LaunchArgs ToLaunchArgs(string text)
        {
            var args = new LaunchArgs();
            // Throws FormatException when text is not valid Base64.
            args.ReadFrom(new JceInputStream(Convert.FromBase64String(text)));
            return args;
        }
    }
}
