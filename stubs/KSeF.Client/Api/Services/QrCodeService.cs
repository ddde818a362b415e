// Stand-in for the KSeF.Client library of this project (the Ministry of Finance's KSeF client is not served by NuGet).
// QR codes (QRCoder's PngByteQRCode) and a text label under them (System.Drawing; libgdiplus under Mono).
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Text;
using QRCoder;

namespace KSeF.Client.Api.Services
{
    public static class QrCodeService
    {
        /// <summary>PNG of the QR code of <paramref name="url"/>: <paramref name="pixelsPerModule"/> pixels a module, marked as <paramref name="resolution"/> dpi.</summary>
        public static byte[] GenerateQrCode(string url, int pixelsPerModule = 20, int resolution = 300)
        {
            if (string.IsNullOrEmpty(url)) throw new ArgumentException("url is empty.", nameof(url));
            if (pixelsPerModule < 1) throw new ArgumentOutOfRangeException(nameof(pixelsPerModule));
            using (var generator = new QRCodeGenerator())
            using (QRCodeData data = generator.CreateQrCode(url, QRCodeGenerator.ECCLevel.M))
            {
                byte[] png = new PngByteQRCode(data).GetGraphic(pixelsPerModule);
                return resolution > 0 ? SetPngDpi(png, resolution) : png;
            }
        }

        /// <summary>PNG of the QR code with <paramref name="label"/> centred under it (font size in points at the image's dpi).</summary>
        public static byte[] AddLabelToQrCode(byte[] qrCodePng, string label, int fontSize = 14)
        {
            if (qrCodePng == null || qrCodePng.Length == 0) throw new ArgumentException("qrCodePng is empty.", nameof(qrCodePng));
            if (string.IsNullOrEmpty(label)) return qrCodePng;
            using (var src = new Bitmap(new MemoryStream(qrCodePng)))
            {
                float dpiX = src.HorizontalResolution > 1 ? src.HorizontalResolution : 96f;
                float dpiY = src.VerticalResolution > 1 ? src.VerticalResolution : 96f;
                // Points at the image's dpi, turned into pixels here: libgdiplus ignores a bitmap's dpi for GraphicsUnit.Point.
                float fontPixels = Math.Max(1, fontSize) * dpiY / 72f;
                Font font = new Font(FontFamily.GenericSansSerif, fontPixels, FontStyle.Regular, GraphicsUnit.Pixel);
                try
                {
                    SizeF text;
                    using (var probe = new Bitmap(1, 1))
                    {
                        probe.SetResolution(dpiX, dpiY);
                        using (Graphics g = Graphics.FromImage(probe)) text = g.MeasureString(label, font);
                    }
                    if (text.Width > src.Width * 0.95f)
                    {
                        // Too wide for the code: shrink the font so the label fits under it.
                        float fit = fontPixels * src.Width * 0.95f / text.Width;
                        font.Dispose();
                        font = new Font(FontFamily.GenericSansSerif, fit, FontStyle.Regular, GraphicsUnit.Pixel);
                        using (var probe = new Bitmap(1, 1))
                        using (Graphics g = Graphics.FromImage(probe)) text = g.MeasureString(label, font);
                    }
                    int pad = Math.Max(4, (int)(text.Height / 4));
                    int width = Math.Max(src.Width, (int)Math.Ceiling(text.Width) + 2 * pad);
                    int height = src.Height + (int)Math.Ceiling(text.Height) + pad;
                    using (var dst = new Bitmap(width, height, PixelFormat.Format24bppRgb))
                    {
                        dst.SetResolution(dpiX, dpiY);
                        using (Graphics g = Graphics.FromImage(dst))
                        {
                            g.Clear(Color.White);
                            g.InterpolationMode = InterpolationMode.NearestNeighbor;
                            g.DrawImage(src, new Rectangle((width - src.Width) / 2, 0, src.Width, src.Height));
                            g.TextRenderingHint = TextRenderingHint.AntiAlias;
                            g.DrawString(label, font, Brushes.Black, (width - text.Width) / 2f, src.Height);
                        }
                        using (var ms = new MemoryStream())
                        {
                            dst.Save(ms, ImageFormat.Png);
                            return ms.ToArray();
                        }
                    }
                }
                finally { font.Dispose(); }
            }
        }

        /// <summary>Puts a pHYs chunk (pixels per metre) right after IHDR.</summary>
        private static byte[] SetPngDpi(byte[] png, int dpi)
        {
            const int ihdrEnd = 8 + 4 + 4 + 13 + 4;
            if (png.Length < ihdrEnd || Encoding.ASCII.GetString(png, 12, 4) != "IHDR") return png;
            uint ppm = (uint)Math.Round(dpi / 0.0254);
            var chunk = new byte[4 + 4 + 9 + 4];
            WriteBE(chunk, 0, 9);
            Encoding.ASCII.GetBytes("pHYs", 0, 4, chunk, 4);
            WriteBE(chunk, 8, ppm);
            WriteBE(chunk, 12, ppm);
            chunk[16] = 1; // unit: metre
            WriteBE(chunk, 17, Crc32(chunk, 4, 13));
            var result = new byte[png.Length + chunk.Length];
            Buffer.BlockCopy(png, 0, result, 0, ihdrEnd);
            Buffer.BlockCopy(chunk, 0, result, ihdrEnd, chunk.Length);
            Buffer.BlockCopy(png, ihdrEnd, result, ihdrEnd + chunk.Length, png.Length - ihdrEnd);
            return result;
        }

        private static void WriteBE(byte[] b, int at, uint v)
        {
            b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v;
        }

        private static uint Crc32(byte[] data, int offset, int count)
        {
            uint crc = 0xFFFFFFFF;
            for (int i = offset; i < offset + count; i++)
            {
                crc ^= data[i];
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
            }
            return ~crc;
        }
    }
}
