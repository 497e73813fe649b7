namespace Ralrilor.Digest
{
    public partial class TextProcessParams
    {
        /// <summary>
        /// How a document that holds both text and scanned pages (a PDF) is converted: by its text
        /// layer (vector), by recognising its images (OCR), or by one preferring the other.
        /// </summary>
        public enum OcrConverterSelectionParams
        {
            /// <summary>
            /// Prefer the text layer; fall back to OCR when there is none (the ribbon's "Preffer vector").
            /// </summary>
            PDFAndScanned,

            /// <summary>
            /// Use the text layer only (the ribbon's "Vector only").
            /// </summary>
            PDFOnly,

            /// <summary>
            /// Prefer OCR; fall back to the text layer (the ribbon's "Preffer OCR").
            /// </summary>
            ScannedAndPDF,

            /// <summary>
            /// Use OCR only (the ribbon's "OCR only").
            /// </summary>
            ScannedOnly
        }
    }
}
