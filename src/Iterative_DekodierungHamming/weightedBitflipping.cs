/*
 * Decodes soft values by weighted bit flipping. After a hard decision, each parity check is
 * weighted by the least reliable of its four positions. The code then repeatedly scores each bit
 * from the checks that contain it and flips the highest-scoring bits, until the syndrome is zero
 * or T rounds have passed. K lists the first 12 checks and N the rest, matching syndrome entries 1
 * to 12 and 13 onward; index 0 is unused. Softsyndrom must run after the first syndrome is
 * computed, because it sizes its weights from Syndrom.
 */
using System;

namespace Iterative_DekodierungHamming
{
    class weightedBitflipping
    {
         private double[] codefolge;
         private double[] flipwert;
         private int[] hard;
         private int[] Syndrom;
         private double[] weightedSyndrom;

        public weightedBitflipping() 
        {
        }

        public int[] bitflipping(double[] y,int[,] K,int[,] N,int T)
        {
            codefolge = y;
            flipwert = new double[codefolge.Length];
            hard=BPSKModulator.demodulateHardDecision(codefolge);
            Syndrom=Kontrollmatrix.syndromBerechnen(hard);
            // The check weights come from the received values once and stay fixed while the hard
            // bits change.
            Softsyndrom(codefolge,K,N);
           
            // The syndrome is recomputed at the top of each round, so the flip made in round T is
            // returned unchecked.
            for (int i = 0; i < T; i++)
            {
                Syndrom = Kontrollmatrix.syndromBerechnen(hard);
                if (Kontrollmatrix.syndromGewicht(Syndrom)==0)
                {
                    return hard;

                }
                flip(K, N);
            }
            return hard;
        }
        private void flip(int[,] K, int[,] N)
        {
            int ii = Syndrom.Length - 12;
            for (int j = 1; j < codefolge.Length; j++)
            {
                flipwert[j] = 0;
                // Bit j scores plus the weight of each unsatisfied check containing it and minus
                // the weight of each satisfied one; for example, an unsatisfied check of 0.8 and a
                // satisfied one of 0.3 give 0.5.
                for (int i = 0; i < 12; i++)
                {
                    if (K[i, 0] == j || K[i, 1] == j || K[i, 2] == j || K[i, 3] == j)
                    {
                        if (Syndrom[i+1] == 0)
                        {
                            flipwert[j] = flipwert[j] + (-1)*weightedSyndrom[i+1];
                        }
                        else
                        {
                            flipwert[j] = flipwert[j] + weightedSyndrom[i+1];
                        }
                    }
                }
                // N rows 0 to Syndrom.Length-14 map to syndrome entries 13 to Syndrom.Length-1,
                // the same range Softsyndrom fills.
                for (int i = 0; i < ii-1; i++)
                {
                    if (N[i, 0] == j || N[i, 1] == j || N[i, 2] == j || N[i, 3] == j)
                    {
                        if (Syndrom[i+13] == 0)
                        {
                            flipwert[j] = flipwert[j] + (-1) * weightedSyndrom[i+13];
                        }
                        else
                        {
                            flipwert[j] = flipwert[j] + weightedSyndrom[i+13];
                        }
                    }
                }
            }
            double max = flipwert[1];
            for (int j = 1; j < codefolge.Length; j++)
            {
                max = Math.Max(max, flipwert[j]);
            }
            // Every bit that shares the maximum score flips, so ties flip several bits in one
            // round.
            for (int j = 1; j < codefolge.Length; j++)
            {
                if (flipwert[j] == max)
                {
                    if (hard[j] == 0)
                    {
                        hard[j] = 1;
                    }
                    else
                    {
                        hard[j] = 0;
                    }
                }
            }
        }
        private void Softsyndrom(double[] codefolge,int[,] K, int[,] N)
        {
          weightedSyndrom=new double[Syndrom.Length];
          double summin1,summin2,x1,x2,x3,x4;
          int anzahlPruefungen=Syndrom.Length-1;
          for(int j=0;j<12;j++)
          {
              x1= Math.Abs(codefolge[K[j,0]]);
              x2=Math.Abs(codefolge[K[j,1]]);
              x3 = Math.Abs(codefolge[K[j,2]]);
              x4=Math.Abs(codefolge[K[j,3]]);
              // A check's weight is the smallest magnitude among its four soft values, so the
              // check counts only as much as its least reliable bit.
              summin1 = Math.Min(x1, x2);
              summin2 = Math.Min(x3, x4);
              weightedSyndrom[j+1] = Math.Min(summin1, summin2);
          }
           
          for (int j = 12; j < anzahlPruefungen; j++)
          {
              x1 = Math.Abs(codefolge[N[j-12, 0]]);
              x2 = Math.Abs(codefolge[N[j-12, 1]]);
              x3 = Math.Abs(codefolge[N[j-12, 2]]);
              x4 = Math.Abs(codefolge[N[j-12, 3]]);
              summin1 = Math.Min(x1, x2);
              summin2 = Math.Min(x3, x4);
              weightedSyndrom[j+1] = Math.Min(summin1, summin2);
          }
        }
    }
}
