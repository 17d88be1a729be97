/*
 * Renders a ReceiptData template to a named printer. Print checks its inputs and builds a
 * PrintDocument whose PrintPage handler is PrintReceiptCore. It then selects and checks the
 * printer, creates the font, prints the configured copies and disposes the document and the font.
 * Each page pass resets a shared cursor, row height and text width, then draws header and footer
 * rows centered by default and data rows left-aligned by default. Text and row conditions go
 * through SetVariablesValues, which replaces [NAME] placeholders from VariableValues. The drawing
 * state lives in properties, so the drawing methods must run only inside the PrintPage callback
 * after SetupPrint.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

namespace dorladex.mrRPM.Receipt
{
    public class PrintReceipt
    {
         public ReceiptData Receipt { get; set; }
         public ReceiptConfiguration Config { get; set; }
         public string PrinterName { get; set; }
         public Dictionary<string, string> VariableValues { get; set; }
         private Font PrintFont { get; set; }
         private PrintDocument PrintDocument { get; set; }


        public PrintReceipt()
        {
        }

        /// <summary>
        /// Order matters: the printer name is set on a PrintDocument that must already exist, and
        /// PrintFont must exist before PrintCore because the PrintPage handler measures and draws
        /// with it.
        /// </summary>
        public void Print()
        {
            EnsureCanPrint();
            SetupPrintDocument();
            SetPrinterName();
            SetPrintFont();
            PrintCore();
            PrintDocument.Dispose();
            PrintFont.Dispose();
        }

        private void SetPrintFont()
        {
            PrintFont = new Font(Config.Font, Config.FontSize);
            if (PrintFont == null)
            {
                throw new ArgumentNullException(nameof(PrintFont));
            }
        }

        private void PrintCore()
        {
            // Copies below 1, including the 0 of an unset configuration, print once; 0 gives 1 and
            // 3 gives 3. Each Print call raises PrintPage again, so every copy is redrawn from a
            // fresh SetupPrint.
            var copies = Config.Copies < 1 ? 1 : Config.Copies;
            for (int i = 0; i < copies; i++)
            {
                PrintDocument.Print();
            }
        }

        private void SetupPrintDocument()
        {
            PrintDocument = new PrintDocument();
            PrintDocument.PrintPage += PrintReceiptCore;
        }

        private void SetPrinterName()
        {
            PrintDocument.PrinterSettings.PrinterName = PrinterName;
            if (!PrintDocument.PrinterSettings.IsValid)
            {
                throw new InvalidOperationException($"Printer '{PrinterName}' not found.");
            }
        }

        /// <summary>
        /// VariableValues is not required; when it is null, SetVariablesValues returns text
        /// unchanged.
        /// </summary>
        private void EnsureCanPrint()
        {
            if (String.IsNullOrWhiteSpace(PrinterName))
            {
                throw new ArgumentNullException(nameof(PrinterName));
            }

            if (Receipt == null)
            {
                throw new ArgumentNullException(nameof(Receipt));
            }

            if (Config == null)
            {
                throw new ArgumentNullException(nameof(Config));
            }
        }

        /// <summary>
        /// Cursor and layout state shared by the drawing methods during one page pass. YPos moves
        /// down per row, and XPos and Width are narrowed temporarily for columns.
        /// </summary>
        private int TopMargin => Config.TopMargin;
        private int LeftMargin => Config.LeftMargin;
        private int Height { get; set; }
        private int Width { get; set; }
        private int YPos { get; set; }
        private int XPos { get; set; }
        private Graphics Graphics { get; set; }
        private StringFormat TextFormat { get; set; }

        /// <summary>
        /// The whole receipt is drawn as one page. Header and Footer must be non-null arrays, while
        /// DataSections may be null.
        /// </summary>
        private void PrintReceiptCore(object sender, PrintPageEventArgs ev)
        {
            SetupPrint(ev.Graphics);

            PrintReceiptHeader(Receipt.Header);
            PrintDataSections(Receipt.DataSections);
            PrintReceiptFooter(Receipt.Footer);
        }

        private void SetupPrint(Graphics graphics)
        {
            YPos = TopMargin;
            XPos = LeftMargin;
            Graphics = graphics;
            // Row height is the font's line height for this device, rounded, plus one unit; 13.8
            // rounds to 14, giving 15.
            Height = Convert.ToInt32(PrintFont.GetHeight(Graphics)) + 1;
            // Text width between the side margins; PaperWidth 280 with margins of 10 and 10 leaves
            // 260.
            Width = Config.PaperWidth - Config.RightMargin - Config.LeftMargin;
            TextFormat = new StringFormat();
            TextFormat.FormatFlags |= StringFormatFlags.NoClip; // Mono (libgdiplus) coloca el texto impreso a escala 100/72: sin recorte sigue visible.
        }

        private void PrintReceiptHeader(Row[] header)
        {
            foreach (var row in header)
            {
                PrintHeaderRow(row);
            }
        }

        private void PrintHeaderRow(Row row)
        {
            PrintCenteredRow(row);
        }

        private void PrintReceiptFooter(Row[] footer)
        {
            foreach (var row in footer)
            {
                PrintFooterRow(row);
            }
        }

        private void PrintFooterRow(Row row)
        {
            PrintCenteredRow(row);
        }


        /// <summary>
        /// A null section list or a null section is skipped, but a section's Rows must be non-null.
        /// </summary>
        private void PrintDataSections(DataSection[] dataSections)
        {
            if (dataSections == null)
            {
                return;
            }

            foreach (var dataSection in dataSections)
            {
                PrintDataSection(dataSection);
            }
        }

        private void PrintDataSection(DataSection dataSection)
        {
            if (dataSection == null)
            {
                return;
            }

            foreach (var row in dataSection.Rows)
            {
                PrintLeftRow(row);
            }
        }

        private void PrintCenteredRow(Row row)
        {
            // A row's own Align wins, and TextAlignment.Default keeps Center here.
            TextFormat.Alignment = row.GetStringAlignment(StringAlignment.Center);
            PrintRow(row);
        }

        private void PrintLeftRow(Row row)
        {
            TextFormat.Alignment = row.GetStringAlignment(StringAlignment.Near);
            PrintRow(row);
        }

        /// <summary>
        /// Draws the rule, the text and the two columns in the current slot, all with the Alignment
        /// the caller set, then advances one row. An empty Row() still advances, which leaves a
        /// blank line.
        /// </summary>
        private void PrintRow(Row row)
        {
            if (row == null)
            {
                return;
            }

            if (!CanPrint(row))
            {
                return;
            }

            PrintLine(row.Line);
            PrintText(row.Text);
            PrintColumns(row.Columns);

            NewLine();
        }

        /// <summary>
        /// A conditional row prints only if its condition is non-empty after substitution. "[REF]"
        /// with REF mapped to "" hides the row, while an unknown name stays "[REF]" and the row
        /// prints.
        /// </summary>
        private bool CanPrint(Row row)
        {
            if (row.Condition == null)
            {
                return true;
            }

            var result = SetVariablesValues(row.Condition, VariableValues);
            return result != String.Empty;
        }

        /// <summary>
        /// Line is the pen thickness; zero or negative draws no rule.
        /// </summary>
        private void PrintLine(int line)
        {
            if (line <= 0)
            {
                return;
            }

            PrintLineCore(line);
        }

        /// <summary>
        /// Only exactly two columns are laid out, and any other count is ignored. Width is restored
        /// in finally, so later rows get the full width even if drawing throws.
        /// </summary>
        private void PrintColumns(Column[] columns)
        {
            if (columns == null || columns.Length != 2)
            {
                return;
            }

            int oldWidth = Width;
            try
            {
                PrintLeftColumn(columns);
                PrintRightColumn(columns, oldWidth);
            }
            finally
            {
                Width = oldWidth;
            }
        }

        private void PrintRightColumn(Column[] columns, int oldWidth)
        {
            // The right column runs from its offset to the end of the full width; a full width of
            // 260 and an XPos of 150 give a 110-wide area at LeftMargin + 150.
            XPos = columns[1].XPos + LeftMargin;
            Width = oldWidth - columns[1].XPos;
            PrintColumn(columns[1]);
        }

        private void PrintLeftColumn(Column[] columns)
        {
            // The left column spans up to the right column's offset. If its text wraps,
            // PrintTextCore moves YPos down before the right column is drawn.
            XPos = columns[0].XPos + LeftMargin;
            Width = columns[1].XPos - columns[0].XPos;
            PrintColumn(columns[0]);
        }

        private void PrintColumn(Column column)
        {
            // Columns default to Near even inside a centered row.
            TextFormat.Alignment = column.GetStringAlignment(StringAlignment.Near);
            PrintText(column.Text);
        }

        private void PrintText(string text)
        {
            if (text == null)
            {
                return;
            }

            var result = SetVariablesValues(text, VariableValues);
            PrintTextCore(result);
        }

        /// <summary>
        /// Scans the text once. Text between '[' and ']' is looked up as a name: a found name
        /// becomes its value and an unknown one keeps its brackets. A second '[' emits the pending
        /// '[' and name literally, a ']' with no open '[' is dropped, and an unclosed tail is
        /// emitted as is. With AMOUNT=$5.00, "Total [AMOUNT] [X]" gives "Total $5.00 [X]", and
        /// "a]b" gives "ab".
        /// </summary>
        private static string SetVariablesValues(string line, Dictionary<string, string> variableValues)
        {
            // With no variables, even a stray ']' passes through, unlike in the scan below.
            if (variableValues == null || variableValues.Count == 0)
            {
                return line;
            }

            bool isVariableName = false;
            string variableName = string.Empty;
            string returnValue = string.Empty;
            foreach (char rowChar in line)
            {
                if (rowChar == '[')
                {
                    if (isVariableName)
                    {
                        returnValue += "[" + variableName;
                    }
                    isVariableName = true;
                    variableName = string.Empty;
                }
                else if (rowChar == ']')
                {
                    if (isVariableName)
                    {
                        string variableValue;
                        if (variableValues.TryGetValue(variableName, out variableValue))
                        {
                            returnValue += variableValue;
                        }
                        else
                        {
                            returnValue += "[" + variableName + "]";
                        }
                    }
                    isVariableName = false;
                    variableName = string.Empty;
                }
                else if (isVariableName)
                {
                    variableName += rowChar;
                }
                else
                {
                    returnValue += rowChar;
                }
            }

            if (isVariableName)
            {
                returnValue += "[" + variableName;
            }

            return returnValue;
        }

        /// <summary>
        /// Extra height from wrapped text has already been added by PrintTextCore, so this adds
        /// only one standard row.
        /// </summary>
        private void NewLine()
        {
            YPos += Height;
            XPos = LeftMargin;
        }

        private void PrintTextCore(String text)
        {
            // The area is at least one row tall. YPos gains stringHeight - Height here and Height
            // in NewLine, so with Height 15 and text measuring 44 the cursor moves 29 + 15 = 44.
            int textHeight = (int)Graphics.MeasureString(text, PrintFont, Width).Height;
            int stringHeight = textHeight > Height ? textHeight : Height;
            Rectangle textArea = new Rectangle(XPos, YPos, Width, stringHeight);
            // PrintRows outlines each text area in a color derived from its position.
            if (Config.PrintRows)
            {
                using (var pen = GetRandomPen())
                {
                    Graphics.DrawRectangle(pen, textArea);
                }
            }
            Graphics.DrawString(text, PrintFont, Brushes.Black, textArea, TextFormat);
            YPos += stringHeight - Height;
        }

        private void PrintLineCore(float width)
        {
            // The rule is centered vertically in the row slot and spans the current width, so it
            // overlaps any text on that row.
            int yAxis = YPos + Height / 2;
            using (var pen = new Pen(Color.Black, width))
            {
                Graphics.DrawLine(pen, XPos, yAxis, XPos + Width, yAxis);
            }
        }

        private Pen GetRandomPen()
        {
            // Seeding with the position repeats the same colors on every copy. Each component is 0
            // to 199, so no outline is pure white.
            var random = new Random(XPos + YPos);
            int red = random.Next(200);
            int green = random.Next(200);
            int blue = random.Next(200);
            return new Pen(Color.FromArgb(red, green, blue), 1.0f);
        }
    }
}
