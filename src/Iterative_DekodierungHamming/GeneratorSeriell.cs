/*
 * Fills the parity positions of a 1-based bit array in place and returns it: each of four 7-bit
 * blocks gets three Hamming parities, then positions 29 to 49 get column parities across the
 * blocks.
 */
namespace Iterative_DekodierungHamming
{
    public static class GeneratorSeriell
    {

        public static int[] berechneRenudanteStellen(int[] y)
        {
            for (int i = 0; i < 4; i++)
            {
                y[(i * 7) + 5] = (y[(i*7)+1] + y[(i*7)+2] + y[(i*7)+3]) % 2;
                y[(i*7)+6] = (y[(i*7)+1] + y[(i*7)+2] + y[(i*7)+4]) % 2;
                y[(i*7)+7] = (y[(i*7)+1] + y[(i*7)+3] + y[(i*7)+4]) % 2;
            }
            
            for (int i = 0; i < 7; i++)
            {
                y[29+i] = (y[i+1]+y[i+8]+y[i+15]) % 2;
                y[36+i] = (y[i+1]+y[i+8]+y[i+22]) % 2;
                y[43+i] = (y[i+1]+y[i+15]+y[i+22]) % 2;
               
            }
            return y;
        }

                                                
    
    }
}
