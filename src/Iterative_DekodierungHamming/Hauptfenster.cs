/*
 * Main window that collects the simulation settings, runs the simulation when Start is clicked and
 * lists the statistics per error weight. Each setting is a field built by a static helper. The
 * click handler maps the combo box indexes to the flags that Simulation.simulieren takes. It then
 * formats the rows of getStat into the text box and opens the plot.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Iterative_DekodierungHamming
{
    public class Hauptfenster : Form
    {
        /// <summary>
        /// Field initializers may only call static members, which is why auswahl and zahl are
        /// static.
        /// </summary>
        private readonly ComboBox code = auswahl("seriell", "parallel");
        private readonly ComboBox dekoder = auswahl("Min-Sum", "gewichtetes Bit-Flipping");
        private readonly NumericUpDown iterationen = zahl(1, 100, 10, 0);
        private readonly NumericUpDown anzahlWDH = zahl(1, 100000, 1000, 0);
        private readonly NumericUpDown ebN0 = zahl(-10, 20, 3, 1);
        private readonly TextBox ausgabe = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9) };

        public Hauptfenster()
        {
            Text = "Iterative Dekodierung von Hamming-Produktcodes";
            Size = new Size(820, 420);
            Button start = new Button { Text = "Start", AutoSize = true };
            start.Click += starten;
            FlowLayoutPanel eingabe = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            eingabe.Controls.AddRange(new Control[] { beschriftung("Code:"), code, beschriftung("Dekodierer:"), dekoder, beschriftung("Iterationen:"), iterationen, beschriftung("Versuche:"), anzahlWDH, beschriftung("Eb/N0 [dB]:"), ebN0, start });
            // The Fill text box is added before the Top panel, so the panel is docked first and
            // the box takes only the space that is left.
            Controls.Add(ausgabe);
            Controls.Add(eingabe);
        }

        private void starten(object sender, EventArgs e)
        {
            // Index 1 of code means parallel and index 0 of dekoder means Min-Sum. The simulation
            // runs on the UI thread, so the window does not respond until all trials are done.
            Statistik statistik = Simulation.simulieren(code.SelectedIndex == 1, dekoder.SelectedIndex == 0, (int)iterationen.Value, (int)anzahlWDH.Value, (double)ebN0.Value);
            double[,] stat = statistik.getStat();
            StringBuilder text = new StringBuilder("Fehlergewicht  dekodiert [%]  dekodiert/gesamt\r\n");
            for (int k = 0; k < stat.GetLength(0); k++)
            {
                // Rows whose first column is -1 are left out of the table.
                if (stat[k, 0] != -1)
                {
                    // Left-aligned fields 15 characters wide keep the columns lined up in the
                    // monospace font.
                    text.AppendFormat("{0,-15}{1,-15}{2}/{3}\r\n", k, stat[k, 0], stat[k, 1], stat[k, 2]);
                }
            }
            ausgabe.Text = text.ToString();
            statistik.plotStatistiks();
        }

        private static Label beschriftung(string text)
        {
            return new Label { Text = text, AutoSize = true, Anchor = AnchorStyles.Left };
        }

        private static ComboBox auswahl(params string[] eintraege)
        {
            ComboBox box = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 170 };
            box.Items.AddRange(eintraege);
            // DropDownList blocks typed input, and preselecting index 0 means SelectedIndex is
            // never -1 when starten reads it.
            box.SelectedIndex = 0;
            return box;
        }

        private static NumericUpDown zahl(int min, int max, int wert, int nachkommastellen)
        {
            // Minimum and Maximum are assigned before Value, so Value is checked against the new
            // range and not the default 0 to 100.
            return new NumericUpDown { Minimum = min, Maximum = max, Value = wert, DecimalPlaces = nachkommastellen, Width = 80 };
        }
    }
}
