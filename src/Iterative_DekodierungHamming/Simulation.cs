/*
 * Runs a Monte Carlo test of one code and one decoder. Each trial encodes random information bits,
 * sends them through BPSK with Gaussian noise and decodes them. Each trial records how many bits
 * the noise flipped under a hard decision and whether the decoder recovered the whole word. The
 * Random instance is shared across calls and is not seeded.
 */
using System;

namespace Iterative_DekodierungHamming
{
    public static class Simulation
    {
        private static readonly Random zufall = new Random();

        public static Statistik simulieren(bool parallel, bool minSum, int iterationen, int anzahlWDH, double ebN0)
        {
            int n = parallel ? 41 : 50;
            // Noise deviation from Eb/N0 at code rate 16/(n-1). For example, serial at 3 dB gives
            // 16/49 ≈ 0.3265, 10^0.3 ≈ 1.995 and sigma ≈ sqrt(1/1.303) ≈ 0.876; parallel gives
            // about 0.792.
            double sigma = Math.Sqrt(1 / (2 * (16.0 / (n - 1)) * Math.Pow(10, ebN0 / 10)));
            int[,] K = parallel ? Kontrollmatrix.K_parallel : Kontrollmatrix.K_seriell;
            int[,] N = parallel ? Kontrollmatrix.N_parallel : Kontrollmatrix.N_seriell;
            Statistik statistik = new Statistik(anzahlWDH);
            for (int wdh = 0; wdh < anzahlWDH; wdh++)
            {
                int[] codewort = new int[n];
                for (int r = 0; r < 4; r++)
                {
                    for (int k = 1; k <= 4; k++)
                    {
                        // The information slots are 1-4, 8-11, 15-18 and 22-25; the generators
                        // fill the rest.
                        codewort[7 * r + k] = zufall.Next(2);
                    }
                }
                codewort = parallel ? GeneratorParallel.berechneRenudanteStellen(codewort) : GeneratorSeriell.berechneRenudanteStellen(codewort);
                double[] werte = BPSKModulator.modulate(codewort);
                // Slot 0 carries no code bit, so it gets no noise and stays at +1.
                for (int j = 1; j < n; j++)
                {
                    // Box-Muller: normalverteiltes Rauschen
                    werte[j] += sigma * Math.Sqrt(-2 * Math.Log(1 - zufall.NextDouble())) * Math.Cos(2 * Math.PI * zufall.NextDouble());
                }
                int[] empfangen = BPSKModulator.demodulateHardDecision(werte);
                // Min-Sum gets only the received values and returns soft values, which still need
                // a hard decision. Bit-flipping takes the check tables and returns bits.
                int[] dekodiert = minSum
                    ? BPSKModulator.demodulateHardDecision(new MinSumDekodierung(werte, iterationen).decodeIterativ())
                    : new weightedBitflipping().bitflipping(werte, K, N, iterationen);
                int fehlergewicht = 0;
                // Success stays 1 only if every slot from 1 to n-1 matches the sent word.
                int dekodierErfolg = 1;
                for (int j = 1; j < n; j++)
                {
                    if (empfangen[j] != codewort[j])
                    {
                        fehlergewicht++;
                    }
                    if (dekodiert[j] != codewort[j])
                    {
                        dekodierErfolg = 0;
                    }
                }
                statistik.addToStatistik(fehlergewicht, dekodierErfolg);
            }
            return statistik;
        }
    }
}
