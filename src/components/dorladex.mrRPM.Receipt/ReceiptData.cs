/*
 * Receipt template: centered-by-default header and footer rows around named,
 * left-aligned-by-default data sections.
 */
namespace dorladex.mrRPM.Receipt
{
    public class ReceiptData
    {
        public Row[] Header { get; set; }

        public DataSection[] DataSections { get; set; }

        public Row[] Footer { get; set; }
    }

    public class DataSection
    {
        public string Name { get; set; }

        public Row[] Rows { get; set; }
    }
}
