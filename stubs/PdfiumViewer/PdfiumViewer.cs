// Replacement for the PdfiumViewer library (not served): a document and a scrolling viewer that
// hand loading and rendering to the native PDFium of bblanchon.PDFium.Linux.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace PdfiumViewer
{
    internal static class NativeMethods
    {
        private const string Lib = "pdfium";

        [DllImport(Lib)] public static extern void FPDF_InitLibrary();
        [DllImport(Lib)] public static extern IntPtr FPDF_LoadDocument(byte[] path, string password);
        [DllImport(Lib)] public static extern void FPDF_CloseDocument(IntPtr document);
        [DllImport(Lib)] public static extern int FPDF_GetPageCount(IntPtr document);
        [DllImport(Lib)] public static extern uint FPDF_GetLastError();
        [DllImport(Lib)] public static extern IntPtr FPDF_LoadPage(IntPtr document, int index);
        [DllImport(Lib)] public static extern void FPDF_ClosePage(IntPtr page);
        [DllImport(Lib)] public static extern float FPDF_GetPageWidthF(IntPtr page);
        [DllImport(Lib)] public static extern float FPDF_GetPageHeightF(IntPtr page);
        [DllImport(Lib)] public static extern IntPtr FPDFBitmap_CreateEx(int width, int height, int format, IntPtr buffer, int stride);
        [DllImport(Lib)] public static extern void FPDFBitmap_FillRect(IntPtr bitmap, int left, int top, int width, int height, uint color);
        [DllImport(Lib)] public static extern void FPDFBitmap_Destroy(IntPtr bitmap);
        [DllImport(Lib)] public static extern void FPDF_RenderPageBitmap(IntPtr bitmap, IntPtr page, int x, int y, int width, int height, int rotate, int flags);
    }

    public class PdfDocument : IDisposable
    {
        private static readonly object Sync = new object();
        private static bool _initialized;
        private IntPtr _handle;

        private PdfDocument(IntPtr handle)
        {
            _handle = handle;
            PageCount = NativeMethods.FPDF_GetPageCount(handle);
            var sizes = new List<SizeF>();
            for (var i = 0; i < PageCount; i++)
            {
                var page = NativeMethods.FPDF_LoadPage(handle, i);
                sizes.Add(new SizeF(NativeMethods.FPDF_GetPageWidthF(page), NativeMethods.FPDF_GetPageHeightF(page)));
                NativeMethods.FPDF_ClosePage(page);
            }
            PageSizes = sizes;
        }

        public int PageCount { get; }

        /// <summary>Page sizes in points (1/72 inch).</summary>
        public IList<SizeF> PageSizes { get; }

        public static PdfDocument Load(string path)
        {
            lock (Sync)
            {
                if (!_initialized) NativeMethods.FPDF_InitLibrary();
                _initialized = true;
                var handle = NativeMethods.FPDF_LoadDocument(Encoding.UTF8.GetBytes(path + "\0"), null);
                if (handle == IntPtr.Zero)
                    throw new System.IO.IOException("PDF load failed (PDFium error " + NativeMethods.FPDF_GetLastError() + "): " + path);
                return new PdfDocument(handle);
            }
        }

        /// <summary>Renders a page, white background, to a bitmap of the given pixel size.</summary>
        public Image Render(int page, int width, int height)
        {
            if (_handle == IntPtr.Zero) throw new ObjectDisposedException(nameof(PdfDocument));
            var bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            var data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            try
            {
                lock (Sync)
                {
                    var target = NativeMethods.FPDFBitmap_CreateEx(width, height, 4, data.Scan0, data.Stride);
                    var pageHandle = NativeMethods.FPDF_LoadPage(_handle, page);
                    NativeMethods.FPDFBitmap_FillRect(target, 0, 0, width, height, 0xFFFFFFFF);
                    NativeMethods.FPDF_RenderPageBitmap(target, pageHandle, 0, 0, width, height, 0, 0x01 | 0x10);
                    NativeMethods.FPDF_ClosePage(pageHandle);
                    NativeMethods.FPDFBitmap_Destroy(target);
                }
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
            return bitmap;
        }

        public void Dispose()
        {
            lock (Sync)
            {
                if (_handle != IntPtr.Zero) NativeMethods.FPDF_CloseDocument(_handle);
                _handle = IntPtr.Zero;
            }
        }
    }

    /// <summary>Shows every page of Document, one under another, fitted to the width; pages render as they scroll into view.</summary>
    public class PdfViewer : Panel
    {
        private const int Gap = 8;
        private readonly Dictionary<int, Image> _cache = new Dictionary<int, Image>();
        private PdfDocument _document;

        /// <summary>
        /// PdfiumViewer's own PdfViewer is a UserControl with a toolbar; this one is a bare panel
        /// that only scrolls pages.
        /// </summary>
        public PdfViewer()
        {
            AutoScroll = true;
            DoubleBuffered = true;
            BackColor = Color.FromArgb(230, 230, 230);
        }

        public PdfDocument Document
        {
            get => _document;
            set
            {
                _document = value;
                ClearCache();
                UpdateScrollSize();
                Invalidate();
            }
        }

        /// <summary>The scale that fits a page of this size to the view's width.</summary>
        private float Zoom(SizeF size) => Math.Max(100, ClientSize.Width - 2 * Gap) / size.Width;

        private void UpdateScrollSize()
        {
            var height = Gap;
            if (_document != null)
                foreach (var size in _document.PageSizes) height += (int)(size.Height * Zoom(size)) + Gap;
            AutoScrollMinSize = new Size(0, height);
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            ClearCache();
            UpdateScrollSize();
            Invalidate();
        }

        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_document == null) return;
            var top = Gap + AutoScrollPosition.Y;
            for (var i = 0; i < _document.PageCount; i++)
            {
                var zoom = Zoom(_document.PageSizes[i]);
                var size = new Size((int)(_document.PageSizes[i].Width * zoom), (int)(_document.PageSizes[i].Height * zoom));
                var bounds = new Rectangle(Gap, top, size.Width, size.Height);
                top += size.Height + Gap;
                if (!bounds.IntersectsWith(e.ClipRectangle)) continue;
                if (!_cache.TryGetValue(i, out var image))
                {
                    if (_cache.Count >= 6) ClearCache();
                    _cache[i] = image = _document.Render(i, size.Width, size.Height);
                }
                e.Graphics.DrawImage(image, bounds);
            }
        }

        private void ClearCache()
        {
            foreach (var image in _cache.Values) image.Dispose();
            _cache.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) ClearCache();
            base.Dispose(disposing);
        }
    }
}
