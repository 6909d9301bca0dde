// Stand-in for a ScanCheck2 verifier: it sends one printout, as the device prints to its serial
// port, down a serial line. The printout is STX, the text of a file (lines ending CR LF), ESC A and
// a block of ESC K graphic columns (each 8 pixels wide and 192 high, two length bytes 0xC0 0x00,
// 192 bytes from the bottom row up, bit 7 the leftmost pixel, one closing byte), then ETX.
// The graphic is the image file when one is given, else the bars of the first text line's bytes.
//
//   mono ScanCheck2Stub.exe <serial line, e.g. /tmp/ttyS2A or COM2> <text file> [image file]
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;

namespace ScanCheck2Stub
{
    internal static class Program
    {
        private const byte STX = 2, ETX = 3, ESC = 27, CR = 13, LF = 10;
        private const int ColumnHeight = 192;

        private static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: ScanCheck2Stub <serial line> <text file> [image file]");
                return 2;
            }
            byte[] text = File.ReadAllBytes(args[1]);
            List<bool[,]> columns = args.Length > 2 ? ImageColumns(args[2]) : BarColumns(text);
            byte[] printout = Printout(text, columns);

            // A pseudo terminal (or any device file) is written directly; a COM port through SerialPort.
            if (File.Exists(args[0]))
            {
                using (FileStream line = new FileStream(args[0], FileMode.Open, FileAccess.Write))
                    line.Write(printout, 0, printout.Length);
            }
            else
            {
                using (SerialPort port = new SerialPort(args[0], 9600, Parity.Even, 8, StopBits.One))
                {
                    port.Open();
                    port.Write(printout, 0, printout.Length);
                }
            }
            Console.WriteLine("Sent {0} bytes ({1} graphic columns) to {2}", printout.Length, columns.Count, args[0]);
            return 0;
        }

        public static byte[] Printout(byte[] text, List<bool[,]> columns)
        {
            List<byte> bytes = new List<byte> { STX };
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == LF && (i == 0 || text[i - 1] != CR))
                    bytes.Add(CR);
                bytes.Add(text[i]);
            }
            if (columns.Count > 0)
            {
                bytes.AddRange(new byte[] { ESC, (byte)'A', 0 });
                foreach (bool[,] column in columns)
                {
                    bytes.AddRange(new byte[] { ESC, (byte)'K', ColumnHeight & 0xFF, ColumnHeight >> 8 });
                    for (int y = ColumnHeight - 1; y >= 0; y--)
                    {
                        int b = 0;
                        for (int x = 0; x < 8; x++)
                            if (column[x, y])
                                b |= 0x80 >> x;
                        bytes.Add((byte)b);
                    }
                    bytes.Add(CR);
                }
            }
            bytes.Add(ETX);
            return bytes.ToArray();
        }

        /// <summary>Each byte of the first text line as one column of bars (its bits) over the full height.</summary>
        private static List<bool[,]> BarColumns(byte[] text)
        {
            List<bool[,]> columns = new List<bool[,]>();
            foreach (byte b in text.TakeWhile(c => c != CR && c != LF))
            {
                bool[,] column = new bool[8, ColumnHeight];
                for (int x = 0; x < 8; x++)
                    for (int y = 0; y < ColumnHeight; y++)
                        column[x, y] = (b & (0x80 >> x)) != 0;
                columns.Add(column);
            }
            return columns;
        }

        /// <summary>The image scaled to 192 rows, dark pixels black, cut into 8-pixel columns.</summary>
        private static List<bool[,]> ImageColumns(string file)
        {
            List<bool[,]> columns = new List<bool[,]>();
            using (Bitmap source = new Bitmap(file))
            {
                int width = Math.Max(1, source.Width * ColumnHeight / source.Height);
                using (Bitmap image = new Bitmap(source, new Size(width, ColumnHeight)))
                {
                    for (int left = 0; left < width; left += 8)
                    {
                        bool[,] column = new bool[8, ColumnHeight];
                        for (int x = 0; x < 8 && left + x < width; x++)
                            for (int y = 0; y < ColumnHeight; y++)
                                column[x, y] = image.GetPixel(left + x, y).GetBrightness() < 0.5f;
                        columns.Add(column);
                    }
                }
            }
            return columns;
        }
    }
}
