/*
 * Layout settings read by PrintReceipt. They hold the font name and size, the margins and paper
 * width in drawing units, and the copy count, where values below 1 print once. PrintRows outlines
 * every text area.
 */
namespace dorladex.mrRPM.Receipt
{
    public class ReceiptConfiguration
    {
        public string Font { get; set; }

        public float FontSize { get; set; }

        public int LeftMargin { get; set; }

        public int TopMargin { get; set; }

        public int RightMargin { get; set; }

        public int BottomMargin { get; set; }

        public int PaperWidth { get; set; }

        public int PaperHeight { get; set; }

        public bool PrintRows { get; set; }

        public int Copies { get; set; }
    }
}
