/*
 * Tests the encoders against the syndrome, the syndrome layout, both decoders on known flips, the
 * trial count of the simulation and the plot window. The helper builds reproducible codewords from
 * a seed in the same way as Simulation.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Iterative_DekodierungHamming;
using Xunit;

public class DekodierungTests
{
    /// <summary>
    /// A fixed seed gives the same information bits on every run, so the decoding tests are
    /// repeatable.
    /// </summary>
    private static int[] codewort(bool parallel, int seed)
    {
        Random zufall = new Random(seed);
        int[] y = new int[parallel ? 41 : 50];
        for (int r = 0; r < 4; r++)
        {
            for (int k = 1; k <= 4; k++)
            {
                y[7 * r + k] = zufall.Next(2);
            }
        }
        return parallel ? GeneratorParallel.berechneRenudanteStellen(y) : GeneratorSeriell.berechneRenudanteStellen(y);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void GeneratorErzeugtCodewoerter(bool parallel)
    {
        for (int seed = 0; seed < 20; seed++)
        {
            Assert.Equal(0, Kontrollmatrix.syndromGewicht(Kontrollmatrix.syndromBerechnen(codewort(parallel, seed))));
        }
    }

    [Theory]
    [InlineData(50, 1, new[] { 1, 2, 3, 13, 14, 15 })]
    [InlineData(41, 40, new[] { 24 })]
    public void SyndromZeigtDiePruefungenDesGekipptenBits(int laenge, int stelle, int[] erwartet)
    {
        int[] wort = new int[laenge];
        wort[stelle] = 1;
        int[] syndrom = Kontrollmatrix.syndromBerechnen(wort);
        Assert.Equal(laenge == 41 ? 25 : 34, syndrom.Length);
        // For serial slot 1, row checks 1-3 and column checks 13-15 fail. For parallel slot 40,
        // only the twelfth column check, at syndrome slot 24, fails.
        Assert.Equal(erwartet, Enumerable.Range(0, syndrom.Length).Where(i => syndrom[i] == 1));
    }

    [Theory]
    [InlineData(false, 3, 12, 40)]
    [InlineData(true, 17)]
    public void MinSumKorrigiertGekippteVorzeichen(bool parallel, params int[] stellen)
    {
        int[] wort = codewort(parallel, 1);
        double[] werte = BPSKModulator.modulate(wort);
        foreach (int j in stellen)
        {
            // Multiplying by -0.5 flips the sign at half strength, so the hard decision is wrong
            // there but with low reliability.
            werte[j] *= -0.5;
        }
        double[] u = new MinSumDekodierung(werte, 10).decodeIterativ();
        Assert.Equal(wort, BPSKModulator.demodulateHardDecision(u));
    }

    [Fact]
    public void BitflippingKorrigiertEinGekipptesBit()
    {
        int[] wort = codewort(false, 2);
        double[] werte = BPSKModulator.modulate(wort);
        // Flips the sign at full strength, so the decoder gets no hint from the magnitude.
        werte[20] = -werte[20];
        int[] dekodiert = new weightedBitflipping().bitflipping(werte, Kontrollmatrix.K_seriell, Kontrollmatrix.N_seriell, 10);
        Assert.Equal(wort, dekodiert);
    }

    [Theory]
    [InlineData(false, true)]
    [InlineData(false, false)]
    [InlineData(true, true)]
    [InlineData(true, false)]
    public void SimulationZaehltJedenVersuch(bool parallel, bool minSum)
    {
        double[,] stat = Simulation.simulieren(parallel, minSum, 10, 200, 3).getStat();
        // Column 2 summed over all error weights must equal the 200 trials.
        Assert.Equal(200, Enumerable.Range(0, stat.GetLength(0)).Sum(k => stat[k, 2]));
        // Every trial with no channel errors is expected to be decoded correctly.
        Assert.Equal(stat[0, 2], stat[0, 1]);
    }

    [Fact]
    public void PlotZeichnetDieStatistikInEinFenster()
    {
        Statistik statistik = new Statistik(3);
        statistik.addToStatistik(0, 1);
        statistik.addToStatistik(2, 0);
        statistik.addToStatistik(2, 1);
        statistik.plotStatistiks();
        // Single fails unless exactly one open form is titled Statistik.
        Form fenster = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Statistik");
        using (Bitmap bild = new Bitmap(fenster.Width, fenster.Height))
        {
            // Drawing into a bitmap forces the window to paint, so errors in the plot code surface
            // in the test.
            fenster.DrawToBitmap(bild, new Rectangle(Point.Empty, bild.Size));
        }
        fenster.Close();
    }
}
