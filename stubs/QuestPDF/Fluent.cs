// Stands in for QuestPDF (not served here): the members the error report calls, drawn through PdfSharpCore.
using PdfSharpCore.Pdf;
using QuestPDF.Infrastructure;

namespace QuestPDF.Fluent
{
    /// <summary>One page set: its margin on every side and the content that flows over its pages.</summary>
    public class PageDescriptor
    {
        internal float MarginValue;
        internal readonly Container Body = new();

        public void Margin(float value) => MarginValue = value;

        public IContainer Content() => Body;
    }

    /// <summary>Items laid side by side, each taking its share of the width.</summary>
    public class RowDescriptor
    {
        internal readonly List<(float Weight, Container Item)> Items = new();

        public IContainer RelativeItem(float size = 1)
        {
            var item = new Container();
            Items.Add((size, item));
            return item;
        }
    }

    /// <summary>Items stacked one under the other.</summary>
    public class ColumnDescriptor
    {
        internal readonly List<Container> Items = new();

        public IContainer Item()
        {
            var item = new Container();
            Items.Add(item);
            return item;
        }
    }

    /// <summary>A run of text with its style (12 pt, regular, black unless set).</summary>
    public class TextSpanDescriptor
    {
        internal string Value;
        internal float Size = 12;
        internal bool Bold;
        internal string Color = "#000000";

        public TextSpanDescriptor FontSize(float value) { Size = value; return this; }

        public TextSpanDescriptor SemiBold() { Bold = true; return this; }

        /// <summary>Colour as "#rrggbb".</summary>
        public TextSpanDescriptor FontColor(string color) { Color = color; return this; }
    }

    /// <summary>A paragraph made of spans; "\n" in a span breaks the line.</summary>
    public class TextDescriptor
    {
        internal readonly List<TextSpanDescriptor> Spans = new();

        public TextSpanDescriptor Span(string text)
        {
            var span = new TextSpanDescriptor { Value = text };
            Spans.Add(span);
            return span;
        }

        /// <summary>Ends the current line and leaves one blank line after it.</summary>
        public TextSpanDescriptor EmptyLine() => Span("\n\n");
    }

    public static class GenerateExtensions
    {
        /// <summary>Composes the document, lays it out on A4 pages and saves it as a PDF file.</summary>
        public static void GeneratePdf(this IDocument document, string filePath)
        {
            var pages = new DocumentContainer();
            document.Compose(pages);
            using var pdf = new PdfDocument();
            Renderer.Render(pdf, pages.Pages);
            pdf.Save(filePath);
        }
    }
}
