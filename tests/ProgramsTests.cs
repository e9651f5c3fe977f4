/*
 * Each test runs one console program, or the form, inside a fresh temporary working directory. The
 * test writes that program's input file, and may also supply standard input. It then reads back
 * the files the program wrote and checks the numbers against closed-form expected values. The
 * constructor and Dispose bracket every test: the culture becomes invariant so decimal points
 * format and parse alike, and the directory is restored and deleted afterward. Parallel runs are
 * disabled because the tests change process-wide state: current directory, console streams and
 * culture.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ProgramsTests : IDisposable
{
    /// <summary>
    /// Captured before the constructor switches directories, so Dispose can return here.
    /// </summary>
    readonly string home = Environment.CurrentDirectory;

    public ProgramsTests()
    {
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
    }

    public void Dispose()
    {
        string dir = Environment.CurrentDirectory;
        Environment.CurrentDirectory = home;
        // The process must leave the temporary directory before deleting it, and the recursive
        // delete also removes every file the program wrote.
        Directory.Delete(dir, true);
    }

    // Starts a console program through its entry point, as mono does, with the given standard input.
    static void Run(string program, string input = "")
    {
        Console.SetIn(new StringReader(input));
        Console.SetOut(new StringWriter());
        // Passes one empty string array as the sole argument, so the entry point has to accept
        // string[] args.
        Assembly.Load(program).EntryPoint.Invoke(null, new object[] { new string[0] });
    }

    static double[] Read(string file)
    {
        // Parsing uses the current culture, which the constructor made invariant.
        return File.ReadAllLines(file).Select(double.Parse).ToArray();
    }

    static void Write(string file, params object[] lines)
    {
        File.WriteAllLines(file, lines.Select(Convert.ToString));
    }

    // Readings 1, -1, 1, …: the coefficient of lag l is exactly (-1)^l.
    static object[] Alternating()
    {
        // 190 readings, enough for the 150 lags checked below.
        return Enumerable.Range(0, 190).Select(i => (object)(i % 2 == 0 ? 1 : -1)).ToArray();
    }

    [Fact]
    public void Laba7WritesAutocorrelationOfEachLag()
    {
        Write("TR.txt", Alternating());
        Run("laba7");
        double[] r = Read("Ri.txt");
        Assert.Equal(150, r.Length);
        // Lag l is stored at index l - 1, so odd lags expect -1 and even lags expect 1.
        for (int l = 1; l <= 150; l++)
            Assert.Equal(l % 2 == 0 ? 1 : -1, r[l - 1], 1e-9);
    }

    [Fact]
    public void ConsoleApplication1AppendsSpectrumFromW1BelowW2()
    {
        Write("r[i].ai", 0.5, 0.25);
        // Two runs with the same input must append, giving 20 values where the second ten repeat
        // the first, hence k % 10.
        Run("ConsoleApplication1", "0\n1\n");
        Run("ConsoleApplication1", "0\n1\n");
        double[] s = Read("s.ai");
        Assert.Equal(20, s.Length);
        for (int k = 0; k < 20; k++)
            Assert.Equal(1 + Math.Cos(0.1 * (k % 10)) + 0.5 * Math.Cos(0.2 * (k % 10)), s[k], 1e-5);
    }

    [Fact]
    public void Lb72WritesSpectralDensityFromRi()
    {
        // 150 coefficients, only the first two nonzero.
        Write("Ri.txt", new object[] { 0.5, 0.25 }.Concat(Enumerable.Repeat<object>(0, 148)).ToArray());
        Run("lb72");
        double[] s = Read("Sw.txt");
        Assert.Equal(100, s.Length);
        for (int k = 1; k <= 100; k++)
            Assert.Equal(1 + Math.Cos(0.1 * k) + 0.5 * Math.Cos(0.2 * k), s[k - 1], 1e-9);
    }

    [Fact]
    public void Form1ButtonFillsGridAndAppendsCoefficients()
    {
        Write("la6.ai", Alternating());
        using (var form = new WindowsApplication1.Form1())
        {
            form.Show();
            form.Controls["textBox1"].Text = "3";
            var grid = (DataGridView)form.Controls["dataGridView1"];
            var button = (Button)form.Controls["button1"];
            // Two clicks must leave three rows in the grid but six values in the file.
            button.PerformClick();
            button.PerformClick();
            double[] file = Read("r[i].ai");
            Assert.Equal(6, file.Length);
            for (int t = 0; t < 3; t++)
            {
                // Row t holds lag t + 1, so row 0 (lag 1) expects -1.
                double r = t % 2 == 0 ? -1 : 1;
                Assert.Equal(r, double.Parse((string)grid.Rows[t].Cells[0].Value), 1e-5);
                Assert.Equal(r, file[t], 1e-5);
                Assert.Equal(r, file[t + 3], 1e-5);
            }
            // Skips the grid's placeholder row for new entries.
            Assert.Equal(3, grid.Rows.Cast<DataGridViewRow>().Count(row => !row.IsNewRow));
        }
    }

    [Fact]
    public void Form1ButtonRefusesACountItCannotCompute()
    {
        Write("la6.ai", Alternating());
        using (var form = new WindowsApplication1.Form1())
        {
            form.Show();
            int messages = 0;
            // The timer keeps ticking inside the message box's modal loop, closing and counting
            // every other open form.
            var timer = new System.Windows.Forms.Timer { Interval = 100, Enabled = true };
            timer.Tick += (sender, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                {
                    messages++;
                    box.Close();
                }
            };
            form.Controls["textBox1"].Text = "abc";
            ((Button)form.Controls["button1"]).PerformClick();
            timer.Dispose();
            // Exactly one message box appeared, and no coefficients were written.
            Assert.Equal(1, messages);
            Assert.False(File.Exists("r[i].ai"));
        }
    }
}
