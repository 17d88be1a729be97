/*
 * Base for receipt rows and columns, holding text, an optional alignment and a horizontal offset.
 * TextAlignment.Default lets the renderer choose, so one Row is centered in a header and
 * left-aligned in a data section unless Align is set. Row adds a print condition, a two-column
 * layout and a rule thickness.
 */
using System.Drawing;

namespace dorladex.mrRPM.Receipt
{
    public abstract class TextContainer
    {
        public TextContainer()
        {
            InitDefaults(string.Empty);
        }

        public TextContainer(string text)
        {
            InitDefaults(text);
        }

        public string Text { get; set; }

        public TextAlignment Align { get; set; }

        /// <summary>
        /// PrintReceipt reads this for columns, as an offset from LeftMargin.
        /// </summary>
        public int XPos { get; set; }

        /// <summary>
        /// Left, Center and Right map to Near, Center and Far. Any other value, including Default,
        /// returns the caller's fallback.
        /// </summary>
        internal StringAlignment GetStringAlignment(StringAlignment defaultAlignment)
        {
            if (Align == TextAlignment.Left) return StringAlignment.Near;
            if (Align == TextAlignment.Center) return StringAlignment.Center;
            if (Align == TextAlignment.Right) return StringAlignment.Far;
            return defaultAlignment;
        }

        private void InitDefaults(string text)
        {
            Text = text;
            Align = TextAlignment.Default;
        }
    }

    public class Row : TextContainer
    {
        public Row()
        {
        }

        public Row(string text) : base(text)
        {
        }

        /// <summary>
        /// When set, the row prints only if this text is non-empty after substitution.
        /// </summary>
        public string Condition { get; set; }

        public Column[] Columns { get; set; }

        public int Line { get; set; }
    }

    public class Column : TextContainer
    {
        public Column()
        {
        }

        public Column(string text) : base(text)
        {
        }
    }
}
