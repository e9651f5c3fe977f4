/*
 * Computes lag autocorrelation coefficients for readings stored one per line in la6.ai. A button
 * click reads the lines into temp and takes the number of lags from the text box. For each lag it
 * correlates the series with a copy shifted by that lag. Each coefficient is stored in r, shown as
 * a grid row and appended to r[i].ai.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
namespace WindowsApplication1
{
    public class Form1 : Form
    {
        private DataGridView dataGridView1;
        private Button button1;
        private TextBox textBox1;
        private DataGridViewTextBoxColumn Column1;
        private IContainer components = null;

        public Form1()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Disposes the designer component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid with its single r[i] column, the text box and the button, and wires the
        /// button's Click to button1_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView1 = new DataGridView();
            this.button1 = new Button();
            this.textBox1 = new TextBox();
            this.Column1 = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.Column1});
            this.dataGridView1.Location = new Point(12, 12);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new Size(653, 346);
            this.dataGridView1.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.Location = new Point(686, 54);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new Point(695, 28);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(56, 20);
            this.textBox1.TabIndex = 2;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "r[i]";
            this.Column1.Name = "Column1";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(773, 370);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.dataGridView1);
            this.Name = "Form1";
            this.Text = "Form1";
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Raw lines of the last file read; it holds at most 190, so a 191st line throws
        /// IndexOutOfRangeException.
        /// </summary>
        public string[] temp;
        /// <summary>
        /// Coefficients from the last valid click, one per lag.
        /// </summary>
        public float[] r;
        private void button1_Click(object sender, EventArgs e)
        {
            // Clears grid rows from earlier clicks; the output file is not cleared.
            dataGridView1.Rows.Clear();
            FileStream fs = new FileStream("la6.ai", FileMode.Open, FileAccess.ReadWrite);
            StreamReader sr = new StreamReader(fs);
            string text = "";
            temp = new string[190];
            int n = 0;
            try
            {
                while ((text = sr.ReadLine()) != null)
                {
                    temp[n++] = text;
                }
            }
            finally
            {
                sr.Close();
            }
            // Each lag needs two pairs of readings at least: 190 readings give lags 1 to 188.
            int m;
            // An m of 0 passes this check and produces no coefficients.
            if (!int.TryParse(textBox1.Text, out m) || m < 0 || m > 188)
            {
                MessageBox.Show("The number of coefficients must be a whole number from 0 to 188.");
                return;
            }
            r = new float[m];
            for (int t = 0; t < m; t++)
            {
                // For lag t + 1 both slices hold 189 - t readings; for example, t = 2 gives a =
                // temp[3..189] and b = temp[0..186], 187 each.
                float[] a = new float[189 - t];
                float[] b = new float[189 - t];
                float sumA = 0f;
                float sumB = 0f;
                // r[t] is the coefficient of lag t + 1. For t=0, a takes temp[1..189] and b takes
                // temp[0..188]: 189 readings each, filling both arrays.
                for (int i = 0, j = t + 1; j < temp.Length; i++, j++)
                {
                    // Parsing needs all 190 entries of temp filled with numbers.
                    a[i] = float.Parse(temp[j]);
                    sumA += a[i];
                }
                for (int i = 0, j = 0; j < temp.Length - t - 1; i++, j++)
                {
                    b[i] = float.Parse(temp[j]);
                    sumB += b[i];
                }
                float avgA = sumA / (189 - t);
                float avgB = sumB / (189 - t);
                double sigx = 0;
                for (int i = 0; i < a.Length; i++)
                {
                    sigx += Math.Pow((a[i] - avgA), 2);
                }
                // Dividing by n - 1 gives the sample standard deviation.
                sigx /= a.Length - 1;
                sigx = Math.Sqrt(sigx);
                double sigy = 0;
                for (int i = 0; i < b.Length; i++)
                {
                    sigy += Math.Pow((b[i] - avgB), 2);
                }
                sigy /= b.Length - 1;
                sigy = Math.Sqrt(sigy);
                float rtemp = 0;
                for (int i = 0; i < a.Length; i++)
                {
                    rtemp += (a[i] - avgA) * (b[i] - avgB);
                }
                // The cross-product sum is divided by n - 1 = 188 - t and by both deviations,
                // which yields the Pearson coefficient between the series and its lagged copy.
                r[t] = (float)(rtemp / ((188 - t) * sigx * sigy));
                // Append mode keeps results from every click, one line per coefficient.
                FileStream fs1 = new FileStream("r[i].ai", FileMode.Append, FileAccess.Write);
                StreamWriter sw1 = new StreamWriter(fs1);
                sw1.WriteLine(r[t].ToString());
                dataGridView1.Rows.Add(r[t].ToString());
                sw1.Close();
            }
        }
        
    }
}
