/*
 * Maps bits to BPSK symbols and back for the simulation and the tests.
 */
using System.Linq;

namespace Iterative_DekodierungHamming
{
    public static class BPSKModulator
    {
        // Bit 0 wird als +1 gesendet, Bit 1 als -1
        public static double[] modulate(int[] bits)
        {
            return bits.Select(b => b == 0 ? 1.0 : -1.0).ToArray();
        }

        public static int[] demodulateHardDecision(double[] werte)
        {
            // A value of exactly zero is read as bit 0, like a positive value.
            return werte.Select(w => w < 0 ? 1 : 0).ToArray();
        }
    }
}
