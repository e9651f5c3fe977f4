/*
 * Reads up to 190 coefficients, one float per line, from "r[i].ai", then evaluates 1 + 2·Σ
 * a[i]·cos((i+1)x) for x from w1 upward in 0.1 steps while x < w2, appending each value to "s.ai".
 */
using System;
using System.Linq;
using System.IO;

namespace ConsoleApplication1
{
    class Program
    {
        static void Main(string[] args)
        {
            float[] a = new float[190];
            FileStream f = new FileStream("r[i].ai",FileMode.Open,FileAccess.ReadWrite);
            StreamReader sr= new StreamReader(f);

            string linea="";
            // co counts the parsed lines and bounds the sum, so unused slots of a are never read.
            int co=0;
            while((linea=sr.ReadLine())!=null)
            {
                a[co]=float.Parse(linea);
                co++;
            }

            sr.Close();

            // Append mode keeps output from earlier runs.
            FileStream f1 = new FileStream("s.ai",FileMode.Append,FileAccess.Write);
            StreamWriter sw = new StreamWriter(f1);

            Console.Write("w1: ");
            float w1=float.Parse(Console.ReadLine());
            Console.Write("w2: ");
            float w2=float.Parse(Console.ReadLine());

            float y=0;
            // If w2 <= w1, no lines are written.
            for (float x = w1; x < w2; x+=0.1f)
            {
                float su=0;
                for (int i = 0; i < co; i++)
                {
                    su +=(float)(a[i]*(Math.Cos((i+1)*x)));
                }
                // a[i] is the coefficient of lag i+1. Example: a[0]=0.5 and other coefficients zero gives
                // y = 1 + 2*0.5*cos(x), 2 at x = 0.
                y=1+2*su;
                sw.WriteLine(y.ToString());
            }

            sw.Close();
        }
    }
}
