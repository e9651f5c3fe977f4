/*
 * Reads 139 numbers from Ri.txt into R, then for dt = 0.1, 0.2, … (100 steps) computes Sw = 1 +
 * 2·Σ R[j]·cos((j+1)·dt) and writes each value to both Sw.txt and the console.
 */
using System;
using System.IO;

namespace lb7_2
{
    class Program
    {
        static void Main(string[] args)
        {
            FileStream fileS;         //входной файл
            StreamReader StreamS;
            fileS = new FileStream("Ri.txt", FileMode.Open, FileAccess.Read);
            StreamS = new StreamReader(fileS);
            const int N = 139, NN = 100;
            double dt = 0.1;
            double[] R = new double[N];
            double SWU;
            int c = 0;
            int i, j;
            while (c < N)
            {
                string Line = StreamS.ReadLine();
                R[c] = Convert.ToDouble(Line);
                c++;
            }
            StreamS.Close();

            FileStream fileW;         //выходной файл
            fileW = new FileStream("Sw.txt", FileMode.Create, FileAccess.Write);
            StreamWriter StreamW = new StreamWriter(fileW);
            double[] Sw = new double[NN];                  
            for (i = 0; i < NN; i++)
            {
                SWU = 0;
                for (j = 0; j < N; j++)
                    SWU = SWU + (R[j] * Math.Cos(((j + 1) * dt)));
                Sw[i] = (1 + 2 * SWU);
                StreamW.WriteLine(Sw[i].ToString());
                Console.WriteLine("{0}", Sw[i]);
               
                // dt grows by repeated addition, so later values drift slightly from exact
                // multiples of 0.1.
                dt += 0.1;
            }

            StreamW.Close();
            Console.ReadLine();
        }
    }
}
