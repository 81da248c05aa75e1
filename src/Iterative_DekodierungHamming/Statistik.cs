/*
 * Collects one record of error weight and success flag per simulation run and turns the records
 * into a per-weight decoding success rate. It can show that rate as a bar chart in a WinForms
 * window. Records are appended in order with addToStatistik. getStat tallies them into one row per
 * weight from 0 up to the largest weight seen. plotStatistiks draws that table.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Iterative_DekodierungHamming
{
    public class Statistik
    {
        private int[,] dekProFehler;
        private int anzahlEintraege;
        private int _anzahlWDH;

        public Statistik(int anzahlWDH)
        {
            dekProFehler = new int[anzahlWDH, 2]; anzahlEintraege = 0;
            _anzahlWDH = anzahlWDH;
        }

        public void addToStatistik(int Fehlergewicht, int dekodierErfolg)
        {
            // Each call takes the next free slot; more calls than anzahlWDH overrun the array and
            // throw IndexOutOfRangeException.
            dekProFehler[anzahlEintraege, 0] = Fehlergewicht;
            dekProFehler[anzahlEintraege, 1] = dekodierErfolg;
            anzahlEintraege++;
        }
        public double[,] getStat()
        {

            int maxGewicht = 0;
            for (int k = 0; k < anzahlEintraege; k++)
            {
                maxGewicht = Math.Max(dekProFehler[k, 0], maxGewicht);
            }
            // The counters are indexed directly by error weight, from 0 to maxGewicht.
            int[] counterFehlergewicht = new int[maxGewicht + 1];
            int[] counterFehlergewichtDekodiert = new int[maxGewicht + 1];
            double[,] fehlerdekpro = new double[maxGewicht + 1, 3];
            for (int j = 0; j < _anzahlWDH; j++)
            {
                counterFehlergewicht[dekProFehler[j, 0]] += 1;
                if (dekProFehler[j, 1] == 1)
                {
                    counterFehlergewichtDekodiert[dekProFehler[j, 0]] += 1;
                }
            }
            // Each row is [success percent rounded to 2 places, decoded count, total count]; for
            // example, 3 of 4 decoded at weight 2 gives 75. Weights that never occurred get -1 in
            // column 0, so the plot can skip them.
            for (int k = 0; k < maxGewicht + 1; k++)
            {
                if (counterFehlergewicht[k] != 0)
                {
                    fehlerdekpro[k, 0] = (double)counterFehlergewichtDekodiert[k] / counterFehlergewicht[k] * 100;
                    fehlerdekpro[k, 0] = Math.Round(fehlerdekpro[k, 0], 2);
                    fehlerdekpro[k, 1] = counterFehlergewichtDekodiert[k];
                    fehlerdekpro[k, 2] = counterFehlergewicht[k];
                }
                else {fehlerdekpro[k, 0] = -1;}

            }
            return fehlerdekpro;
        }

        public void plotStatistiks()
        {
            double[,] stat = getStat();
            // Only weights that occurred get a bar, in ascending order of weight.
            int[] gewichte = Enumerable.Range(0, stat.GetLength(0)).Where(k => stat[k, 0] != -1).ToArray();
            Form fenster = new Form { Text = "Statistik", Size = new Size(600, 400) };
            fenster.Paint += (sender, e) =>
            {
                // Each bar takes an equal slice of the client width and is drawn half that wide.
                // Its height scales the percent to the space between a 20-pixel bottom margin and
                // 20 pixels from the top, so 100 % reaches y = 20.
                float breite = (float)fenster.ClientSize.Width / gewichte.Length;
                float boden = fenster.ClientSize.Height - 20;
                for (int b = 0; b < gewichte.Length; b++)
                {
                    double prozent = stat[gewichte[b], 0];
                    float balken = (float)(prozent / 100 * (boden - 20));
                    float x = b * breite + breite / 4;
                    e.Graphics.FillRectangle(Brushes.SteelBlue, x, boden - balken, breite / 2, balken);
                    e.Graphics.DrawString(prozent + " %", fenster.Font, Brushes.Black, x, boden - balken - 16);
                    e.Graphics.DrawString(gewichte[b].ToString(), fenster.Font, Brushes.Black, x, boden + 3);
                }
            };
            // Resizing repaints so the bars follow the new size; Show opens the window without
            // blocking the caller.
            fenster.Resize += (sender, e) => fenster.Invalidate();
            fenster.Show();
        }
        
    }
}
