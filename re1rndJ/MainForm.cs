/*
 * Runs the form. The Generate Seed button is enabled only while at least one swap option is
 * checked, and the seed box only while Fixed Seed is checked. A click restores the game files,
 * picks and logs a seed, runs the chosen randomizers in a fixed order with one shared Random, and
 * closes the form.
 */
using System;
using System.Windows.Forms;

namespace re1rndJ
{
    /// <summary>
    /// Description of MainForm.
    /// </summary>
    public partial class MainForm : Form
    {
        public MainForm()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
  
  			// Sets both enabled states from the designer's initial check marks, because the change
  			// handlers have not fired yet.
  			updateGenerateSeedButton();
			numericUpDown1.Enabled = checkBox5.Checked;
        }
        void Button1Click(object sender, EventArgs e)
        {
            button1.Text = "Please wait...";
            button1.Enabled = false;
            
            // Stops if the executable could not be restored; RestoreExe has already shown the
            // error and asked the application to exit.
            if (!CopyDir.RestoreFiles())
                return;
			
			int s;
			if(checkBox5.Checked) s = Convert.ToInt32(numericUpDown1.Value);
			else
			{
				Random trueRnd = new Random();
            	// A seed from 0 to 99,999,999, which fits the seed box's range, so a logged seed
            	// can be typed back in with Fixed Seed to repeat the run.
            	s = trueRnd.Next(0, 100000000);
			}    
            Random rnd = new Random(s);
            using (System.IO.StreamWriter sw = System.IO.File.AppendText(Globals.seedLog))
            {
                sw.WriteLine("Seed# {0}", s);
                sw.WriteLine();
                
                if (checkBox7.Checked) // hard mode
                {
                    sw.WriteLine("**Hard mode enabled**");
                    sw.WriteLine();
                    setEnemyDamage();
                }
                
            }
            
            // The order of items, NPCs, enemies, voices and music is part of what a seed produces,
            // because each step consumes values from the same rnd.
            if(this.checkBox2.Checked)
            {
                itemRando(this.checkBox7.Checked, rnd);
            }
            if(this.checkBox1.Checked)
            {
                npcRando(rnd);
            }
            if(this.checkBox3.Checked)
            {
                enemyRando(this.checkBox7.Checked, rnd);
            }
            if(this.checkBox4.Checked)
            {
                copyVoices();
                voiceRando(rnd);
            }
            if (this.checkBox6.Checked)
            {           
                copyOst();
                ostRando(rnd);
            }
            
            MessageBox.Show("Done and ready to play : ) - Remember to choose [DEV] Randomizer in the Rebirth mod selector.");

            button1.Text = "Generate Seed";
            button1.Enabled = true;
            this.Close();

        }

		void updateGenerateSeedButton()
		{
			// Hard Mode and Fixed Seed are not counted, since they only change how the chosen
			// swaps run.
			button1.Enabled = this.checkBox1.Checked || this.checkBox2.Checked || this.checkBox3.Checked || this.checkBox4.Checked || this.checkBox6.Checked;
		}
		
        void CheckBox1CheckedChanged(object sender, EventArgs e)
        {
			updateGenerateSeedButton();
        }
        void CheckBox2CheckedChanged(object sender, EventArgs e)
        {
			updateGenerateSeedButton();
        }
        void CheckBox3CheckedChanged(object sender, EventArgs e)
        {
			updateGenerateSeedButton();	
        }
        void CheckBox4CheckedChanged(object sender, EventArgs e)
        {
			updateGenerateSeedButton();
		}
		void CheckBox5CheckedChanged(object sender, EventArgs e)
		{
			numericUpDown1.Enabled = checkBox5.Checked;
		}
		void CheckBox6CheckedChanged(object sender, EventArgs e)
		{
			updateGenerateSeedButton();
		}

        void RestoreexeFileToolStripMenuItemClick(object sender, EventArgs e)
        {
            if (CopyDir.RestoreExe())
                MessageBox.Show("Biohazard.exe file restored");
        }
    }
}
