// Stands in for QuestPDF (not served here): lays the element tree out in bands and draws it through PdfSharpCore.
using System.Text.RegularExpressions;
using PdfSharpCore;
using PdfSharpCore.Drawing;
using PdfSharpCore.Fonts;
using PdfSharpCore.Pdf;
using QuestPDF.Fluent;

namespace QuestPDF.Infrastructure
{
    /// <summary>Draws a band with its top-left corner at (x, y); pageTop/pageBottom say it opens/closes its page.</summary>
    internal delegate void DrawBand(XGraphics gfx, double x, double y, bool pageTop, bool pageBottom);

    /// <summary>A horizontal strip of laid-out content that is never split across pages (a text line, a padding).</summary>
    internal record Band(double Height, DrawBand Draw);

    internal class DocumentContainer : IDocumentContainer
    {
        internal readonly List<PageDescriptor> Pages = new();

        public void Page(Action<PageDescriptor> handler)
        {
            var page = new PageDescriptor();
            handler(page);
            Pages.Add(page);
        }
    }

    internal class Container : IContainer
    {
        /// <summary>Lays the content out at the given width; null while the slot is empty.</summary>
        private Func<XGraphics, double, List<Band>> content;

        internal List<Band> Layout(XGraphics gfx, double width) => content?.Invoke(gfx, width) ?? new List<Band>();

        public void Element(Action<IContainer> handler) => handler(this);

        public void Row(Action<RowDescriptor> handler)
        {
            var row = new RowDescriptor();
            handler(row);
            content = (gfx, width) =>
            {
                // Each item gets its share of the width; their bands are paired off line by line.
                float total = row.Items.Sum(i => i.Weight);
                double left = 0;
                var items = new List<(double X, List<Band> Bands)>();
                foreach (var (weight, item) in row.Items)
                {
                    double itemWidth = width * weight / total;
                    items.Add((left, item.Layout(gfx, itemWidth)));
                    left += itemWidth;
                }
                // Unlike QuestPDF, where each row item stacks its own content independently, here
                // the k-th bands of all items are merged into one band as tall as the tallest of
                // them, so a taller line in one item pushes down the later lines of the other
                // items.
                int count = items.Count == 0 ? 0 : items.Max(i => i.Bands.Count);
                return Enumerable.Range(0, count).Select(k => new Band(
                    items.Max(i => k < i.Bands.Count ? i.Bands[k].Height : 0),
                    (g, x, y, top, bottom) =>
                    {
                        foreach (var (itemX, bands) in items.Where(i => k < i.Bands.Count))
                        {
                            bands[k].Draw(g, x + itemX, y, top, bottom);
                        }
                    })).ToList();
            };
        }

        public void Column(Action<ColumnDescriptor> handler)
        {
            var column = new ColumnDescriptor();
            handler(column);
            content = (gfx, width) => column.Items.SelectMany(i => i.Layout(gfx, width)).ToList();
        }

        public void Text(Action<TextDescriptor> handler)
        {
            var text = new TextDescriptor();
            handler(text);
            content = (gfx, width) => Renderer.LayoutText(gfx, width, text.Spans);
        }

        public TextSpanDescriptor Text(string value)
        {
            TextSpanDescriptor span = null;
            Text(t => span = t.Span(value));
            return span;
        }

        public IContainer Border(float width) => Wrap((inner, gfx, size) =>
        {
            var bands = inner.Layout(gfx, size);
            var pen = new XPen(XColors.Black, width);
            return bands.Select((b, i) => new Band(b.Height, (g, x, y, top, bottom) =>
            {
                b.Draw(g, x, y, top, bottom);
                g.DrawLine(pen, x, y, x, y + b.Height);
                g.DrawLine(pen, x + size, y, x + size, y + b.Height);
                // A border cut by a page break is closed on both pages.
                if (i == 0 || top) g.DrawLine(pen, x, y, x + size, y);
                if (i == bands.Count - 1 || bottom) g.DrawLine(pen, x, y + b.Height, x + size, y + b.Height);
            })).ToList();
        });

        public IContainer PaddingLeft(float value) => Padding(value, 0, 0);

        public IContainer PaddingRight(float value) => Padding(0, value, 0);

        public IContainer PaddingBottom(float value) => Padding(0, 0, value);

        private IContainer Padding(double left, double right, double bottom) => Wrap((inner, gfx, width) =>
        {
            var bands = inner.Layout(gfx, Math.Max(0, width - left - right))
                .Select(b => new Band(b.Height, (g, x, y, top, end) => b.Draw(g, x + left, y, top, end))).ToList();
            if (bottom > 0) bands.Add(new Band(bottom, (g, x, y, top, end) => { }));
            return bands;
        });

        private IContainer Wrap(Func<Container, XGraphics, double, List<Band>> layout)
        {
            var inner = new Container();
            content = (gfx, width) => layout(inner, gfx, width);
            return inner;
        }
    }

    internal static class Renderer
    {
        /// <summary>Text draws in DejaVu Sans (Debian's fonts-dejavu-core), the face PdfSharpCore embeds.</summary>
        private const string Family = "DejaVu Sans";

        static Renderer() => GlobalFontSettings.FontResolver = new DejaVuFontResolver();

        /// <summary>Lays out each page set from a fresh A4 page, filling pages band by band.</summary>
        internal static void Render(PdfDocument pdf, List<PageDescriptor> pages)
        {
            foreach (var set in pages)
            {
                List<Band> bands = null;
                int next = 0;
                do
                {
                    // At this threshold QuestPDF raises its own DocumentLayoutException, while
                    // this stub throws a plain InvalidOperationException.
                    if (pdf.PageCount >= Settings.DocumentLayoutExceptionThreshold)
                        throw new InvalidOperationException($"The document layout exceeds {Settings.DocumentLayoutExceptionThreshold} pages.");
                    PdfPage page = pdf.AddPage();
                    page.Size = PageSize.A4;
                    double margin = set.MarginValue, height = page.Height.Point - 2 * margin;
                    using XGraphics gfx = XGraphics.FromPdfPage(page);
                    bands ??= set.Body.Layout(gfx, page.Width.Point - 2 * margin);
                    // A band taller than the page still takes a page of its own.
                    int first = next;
                    // A band taller than the page is drawn past the bottom margin, whereas
                    // QuestPDF reports content that can never fit on a page as a layout error.
                    for (double used = 0; next < bands.Count && (next == first || used + bands[next].Height <= height); next++)
                        used += bands[next].Height;
                    double y = margin;
                    for (int k = first; k < next; k++)
                    {
                        bands[k].Draw(gfx, margin, y, k == first, k == next - 1);
                        y += bands[k].Height;
                    }
                }
                while (next < bands.Count);
            }
        }

        /// <summary>Breaks the spans into lines no wider than width, wrapping at spaces (a longer word is cut).</summary>
        internal static List<Band> LayoutText(XGraphics gfx, double width, List<TextSpanDescriptor> spans)
        {
            var lines = new List<Band>();
            var runs = new List<(double X, string Text, XFont Font, XBrush Brush)>();
            double x = 0;
            bool wrapped = false;
            void EndLine(XFont font, bool wrap)
            {
                var fonts = runs.Count > 0 ? runs.Select(r => r.Font).ToList() : new List<XFont> { font };
                double ascent = fonts.Max(f => f.Size * f.CellAscent / f.FontFamily.GetEmHeight(f.Style));
                var placed = runs.ToList();
                lines.Add(new Band(fonts.Max(f => f.GetHeight()), (g, lx, ly, top, bottom) =>
                {
                    foreach (var r in placed) g.DrawString(r.Text, r.Font, r.Brush, lx + r.X, ly + ascent, XStringFormats.BaseLineLeft);
                }));
                runs.Clear();
                x = 0;
                wrapped = wrap;
            }
            XFont font = null;
            foreach (var span in spans)
            {
                // Every span is set in DejaVu Sans and is only Regular or Bold, so SemiBold comes
                // out fully bold here, unlike QuestPDF, which uses a semibold weight.
                font = new XFont(Family, span.Size, span.Bold ? XFontStyle.Bold : XFontStyle.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode));
                int rgb = Convert.ToInt32(span.Color.TrimStart('#'), 16);
                var brush = new XSolidBrush(XColor.FromArgb((rgb >> 16) & 255, (rgb >> 8) & 255, rgb & 255));
                foreach (Match m in Regex.Matches(span.Value ?? "", @"\n|[^\S\n]+|[^\s]+"))
                {
                    string word = m.Value;
                    if (word == "\n") { EndLine(font, false); continue; }
                    double w = gfx.MeasureString(word, font).Width;
                    if (x > 0 && x + w > width) EndLine(font, true);
                    if (x == 0 && wrapped && char.IsWhiteSpace(word[0])) continue;
                    for (int n = word.Length; x == 0 && w > width && word.Length > 1; n = word.Length)
                    {
                        while (n > 1 && gfx.MeasureString(word[..n], font).Width > width) n--;
                        if (n == word.Length) break;
                        runs.Add((0, word[..n], font, brush));
                        EndLine(font, true);
                        word = word[n..];
                        w = gfx.MeasureString(word, font).Width;
                    }
                    runs.Add((x, word, font, brush));
                    x += w;
                }
            }
            if (runs.Count > 0) EndLine(font, false);
            return lines;
        }
    }

    /// <summary>Serves PdfSharpCore the DejaVu Sans faces from Debian's fonts-dejavu-core.</summary>
    internal class DejaVuFontResolver : IFontResolver
    {
        private const string Folder = "/usr/share/fonts/truetype/dejavu";

        public string DefaultFontName => "DejaVu Sans";

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic) =>
            new(isBold ? "DejaVuSans-Bold" : "DejaVuSans");

        public byte[] GetFont(string faceName) => File.ReadAllBytes(Path.Combine(Folder, faceName + ".ttf"));
    }
}
