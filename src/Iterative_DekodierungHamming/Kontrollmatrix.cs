/*
 * Holds the check tables of both codes as 1-based slot numbers and computes syndromes from them.
 * Each table row lists the four slots whose XOR must be zero. The 12 row checks are the same for
 * both codes. The serial code has 21 column checks over slots up to 49, and the parallel code has
 * 12 over slots up to 40. A syndrome weight of 0 means every check holds.
 */
using System.Linq;

namespace Iterative_DekodierungHamming
{
    public static class Kontrollmatrix
    {
        // Zeilenpruefungen, fuer beide Codes gleich (erste Schleife von GeneratorSeriell)
        public static int[,] K_seriell =
        {
            { 1, 2, 3, 5 }, { 1, 2, 4, 6 }, { 1, 3, 4, 7 },
            { 8, 9, 10, 12 }, { 8, 9, 11, 13 }, { 8, 10, 11, 14 },
            { 15, 16, 17, 19 }, { 15, 16, 18, 20 }, { 15, 17, 18, 21 },
            { 22, 23, 24, 26 }, { 22, 23, 25, 27 }, { 22, 24, 25, 28 }
        };
        /// <summary>
        /// Both names refer to the same array object, so changing an entry through one name changes
        /// it for both codes.
        /// </summary>
        public static int[,] K_parallel = K_seriell;

        // Spaltenpruefungen des seriellen Codes (zweite Schleife von GeneratorSeriell)
        public static int[,] N_seriell =
        {
            { 1, 8, 15, 29 }, { 1, 8, 22, 36 }, { 1, 15, 22, 43 },
            { 2, 9, 16, 30 }, { 2, 9, 23, 37 }, { 2, 16, 23, 44 },
            { 3, 10, 17, 31 }, { 3, 10, 24, 38 }, { 3, 17, 24, 45 },
            { 4, 11, 18, 32 }, { 4, 11, 25, 39 }, { 4, 18, 25, 46 },
            { 5, 12, 19, 33 }, { 5, 12, 26, 40 }, { 5, 19, 26, 47 },
            { 6, 13, 20, 34 }, { 6, 13, 27, 41 }, { 6, 20, 27, 48 },
            { 7, 14, 21, 35 }, { 7, 14, 28, 42 }, { 7, 21, 28, 49 }
        };

        // Spaltenpruefungen des parallelen Codes: nur die vier Informationsspalten
        public static int[,] N_parallel =
        {
            { 1, 8, 15, 29 }, { 1, 8, 22, 33 }, { 1, 15, 22, 37 },
            { 2, 9, 16, 30 }, { 2, 9, 23, 34 }, { 2, 16, 23, 38 },
            { 3, 10, 17, 31 }, { 3, 10, 24, 35 }, { 3, 17, 24, 39 },
            { 4, 11, 18, 32 }, { 4, 11, 25, 36 }, { 4, 18, 25, 40 }
        };

        public static int[] syndromBerechnen(int[] codewort)
        {
            // A word length of 41 selects the parallel checks, and any other length selects the
            // serial ones.
            int[,] N = codewort.Length == 41 ? N_parallel : N_seriell;
            // Slot 0 stays 0, slots 1 to 12 are the row checks and the column checks follow from
            // slot 13. That gives 25 slots for the parallel code and 34 for the serial one.
            int[] syndrom = new int[13 + N.GetLength(0)];
            for (int i = 1; i < syndrom.Length; i++)
            {
                int[,] matrix = i < 13 ? K_seriell : N;
                // Example: i=13 reads row 0 of N, and i=12 reads row 11 of K.
                int zeile = i < 13 ? i - 1 : i - 13;
                for (int k = 0; k < 4; k++)
                {
                    syndrom[i] += codewort[matrix[zeile, k]];
                }
                syndrom[i] %= 2;
            }
            return syndrom;
        }

        public static int syndromGewicht(int[] syndrom)
        {
            return syndrom.Sum();
        }
    }
}
