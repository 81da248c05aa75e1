/*
 * Decodes received soft values by iterative min-sum message passing over parity checks given as
 * 4-position index tables, K for checks 1 to 12 and N for the rest. Arrays are 1-based, so
 * position 0 and check row 0 stay unused. decodeIterativ seeds the bit-to-check messages L_Q from
 * the channel values. It then repeats the check update (horizontal), the bit update (vertikal) and
 * the posterior sum (auswertung) until the hard decision has zero syndrome or the iteration limit
 * is reached.
 */
using System;

namespace Iterative_DekodierungHamming
{
    public class MinSumDekodierung
    {
        /// <summary>
        /// Indexed [check row, position]: L_Q holds bit-to-check messages and L_R check-to-bit
        /// messages; L_R stays 0 for pairs that no check joins.
        /// </summary>
        private double[,] L_Q;
        private double[,] L_R;
        private int[,] K;
        private int[,] N;
        private int _anzahlzeilen;
        private double[] _b;
        private int _anzahlIterationen;
        private double[] u;
       
        public MinSumDekodierung(double[] b,int anzahlIterationen)
        {
            _anzahlIterationen = anzahlIterationen;
            _b = b;
            u = new double[_b.Length];
            // Length 41 selects the parallel tables with check rows 1 to 24; any other length
            // selects the serial tables with rows 1 to 33.
            if (_b.Length == 41)
            {
                _anzahlzeilen = 25;
                K = Kontrollmatrix.K_parallel;
                N = Kontrollmatrix.N_parallel;
                

            }
            else
            {
                _anzahlzeilen = 34;
                K = Kontrollmatrix.K_seriell;
                N = Kontrollmatrix.N_seriell;
            }

            L_Q = new double[_anzahlzeilen, _b.Length];
            L_R = new double[_anzahlzeilen, _b.Length];





        }
        private void initQ()
        {
            for (int i = 0; i < 12; i++)
            {
                L_Q[i + 1, K[i, 0]] = _b[K[i, 0]];
                L_Q[i + 1, K[i, 1]] = _b[K[i, 1]];
                L_Q[i + 1, K[i, 2]] = _b[K[i, 2]];
                L_Q[i + 1, K[i, 3]] = _b[K[i, 3]];

            }
            // N fills rows 13 to _anzahlzeilen-1, that is 12 rows for 25 and 21 rows for 34.
            for (int i = 0; i < _anzahlzeilen - 13; i++)
            {
                L_Q[i + 13, N[i, 0]] = _b[N[i, 0]];
                L_Q[i + 13, N[i, 1]] = _b[N[i, 1]];
                L_Q[i + 13, N[i, 2]] = _b[N[i, 2]];
                L_Q[i + 13, N[i, 3]] = _b[N[i, 3]];
            }
        }
        private void horizontal()
        {

            for (int i = 0; i < 12; i++)
            {
                double s1K = Math.Sign(L_Q[i + 1, K[i, 0]]);
                double s2K = Math.Sign(L_Q[i + 1, K[i, 1]]);
                double s3K = Math.Sign(L_Q[i + 1, K[i, 2]]);
                double s4K = Math.Sign(L_Q[i + 1, K[i, 3]]);
                double q1K = Math.Abs(L_Q[i + 1, K[i, 0]]);
                double q2K = Math.Abs(L_Q[i + 1, K[i, 1]]);
                double q3K = Math.Abs(L_Q[i + 1, K[i, 2]]);
                double q4K = Math.Abs(L_Q[i + 1, K[i, 3]]);
                // Each output uses only the other three inputs: the product of their signs times
                // their smallest magnitude. Inputs 2, -0.5, 1, -3 send 0.5 to the first position.
                // A zero input makes Math.Sign return 0 and zeroes the messages sent to the other
                // three.
                L_R[i + 1, K[i, 0]] = s2K * s3K * s4K * Math.Min(q2K, Math.Min(q3K, q4K));
                L_R[i + 1, K[i, 1]] = s1K * s3K * s4K * Math.Min(q1K, Math.Min(q3K, q4K));
                L_R[i + 1, K[i, 2]] = s2K * s1K * s4K * Math.Min(q2K, Math.Min(q1K, q4K));
                L_R[i + 1, K[i, 3]] = s2K * s3K * s1K * Math.Min(q2K, Math.Min(q3K, q1K));
            }
            for (int i = 0; i < _anzahlzeilen-13; i++)
            {
                double s1N = Math.Sign(L_Q[i + 13, N[i, 0]]);
                double s2N = Math.Sign(L_Q[i + 13, N[i, 1]]);
                double s3N = Math.Sign(L_Q[i + 13, N[i, 2]]);
                double s4N = Math.Sign(L_Q[i + 13, N[i, 3]]);
                double q1N = Math.Abs(L_Q[i + 13, N[i, 0]]);
                double q2N = Math.Abs(L_Q[i + 13, N[i, 1]]);
                double q3N = Math.Abs(L_Q[i + 13, N[i, 2]]);
                double q4N = Math.Abs(L_Q[i + 13, N[i, 3]]);
                L_R[i + 13, N[i, 0]] = s2N * s3N * s4N * Math.Min(q2N, Math.Min(q3N, q4N));
                L_R[i + 13, N[i, 1]] = s1N * s3N * s4N * Math.Min(q1N, Math.Min(q3N, q4N));
                L_R[i + 13, N[i, 2]] = s2N * s1N * s4N * Math.Min(q2N, Math.Min(q1N, q4N));
                L_R[i + 13, N[i, 3]] = s2N * s3N * s1N * Math.Min(q2N, Math.Min(q3N, q1N));
            }
        }

        private void vertikal()
        {
            for(int j=1;j < _b.Length;j++)
            {
                for(int i=1;i<_anzahlzeilen;i++)
                {
                    double sum=0;
                    // Summing all rows except i works because L_R is 0 where check ii lacks bit j;
                    // L_Q entries written for unconnected pairs are never read by horizontal.
                    for (int ii = 1; ii < _anzahlzeilen; ii++)
                    {
                        if (ii != i)
                        {
                            sum = sum + L_R[ii, j];
                        }
                    }
                    L_Q[i, j] = sum + _b[j];

                }
            }
        }

        private void auswertung()
        {
            for(int i=1;i<_b.Length;i++)
            {
                double sum = 0;

                for (int j = 1; j < _anzahlzeilen; j++)
                {
                    sum = sum + L_R[j, i];
                }
                // The posterior is the channel value plus every incoming check message; u[0] stays
                // 0.
                u[i] = sum + _b[i];

            }
        }
        public double[] decodeIterativ()
        {

            for (int i = 1; i <= _anzahlIterationen; i++)
            {
                // No check messages exist yet, so the first bit messages are the channel values
                // themselves.
                if (i == 1)
                {
                    initQ();

                }
                else
                {
                    vertikal();
                }
                horizontal();
                auswertung();
                // Stops as soon as the hard decision satisfies every check. The same u array is
                // returned on every call, and it stays all zeros if the iteration count is below
                // 1.
                if (Kontrollmatrix.syndromGewicht(Kontrollmatrix.syndromBerechnen(BPSKModulator.demodulateHardDecision(u)))== 0)
                {
                    return u;
                }
            }
            return u;


        }
    }
}
