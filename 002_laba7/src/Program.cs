/*
 * Reads 190 numbers, one per line, from TR.txt and computes the sample correlation between the
 * series and itself shifted by each lag from 1 to 150. Each coefficient goes to Ri.txt and the
 * console, and then the program waits for Enter.
 */
using System;
using System.IO;

namespace laba7
{
    class Program
    {
        static void Main(string[] args)
        {
            FileStream f1 = new FileStream("TR.txt", FileMode.Open, FileAccess.Read);
            StreamReader r = new StreamReader(f1);
                int n = 190;
            // clu must stay below n - 1, or n - l - 1 reaches zero in the divisions; here the last
            // lag keeps 40 pairs.
            int clu = 150;
            double z;
            double z1;
            double mean1;
            double mean2;
            double dis;
            double[] it = new double[n];
            int i;
            int j;
            
            // The current lag starts at 1 and rises by one each pass, so R[i] holds lag i + 1.
            int l = 1;

            for (i = 0; i < n; i++)
            {

                string line_s = r.ReadLine();
                it[i] = Convert.ToDouble(line_s);



            }
            r.Close();
            FileStream fout = new FileStream("Ri.txt", FileMode.Create, FileAccess.Write);
            StreamWriter w = new StreamWriter(fout);
            double[] R = new double[clu];

            for (i = 0; i < clu; i++)
            {
                mean1 = 0;
                mean2 = 0;
                z = 0;
                z1 = 0;
                dis = 0;

                // mean1 averages the tail it[l..n-1] and mean2 the head it[0..n-l-1], each n - l
                // values, e.g. 189 at lag 1.
                for (j = l; j < n; j++)
                {

                    mean1 = mean1 + it[j];


                }
                for (j = 0; j < n - l; j++)
                {
                    mean2 = mean2 + it[j];

                }

                mean1 = mean1 / (n - l);
                mean2 = mean2 / (n - l);

                for (j = l; j < n; j++)
                {
                    z = z + Math.Pow((it[j] - mean1), 2);
                }
                for (j = 0; j < n - l; j++)
                {
                    z1 = z1 + Math.Pow((it[j] - mean2), 2);
                }
                // These are the standard deviations of the two segments.
                z = Math.Sqrt(z / (n - l - 1));
                z1 = Math.Sqrt(z1 / (n - l - 1));
                

                for (j = l; j < (n); j++)
                {

                    // Each value is paired with the one l steps earlier.
                    dis = dis + ((it[j] - mean1) * (it[j - l] - mean2));
                }
                // The sum is divided by n - l - 1, as z and z1 are, so the result lies within ±1.
                R[i] = dis / ((n - l - 1) * z * z1);
                l = l + 1;


                w.WriteLine(R[i].ToString());
                Console.WriteLine("{0}", R[i]);



            }
            w.Close();
            Console.ReadLine();

        }
    }
}
