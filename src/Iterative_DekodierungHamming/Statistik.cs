using System;
using System.Linq;

namespace Iterative_DekodierungHamming
{
    public class Statistik
    {
        private int[,] dekProFehler;
        private int i;
        private int _anzahlWDH;

        public Statistik(int anzahlWDH)
        {
            dekProFehler = new int[anzahlWDH, 2]; i = 0;
            _anzahlWDH = anzahlWDH;
        }

        public void addToStatistik(int Fehlergewicht, int dekodierErfolg)
        {
            dekProFehler[i, 0] = Fehlergewicht;
            dekProFehler[i, 1] = dekodierErfolg;
            i++;
        }
        public double[,] getStat()
        {

            int maxGewicht = 0;
            for (int k = 0; k < i; k++)
            {
                maxGewicht = Math.Max(dekProFehler[k, 0], maxGewicht);
            }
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
            for (int k = 0; k < maxGewicht + 1; k++)
            {
                if (counterFehlergewicht[k] != 0)
                {
                    fehlerdekpro[k, 0] = ((((double)counterFehlergewichtDekodiert[k]) / ((double)counterFehlergewicht[k])) * ((double)100));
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
           
        }
        
    }
}
