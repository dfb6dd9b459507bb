/*
 * A user control that shows a network performance counter reading in a label. The constructor and
 * the Load handler each create a PerformanceCounter. The button click names the counter and writes
 * its NextValue into label1.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;


namespace BravoLio
{
    public partial class SystemMonitor : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private PictureBox picMem;
        private Button button1;
        private Label label1;
        PerformanceCounter PC;

        protected override void Dispose( bool disposing )
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        public SystemMonitor()
        {
            PC=new PerformanceCounter();
            InitializeComponent();
        }


        private void SystemMonitor_Load(object sender, EventArgs e)
        {
            
            PC = new System.Diagnostics.PerformanceCounter();

        }

       private void button1_Click(object sender, EventArgs e)
        {
            PC.CategoryName = "Network Interface";
            PC.CounterName = "Packets Received/sec";
            PC.InstanceName = "MS TCP Loopback interface"; 
            // Packets Received/sec is a rate counter, so NextValue compares against the previous
            // sample. A fresh counter therefore typically reads 0 on the first click, and later
            // clicks give real rates.
            label1.Text = PC.NextValue().ToString();

        }

  
    }
}
