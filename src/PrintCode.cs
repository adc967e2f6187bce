/*
 * Builds ESC/POS command bytes and sends them straight to a Windows printer through the spooler in
 * RAW mode. The command methods return fixed byte arrays, and Esc_PrintString turns text into
 * GB2312 bytes. Esc_print_byts opens the named printer and wraps a buffer in one document of one
 * page. It reports whether every byte was written.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace pos
{
    /// <summary>
    /// ESC/POS 小票打印指令，RAW 方式送到 Windows 打印机
    /// </summary>
    public class PrintCode
    {
        /// <summary>
        /// Laid out in declaration order with ANSI strings to match the DOC_INFO_1 structure that
        /// StartDocPrinterA expects. Leaving pOutputFile null sends output to the printer rather
        /// than to a file.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public class DOCINFOA
        {
            [MarshalAs(UnmanagedType.LPStr)] public string pDocName;
            [MarshalAs(UnmanagedType.LPStr)] public string pOutputFile;
            [MarshalAs(UnmanagedType.LPStr)] public string pDataType;
        }

        /// <summary>
        /// The A entry points take ANSI strings, which matches CharSet.Ansi here and in DOCINFOA.
        /// </summary>
        [DllImport("winspool.drv", EntryPoint = "OpenPrinterA", SetLastError = true, CharSet = CharSet.Ansi)]
        static extern bool OpenPrinter([MarshalAs(UnmanagedType.LPStr)] string szPrinter, out IntPtr hPrinter, IntPtr pd);

        [DllImport("winspool.drv", EntryPoint = "ClosePrinter", SetLastError = true)]
        static extern bool ClosePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", EntryPoint = "StartDocPrinterA", SetLastError = true, CharSet = CharSet.Ansi)]
        static extern bool StartDocPrinter(IntPtr hPrinter, int level, [In, MarshalAs(UnmanagedType.LPStruct)] DOCINFOA di);

        [DllImport("winspool.drv", EntryPoint = "EndDocPrinter", SetLastError = true)]
        static extern bool EndDocPrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", EntryPoint = "StartPagePrinter", SetLastError = true)]
        static extern bool StartPagePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", EntryPoint = "EndPagePrinter", SetLastError = true)]
        static extern bool EndPagePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", EntryPoint = "WritePrinter", SetLastError = true)]
        static extern bool WritePrinter(IntPtr hPrinter, byte[] pBytes, int dwCount, out int dwWritten);

        //初始化打印机
        public byte[] Esc_Rset(string printname) { return new byte[] { 0x1B, 0x40 }; }

        //居中
        public byte[] Esc_SetCenter(string printname) { return new byte[] { 0x1B, 0x61, 0x01 }; }

        //正常字体
        public byte[] Esc_SetFontSize(string printname) { return new byte[] { 0x1D, 0x21, 0x00 }; }

        //倍宽倍高
        public byte[] Esc_SetFontSize3(string printname) { return new byte[] { 0x1D, 0x21, 0x11 }; }

        //倍高
        public byte[] Esc_SetFontSize4(string printname) { return new byte[] { 0x1D, 0x21, 0x01 }; }

        //加粗
        public byte[] Esc_SetBlod(string printname) { return new byte[] { 0x1B, 0x45, 0x01 }; }

        //取消加粗
        public byte[] Esc_SetunBlod(string printname) { return new byte[] { 0x1B, 0x45, 0x00 }; }

        //打印并走纸一行
        public byte[] Esc_End(string printname) { return new byte[] { 0x1B, 0x64, 0x01 }; }

        //走纸切纸
        public byte[] Esc_CutPage(string printname) { return new byte[] { 0x1D, 0x56, 0x42, 0x00 }; }

        //中文按GB2312输出
        public byte[] Esc_PrintString(string printname, string text)
        {
            // Characters GB2312 cannot encode are replaced by the encoding's default fallback
            // instead of throwing.
            return Encoding.GetEncoding("GB2312").GetBytes(text);
        }

        /// <summary>
        /// 字节流以RAW文档送到打印机
        /// </summary>
        public bool Esc_print_byts(string printname, byte[] bytes)
        {
            IntPtr hPrinter;
            int written = 0;
            bool ok = false;
            // Each end or close call runs only when its matching open or start succeeded, so the
            // nesting keeps the spooler calls paired.
            if (OpenPrinter(printname, out hPrinter, IntPtr.Zero))
            {
                // RAW makes the spooler pass the bytes through unchanged, so the ESC/POS commands
                // reach the printer as built.
                DOCINFOA di = new DOCINFOA { pDocName = "POS", pDataType = "RAW" };
                // Level 1 tells StartDocPrinter the structure is DOC_INFO_1.
                if (StartDocPrinter(hPrinter, 1, di))
                {
                    if (StartPagePrinter(hPrinter))
                    {
                        ok = WritePrinter(hPrinter, bytes, bytes.Length, out written);
                        EndPagePrinter(hPrinter);
                    }
                    EndDocPrinter(hPrinter);
                }
                ClosePrinter(hPrinter);
            }
            // A short write counts as failure, as does any failed call. ok stays false if opening
            // the printer, starting the document or starting the page failed.
            return ok && written == bytes.Length;
        }
    }
}
