// Stands in for QuestPDF (not served here): the members the error report calls, drawn through PdfSharpCore.
using QuestPDF.Drawing;
using QuestPDF.Fluent;

namespace QuestPDF.Drawing
{
    /// <summary>Metadata of a document; the report only asks for the default one.</summary>
    public class DocumentMetadata
    {
        public static DocumentMetadata Default => new();
    }
}

namespace QuestPDF.Infrastructure
{
    /// <summary>A document that composes its pages into the container it is given.</summary>
    public interface IDocument
    {
        DocumentMetadata GetMetadata();
        void Compose(IDocumentContainer container);
    }

    /// <summary>Collects the page sets of a document, in order.</summary>
    public interface IDocumentContainer
    {
        void Page(Action<PageDescriptor> handler);
    }

    /// <summary>
    /// A slot that holds one element: filled with a row, a column or a text, or wrapped by a border
    /// or padding that returns the inner slot.
    /// </summary>
    public interface IContainer
    {
        void Element(Action<IContainer> handler);
        void Row(Action<RowDescriptor> handler);
        void Column(Action<ColumnDescriptor> handler);
        void Text(Action<TextDescriptor> content);
        TextSpanDescriptor Text(string text);
        IContainer Border(float width);
        IContainer PaddingLeft(float value);
        IContainer PaddingRight(float value);
        IContainer PaddingBottom(float value);
    }

    public static class Settings
    {
        /// <summary>Most pages one document may take; past it the generation stops as a runaway layout.</summary>
        public static int DocumentLayoutExceptionThreshold { get; set; } = 250;
    }
}
