/*
 * Randomizes game data files in place from one seed. The window chooses which categories to
 * shuffle, and Button1Click first restores the copies kept under rndData, the audio folders and
 * the executable. It then passes a single seeded Random through the item, NPC, enemy, dialog and
 * music passes, in that fixed order. Each pass either overwrites one or two bytes at hard-coded
 * offsets in room files, or moves audio files into a shuffled arrangement, and appends its picks
 * to the seed log named in Globals. Because every pass draws from the same Random, both the call
 * order and the set of checked boxes shape what a given seed produces. Hard Mode swaps the draw
 * tables in several passes and also patches the executable.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace re1rndC
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Holds the seed-log file name that every pass shares. Each pass opens the log with
        /// File.AppendText and closes it again, so entries from one run pile up in call order in a
        /// single file.
        /// </summary>
        public static class Globals
        {
            /// <summary>
            /// Computed once, when Globals is first touched, so every generation in this process
            /// logs into the same file. The time part puts • between hours, minutes and seconds
            /// because ':' is not allowed in a Windows file name. MMMM writes the month name in the
            /// current culture.
            /// </summary>
            public static string seedLog = "SeedLog-" + System.DateTime.Now.ToString("dd MMMM yyyy HH•mm•ss") + ".txt";
        }

        /// <summary>
        /// InitializeComponent sets the five swap boxes to checked before it attaches their
        /// CheckedChanged handlers, so no handler runs during setup. The two calls after it bring
        /// the Generate button and the seed box in line with the starting check states. The seed
        /// box starts disabled because Fixed Seed starts unchecked.
        /// </summary>
        public MainForm()
        {
            this.InitializeComponent();
            this.updateGenerateSeedButton();
            this.numericUpDown1.Enabled = checkBox6.Checked;
        }

        /// <summary>
        /// The button is enabled while at least one of the five swap boxes is ticked. Hard Mode and
        /// Fixed Seed are left out of this test.
        /// </summary>
        private void updateGenerateSeedButton()
        {
            this.button1.Enabled = checkBox1.Checked || checkBox2.Checked || checkBox3.Checked || checkBox4.Checked || checkBox5.Checked;
        }

        /// <summary>
        /// Runs one full generation: restore the files, choose the seed, log it, run each checked
        /// pass with the same Random, then close the form. The restore step makes every pass start
        /// from the stored copies rather than from the previous run's output, which is what lets a
        /// seed reproduce its result.
        /// </summary>
        private void Button1Click(object sender, EventArgs e)
        {
            this.button1.Text = "Please wait...";
            this.button1.Enabled = false;
            // RestoreFiles lays the rndData tree over the working folder, empties the audio
            // folders and copies rnd.dat over the executable. It returns false only when that last
            // copy fails. In that case Application.Exit has already been called and every later
            // step here is skipped.
            if (!CopyDir.RestoreFiles())
                return;

            int seed;
            // A fixed seed comes from the spin box, whose range of 0 to 100000000 always fits an
            // int. Otherwise Next(0, 100000000) picks a value from 0 to 99999999. Either way the
            // seed is one the box can display and a user can type back in later.
            if(checkBox6.Checked == true)
                seed = System.Convert.ToInt32(numericUpDown1.Value);
            else
               seed = new Random().Next(0, 100000000);

            // One Random instance feeds every pass below, so each pass uses up draws in turn.
            // Unchecking a box or reordering the passes changes what every later pass gets for the
            // same seed.
            var rnd = new Random(seed);

            // The header writer is disposed before the passes start, because each pass opens its
            // own appender on the same log file.
            using (StreamWriter sw = File.AppendText(Globals.seedLog))
            {
                sw.WriteLine("Seed# {0}", seed);
                sw.WriteLine();
                if (checkBox7.Checked)
                {
                    sw.WriteLine("**Hard mode enabled**");
                    sw.WriteLine();
                    // Hard Mode patches the executable right after RestoreFiles has copied rnd.dat
                    // over it, so the byte changes always land on a fresh copy. checkBox7 is also
                    // read inside the enemy, ammo and key-item passes to swap their draw tables.
                    this.setEnemyDamage();
                }
                
            }

            // Items run first. itemRando rewrites bytes in several room files that the NPC and
            // enemy passes also edit, but in every shared room its offsets differ from theirs, so
            // no pass overwrites another's bytes.
            if (checkBox2.Checked)
            {
                this.itemRando(rnd);
            }

            if (checkBox3.Checked)
            {
                // npcRando is static and reads nothing from the form: it edits the same fixed list
                // of rooms and slots on every run.
                MainForm.npcRando(rnd);
            }

            if (checkBox1.Checked)
            {
                // enemyRando is an instance call because the enemy pass reads the Hard Mode box
                // when it chooses some of its draw tables.
                this.enemyRando(rnd);
            }

            if (checkBox4.Checked)
            {
                // copyVoices must run before voiceRando. RestoreFiles has left vData empty, and
                // voiceRando shuffles only what is in vData at that moment.
                MainForm.copyVoices();
                MainForm.voiceRando(rnd);
            }
 
            if (checkBox5.Checked)
            {
                // copyOst refills bgmData1 and bgmData2, and ostRando then shuffles their contents
                // into Sound; the same ordering need applies as for voices.
                MainForm.copyOst();
                MainForm.ostRando(rnd);
            }

            MessageBox.Show("Done and ready to play :) - Remember to choose [DEV] Randomizer in the Rebirth mod selector.");
            this.button1.Text = "Generate Seed";
            this.button1.Enabled = true;
            // The form is closed after one run, once the button's label and enabled state have
            // been put back.
            Close();
        }

        /// <summary>
        /// Groups the folder-copy and restore helpers. Button1Click relies on RestoreFiles to undo
        /// every edit from the previous run before a new one starts.
        /// </summary>
        public static class CopyDir
        {
            /// <summary>
            /// Wraps the two paths in DirectoryInfo and copies the whole tree. It merges into the
            /// target rather than replacing it: files in the target that the source lacks are left
            /// alone.
            /// </summary>
            public static void Copy(string sourceDirectory, string targetDirectory)
            {
                var diSource = new DirectoryInfo(sourceDirectory);
                var diTarget = new DirectoryInfo(targetDirectory);

                CopyAll(diSource, diTarget);
            }

            /// <summary>
            /// Works depth-first. The files of the current folder are copied, then each subfolder
            /// is created in the target and handled by the same method.
            /// </summary>
            public static void CopyAll(DirectoryInfo source, DirectoryInfo target)
            {
                // CreateDirectory does nothing when the folder already exists, so copying into the
                // working folder itself works.
                Directory.CreateDirectory(target.FullName);

                // Copy each file into the new directory.
                foreach (FileInfo fi in source.GetFiles())
                {
                    // Overwrite is true, so a room file edited by an earlier run is replaced by
                    // its stored copy.
                    fi.CopyTo(Path.Combine(target.FullName, fi.Name), true);
                }

                // Copy each subdirectory using recursion.
                foreach (DirectoryInfo diSourceSubDir in source.GetDirectories())
                {
                    // CreateSubdirectory also returns the folder when it already exists, so
                    // repeated runs reuse the same tree.
                    DirectoryInfo nextTargetSubDir =
                        target.CreateSubdirectory(diSourceSubDir.Name);
                    CopyAll(diSourceSubDir, nextTargetSubDir);
                }
            }

            /// <summary>
            /// rnd.dat holds the copy that is put over the game's executable in the parent folder.
            /// If the executable is absent, nothing is copied. It returns false when the copy
            /// failed.
            /// </summary>
            public static bool RestoreExe()
            {
                try
                {
                    if (File.Exists(@".\..\Biohazard.exe"))
                    {
                        // The attributes are reset first because File.Copy refuses to overwrite a
                        // read-only target.
                        File.SetAttributes(@".\..\Biohazard.exe", FileAttributes.Normal);
                        // Both paths are relative to the current folder: rnd.dat sits beside the
                        // randomizer, and the executable sits one folder up.
                        File.Copy(@".\rnd.dat", @".\..\Biohazard.exe", true);
                    }
                }
                catch (Exception)
                {
                    // Any failure ends the application after the message. A caller therefore only
                    // ever sees false while the exit is already under way.
                    MessageBox.Show("Error. Biohazard.exe file could not be restored. Try closing the game, or open the rando as Admin.");
                    Application.Exit();
                    return false;
                }
                return true;
            }

            public static bool RestoreFiles()
            {
                // The working folder itself is the target, so room files, tables and everything
                // else stored under rndData are put back where the passes edit them.
                string sourcePath = @".\rndData\";
                string targetPath = @".\";

                // Copying runs before the deletes. rndData also holds a voice folder, which the
                // copy drops into the working folder. The delete of Voice then clears it again,
                // leaving every audio target empty.
                Copy(sourcePath, targetPath);
                // Directory.Delete throws when the folder is missing, so vData, Voice, bgmData1,
                // bgmData2 and Sound must exist before the first run. Each is recreated empty, so
                // the later File.Move calls never meet an existing file.
                Directory.Delete(@".\vData\", true);
                Directory.CreateDirectory(@".\vData\");
                Directory.Delete(@".\Voice\", true);
                Directory.CreateDirectory(@".\Voice\");
                Directory.Delete(@".\bgmData1\", true);
                Directory.CreateDirectory(@".\bgmData1\");
                Directory.Delete(@".\bgmData2\", true);
                Directory.CreateDirectory(@".\bgmData2\");
                Directory.Delete(@".\Sound\", true);
                Directory.CreateDirectory(@".\Sound\");
                // The return value depends only on the executable copy. Failures in the folder
                // steps above throw instead of returning false.
                return RestoreExe();
            }
        }

        /// <summary>
        /// Each of the five swap boxes reruns the same enable check, so the Generate button tracks
        /// whether any category is still selected.
        /// </summary>
        private void CheckBox1CheckedChanged(object sender, EventArgs e)
        {
            this.updateGenerateSeedButton();
        }

        private void CheckBox2CheckedChanged(object sender, EventArgs e)
        {
            this.updateGenerateSeedButton();
        }

        private void CheckBox3CheckedChanged(object sender, EventArgs e)
        {
            this.updateGenerateSeedButton();
        }

        private void CheckBox4CheckedChanged(object sender, EventArgs e)
        {
            this.updateGenerateSeedButton();
        }

        private void CheckBox5CheckedChanged(object sender, EventArgs e)
        {
            this.updateGenerateSeedButton();
        }

        private void RestoreEnemyDamageToolStripMenuItemClick(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Restores the executable on its own, without touching room files or audio. No message
        /// appears here when RestoreExe fails, since RestoreExe has already shown its own message
        /// and requested exit.
        /// </summary>
        private void RestoreexeToolStripMenuItemClick(object sender, EventArgs e)
        {
            if (CopyDir.RestoreExe())
                MessageBox.Show("File restored.");
        }

        /// <summary>
        /// The seed box is editable only while Fixed Seed is ticked, and Button1Click reads the box
        /// only in that case.
        /// </summary>
        private void CheckBox6CheckedChanged(object sender, EventArgs e)
        {
            numericUpDown1.Enabled = checkBox6.Checked;
        }

    #region Npcs
        /// <summary>
        /// Returns an index from 0 to Length-1 for the given array. With an empty array, Next(0, 0)
        /// returns 0, which is out of range for the caller's lookup.
        /// </summary>
        public static int generateRandomIndex(Byte[] arr, Random rnd)
        {
            return rnd.Next(0, arr.Length);
        }

        /// <summary>
        /// Picks one byte from npcs, appends it to the current log line as -0xNN- in hex, and
        /// overwrites the byte one past offset with it. Seeking from the start of the file each
        /// time makes the call independent of where the stream was left.
        /// </summary>
        public static void replaceNpc(FileStream f, int offset, Random rnd, Byte[] npcs, StreamWriter stringWriter)
        {
            int index = generateRandomIndex(npcs, rnd);
            // ToString("X") prints no leading zero, so a byte below 0x10 would appear as a single
            // digit.
            stringWriter.Write("-0x{0}-", npcs[index].ToString("X"));
            // The written byte goes to offset+1, not offset, matching how the enemy pass addresses
            // its records.
            f.Seek((offset + 1), SeekOrigin.Begin);
            f.WriteByte(npcs[index]);
        }

        /// <summary>
        /// Walks a fixed list of room files. For each one it opens the file, replaces the byte at
        /// each listed slot with a draw from that slot's allowed array, and logs the room name and
        /// its picks on one line. Rooms and slots are visited in the same order every time, so a
        /// given seed always sends the same draws to the same slots.
        /// </summary>
        public static void npcRando(Random rnd)
        {
            using (StreamWriter sw = File.AppendText(Globals.seedLog))
            {
                Byte[] npstype2;
                Byte[] npstype3;
                Byte[] npstype4;
                Byte[] npstype5;
                Byte[] npstype6;
                Byte[] npstype7;
                Byte[] npstype8;
                Byte[] npstype9;
                Byte[] npstype10;
                Byte[] npstype11;
                Byte[] npstype12;
                Byte[] npstype13;
                Byte[] npstype14;
                Byte[] npstype15;
                FileStream f;

                // Each array is the set of values one kind of slot may take, and a draw is uniform
                // over its array. For example, a slot using npstype14 gets either of its two
                // values with chance 1/2, and one using npstype6 gets any of six with chance 1/6.
                npstype2 = new Byte[] { 0x20, 0x21, 0x22, 0x23 };
                npstype3 = new Byte[] { 0x20, 0x21, 0x22, 0x23, 0x24 };
                npstype4 = new Byte[] { 0x20, 0x21, 0x23, 0x24 };
                npstype5 = new Byte[] { 0x20, 0x22, 0x24, 0x28 };
                npstype6 = new Byte[] { 0x20, 0x21, 0x22, 0x23, 0x24, 0x28 };
                npstype7 = new Byte[] { 0x25, 0x26, 0x27, 0x28, 0x2a };
                npstype8 = new Byte[] { };
                npstype9 = new Byte[] { 0x20, 0x21, 0x22, 0x23, 0x27, 0x28 };
                npstype10 = new Byte[] { 0x20, 0x21, 0x23, 0x24, 0x28 };
                npstype11 = new Byte[] { 0x21, 0x22, 0x23, 0x24, 0x28 };
                npstype12 = new Byte[] { 0x20, 0x21, 0x22, 0x24 };
                npstype13 = new Byte[] { 0x20, 0x21, 0x22, 0x24, 0x27, 0x28 };
                npstype14 = new Byte[] { 0x27, 0x28 };
                npstype15 = new Byte[] { 0x20, 0x22, 0x23, 0x24 };

                //Stage 1
                sw.WriteLine("NPC:");

                //room1040
                f = File.Open(@"Stage1\ROOM1040.RDT", FileMode.Open);
                sw.WriteLine("ROOM1040.RDT:");
                // Rooms are opened with FileMode.Open, so a missing room file throws. That ends
                // the pass part-way, with the earlier rooms already changed.
                replaceNpc(f, 44702, rnd, npstype7, sw);
                sw.WriteLine("");
                f.Close();

                //room1000
                f = File.Open(@"Stage1\ROOM1000.RDT", FileMode.Open);
                sw.WriteLine("ROOM1000.RDT:");
                // The seven slots in this room are drawn independently from the same array, so two
                // or more of them may receive the same value.
                replaceNpc(f, 68910, rnd, npstype12, sw);
                replaceNpc(f, 68974, rnd, npstype12, sw);
                replaceNpc(f, 69036, rnd, npstype12, sw);
                replaceNpc(f, 69132, rnd, npstype12, sw);
                replaceNpc(f, 69156, rnd, npstype12, sw);
                replaceNpc(f, 69332, rnd, npstype12, sw);
                replaceNpc(f, 69390, rnd, npstype12, sw);
                sw.WriteLine("");
                f.Close();

                //room1060
                f = File.Open(@"Stage1\ROOM1060.RDT", FileMode.Open);
                sw.WriteLine("ROOM1060.RDT:");
                // Slots in one room can use different arrays: here four slots draw from three of
                // them.
                replaceNpc(f, 195804, rnd, npstype14, sw);
                replaceNpc(f, 195826, rnd, npstype15, sw);
                replaceNpc(f, 195870, rnd, npstype9, sw);
                replaceNpc(f, 195892, rnd, npstype14, sw);
                sw.WriteLine("");
                f.Close();

                //room10F0
                f = File.Open(@"Stage1\ROOM10F0.RDT", FileMode.Open);
                sw.WriteLine("ROOM10F0.RDT:");
                replaceNpc(f, 199588, rnd, npstype13, sw);
                replaceNpc(f, 199618, rnd, npstype13, sw);
                sw.WriteLine("");
                f.Close();

                //Stage 2

                //room2120
                f = File.Open(@"Stage2\ROOM2120.RDT", FileMode.Open);
                sw.WriteLine("ROOM2120.RDT:");
                replaceNpc(f, 149328, rnd, npstype7, sw);
                sw.WriteLine("");
                f.Close();

                //Stage 3
                //ROOM30A0
                f = File.Open(@"Stage3\ROOM30A0.RDT", FileMode.Open);
                sw.WriteLine("ROOM30A0.RDT:");
                replaceNpc(f, 43786, rnd, npstype3, sw);
                replaceNpc(f, 43810, rnd, npstype3, sw);
                sw.WriteLine("");
                f.Close();

                //Stage 4
                //room4080
                f = File.Open(@"Stage4\ROOM4080.RDT", FileMode.Open);
                sw.WriteLine("ROOM4080.RDT:");
                replaceNpc(f, 199578, rnd, npstype12, sw);
                sw.WriteLine("");
                f.Close();

                //room40C0
                f = File.Open(@"Stage4\ROOM40C0.RDT", FileMode.Open);
                sw.WriteLine("ROOM40C0.RDT:");
                replaceNpc(f, 25886, rnd, npstype12, sw);
                sw.WriteLine("");
                f.Close();

                //Stage 5
                //room5010
                f = File.Open(@"Stage5\ROOM5010.RDT", FileMode.Open);
                sw.WriteLine("ROOM5010.RDT:");
                replaceNpc(f, 114096, rnd, npstype15, sw);
                replaceNpc(f, 114130, rnd, npstype12, sw);
                sw.WriteLine("");
                f.Close();

                //room5140
                f = File.Open(@"Stage5\ROOM5140.RDT", FileMode.Open);
                sw.WriteLine("ROOM5140.RDT:");
                replaceNpc(f, 61400, rnd, npstype6, sw);
                replaceNpc(f, 61428, rnd, npstype12, sw);
                replaceNpc(f, 61472, rnd, npstype12, sw);
                sw.WriteLine("");
                f.Close();

                //room5120
                f = File.Open(@"Stage5\ROOM5120.RDT", FileMode.Open);
                sw.WriteLine("ROOM5120.RDT:");
                replaceNpc(f, 44882, rnd, npstype15, sw);
                sw.WriteLine("");
                f.Close();


                //room50B0
                f = File.Open(@"Stage5\ROOM50B0.RDT", FileMode.Open);
                sw.WriteLine("ROOM50B0.RDT:");
                replaceNpc(f, 84804, rnd, npstype5, sw);
                replaceNpc(f, 84842, rnd, npstype5, sw);
                sw.WriteLine("");
                f.Close();

                //Stage 6
                //room6010
                f = File.Open(@"Stage6\ROOM6010.RDT", FileMode.Open);
                sw.WriteLine("ROOM6010.RDT:");
                replaceNpc(f, 150742, rnd, npstype5, sw);
                replaceNpc(f, 150828, rnd, npstype5, sw);
                replaceNpc(f, 150902, rnd, npstype5, sw);
                sw.WriteLine("");
                f.Close();

                // A blank line separates the NPC section of the log from the next pass's section.
                sw.WriteLine("");
            }
        }
    #endregion

    #region Enemies

        /// <summary>
        /// Sound names for one enemy. processXmlFile writes them in order into the Entry elements
        /// of a room's table.
        /// </summary>
        public struct enemyTable
        {
            public string enemyName;
            public string[] strings;
        }

        /// <summary>
        /// One run of enemy records in a room file: offset is where the run starts and q is how
        /// many 22-byte records it holds. randomizeEnemies writes to each record at offset+1, and
        /// also at offset+2 for some enemies.
        /// </summary>
        public struct enemyBlock
        {
            public int offset;
            public int q;
        }
        /// <summary>
        /// Ties a room file to its table template under rndData and to the enemy type it holds in
        /// the stored copy. enemyType selects the draw table, and blocks lists where the
        /// replacement id is written.
        /// </summary>
        public struct enemyRoom
        {
            public string rdtPath;
            public string tablePath;
            public string enemyType;
            public List<enemyBlock> blocks;
        }

        /// <summary>
        /// Fills tables in the same order that initializeEnemyList fills its list, because
        /// randomizeEnemies uses one index into both. Adding, removing or moving an entry in only
        /// one of them would pair an enemy with another enemy's sound names.
        /// </summary>
        public static void initializeEnemyTables(ref List<enemyTable> tables)
        {
            // These are struct locals, so each field must be assigned before a struct is passed to
            // Add. Every table below sets both fields first.
            enemyTable crowTable, beeTable, pythonTable, dogTable, zombieTable, quimeraTable, hunterTable, spiderTable, tyrantTable, neptuneTable, yawnTables, liannaTables;

            // Crow
            crowTable.enemyName = "Crow";
            crowTable.strings = new string[] { "RVcar1", "RVpat", "RVcar2", "RVwing1", "RVwing2", "RVfryed" };
            // List.Add stores a copy of the struct, so later changes to the same local do not
            // alter an entry that is already in the list.
            tables.Add(crowTable);

            // Bee
            beeTable.enemyName = "Bee";
            beeTable.strings = new string[] { "bee4_ed", "hatinage", "bee_fumu" };
            tables.Add(beeTable);

            // Python
            pythonTable.enemyName = "Python";
            pythonTable.strings = new string[] { "PY_mena", "PY_hit2", "PY_fall" };
            tables.Add(pythonTable);

            // Dog
            dogTable.enemyName = "Dog";
            dogTable.strings = new string[] { "cer_foot", "cer_taoA", "cer_unar", "cer_bite", "cer_cryA", "cer_taoB", "cer_jkMX", "cer_kamu", "cer_cryB", "cer_runMX" };
            tables.Add(dogTable);

            // Hunter
            hunterTable.enemyName = "Hunter";
            hunterTable.strings = new string[] { "HU_walkA", "HU_walkB", "HU_jump", "HU_att", "HU_land", "HU_smash", "HU_dam", "HU_Nout" };
            tables.Add(hunterTable);

            // Quimera
            quimeraTable.enemyName = "Quimera";
            quimeraTable.strings = new string[] { "FL_walk", "FL_jump", "steam_b", "FL_ceil", "FL_fall", "FL_slash", "FL_att", "FL_dam", "FL_out" };
            tables.Add(quimeraTable);

            // Zombie
            zombieTable.enemyName = "Zombie";
            zombieTable.strings = new string[] { "z_taore", "z_ftL", "z_ftR", "z_kamu", "z_aoya02", "z_aoya01", "z_head", "z_Hkick", "z_Ugoron", "z_aoya03" };
            tables.Add(zombieTable);

            // Neptune
            neptuneTable.enemyName = "Neptune";
            neptuneTable.strings = new string[] { "nep_attB", "nep_attA", "nep_nomu", "nep_tura", "nep_twis", "nep_jump" };
            tables.Add(neptuneTable);

            // Spider
            spiderTable.enemyName = "Spider";
            spiderTable.strings = new string[] { "kuasi_A", "kuasi_B", "kuasi_C", "sp_rakk", "sp_atck", "sp_bomb", "sp_fumu", "sp_Doku", "sp_sank2" };
            tables.Add(spiderTable);
            
            // B.Tiger
            spiderTable.enemyName = "B. Tiger";
            // spiderTable is reused for B. Tiger. The Spider entry already added keeps its own
            // array, because the list holds a copy and this line assigns a new array rather than
            // changing the old one.
            spiderTable.strings = new string[] { "kuasi_A", "kuasi_B", "kuasi_C", "sp_rakk", "sp_atck", "sp_bomb", "sp_fumu", "sp_Doku", "poison" };
            tables.Add(spiderTable);

            // Yawn
            yawnTables.enemyName = "Yawn";
            yawnTables.strings = new string[] { "GV_move", "GV_dino", "GV_p_at", "GV_swing", "GV_bite", "GV_blood", "GV_gulpA", "GV_gulpB" };
            tables.Add(yawnTables);

            // Yawn 2
            yawnTables.enemyName = "Yawn 2";
            yawnTables.strings = new string[] { "GV_move", "GV_dino", "GV_p_at", "GV_swing", "GV_bite", "GV_blood", "GV_gulpA", "GV_gulpB" };
            tables.Add(yawnTables);

            // Tyrant
            tyrantTable.enemyName = "Tyrant";
            // An empty string still occupies its Entry position. processXmlFile writes empty text
            // to that entry, and the next name goes to the position after it.
            tyrantTable.strings = new string[] { "TY_foot", "TY_kaze", "TY_slice", "TY_HIT", "TY_trist", "", "TY_taore", "TY_nage" };
            tables.Add(tyrantTable);

            // Tyrant 2
            tyrantTable.enemyName = "Tyrant 2";
            tyrantTable.strings = new string[] { "TY_foot", "TY_kaze", "TY_slice", "TY_HIT", "TY_trist", "TY_slef", "", "TY_nage" };
            tables.Add(tyrantTable);

            // Liana
            liannaTables.enemyName = "Liana";
            liannaTables.strings = new string[] { "VN_kazea", "VN_hitA", "VN_hitB", "VN_sime", "VN_OUT" };
            tables.Add(liannaTables);
        }

        /// <summary>
        /// Loads the template at path and writes the chosen enemy's sound names, in order, into
        /// Entry elements 1, 2, 3 and so on under Sound. It then saves the result into the working
        /// folder and finishes the log line that randomizeEnemies started.
        /// </summary>
        public static void processXmlFile(List<enemyTable> tables, string path, int enemyIndex, StreamWriter sw)
        {
            XmlDocument doc = new XmlDocument();
            // With XmlResolver set to null, Load does not fetch any external resource the template
            // might reference.
            doc.XmlResolver = null;
            doc.Load(path);
            string xpath;
            // XPath positions start at 1, so r begins at 1 and pairs the first string with the
            // first Entry.
            int r = 1;

            foreach (string s in tables[enemyIndex].strings)
            {
                xpath = "Sound/Entry[]";

                // Inserting at position 12 puts r between the brackets of "Sound/Entry[]", giving
                // "Sound/Entry[1]", "Sound/Entry[2]" and so on.
                xpath = xpath.Insert(12, r.ToString());

                XmlNode node = doc.SelectSingleNode(xpath);

                // SelectSingleNode returns null when no Entry exists at that position. The
                // template must therefore hold at least as many Entry elements as the table has
                // strings, or this line throws.
                node.InnerText = s;

                r++;
            }
            // Drops the leading "rndData\" (8 characters) and keeps the next 19. For example,
            // "rndData\tables\room_104.xml" becomes "tables\room_104.xml". A tablePath with any
            // other shape gives a wrong name or throws.
            path = path.Substring(8, 19);
            // Saving to the shortened relative path writes the edited table into the working
            // folder. The template under rndData stays unchanged for the next run.
            doc.Save(path);
            // Completes the log line begun in randomizeEnemies, which wrote the enemy name and
            // room with Write and no line end.
            sw.WriteLine(" + {0}", path);
        }

        /// <summary>
        /// One replacement candidate. id is the byte written into each record, and pose is the byte
        /// after it, which is written only for the names listed in randomizeEnemies.
        /// </summary>
        public struct enemy
        {
            public string name;
            public byte id;
            public byte pose;
        }

        /// <summary>
        /// Returns 0, 1 or 17, each with chance 1/3.
        /// </summary>
        public static byte getZombieId(Random rnd)
        {
            byte[] zombieId = new byte[] { 0, 1, 17 };
            return zombieId[rnd.Next(0, 3)];
        }

        /// <summary>
        /// Each entry's position here is the index r used in randomizeEnemies, so the draw arrays
        /// there refer to entries by position: 1 is Bee, 6 is Zombie, 12 is Tyrant and 14 is Liana.
        /// Reordering this list changes the meaning of every draw array and breaks the pairing with
        /// initializeEnemyTables.
        /// </summary>
        public static void initializeEnemyList(ref List<enemy> enemyList)
        {
            enemy enemyEntry;

            enemyEntry.name = "Crow";
            enemyEntry.id = 5;
            enemyEntry.pose = 0;
            enemyList.Add(enemyEntry);

            enemyEntry.name = "Bee";
            enemyEntry.id = 7;
            enemyEntry.pose = 0;
            enemyList.Add(enemyEntry);

            enemyEntry.name = "Python";
            enemyEntry.id = 10;
            enemyEntry.pose = 0;
            enemyList.Add(enemyEntry);

            enemyEntry.name = "Dog";
            enemyEntry.id = 2;
            enemyEntry.pose = 0;
            enemyList.Add(enemyEntry);

            enemyEntry.name = "Hunter";
            enemyEntry.id = 6;
            enemyEntry.pose = 0;
            enemyList.Add(enemyEntry);

            enemyEntry.name = "Quimera";
            enemyEntry.id = 9;
            enemyEntry.pose = 0;
            enemyList.Add(enemyEntry);

            enemyEntry.name = "Zombie";
            enemyEntry.id = 1;
            enemyEntry.pose = 0;
            enemyList.Add(enemyEntry);

            enemyEntry.name = "Neptune";
            enemyEntry.id = 11;
             enemyEntry.pose = 0;
            enemyList.Add(enemyEntry);

            enemyEntry.name = "Spider";
            enemyEntry.id = 3;
            enemyEntry.pose = 0;
            enemyList.Add(enemyEntry);
            
            enemyEntry.name = "B. Tiger";
            enemyEntry.id = 4;
            enemyEntry.pose = 0;
            enemyList.Add(enemyEntry);

            // Yawn, Yawn 2 and Liana carry nonzero pose values; every other entry has pose 0.
            enemyEntry.name = "Yawn";
            enemyEntry.id = 13;
            enemyEntry.pose = 6;
            enemyList.Add(enemyEntry);

            enemyEntry.name = "Yawn 2";
            enemyEntry.id = 18;
            enemyEntry.pose = 6;
            enemyList.Add(enemyEntry);

            enemyEntry.name = "Tyrant";
            enemyEntry.id = 12;
            enemyEntry.pose = 0;
            enemyList.Add(enemyEntry);

            enemyEntry.name = "Tyrant 2";
            enemyEntry.id = 16;
            enemyEntry.pose = 0;
            enemyList.Add(enemyEntry);

            enemyEntry.name = "Liana";
            enemyEntry.id = 15;
            enemyEntry.pose = 2;
            enemyList.Add(enemyEntry);
        }

        /// <summary>
        /// Builds the fixed list of rooms whose enemies are replaced. Each entry's blocks list must
        /// be created before blocks are added. The order of this list decides which room receives
        /// which draws for a given seed.
        /// </summary>
        public static void initializeEnemyRooms(ref List<enemyRoom> enemyRooms)
        {
            // NPC: ENEMY 01
            enemyRoom block1;
            block1.rdtPath = @"stage1\ROOM1040.RDT";
            block1.tablePath = @"rndData\tables\room_104.xml";
            block1.enemyType = "Zombie";

            enemyBlock block101, block102;

            // With q = 1 the record at this offset is the only one in its run, so the id goes to
            // 44657.
            block101.offset = 44656;
            block101.q = 1;
            block1.blocks = new List<enemyBlock>();
            block1.blocks.Add(block101);
            
            block102.offset = 44680;
            block102.q = 1;
            block1.blocks.Add(block102);
            
            enemyRooms.Add(block1);
            
            // NPC: ENEMY 02
            enemyRoom block2;
            block2.rdtPath = @"stage2\ROOM2070.RDT";
            block2.tablePath = @"rndData\tables\room_207.xml";
            block2.enemyType = "Zombie";

            enemyBlock block201, block202;

            // With q = 2 the records start at 116164 and 116186, so ids go to 116165 and 116187.
            // The next block, at 116214, is a separate run rather than a third record.
            block201.offset = 116164;
            block201.q = 2;
            block2.blocks = new List<enemyBlock>();
            block2.blocks.Add(block201);
            
            block202.offset = 116214;
            block202.q = 1;
            block2.blocks.Add(block202);
            enemyRooms.Add(block2);
            
            // NPC: ENEMY 03
            enemyRoom block3;
            block3.rdtPath = @"stage1\ROOM10B0.RDT";
            block3.tablePath = @"rndData\tables\room_10B.xml";
            block3.enemyType = "Zombie";

            enemyBlock block301;

            block301.offset = 70620;
            block301.q = 1;
            block3.blocks = new List<enemyBlock>();
            block3.blocks.Add(block301);
            enemyRooms.Add(block3);

            // NPC: ENEMY 04
            enemyRoom block4;
            block4.rdtPath = @"stage2\ROOM2020.RDT";
            block4.tablePath = @"rndData\tables\room_202.xml";
            block4.enemyType = "Zombie";

            enemyBlock block401;

            block401.offset = 168452;
            block401.q = 2;
            block4.blocks = new List<enemyBlock>();
            block4.blocks.Add(block401);
            enemyRooms.Add(block4);

            // NPC: ENEMY 05
            enemyRoom block5;
            block5.rdtPath = @"stage2\ROOM2010.RDT";
            block5.tablePath = @"rndData\tables\room_201.xml";
            block5.enemyType = "Zombie";

            enemyBlock block501, block502;

            block501.offset = 268882;
            block501.q = 2;
            block5.blocks = new List<enemyBlock>();
            block5.blocks.Add(block501);
            
            block502.offset = 268932;
            block502.q = 1;
            block5.blocks.Add(block502);
            
            enemyRooms.Add(block5);

            // NPC: ENEMY 06
            enemyRoom block6;
            block6.rdtPath = @"stage1\ROOM1010.RDT";
            block6.tablePath = @"rndData\tables\room_101.xml";
            block6.enemyType = "Zombie";

            enemyBlock block601;

            block601.offset = 150698;
            block601.q = 3;
            block6.blocks = new List<enemyBlock>();
            block6.blocks.Add(block601);
            enemyRooms.Add(block6);

            // NPC: ENEMY 07
            enemyRoom block7;
            block7.rdtPath = @"stage1\ROOM1030.RDT";
            block7.tablePath = @"rndData\tables\room_103.xml";
            block7.enemyType = "Zombie";

            enemyBlock block701;

            block701.offset = 109240;
            block701.q = 3;
            block7.blocks = new List<enemyBlock>();
            block7.blocks.Add(block701);
            enemyRooms.Add(block7);

            // NPC: ENEMY 08
            enemyRoom block8;
            block8.rdtPath = @"stage1\ROOM1110.RDT";
            block8.tablePath = @"rndData\tables\room_111.xml";
            block8.enemyType = "Zombie";

            enemyBlock block801;

            block801.offset = 135130;
            block801.q = 1;
            block8.blocks = new List<enemyBlock>();
            block8.blocks.Add(block801);
            enemyRooms.Add(block8);

            // NPC: ENEMY 09
            enemyRoom block9;
            block9.rdtPath = @"stage1\ROOM1120.RDT";
            block9.tablePath = @"rndData\tables\room_112.xml";
            block9.enemyType = "Zombie";

            enemyBlock block901, block902;

            block901.offset = 96562;
            block901.q = 1;
            block9.blocks = new List<enemyBlock>();
            block9.blocks.Add(block901);
            
            block902.offset = 96586;
            block902.q = 1;
            block9.blocks.Add(block902);
            
            enemyRooms.Add(block9);

            // NPC: ENEMY 10
            enemyRoom block10;
            block10.rdtPath = @"stage1\ROOM10E0.RDT";
            block10.tablePath = @"rndData\tables\room_10E.xml";
            block10.enemyType = "Zombie";

            enemyBlock block1001, block1002;

            block1001.offset = 142342;
            block1001.q = 1;
            block10.blocks = new List<enemyBlock>();
            block10.blocks.Add(block1001);

            // Blocks need not be in offset order: each one is written on its own, with seeks from
            // the start of the file.
            block1002.offset = 142164;
            block1002.q = 1;
            block10.blocks.Add(block1002);
            enemyRooms.Add(block10);

            // NPC: ENEMY 11
            enemyRoom block11;
            block11.rdtPath = @"stage1\ROOM10A0.RDT";
            block11.tablePath = @"rndData\tables\room_10A.xml";
            block11.enemyType = "Zombie";

            enemyBlock block1101;

            block1101.offset = 62824;
            block1101.q = 2;
            block11.blocks = new List<enemyBlock>();
            block11.blocks.Add(block1101);
            enemyRooms.Add(block11);

            // NPC: ENEMY 21
            enemyRoom block21;
            block21.rdtPath = @"stage1\ROOM1170.RDT";
            block21.tablePath = @"rndData\tables\room_117.xml";
            block21.enemyType = "Crow";

            enemyBlock block2101;

            block2101.offset = 105494;
            // Six consecutive records starting here all get the same replacement, with ids at
            // 105495, 105517 and so on, up to 105495 + 5 × 22 = 105605.
            block2101.q = 6;
            block21.blocks = new List<enemyBlock>();
            block21.blocks.Add(block2101);
            enemyRooms.Add(block21);

            // NPC: ENEMY 22
            enemyRoom block22;
            block22.rdtPath = @"stage2\ROOM2100.RDT";
            block22.tablePath = @"rndData\tables\room_210.xml";
            block22.enemyType = "Yawn";

            enemyBlock block2201, block2202;

            block2201.offset = 185988;
            block2201.q = 1;
            block22.blocks = new List<enemyBlock>();
            block22.blocks.Add(block2201);

            block2202.offset = 186012;
            block2202.q = 1;
            block22.blocks.Add(block2202);
            enemyRooms.Add(block22);

            // NPC: ENEMY 23
            enemyRoom block23;
            block23.rdtPath = @"stage2\ROOM20E0.RDT";
            block23.tablePath = @"rndData\tables\room_20E.xml";
            block23.enemyType = "Zombie";

            enemyBlock block2301;
            block23.blocks = new List<enemyBlock>();

            block2301.offset = 67396;
            block2301.q = 1;
            block23.blocks.Add(block2301);
            enemyRooms.Add(block23);

            // NPC: ENEMY 24
            enemyRoom block24;
            block24.rdtPath = @"stage3\ROOM3020.RDT";
            block24.tablePath = @"rndData\tables\room_302.xml";
            block24.enemyType = "Dog";

            enemyBlock block2401, block2402;
            block24.blocks = new List<enemyBlock>();

            block2401.offset = 102300;
            block2401.q = 2;
            block24.blocks.Add(block2401);

            block2402.offset = 102350;
            block2402.q = 1;
            block24.blocks.Add(block2402);
            enemyRooms.Add(block24);

            // NPC: ENEMY 25
            enemyRoom block25;
            block25.rdtPath = @"stage3\ROOM3040.RDT";
            block25.tablePath = @"rndData\tables\room_304.xml";
            block25.enemyType = "Dog";

            enemyBlock block2501, block2502;
            block25.blocks = new List<enemyBlock>();

            block2501.offset = 26156;
            block2501.q = 2;
            block25.blocks.Add(block2501);

            block2502.offset = 26206;
            block2502.q = 1;
            block25.blocks.Add(block2502);
            enemyRooms.Add(block25);

            // NPC: ENEMY 26
            enemyRoom block26;
            block26.rdtPath = @"stage4\ROOM4000.RDT";
            block26.tablePath = @"rndData\tables\room_400.xml";
            block26.enemyType = "Liana";

            enemyBlock block2601, block2602;
            block26.blocks = new List<enemyBlock>();

            block2601.offset = 82896;
            block2601.q = 1;
            block26.blocks.Add(block2601);

            block2602.offset = 82928;
            block2602.q = 1;
            block26.blocks.Add(block2602);
            enemyRooms.Add(block26);

            // NPC: ENEMY 27
            enemyRoom block27;
            block27.rdtPath = @"stage4\ROOM4010.RDT";
            block27.tablePath = @"rndData\tables\room_401.xml";
            block27.enemyType = "Zombie";

            enemyBlock block2701;
            block27.blocks = new List<enemyBlock>();

            block2701.offset = 124452;
            block2701.q = 2;
            block27.blocks.Add(block2701);
            enemyRooms.Add(block27);

            // NPC: ENEMY 28
            enemyRoom block28;
            block28.rdtPath = @"stage4\ROOM4070.RDT";
            block28.tablePath = @"rndData\tables\room_407.xml";
            block28.enemyType = "Zombie";

            enemyBlock block2801;
            block28.blocks = new List<enemyBlock>();

            block2801.offset = 86928;
            block2801.q = 1;
            block28.blocks.Add(block2801);
            enemyRooms.Add(block28);

            // NPC: ENEMY 29
            enemyRoom block29;
            block29.rdtPath = @"stage4\ROOM40B0.RDT";
            block29.tablePath = @"rndData\tables\room_40B.xml";
            block29.enemyType = "Zombie";

            enemyBlock block2901;
            block29.blocks = new List<enemyBlock>();

            block2901.offset = 72472;
            block2901.q = 1;
            block29.blocks.Add(block2901);
            enemyRooms.Add(block29);

            // NPC: ENEMY 30
            enemyRoom block30;
            block30.rdtPath = @"stage4\ROOM4040.RDT";
            block30.tablePath = @"rndData\tables\room_404.xml";
            block30.enemyType = "Spider";

            enemyBlock block3001;
            block30.blocks = new List<enemyBlock>();

            block3001.offset = 278704;
            block3001.q = 2;
            block30.blocks.Add(block3001);
            enemyRooms.Add(block30);

            // NPC: ENEMY 31
            enemyRoom block31;
            block31.rdtPath = @"stage6\ROOM60A0.RDT";
            block31.tablePath = @"rndData\tables\room_60A.xml";
            block31.enemyType = "Hunter";

            enemyBlock block3101, block3102;
            block31.blocks = new List<enemyBlock>();

            block3101.offset = 62880;
            block3101.q = 1;
            block31.blocks.Add(block3101);

            block3102.offset = 62904;
            block3102.q = 1;
            block31.blocks.Add(block3102);
            enemyRooms.Add(block31);

            // NPC: ENEMY 32
            enemyRoom block32;
            block32.rdtPath = @"stage6\ROOM60B0.RDT";
            block32.tablePath = @"rndData\tables\room_60B.xml";
            block32.enemyType = "Hunter";

            enemyBlock block3201;
            block32.blocks = new List<enemyBlock>();

            block3201.offset = 70694;
            block3201.q = 1;
            block32.blocks.Add(block3201);
            enemyRooms.Add(block32);

            // NPC: ENEMY 33
            enemyRoom block33;
            block33.rdtPath = @"stage7\ROOM7070.RDT";
            block33.tablePath = @"rndData\tables\room_707.xml";
            block33.enemyType = "Hunter";

            enemyBlock block3301;
            block33.blocks = new List<enemyBlock>();

            block3301.offset = 116260;
            block3301.q = 2;
            block33.blocks.Add(block3301);
            enemyRooms.Add(block33);

            // NPC: ENEMY 34
            enemyRoom block34;
            block34.rdtPath = @"stage7\ROOM70C0.RDT";
            block34.tablePath = @"rndData\tables\room_70C.xml";
            block34.enemyType = "Yawn 2";

            enemyBlock block3401, block3402;
            block34.blocks = new List<enemyBlock>();

            block3401.offset = 38514;
            block3401.q = 1;
            block34.blocks.Add(block3401);
            
            block3402.offset = 38538;
            block3402.q = 1;
            block34.blocks.Add(block3402);
            enemyRooms.Add(block34);

            // NPC: ENEMY 35
            enemyRoom block35;
            block35.rdtPath = @"stage7\ROOM71A0.RDT";
            block35.tablePath = @"rndData\tables\room_71A.xml";
            block35.enemyType = "Zombie";

            enemyBlock block3501;
            block35.blocks = new List<enemyBlock>();

            block3501.offset = 43906;
            block3501.q = 2;
            block35.blocks.Add(block3501);
            enemyRooms.Add(block35);

            // NPC: ENEMY 36
            enemyRoom block36;
            block36.rdtPath = @"stage7\ROOM71B0.RDT";
            block36.tablePath = @"rndData\tables\room_71B.xml";
            block36.enemyType = "Zombie";

            enemyBlock block3601,block3602;
            block36.blocks = new List<enemyBlock>();

            block3601.offset = 37144;
            block3601.q = 2;
            block36.blocks.Add(block3601);
           
            block3602.offset = 37122;
            block3602.q = 1;
            block36.blocks.Add(block3602);
            enemyRooms.Add(block36);

            // NPC: ENEMY 37
            enemyRoom block37;
            block37.rdtPath = @"stage7\ROOM71C0.RDT";
            block37.tablePath = @"rndData\tables\room_71C.xml";
            block37.enemyType = "Zombie";

            enemyBlock block3701;
            block37.blocks = new List<enemyBlock>();

            block3701.offset = 152404;
            block3701.q = 2;
            block37.blocks.Add(block3701);
            enemyRooms.Add(block37);

            // NPC: ENEMY 38
            enemyRoom block38;
            block38.rdtPath = @"stage7\ROOM7130.RDT";
            block38.tablePath = @"rndData\tables\room_713.xml";
            block38.enemyType = "Zombie";

            enemyBlock block3801;
            block38.blocks = new List<enemyBlock>();

            block3801.offset = 142700;
            block3801.q = 3;
            block38.blocks.Add(block3801);
            enemyRooms.Add(block38);

            // NPC: ENEMY 39
            enemyRoom block39;
            block39.rdtPath = @"stage7\ROOM7160.RDT";
            block39.tablePath = @"rndData\tables\room_716.xml";
            block39.enemyType = "Zombie";

            enemyBlock block3901;
            block39.blocks = new List<enemyBlock>();

            block3901.offset = 212042;
            block3901.q = 2;
            block39.blocks.Add(block3901);
            enemyRooms.Add(block39);

            // NPC: ENEMY 40
            enemyRoom block40;
            block40.rdtPath = @"stage7\ROOM7140.RDT";
            block40.tablePath = @"rndData\tables\room_714.xml";
            block40.enemyType = "Zombie";

            enemyBlock block4001;
            block40.blocks = new List<enemyBlock>();

            block4001.offset = 106420;
            block4001.q = 3;
            block40.blocks.Add(block4001);
            enemyRooms.Add(block40);

            // NPC: ENEMY 41
            enemyRoom block41;
            block41.rdtPath = @"stage6\ROOM6040.RDT";
            block41.tablePath = @"rndData\tables\room_604.xml";
            block41.enemyType = "Hunter";

            enemyBlock block4101;
            block41.blocks = new List<enemyBlock>();

            block4101.offset = 44560;
            block4101.q = 2;
            block41.blocks.Add(block4101);
            enemyRooms.Add(block41);

            // NPC: ENEMY 42
            enemyRoom block42;
            block42.rdtPath = @"stage6\ROOM6080.RDT";
            block42.tablePath = @"rndData\tables\room_608.xml";
            block42.enemyType = "Spider";

            enemyBlock block4201;
            block42.blocks = new List<enemyBlock>();

            block4201.offset = 104276;
            block4201.q = 2;
            block42.blocks.Add(block4201);
            enemyRooms.Add(block42);

            // NPC: ENEMY 43
            enemyRoom block43;
            block43.rdtPath = @"stage6\ROOM6090.RDT";
            block43.tablePath = @"rndData\tables\room_609.xml";
            block43.enemyType = "Hunter";

            enemyBlock block4301;
            block43.blocks = new List<enemyBlock>();

            block4301.offset = 117418;
            block4301.q = 1;
            block43.blocks.Add(block4301);
            enemyRooms.Add(block43);

            // NPC: ENEMY 44
            enemyRoom block44;
            block44.rdtPath = @"stage7\ROOM7040.RDT";
            block44.tablePath = @"rndData\tables\room_704.xml";
            block44.enemyType = "Hunter";

            enemyBlock block4401;
            block44.blocks = new List<enemyBlock>();

            block4401.offset = 40268;
            block4401.q = 2;
            block44.blocks.Add(block4401);
            enemyRooms.Add(block44);

            // NPC: ENEMY 45
            enemyRoom block45;
            block45.rdtPath = @"stage7\ROOM7020.RDT";
            block45.tablePath = @"rndData\tables\room_702.xml";
            block45.enemyType = "Hunter";

            enemyBlock block4501;
            block45.blocks = new List<enemyBlock>();

            block4501.offset = 168504;
            block4501.q = 2;
            block45.blocks.Add(block4501);
            enemyRooms.Add(block45);

            // NPC: ENEMY 46
            enemyRoom block46;
            block46.rdtPath = @"stage7\ROOM7010.RDT";
            block46.tablePath = @"rndData\tables\room_701.xml";
            block46.enemyType = "Hunter";

            enemyBlock block4601;
            block46.blocks = new List<enemyBlock>();

            block4601.offset = 268870;
            block4601.q = 2;
            block46.blocks.Add(block4601);
            enemyRooms.Add(block46);

            // NPC: ENEMY 47
            enemyRoom block47;
            block47.rdtPath = @"stage6\ROOM61A0.RDT";
            block47.tablePath = @"rndData\tables\room_61A.xml";
            block47.enemyType = "Hunter";

            enemyBlock block4701;
            block47.blocks = new List<enemyBlock>();

            block4701.offset = 13618;
            block4701.q = 1;
            block47.blocks.Add(block4701);
            enemyRooms.Add(block47);

            // NPC: ENEMY 48
            enemyRoom block48;
            block48.rdtPath = @"stage3\ROOM3090.RDT";
            block48.tablePath = @"rndData\tables\room_309.xml";
            block48.enemyType = "Hunter";

            enemyBlock block4801;
            block48.blocks = new List<enemyBlock>();

            block4801.offset = 186206;
            block4801.q = 2;
            block48.blocks.Add(block4801);
            enemyRooms.Add(block48);

            // NPC: ENEMY 49
            enemyRoom block49;
            block49.rdtPath = @"stage3\ROOM30B0.RDT";
            block49.tablePath = @"rndData\tables\room_30B.xml";
            block49.enemyType = "Hunter";

            enemyBlock block4901, block4902;
            block49.blocks = new List<enemyBlock>();

            block4901.offset = 190444;
            block4901.q = 2;
            block49.blocks.Add(block4901);
            
            block4902.offset = 190494;
            block4902.q = 2;
            block49.blocks.Add(block4902);
            enemyRooms.Add(block49);

            // NPC: ENEMY 50
            enemyRoom block50;
            block50.rdtPath = @"stage3\ROOM30C0.RDT";
            block50.tablePath = @"rndData\tables\room_30C.xml";
            block50.enemyType = "B. Tiger";

            enemyBlock block5002;
            block50.blocks = new List<enemyBlock>();

            // Offsets are absolute positions from the start of the room file, so a small value
            // like this one is written just as the large ones are.
            block5002.offset = 950;
            block5002.q = 1;
            block50.blocks.Add(block5002);
            enemyRooms.Add(block50);

            // NPC: ENEMY 51
            enemyRoom block51;
            block51.rdtPath = @"stage3\ROOM30D0.RDT";
            block51.tablePath = @"rndData\tables\room_30D.xml";
            block51.enemyType = "Python";

            enemyBlock block5101;
            block51.blocks = new List<enemyBlock>();

            block5101.offset = 1010;
            // Eight records from 1010 place ids at 1011 through 1011 + 7 × 22 = 1165.
            block5101.q = 8;
            block51.blocks.Add(block5101);
            enemyRooms.Add(block51);

            // NPC: ENEMY 52
            enemyRoom block52;
            block52.rdtPath = @"stage5\ROOM5030.RDT";
            block52.tablePath = @"rndData\tables\room_503.xml";
            block52.enemyType = "Zombie";

            enemyBlock block5201, block5202, block5203;
            block52.blocks = new List<enemyBlock>();

            block5201.offset = 81672;
            block5201.q = 2;
            block52.blocks.Add(block5201);

            block5202.offset = 81722;
            block5202.q = 1;
            block52.blocks.Add(block5202);

            block5203.offset = 81748;
            block5203.q = 3;
            block52.blocks.Add(block5203);
            enemyRooms.Add(block52);

            // NPC: ENEMY 53
            enemyRoom block53;
            block53.rdtPath = @"stage5\ROOM50C0.RDT";
            block53.tablePath = @"rndData\tables\room_50C.xml";
            block53.enemyType = "Zombie";

            enemyBlock block5301;
            block53.blocks = new List<enemyBlock>();

            block5301.offset = 55336;
            block5301.q = 3;
            block53.blocks.Add(block5301);
            enemyRooms.Add(block53);

            // NPC: ENEMY 54
            enemyRoom block54;
            block54.rdtPath = @"stage5\ROOM50F0.RDT";
            block54.tablePath = @"rndData\tables\room_50F.xml";
            block54.enemyType = "Quimera";

            enemyBlock block5401;
            block54.blocks = new List<enemyBlock>();

            block5401.offset = 160880;
            block5401.q = 3;
            block54.blocks.Add(block5401);
            enemyRooms.Add(block54);

            // NPC: ENEMY 55
            enemyRoom block55;
            block55.rdtPath = @"stage5\ROOM5100.RDT";
            block55.tablePath = @"rndData\tables\room_510.xml";
            block55.enemyType = "Quimera";

            enemyBlock block5501;
            block55.blocks = new List<enemyBlock>();

            block5501.offset = 152508;
            block5501.q = 3;
            block55.blocks.Add(block5501);
            enemyRooms.Add(block55);

            // NPC: ENEMY 56
            enemyRoom block56;
            block56.rdtPath = @"stage5\ROOM5090.RDT";
            block56.tablePath = @"rndData\tables\room_509.xml";
            block56.enemyType = "Zombie";

            enemyBlock block5601;
            block56.blocks = new List<enemyBlock>();

            block5601.offset = 118972;
            block5601.q = 4;
            block56.blocks.Add(block5601);
            enemyRooms.Add(block56);
        }


        /// <summary>
        /// For each room, picks one replacement enemy and writes its id, plus its pose for some
        /// names, into every record of every block. It then logs the choice and rewrites the room's
        /// sound table. Every record in a room gets the same enemy; only the room's type, its path
        /// and Hard Mode decide which array the pick comes from.
        /// </summary>
        public void randomizeEnemies(List<enemyTable> enemyTables, List<enemyRoom> enemyRooms, List<enemy> enemyList, Random rnd)
        {
            
            using (StreamWriter sw = File.AppendText(Globals.seedLog))
            {
                sw.WriteLine("*Enemy List*");
                sw.WriteLine();

                int r;
                int[] enemy1, enemy2, enemy3, enemy4, enemy5, enemy6, enemy7, forbidOstArray;
                enemy enemyReplace;
                FileStream f;

                // Rooms in this list ignore their enemyType and always draw from forbidOstArray.
                List<string> forbidOstList = new List<string>();
                forbidOstList.Add(@"stage1\ROOM10B0.RDT");
                forbidOstList.Add(@"stage1\ROOM1110.RDT");
                forbidOstList.Add(@"stage4\ROOM4070.RDT");
                forbidOstList.Add(@"stage4\ROOM40B0.RDT");
                forbidOstList.Add(@"stage6\ROOM60B0.RDT");
                forbidOstList.Add(@"stage1\ROOM1120.RDT");

                // Draw arrays hold positions in enemyList, weighted by repeats. enemy1 gives Bee
                // 1/15, Python 1/15, Dog 4/15, Hunter 4/15 and Zombie 5/15.
                enemy1 = new int[] { 1, 2, 3, 3, 3, 3, 4, 4, 4, 4, 6, 6, 6, 6, 6 };
                // Bee, Dog, Hunter or Liana, 1/4 each.
                enemy2 = new int[] { 1, 3, 4, 14 };
                // Crow 1/4, Bee 3/4.
                enemy3 = new int[] { 0, 1, 1, 1 };
                // Bee, Python, Dog or Liana, 1/4 each.
                enemy4 = new int[] { 1, 2, 3, 14 };
                // Bee, Python or Quimera, 1/3 each.
                enemy5 = new int[] { 1, 2, 5 };
                // Bee, Python or B. Tiger, 1/3 each.
                enemy6 = new int[] { 1, 2, 9 };
                // Bee, Python or Liana, 1/3 each.
                enemy7 = new int[] { 1, 2, 14 };

                foreach (var enemyRoom in enemyRooms)
                {

                    // The room file stays open through the whole block loop and is closed before
                    // processXmlFile runs.
                    f = File.Open(enemyRoom.rdtPath, FileMode.Open);
                    
                    // Hardcoded "ForbidOST" list
                    if (forbidOstList.Contains(enemyRoom.rdtPath))
                    {
                        // In normal mode this gives Bee 4/6, Yawn 2 1/6 and Tyrant 1/6. The Hard
                        // Mode array below gives Bee 3/8, Yawn 1/8, Yawn 2 1/8 and Tyrant 3/8
                        // instead.
                        forbidOstArray = new int[] { 1, 1, 1, 1, 11, 12 };
                        if (checkBox7.Checked)
                            forbidOstArray = new int[] { 1, 1, 1, 10, 11, 12, 12, 12 };

                        // The drawn value is an enemyList position. It is also kept in r so that
                        // processXmlFile can use it.
                        r = forbidOstArray[rnd.Next(0, forbidOstArray.Length)];
                        enemyReplace = enemyList[r];
                    }
                    else
                    {
                        // Rooms outside the special list pick by their stored enemyType, and a few
                        // paths get arrays of their own.
                        switch (enemyRoom.enemyType)
                        {
                            // Crow rooms
                            case "Crow":
                                r = enemy3[rnd.Next(0, enemy3.Length)];
                                enemyReplace = enemyList[r];
                                break;

                            // Bee rooms
                            case "Bee":
                                r = enemy7[rnd.Next(0, enemy7.Length)];
                                enemyReplace = enemyList[r];
                                break;

                            // Python rooms
                            case "Python":
                                r = enemy7[rnd.Next(0, enemy7.Length)];
                                enemyReplace = enemyList[r];
                                break;

                            // Dog rooms
                            case "Dog":
                                r = enemy4[rnd.Next(0, enemy4.Length)];
                                enemyReplace = enemyList[r];
                                break;

                            // Hunter & Zombie rooms
                            case "Hunter":
                            case "Zombie":
                                // Zombie and Hunter rooms share one branch. ROOM1040, ROOM10E0 and
                                // ROOM30A0 override the general enemy1 table.
                                switch (enemyRoom.rdtPath)
                                {
                                    case @"stage1\ROOM1040.RDT":
                                        r = enemy2[rnd.Next(0, enemy2.Length)];
                                        enemyReplace = enemyList[r];
                                        break;

                                    case @"stage1\ROOM10E0.RDT":
                                        // Bee, Python, Yawn 2 or Tyrant, 1/4 each. forbidOstArray
                                        // serves here only as a scratch array.
                                        forbidOstArray = new int[] { 1, 2, 11, 12 };
                                        r = forbidOstArray[rnd.Next(0, forbidOstArray.Length)];
                                        enemyReplace = enemyList[r];
                                        break;

                                    case @"stage3\ROOM30A0.RDT":
                                        // Dog 2/5, Hunter 1/5, Zombie 2/5.
                                        forbidOstArray = new int[] { 3, 3, 4, 6, 6 };
                                        r = forbidOstArray[rnd.Next(0, forbidOstArray.Length)];
                                        enemyReplace = enemyList[r];
                                        break;

                                    default:
                                        // Every other Zombie and Hunter room uses enemy1's
                                        // weights.
                                        r = enemy1[rnd.Next(0, enemy1.Length)];
                                        enemyReplace = enemyList[r];
                                        break;
                                }
                                break;

                            // Quimera rooms
                            case "Quimera":
                                r = enemy5[rnd.Next(0, enemy5.Length)];
                                enemyReplace = enemyList[r];
                                break;

                            // Neptune
                            case "Neptune":
                                // Always Neptune, at position 7, with no draw, so this case takes
                                // nothing from rnd.
                                r = 7;
                                enemyReplace = enemyList[r];
                                break;

                            // Spider & B. Tiger rooms
                            case "Spider":
                            case "B. Tiger":
                                // Spider and B. Tiger rooms share enemy6.
                                r = enemy6[rnd.Next(0, enemy6.Length)];
                                enemyReplace = enemyList[r];
                                break;

                            // Yawn rooms
                            case "Yawn":
                                // Bee, Python, Yawn or Tyrant, 1/4 each.
                                forbidOstArray = new int[] { 1, 2, 10, 12 };
                                r = forbidOstArray[rnd.Next(0, forbidOstArray.Length)];
                                enemyReplace = enemyList[r];
                                break;

                            // Yawn 2 rooms
                            case "Yawn 2":
                                // Bee 3/7, Yawn 2 1/7, Tyrant 3/7.
                                forbidOstArray = new int[] { 1, 1, 1, 11, 12, 12, 12 };
                                r = forbidOstArray[rnd.Next(0, forbidOstArray.Length)];
                                enemyReplace = enemyList[r];
                                break;

                            // Tyrant & Tyrant 2 
                            case "Tyrant":
                                // Bee or Tyrant, 1/2 each.
                                forbidOstArray = new int[] { 1, 12 };
                                r = forbidOstArray[rnd.Next(0, forbidOstArray.Length)];
                                enemyReplace = enemyList[r];
                                break;

                            case "Tyrant 2":
                                // Bee or Tyrant 2, 1/2 each.
                                forbidOstArray = new int[] { 1, 13 };
                                r = forbidOstArray[rnd.Next(0, forbidOstArray.Length)];
                                enemyReplace = enemyList[r];
                                break;

                            default:
                                // Any other type, Liana among them, draws Bee, Python or Liana.
                                r = enemy7[rnd.Next(0, enemy7.Length)];
                                enemyReplace = enemyList[r];
                                break;
                        }
                    }


                    // Writes go block by block. offset is a local copy, so stepping it does not
                    // change the stored block.
                    foreach (var enemyBlock in enemyRoom.blocks)
                    {
                        int offset = enemyBlock.offset;

                        // The replacement's name, not the room's type, decides whether a pose byte
                        // is written.
                        switch (enemyReplace.name)
                        {
                            // Enemies that also get a pose byte
                            case "Python":
                            case "Dog":
                            case "Hunter":
                            case "Zombie":
                            case "Liana":
                            case "Yawn":
                            case "Yawn 2":
                                for (int i = 0; i < enemyBlock.q; i++)
                                {
                                    // Seeking to offset+1 for each record puts the position
                                    // exactly there, even though the previous record's writes left
                                    // the stream elsewhere.
                                    f.Seek((offset + 1), SeekOrigin.Begin);
                                    f.WriteByte(enemyReplace.id);
                                    // WriteByte advances the position, so pose lands at offset+2,
                                    // right after the id.
                                    f.WriteByte(enemyReplace.pose);
                                    // Records are 22 bytes apart. With offset 44656 and q = 2, the
                                    // second id would go to 44679.
                                    offset += 22;
                                }
                                break;
                            default:
                                for (int i = 0; i < enemyBlock.q; i++)
                                {
                                    // Other names get only the id. The byte at offset+2 keeps
                                    // whatever the stored copy had.
                                    f.Seek((offset + 1), SeekOrigin.Begin);
                                    f.WriteByte(enemyReplace.id);
                                    offset += 22;
                                }
                                break;
                        }
                    }



                    // Names are padded to 8 characters so the log columns line up. The line is
                    // left open for processXmlFile to finish.
                    sw.Write("Enemy {0}-> written at room: {1}", enemyReplace.name.PadRight(8), enemyRoom.rdtPath);
                    f.Close();
                    // r is the enemyList position of the pick and serves here as the index into
                    // enemyTables, which is why both lists must keep one order.
                    processXmlFile(enemyTables, enemyRoom.tablePath, r, sw);
                }   
            }
        }

        /// <summary>
        /// Builds the three lookup lists fresh on every call, then runs the enemy pass with the
        /// shared Random.
        /// </summary>
        public void enemyRando(Random rnd)
        {
            var enemyTables = new List<enemyTable>();
            var enemyRooms = new List<enemyRoom>();
            var enemyList = new List<enemy>();

            MainForm.initializeEnemyTables(ref enemyTables);
            MainForm.initializeEnemyRooms(ref enemyRooms);
            MainForm.initializeEnemyList(ref enemyList);
            this.randomizeEnemies(enemyTables, enemyRooms, enemyList, rnd);
        }
    #endregion

    #region Items
        /// <summary>
        /// One room's item slots: path is the room file and offsets are the positions of each
        /// slot's item byte, with the quantity byte right after it.
        /// </summary>
        public struct itemRoom
        {
            public string path;
            public string roomId;
            public List<int> offsets;
        }

        /// <summary>
        /// A single candidate slot for randomizeKeyItems. Each pool is a list of these, and a pick
        /// removes its spot so the spot cannot be reused within that pool.
        /// </summary>
        public struct itemSpot
        {
            public string path;
            public int offset;
        }

        /// <summary>
        /// Wraps a room's offsets together with its path and a four-character roomId cut from that
        /// path.
        /// </summary>
        public void insertOffsets(ref List<itemRoom> itemRooms, List<int> offsets, string path)
        {
            itemRoom t;
            t.path = path;
            // Characters 11 to 14 of "stage1\ROOM1040.RDT" are "1040". The path must have the form
            // stage, digit, backslash, ROOM for this cut to land on the right characters.
            t.roomId = path.Substring(11, 4);
            t.offsets = offsets;
            itemRooms.Add(t);
        }

        /// <summary>
        /// Lists every slot that randomizeAmmoAndHeals fills. Many of the same offsets reappear in
        /// randomizeKeyItems, which runs afterwards and overwrites whichever of them it picks.
        /// </summary>
        public void initializeItemRooms(ref List<itemRoom> itemRooms)
        {
            List<int> t;

            // stage 1 & 2
            t = new List<int>() { 44482, 44562 };
            this.insertOffsets(ref itemRooms, t, @"stage1\ROOM1040.RDT");

            t = new List<int>() { 164298, 163930 };
            this.insertOffsets(ref itemRooms, t, @"stage1\ROOM1050.RDT");

            t = new List<int>() { 195634, 195728 };
            this.insertOffsets(ref itemRooms, t, @"stage1\ROOM1060.RDT");

            t = new List<int>() { 68652 };
            this.insertOffsets(ref itemRooms, t, @"stage2\ROOM2110.RDT");

            t = new List<int>() { 149286 };
            this.insertOffsets(ref itemRooms, t, @"stage2\ROOM2120.RDT");

            t = new List<int>() { 215078, 215130 };
            this.insertOffsets(ref itemRooms, t, @"stage1\ROOM1070.RDT");

            t = new List<int>() { 70592 };
            this.insertOffsets(ref itemRooms, t, @"stage1\ROOM10B0.RDT");

            // Hex and decimal offsets are mixed; 0x00028E is simply 654.
            t = new List<int>() { 0x00028E };
            this.insertOffsets(ref itemRooms, t, @"stage1\ROOM1180.RDT");

            t = new List<int>() { 0x00CCC0 };
            this.insertOffsets(ref itemRooms, t, @"stage2\ROOM20B0.RDT");

            t = new List<int>() { 68730 };
            this.insertOffsets(ref itemRooms, t, @"stage1\ROOM1000.RDT");

            // The order of offsets within a room only decides which draw each slot gets, not which
            // slots are written.
            t = new List<int>() { 206830, 206856, 206882, 206908, 206778, 206804, 206752 };
            this.insertOffsets(ref itemRooms, t, @"stage1\ROOM10C0.RDT");

            t = new List<int>() { 22062, 22098, 22030 };
            this.insertOffsets(ref itemRooms, t, @"stage1\ROOM1020.RDT");

            t = new List<int>() { 167866, 168296, 167822 };
            this.insertOffsets(ref itemRooms, t, @"stage2\ROOM20D0.RDT");

            t = new List<int>() { 256546, 256572 };
            this.insertOffsets(ref itemRooms, t, @"stage2\ROOM20F0.RDT");

            t = new List<int>() { 18230 };
            this.insertOffsets(ref itemRooms, t, @"stage2\ROOM2050.RDT");

            t = new List<int>() { 134998, 135024 };
            this.insertOffsets(ref itemRooms, t, @"stage1\ROOM1110.RDT");

            t = new List<int>() { 96418, 96444, 96470 };
            this.insertOffsets(ref itemRooms, t, @"stage1\ROOM1120.RDT");

            t = new List<int>() { 141992, 142032, 142206 };
            this.insertOffsets(ref itemRooms, t, @"stage1\ROOM10E0.RDT");

            t = new List<int>() { 199252 };
            this.insertOffsets(ref itemRooms, t, @"stage1\ROOM10F0.RDT");

            t = new List<int>() { 104204 };
            this.insertOffsets(ref itemRooms, t, @"stage1\ROOM1080.RDT");

            t = new List<int>() { 117350 };
            this.insertOffsets(ref itemRooms, t, @"stage1\ROOM1090.RDT");

            t = new List<int>() { 117486, 117514 };
            this.insertOffsets(ref itemRooms, t, @"stage1\ROOM1130.RDT");

            t = new List<int>() { 105110 };
            this.insertOffsets(ref itemRooms, t, @"stage1\ROOM1170.RDT");

            t = new List<int>() { 150218, 150244, 150270, 150296, 150322, 150348 };
            this.insertOffsets(ref itemRooms, t, @"stage1\ROOM1140.RDT");

            t = new List<int>() { 39044, 39070, 39018 };
            this.insertOffsets(ref itemRooms, t, @"stage2\ROOM2090.RDT");

            t = new List<int>() { 96702 };
            this.insertOffsets(ref itemRooms, t, @"stage2\ROOM20A0.RDT");

            t = new List<int>() { 185866, 185898 };
            this.insertOffsets(ref itemRooms, t, @"stage2\ROOM2100.RDT");

            // stage 3
            t = new List<int>() { 89758, 89784, 89810, 89836, 89862, 89888, 89914 };
            this.insertOffsets(ref itemRooms, t, @"stage3\ROOM3000.RDT");

            t = new List<int>() { 26056, 26082, 26108, 26134 };
            this.insertOffsets(ref itemRooms, t, @"stage3\ROOM3040.RDT");

            // stage 4
            t = new List<int>() { 82734, 82760, 82786 };
            this.insertOffsets(ref itemRooms, t, @"stage4\ROOM4000.RDT");

            t = new List<int>() { 129380, 129406 };
            this.insertOffsets(ref itemRooms, t, @"stage4\ROOM4030.RDT");

            t = new List<int>() { 124276, 124302, 124338 };
            this.insertOffsets(ref itemRooms, t, @"stage4\ROOM4010.RDT");

            t = new List<int>() { 53066 };
            this.insertOffsets(ref itemRooms, t, @"stage4\ROOM4020.RDT");

            t = new List<int>() { 278250, 278394, 278440 };
            this.insertOffsets(ref itemRooms, t, @"stage4\ROOM4040.RDT");

            t = new List<int>() { 199452 };
            this.insertOffsets(ref itemRooms, t, @"stage4\ROOM4080.RDT");

            t = new List<int>() { 103490, 103516, 103542 };
            this.insertOffsets(ref itemRooms, t, @"stage4\ROOM4050.RDT");

            t = new List<int>() { 151380 };
            this.insertOffsets(ref itemRooms, t, @"stage4\ROOM4060.RDT");

            t = new List<int>() { 86858 };
            this.insertOffsets(ref itemRooms, t, @"stage4\ROOM4070.RDT");

            t = new List<int>() { 79440, 79466 };
            this.insertOffsets(ref itemRooms, t, @"stage4\ROOM40D0.RDT");

            t = new List<int>() { 44290, 44316, 44342, 44368, 44394 };
            this.insertOffsets(ref itemRooms, t, @"stage4\ROOM4100.RDT");

            t = new List<int>() { 128530 };
            this.insertOffsets(ref itemRooms, t, @"stage4\ROOM40F0.RDT");

            t = new List<int>() { 234124 };
            this.insertOffsets(ref itemRooms, t, @"stage4\ROOM40A0.RDT");

            t = new List<int>() { 72402 };
            this.insertOffsets(ref itemRooms, t, @"stage4\ROOM40B0.RDT");

            // stage 6
            t = new List<int>() { 81762, 81824 };
            this.insertOffsets(ref itemRooms, t, @"stage6\ROOM6190.RDT");

            // Small offsets near the start of the file work like any other, since every slot is
            // reached by seeking from the beginning.
            t = new List<int>() { 688, 732, 764 };
            this.insertOffsets(ref itemRooms, t, @"stage6\ROOM6180.RDT");

            // stage 7
            t = new List<int>() { 43890 };
            this.insertOffsets(ref itemRooms, t, @"stage7\ROOM71A0.RDT");

            t = new List<int>() { 37080, 37106 };
            this.insertOffsets(ref itemRooms, t, @"stage7\ROOM71B0.RDT");

            t = new List<int>() { 142684 };
            this.insertOffsets(ref itemRooms, t, @"stage7\ROOM7130.RDT");

            t = new List<int>() { 211832 };
            this.insertOffsets(ref itemRooms, t, @"stage7\ROOM7160.RDT");

            t = new List<int>() { 334568 };
            this.insertOffsets(ref itemRooms, t, @"stage7\ROOM7170.RDT");

            t = new List<int>() { 35284, 35310 };
            this.insertOffsets(ref itemRooms, t, @"stage7\ROOM7180.RDT");

            t = new List<int>() { 84714, 84740, 84766 };
            this.insertOffsets(ref itemRooms, t, @"stage7\ROOM7190.RDT");

            t = new List<int>() { 106352, 106404, 106378 };
            this.insertOffsets(ref itemRooms, t, @"stage7\ROOM7140.RDT");

            t = new List<int>() { 152388 };
            this.insertOffsets(ref itemRooms, t, @"stage7\ROOM71C0.RDT");

            t = new List<int>() { 112058, 112116, 112152 };
            this.insertOffsets(ref itemRooms, t, @"stage7\ROOM7150.RDT");

            // stage 3
            t = new List<int>() { 43682, 43714, 43746 };
            this.insertOffsets(ref itemRooms, t, @"stage3\ROOM30A0.RDT");

            t = new List<int>() { 186158, 186184 };
            this.insertOffsets(ref itemRooms, t, @"stage3\ROOM3090.RDT");

            t = new List<int>() { 190092 };
            this.insertOffsets(ref itemRooms, t, @"stage3\ROOM30B0.RDT");

            t = new List<int>() { 868 };
            this.insertOffsets(ref itemRooms, t, @"stage3\ROOM30C0.RDT");

            t = new List<int>() { 89246, 89272, 89298 };
            this.insertOffsets(ref itemRooms, t, @"stage3\ROOM30E0.RDT");

            t = new List<int>() { 219330 };
            this.insertOffsets(ref itemRooms, t, @"stage3\ROOM30F0.RDT");

            t = new List<int>() { 39532 };
            this.insertOffsets(ref itemRooms, t, @"stage3\ROOM3060.RDT");

            t = new List<int>() { 255742, 255768, 255794, 255820 };
            this.insertOffsets(ref itemRooms, t, @"stage3\ROOM3050.RDT");

            // stage 5
            t = new List<int>() { 81598, 81624, 81650 };
            this.insertOffsets(ref itemRooms, t, @"stage5\ROOM5030.RDT");

            t = new List<int>() { 57636 };
            this.insertOffsets(ref itemRooms, t, @"stage5\ROOM5060.RDT");

            t = new List<int>() { 150450 };
            this.insertOffsets(ref itemRooms, t, @"stage5\ROOM5040.RDT");

            t = new List<int>() { 104318, 104600, 104352 };
            this.insertOffsets(ref itemRooms, t, @"stage5\ROOM5070.RDT");

            t = new List<int>() { 52164, 52190, 52222, 52276 };
            this.insertOffsets(ref itemRooms, t, @"stage5\ROOM50E0.RDT");

            t = new List<int>() { 115996, 115950 };
            this.insertOffsets(ref itemRooms, t, @"stage5\ROOM5130.RDT");

            t = new List<int>() { 167488, 167514, 167540 };
            this.insertOffsets(ref itemRooms, t, @"stage5\ROOM50A0.RDT");

            t = new List<int>() { 113968 };
            this.insertOffsets(ref itemRooms, t, @"stage5\ROOM5010.RDT");
        }

        #region ammo

        /// <summary>
        /// Gives every listed slot an item byte drawn from itemsArray and a quantity byte drawn
        /// from that item's range, room by room in list order.
        /// </summary>
        public void randomizeAmmoAndHeals(List<itemRoom> itemRooms, Random rnd)
        {
            Byte[] itemsArray;
            // Repeats set the weights. Normal mode gives 0x0b, 0x0c, 0x43 and 0x44 two chances in
            // 13 each. Hard Mode gives 0x0b and 0x0D three chances in 12, drops 0x0c and 0x0e, and
            // adds 0x48.
            if (checkBox7.Checked)
                itemsArray = new Byte[] { 0x0b, 0x0b, 0x0b, 0x0D, 0x0D, 0x0D, 0x0f, 0x43, 0x44, 0x45, 0x48, 0x2f };
            else
                itemsArray = new Byte[] { 0x0b, 0x0b, 0x0c, 0x0c, 0x0d, 0x0e, 0x0f, 0x43, 0x43, 0x44, 0x44, 0x45, 0x2f };
            int index, q;

            FileStream f;

            foreach (var room in itemRooms)
            {
                f = File.Open(room.path, FileMode.Open);
                foreach (var offset in room.offsets)
                {
                    // One draw picks the item, and a second draw is made only for items with a
                    // ranged quantity. The number of values taken from rnd therefore varies with
                    // the items picked.
                    index = rnd.Next(0, itemsArray.Length);
                    // Hard Mode uses narrower ranges. Next's upper bound is exclusive, so Next(1,
                    // 4) gives 1 to 3: 0x0b gets 1 to 3, 0x0D 1 to 2, 0x0f 1 to 5, and 0x2f 1 to
                    // 2.
                    if (checkBox7.Checked)
                    {
                        switch (itemsArray[index])
                        {
                            case 0x0b:
                                q = rnd.Next(1, 4);
                                break;

                            case 0x0D:
                                q = rnd.Next(1, 3);
                                break;

                            case 0x0f:
                                q = rnd.Next(1, 6);
                                break;

                            case 0x2f:
                                q = rnd.Next(1, 3);
                                break;
                            default:
                                q = 1;
                                break;
                        }
                    }
                    else
                    {
                        switch (itemsArray[index])
                        {
                            case 0x0b:
                                // Normal ranges: 0x0b gets 1 to 7; 0x0c, 0x0D and 0x0e get 1 to 5;
                                // 0x0f gets 1 to 99; 0x2f gets 1 to 3. Every other item gets 1.
                                q = rnd.Next(1, 8);
                                break;

                            case 0x0c:
                            case 0x0D:
                            case 0x0e:
                                q = rnd.Next(1, 6);
                                break;

                            case 0x0f:
                                q = rnd.Next(1, 100);
                                break;

                            case 0x2f:
                                q = rnd.Next(1, 4);
                                break;
                            default:
                                q = 1;
                                break;
                        }
                    }
                    // The item byte is written at offset and the quantity at offset+1. Every
                    // quantity fits a byte, the largest being 99.
                    f.Seek(offset, SeekOrigin.Begin);
                    f.WriteByte(itemsArray[index]);
                    f.Seek((offset + 1), SeekOrigin.Begin);
                    f.WriteByte(System.Convert.ToByte(q));
                }
                // One stream per room stays open across all of that room's slots.
                f.Close();
            }
        }

        #endregion

        #region keyItems and heals
        /// <summary>
        /// Places fixed sets of item bytes into pools of candidate spots, one pool after another.
        /// Within a pool, each item takes a random spot that is then removed, so no spot gets two
        /// items. Leftover spots from several pools go into spareLocations for the last set. Spots
        /// that are never chosen keep what randomizeAmmoAndHeals wrote there.
        /// </summary>
        public void randomizeKeyItems(Random rnd)
        {
            using (StreamWriter sw = File.AppendText(Globals.seedLog))
            {
                FileStream f;

                // In Hard Mode one fixed slot in room1040 gets 0x42 with quantity 1.
                // randomizeAmmoAndHeals has already filled that slot, and no pool below includes
                // it, so this value stays.
                if (checkBox7.Checked)
                {
                    f = File.Open("stage1\\room1040.rdt", FileMode.Open);
                    f.Seek(44562, SeekOrigin.Begin);
                    f.WriteByte(0x42);
                    f.Seek(44563, SeekOrigin.Begin);
                    f.WriteByte(0x01);
                    f.Close();
                }

                sw.WriteLine("*Item list*");
                sw.WriteLine();
                Byte[] healAndWeapons;
                // Hard Mode leaves 0x02 out of the first set, so six items instead of seven go
                // into the nine first-pool spots.
                if(checkBox7.Checked)
                    healAndWeapons = new Byte[] { 0x34, 0x30, 0x35, 0x2C, 0x3D, 0x2F };
                else
                    healAndWeapons = new Byte[] { 0x34, 0x30, 0x35, 0x2C, 0x3D, 0x2F, 0x02 };
                // Collects the unused spots of pools 3, 4, 6, 7, 9 and 10 for the final set. Pools
                // 1, 2, 5 and 8 keep their leftovers out of it.
                var spareLocations = new List<itemSpot>();
                var firstLocations = new List<itemSpot>();
                var secondLocations = new List<itemSpot>();
                var thirdLocations = new List<itemSpot>();
                var fourthLocations = new List<itemSpot>();
                var fifthLocations = new List<itemSpot>();
                var sixthLocations = new List<itemSpot>();
                var seventhLocations = new List<itemSpot>();
                var eighthLocations = new List<itemSpot>();
                var ninethLocations = new List<itemSpot>();
                var tenthLocations = new List<itemSpot>();

                // Nine candidate spots for the first set. The item set has at most seven entries,
                // so the pool never runs empty.
                firstLocations.Add(new itemSpot { path = @"stage1\room1050.rdt", offset = 164298 });
                firstLocations.Add(new itemSpot { path = @"stage1\room1060.rdt", offset = 195728 });
                firstLocations.Add(new itemSpot { path = @"stage2\room2110.rdt", offset = 68652 });
                firstLocations.Add(new itemSpot { path = @"stage2\room2120.rdt", offset = 149286 });
                firstLocations.Add(new itemSpot { path = @"stage1\room1070.rdt", offset = 215078 });
                firstLocations.Add(new itemSpot { path = @"stage1\room10B0.rdt", offset = 70592 });
                firstLocations.Add(new itemSpot { path = @"stage1\room1180.rdt", offset = 0x00028E });
                firstLocations.Add(new itemSpot { path = @"stage2\room20B0.rdt", offset = 0x00CCC0 });
                firstLocations.Add(new itemSpot { path = @"stage1\room1000.rdt", offset = 68730 });

                Byte q;

                foreach (Byte itemID in healAndWeapons)
                {
                    q = 1;
                    // Next(0, Count) follows the shrinking pool: 9 spots for the first item, 8 for
                    // the second, and so on.
                    int index = rnd.Next(0, firstLocations.Count);

                    switch (itemID)
                    {
                        case 0x34:
                            q = 6;
                            break;

                        case 0x3d:
                            q = 2;
                            break;

                        case 0x30:
                            // 0x30 gets a quantity of 0.
                            q = 0;
                            break;

                        case 0x02:
                            // 0x02 gets a quantity from 0 to 15, since Next(0, 16) excludes 16.
                            q = Convert.ToByte(rnd.Next(0, 16));
                            break;

                        case 0x04:
                            q = Convert.ToByte(rnd.Next(3, 7));
                            break;

                        default:
                            q = 1;
                            break;
                    }

                    // Each item opens its spot's file, writes the item byte and then the quantity,
                    // and closes the file. Two spots in one room are therefore written by separate
                    // opens.
                    f = File.Open(firstLocations[index].path, FileMode.Open);
                    f.Seek(firstLocations[index].offset, SeekOrigin.Begin);
                    f.WriteByte(itemID);
                    f.Seek((firstLocations[index].offset + 1), SeekOrigin.Begin);
                    f.WriteByte(q);
                    // Offsets are logged as six hex digits.
                    sw.Write("ItemID 0x{0} -> {1}, offset {2} ", itemID.ToString("X2"), firstLocations[index].path, firstLocations[index].offset.ToString("X6"));

                    // A pick at room1070's 215078 also writes the same item and quantity at
                    // 215130, the room's other slot in the item list, so both copies match.
                    if (firstLocations[index].path == @"stage1\room1070.rdt")
                    {
                        f.Seek(215130, SeekOrigin.Begin);
                        f.WriteByte(itemID);
                        f.Seek(215131, SeekOrigin.Begin);
                        f.WriteByte(q);
                        // {1} refers to the second argument, so the path passed first is not
                        // printed and only the extra offset appears.
                        sw.WriteLine("+ offset {1}", firstLocations[index].path, (215130).ToString("X6"));
                    }
                    else
                    {
                        sw.WriteLine();
                    }
                    
                    f.Close();
                    // Removing the picked spot keeps the next item in this set from landing on it.
                    firstLocations.RemoveAt(index);
                }

                // Second set: five items over ten spots, each with quantity 1 except 0x33, which
                // gets 3.
                healAndWeapons = new Byte[] { 0x23, 0x26, 0x2D, 0x33, 0x42 };

                //second env
                secondLocations.Add(new itemSpot { path = @"stage1\room1110.rdt", offset = 134998 });
                secondLocations.Add(new itemSpot { path = @"stage1\room1120.rdt", offset = 96418 });
                secondLocations.Add(new itemSpot { path = @"stage2\room20D0.rdt", offset = 167866 });
                secondLocations.Add(new itemSpot { path = @"stage2\room2050.rdt", offset = 18230 });
                secondLocations.Add(new itemSpot { path = @"stage2\room2090.rdt", offset = 39044 });
                secondLocations.Add(new itemSpot { path = @"stage2\room20A0.rdt", offset = 96702 });
                secondLocations.Add(new itemSpot { path = @"stage1\room1020.rdt", offset = 22062 });
                secondLocations.Add(new itemSpot { path = @"stage2\room20F0.rdt", offset = 256546 });
                secondLocations.Add(new itemSpot { path = @"stage2\room2100.rdt", offset = 185866 });
                // Both room2100 entries are separate slots, and both can be picked.
                secondLocations.Add(new itemSpot { path = @"stage2\room2100.rdt", offset = 185898 });

                foreach (Byte itemID in healAndWeapons)
                {
                    int index = rnd.Next(0, secondLocations.Count);

                    switch (itemID)
                    {
                        case 0x33:
                            q = 3;
                            break;

                        default:
                            q = 1;
                            break;
                    }

                    f = File.Open(secondLocations[index].path, FileMode.Open);
                    f.Seek(secondLocations[index].offset, SeekOrigin.Begin);
                    f.WriteByte(itemID);
                    f.Seek((secondLocations[index].offset + 1), SeekOrigin.Begin);
                    f.WriteByte(q);
                    sw.Write("ItemID 0x{0} -> {1}, offset {2} ", itemID.ToString("X2"), secondLocations[index].path, secondLocations[index].offset.ToString("X6"));

                    if (secondLocations[index].path == @"stage1\room1070.rdt")
                    {
                        f.Seek(215130, SeekOrigin.Begin);
                        f.WriteByte(itemID);
                        f.Seek(215131, SeekOrigin.Begin);
                        f.WriteByte(q);
                        sw.WriteLine("+ offset {0}", (215130).ToString("X6"));
                    }
                    else
                    {
                        sw.WriteLine();
                    }

                    f.Close();
                    secondLocations.RemoveAt(index);
                }

                // Third set: Hard Mode replaces 0x1c and 0x07 with 0x04, giving seven items
                // instead of eight over 27 spots.
                if (checkBox7.Checked)
                    healAndWeapons = new Byte[] { 0x20, 0x21, 0x2e, 0x04, 0x06, 0x42, 0x42 };
                else
                    healAndWeapons = new Byte[] { 0x20, 0x21, 0x2e, 0x1c, 0x07, 0x06, 0x42, 0x42 };
                //3rd env
                thirdLocations.Add(new itemSpot { path = @"stage1\room1080.rdt", offset = 104204 });
                thirdLocations.Add(new itemSpot { path = @"stage1\room1090.rdt", offset = 117350 });
                thirdLocations.Add(new itemSpot { path = @"stage1\room1140.rdt", offset = 150218 });
                thirdLocations.Add(new itemSpot { path = @"stage1\room1140.rdt", offset = 150244 });
                thirdLocations.Add(new itemSpot { path = @"stage1\room1140.rdt", offset = 150270 });
                thirdLocations.Add(new itemSpot { path = @"stage1\room1140.rdt", offset = 150296 });
                thirdLocations.Add(new itemSpot { path = @"stage1\room1140.rdt", offset = 150322 });
                thirdLocations.Add(new itemSpot { path = @"stage1\room1140.rdt", offset = 150348 });
                thirdLocations.Add(new itemSpot { path = @"stage1\room1130.rdt", offset = 117486 });
                thirdLocations.Add(new itemSpot { path = @"stage1\room1170.rdt", offset = 105110 });
                thirdLocations.Add(new itemSpot { path = @"stage1\room10F0.rdt", offset = 199252 });
                thirdLocations.Add(new itemSpot { path = @"stage1\room1050.rdt", offset = 163930 });
                thirdLocations.Add(new itemSpot { path = @"stage1\room1060.rdt", offset = 195634 });
                thirdLocations.Add(new itemSpot { path = @"stage1\room10E0.rdt", offset = 141992 });
                thirdLocations.Add(new itemSpot { path = @"stage1\room10E0.rdt", offset = 142032 });
                thirdLocations.Add(new itemSpot { path = @"stage1\room10C0.rdt", offset = 206830 });
                thirdLocations.Add(new itemSpot { path = @"stage1\room10C0.rdt", offset = 206856 });
                thirdLocations.Add(new itemSpot { path = @"stage1\room10C0.rdt", offset = 206882 });
                thirdLocations.Add(new itemSpot { path = @"stage1\room10C0.rdt", offset = 206908 });
                thirdLocations.Add(new itemSpot { path = @"stage1\room10C0.rdt", offset = 206778 });
                thirdLocations.Add(new itemSpot { path = @"stage1\room10C0.rdt", offset = 206804 });
                thirdLocations.Add(new itemSpot { path = @"stage1\room10C0.rdt", offset = 206752 });
                thirdLocations.Add(new itemSpot { path = @"stage1\room1020.rdt", offset = 22098 });
                thirdLocations.Add(new itemSpot { path = @"stage1\room1110.rdt", offset = 135024 });
                thirdLocations.Add(new itemSpot { path = @"stage1\room1120.rdt", offset = 96444 });
                thirdLocations.Add(new itemSpot { path = @"stage2\room20D0.rdt", offset = 168296 });
                thirdLocations.Add(new itemSpot { path = @"stage2\room20F0.rdt", offset = 256572 });

                foreach (Byte itemID in healAndWeapons)
                {
                    int index = rnd.Next(0, thirdLocations.Count);

                    switch (itemID)
                    {
                        case 0x33:
                            q = 3;
                            break;

                        case 0x07:
                            // 0x07 gets 3 to 10, 0x04 gets 1 to 6, and 0x06 gets 50 to 254. Each
                            // value fits in the byte that Convert.ToByte checks.
                            q = Convert.ToByte(rnd.Next(3, 11));
                            break;

                        case 0x04:
                            q = Convert.ToByte(rnd.Next(1, 7));
                            break;

                        case 0x06:
                            q = Convert.ToByte(rnd.Next(50, 255));
                            break;

                        default:
                            q = 1;
                            break;
                    }

                    f = File.Open(thirdLocations[index].path, FileMode.Open);
                    f.Seek(thirdLocations[index].offset, SeekOrigin.Begin);
                    f.WriteByte(itemID);
                    f.Seek((thirdLocations[index].offset + 1), SeekOrigin.Begin);
                    f.WriteByte(q);
                    sw.Write("ItemID 0x{0} -> {1}, offset {2} ", itemID.ToString("X2"), thirdLocations[index].path, thirdLocations[index].offset.ToString("X6"));

                    // Two third-pool spots have companion slots that receive the same item and
                    // quantity: 142032 in room10E0 pairs with 142206, and 117486 in room1130 pairs
                    // with 117514. Any other pick just ends its log line.
                    switch (thirdLocations[index].path)
                    {
                        case @"stage1\room10E0.rdt":
                            {
                                if (thirdLocations[index].offset == 142032)
                                {
                                    f.Seek(142206, SeekOrigin.Begin);
                                    f.WriteByte(itemID);
                                    f.Seek(142207, SeekOrigin.Begin);
                                    f.WriteByte(q);
                                    sw.Write("+ offset {0}", (142206).ToString("X6"));
                                }
                                sw.WriteLine();
                            }
                            break;

                        case @"stage1\room1130.rdt":
                            {
                                if (thirdLocations[index].offset == 117486)
                                {
                                    f.Seek(117514, SeekOrigin.Begin);
                                    f.WriteByte(itemID);
                                    f.Seek(117515, SeekOrigin.Begin);
                                    f.WriteByte(q);
                                    sw.Write("+ offset {0}", (117514).ToString("X6"));
                                }
                                sw.WriteLine();
                            }
                            break;

                        default:
                            sw.WriteLine();
                            break;
                    }

                    f.Close();
                    thirdLocations.RemoveAt(index);
                }

                // The 19 unpicked third-pool spots, or 20 in Hard Mode, join the spare list.
                spareLocations.AddRange(thirdLocations);

                // Fourth set: six items over 13 spots, all with quantity 1; 0x3d appears three
                // times.
                healAndWeapons = new Byte[] { 0x39, 0x3b, 0x3d, 0x3d, 0x3d, 0x3e };
                //4th env
                fourthLocations.Add(new itemSpot { path = @"stage3\room3000.rdt", offset = 89758 });
                fourthLocations.Add(new itemSpot { path = @"stage3\room3000.rdt", offset = 89784 });
                fourthLocations.Add(new itemSpot { path = @"stage3\room3000.rdt", offset = 89810 });
                fourthLocations.Add(new itemSpot { path = @"stage3\room3000.rdt", offset = 89836 });
                fourthLocations.Add(new itemSpot { path = @"stage3\room3040.rdt", offset = 26056 });
                fourthLocations.Add(new itemSpot { path = @"stage3\room3040.rdt", offset = 26082 });
                fourthLocations.Add(new itemSpot { path = @"stage4\room4000.rdt", offset = 82734 });
                fourthLocations.Add(new itemSpot { path = @"stage4\room4010.rdt", offset = 124276 });
                fourthLocations.Add(new itemSpot { path = @"stage4\room4020.rdt", offset = 53066 });
                fourthLocations.Add(new itemSpot { path = @"stage4\room4030.rdt", offset = 129380 });
                fourthLocations.Add(new itemSpot { path = @"stage4\room4040.rdt", offset = 278250 });
                fourthLocations.Add(new itemSpot { path = @"stage4\room4050.rdt", offset = 103490 });
                fourthLocations.Add(new itemSpot { path = @"stage4\room4080.rdt", offset = 199452 });

                foreach (Byte itemID in healAndWeapons)
                {
                    int index = rnd.Next(0, fourthLocations.Count);
                    q = 1;

                    f = File.Open(fourthLocations[index].path, FileMode.Open);
                    f.Seek(fourthLocations[index].offset, SeekOrigin.Begin);
                    f.WriteByte(itemID);
                    f.Seek((fourthLocations[index].offset + 1), SeekOrigin.Begin);
                    f.WriteByte(q);
                    sw.Write("ItemID 0x{0} -> {1}, offset {2} ", itemID.ToString("X2"), fourthLocations[index].path, fourthLocations[index].offset.ToString("X6"));
                    sw.WriteLine();

                    f.Close();
                    fourthLocations.RemoveAt(index);
                }

                // Seven fourth-pool spots join the spare list.
                spareLocations.AddRange(fourthLocations);
                // The fifth set is one item over ten spots, and its leftovers are not added to the
                // spare list.
                healAndWeapons = new Byte[] { 0x3a };
                //5th env
                fifthLocations.Add(new itemSpot { path = @"stage4\room4060.rdt", offset = 151380 });
                fifthLocations.Add(new itemSpot { path = @"stage4\room4070.rdt", offset = 86858 });
                fifthLocations.Add(new itemSpot { path = @"stage4\room40D0.rdt", offset = 79440 });
                fifthLocations.Add(new itemSpot { path = @"stage4\room40D0.rdt", offset = 79466 });
                fifthLocations.Add(new itemSpot { path = @"stage4\room40F0.rdt", offset = 128530 });
                fifthLocations.Add(new itemSpot { path = @"stage4\room4100.rdt", offset = 44290 });
                fifthLocations.Add(new itemSpot { path = @"stage4\room4100.rdt", offset = 44316 });
                fifthLocations.Add(new itemSpot { path = @"stage4\room4040.rdt", offset = 278394 });
                fifthLocations.Add(new itemSpot { path = @"stage4\room4050.rdt", offset = 103516 });
                fifthLocations.Add(new itemSpot { path = @"stage4\room4050.rdt", offset = 103542 });

                foreach (Byte itemID in healAndWeapons)
                {
                    int index = rnd.Next(0, fifthLocations.Count);
                    q = 1;

                    f = File.Open(fifthLocations[index].path, FileMode.Open);
                    f.Seek(fifthLocations[index].offset, SeekOrigin.Begin);
                    f.WriteByte(itemID);
                    f.Seek((fifthLocations[index].offset + 1), SeekOrigin.Begin);
                    f.WriteByte(q);
                    sw.Write("ItemID 0x{0} -> {1}, offset {2} ", itemID.ToString("X2"), fifthLocations[index].path, fifthLocations[index].offset.ToString("X6"));

                    // The only room4040 spot in this pool is 278394, and its companion at 278440
                    // gets the same item and quantity.
                    switch (fifthLocations[index].path)
                    {
                        case @"stage4\room4040.rdt":
                            {
                                f.Seek(278440, SeekOrigin.Begin);
                                f.WriteByte(itemID);
                                f.Seek(278441, SeekOrigin.Begin);
                                f.WriteByte(q);
                                sw.WriteLine("+ offset {0}", (278440).ToString("X6"));
                                break;
                            }
                        default:
                            sw.WriteLine();
                            break;
                    }

                    f.Close();
                    fifthLocations.RemoveAt(index);
                }

                // Sixth set: five items over 23 spots with quantity 1; the 18 leftovers join the
                // spare list.
                healAndWeapons = new Byte[] { 0x27, 0x28, 0x3d, 0x40, 0x22 };
                //6th env
                sixthLocations.Add(new itemSpot { path = @"stage4\room4000.rdt", offset = 82760 });
                sixthLocations.Add(new itemSpot { path = @"stage4\room4000.rdt", offset = 82786 });
                sixthLocations.Add(new itemSpot { path = @"stage3\room3040.rdt", offset = 26108 });
                sixthLocations.Add(new itemSpot { path = @"stage3\room3040.rdt", offset = 26134 });
                sixthLocations.Add(new itemSpot { path = @"stage3\room3000.rdt", offset = 89862 });
                sixthLocations.Add(new itemSpot { path = @"stage3\room3000.rdt", offset = 89888 });
                sixthLocations.Add(new itemSpot { path = @"stage3\room3000.rdt", offset = 89914 });
                sixthLocations.Add(new itemSpot { path = @"stage6\room6190.rdt", offset = 81762 });
                sixthLocations.Add(new itemSpot { path = @"stage6\room6190.rdt", offset = 81824 });
                sixthLocations.Add(new itemSpot { path = @"stage6\room6180.rdt", offset = 688 });
                sixthLocations.Add(new itemSpot { path = @"stage6\room6180.rdt", offset = 732 });
                sixthLocations.Add(new itemSpot { path = @"stage6\room6180.rdt", offset = 764 });
                sixthLocations.Add(new itemSpot { path = @"stage7\room71A0.rdt", offset = 43890 });
                sixthLocations.Add(new itemSpot { path = @"stage7\room71B0.rdt", offset = 37080 });
                sixthLocations.Add(new itemSpot { path = @"stage7\room71C0.rdt", offset = 152388 });
                sixthLocations.Add(new itemSpot { path = @"stage7\room7130.rdt", offset = 142684 });
                sixthLocations.Add(new itemSpot { path = @"stage7\room7160.rdt", offset = 211832 });
                sixthLocations.Add(new itemSpot { path = @"stage7\room7170.rdt", offset = 334568 });
                sixthLocations.Add(new itemSpot { path = @"stage7\room7180.rdt", offset = 35284 });
                sixthLocations.Add(new itemSpot { path = @"stage7\room7140.rdt", offset = 106352 });
                sixthLocations.Add(new itemSpot { path = @"stage7\room7190.rdt", offset = 84714 });
                sixthLocations.Add(new itemSpot { path = @"stage7\room7150.rdt", offset = 112058 });
                sixthLocations.Add(new itemSpot { path = @"stage7\room7150.rdt", offset = 112116 });

                foreach (Byte itemID in healAndWeapons)
                {
                    int index = rnd.Next(0, sixthLocations.Count);
                    q = 1;

                    f = File.Open(sixthLocations[index].path, FileMode.Open);
                    f.Seek(sixthLocations[index].offset, SeekOrigin.Begin);
                    f.WriteByte(itemID);
                    f.Seek((sixthLocations[index].offset + 1), SeekOrigin.Begin);
                    f.WriteByte(q);
                    sw.Write("ItemID 0x{0} -> {1}, offset {2} ", itemID.ToString("X2"), sixthLocations[index].path, sixthLocations[index].offset.ToString("X6"));
                    sw.WriteLine();

                    f.Close();
                    sixthLocations.RemoveAt(index);
                }

                spareLocations.AddRange(sixthLocations);
                healAndWeapons = new Byte[] { 0x1e };
                //7th env
                seventhLocations.Add(new itemSpot { path = @"stage3\room3090.rdt", offset = 186158 });
                seventhLocations.Add(new itemSpot { path = @"stage3\room3090.rdt", offset = 186184 });
                seventhLocations.Add(new itemSpot { path = @"stage3\room30A0.rdt", offset = 43682 });

                foreach (Byte itemID in healAndWeapons)
                {
                    int index = rnd.Next(0, seventhLocations.Count);
                    // 0x1e gets quantity 0 and is written like any other item.
                    q = 0;
                    
                    f = File.Open(seventhLocations[index].path, FileMode.Open);
                    f.Seek(seventhLocations[index].offset, SeekOrigin.Begin);
                    f.WriteByte(itemID);
                    f.Seek((seventhLocations[index].offset + 1), SeekOrigin.Begin);
                    f.WriteByte(q);
                    sw.Write("ItemID 0x{0} -> {1}, offset {2} ", itemID.ToString("X2"), seventhLocations[index].path, seventhLocations[index].offset.ToString("X6"));
                    sw.WriteLine();

                    f.Close();
                    seventhLocations.RemoveAt(index);
                }

                // The two unpicked seventh-pool spots join the spare list.
                spareLocations.AddRange(seventhLocations);
                healAndWeapons = new Byte[] { 0x3f, 0x28 };
                //8th env
                eighthLocations.Add(new itemSpot { path = @"stage3\room30A0.rdt", offset = 43714 });
                eighthLocations.Add(new itemSpot { path = @"stage3\room30B0.rdt", offset = 190092 });
                eighthLocations.Add(new itemSpot { path = @"stage3\room30C0.rdt", offset = 868 });
                eighthLocations.Add(new itemSpot { path = @"stage3\room30E0.rdt", offset = 89246 });
                eighthLocations.Add(new itemSpot { path = @"stage3\room30E0.rdt", offset = 89272 });
                eighthLocations.Add(new itemSpot { path = @"stage3\room30E0.rdt", offset = 89298 });
                eighthLocations.Add(new itemSpot { path = @"stage3\room30F0.rdt", offset = 219330 });
                eighthLocations.Add(new itemSpot { path = @"stage3\room3060.rdt", offset = 39532 });
                eighthLocations.Add(new itemSpot { path = @"stage3\room3050.rdt", offset = 255742 });
                eighthLocations.Add(new itemSpot { path = @"stage3\room3050.rdt", offset = 255768 });

                foreach (Byte itemID in healAndWeapons)
                {
                    int index = rnd.Next(0, eighthLocations.Count);
                    q = 1;

                    f = File.Open(eighthLocations[index].path, FileMode.Open);
                    f.Seek(eighthLocations[index].offset, SeekOrigin.Begin);
                    f.WriteByte(itemID);
                    f.Seek((eighthLocations[index].offset + 1), SeekOrigin.Begin);
                    f.WriteByte(q);
                    sw.Write("ItemID 0x{0} -> {1}, offset {2} ", itemID.ToString("X2"), eighthLocations[index].path, eighthLocations[index].offset.ToString("X6"));

                    switch (eighthLocations[index].path)
                    {
                        // The room30A0 spot in this pool is 43714, and its companion at 43746 gets
                        // the same item and quantity.
                        case @"stage3\room30A0.rdt":
                            {
                                f.Seek(43746, SeekOrigin.Begin);
                                f.WriteByte(itemID);
                                f.Seek(43747, SeekOrigin.Begin);
                                f.WriteByte(q);
                                sw.WriteLine("+ offset {0}", (43746).ToString("X6"));
                                break;
                            }
                        default:
                            sw.WriteLine();
                            break;
                    }

                    f.Close();
                    eighthLocations.RemoveAt(index);
                }

                // Ninth set: two items over six spots; the four leftovers join the spare list.
                healAndWeapons = new Byte[] { 0x2b, 0x3c };
                //9th env
                ninethLocations.Add(new itemSpot { path = @"stage5\room5030.rdt", offset = 81598 });
                ninethLocations.Add(new itemSpot { path = @"stage5\room5030.rdt", offset = 81624 });
                ninethLocations.Add(new itemSpot { path = @"stage5\room5060.rdt", offset = 57636 });
                ninethLocations.Add(new itemSpot { path = @"stage5\room50A0.rdt", offset = 167488 });
                ninethLocations.Add(new itemSpot { path = @"stage5\room50A0.rdt", offset = 167514 });
                ninethLocations.Add(new itemSpot { path = @"stage5\room5040.rdt", offset = 150450 });

                foreach (Byte itemID in healAndWeapons)
                {
                    int index = rnd.Next(0, ninethLocations.Count);
                    q = 1;

                    f = File.Open(ninethLocations[index].path, FileMode.Open);
                    f.Seek(ninethLocations[index].offset, SeekOrigin.Begin);
                    f.WriteByte(itemID);
                    f.Seek((ninethLocations[index].offset + 1), SeekOrigin.Begin);
                    f.WriteByte(q);
                    sw.Write("ItemID 0x{0} -> {1}, offset {2} ", itemID.ToString("X2"), ninethLocations[index].path, ninethLocations[index].offset.ToString("X6"));
                    sw.WriteLine();

                    f.Close();
                    ninethLocations.RemoveAt(index);
                }

                spareLocations.AddRange(ninethLocations);
                // Tenth set: three items over nine spots, with 0x37 getting quantity 2; the six
                // leftovers join the spare list.
                healAndWeapons = new Byte[] { 0x27, 0x28, 0x37 };
                //10th env
                tenthLocations.Add(new itemSpot { path = @"stage5\room5070.rdt", offset = 104318 });
                tenthLocations.Add(new itemSpot { path = @"stage5\room5070.rdt", offset = 104600 });
                tenthLocations.Add(new itemSpot { path = @"stage5\room5070.rdt", offset = 104352 });
                tenthLocations.Add(new itemSpot { path = @"stage5\room50E0.rdt", offset = 52164 });
                tenthLocations.Add(new itemSpot { path = @"stage5\room50E0.rdt", offset = 52190 });
                tenthLocations.Add(new itemSpot { path = @"stage5\room50E0.rdt", offset = 52222 });
                tenthLocations.Add(new itemSpot { path = @"stage5\room5130.rdt", offset = 115996 });
                tenthLocations.Add(new itemSpot { path = @"stage5\room5030.rdt", offset = 81650 });
                tenthLocations.Add(new itemSpot { path = @"stage5\room50A0.rdt", offset = 167540 });

                foreach (Byte itemID in healAndWeapons)
                {
                    int index = rnd.Next(0, tenthLocations.Count);

                    switch (itemID)
                    {
                        case 0x37:
                            q = 2;
                            break;

                        default:
                            q = 1;
                            break;
                    }

                    f = File.Open(tenthLocations[index].path, FileMode.Open);
                    f.Seek(tenthLocations[index].offset, SeekOrigin.Begin);
                    f.WriteByte(itemID);
                    f.Seek((tenthLocations[index].offset + 1), SeekOrigin.Begin);
                    f.WriteByte(q);
                    sw.Write("ItemID 0x{0} -> {1}, offset {2} ", itemID.ToString("X2"), tenthLocations[index].path, tenthLocations[index].offset.ToString("X6"));
                    sw.WriteLine();

                    f.Close();
                    tenthLocations.RemoveAt(index);
                }

                // The spare list now holds 19 + 7 + 18 + 2 + 4 + 6 = 56 spots, or 57 in Hard Mode.
                spareLocations.AddRange(tenthLocations);

                sw.WriteLine();

                // The last set draws from the spare list: only 0x1c in Hard Mode, otherwise 0x07
                // and 0x05 as well.
                if (checkBox7.Checked)
                    healAndWeapons = new byte[] { 0x1c };
                else
                    healAndWeapons = new byte[] { 0x1c, 0x07, 0x05 };

                foreach (Byte itemID in healAndWeapons)
                {
                    int index = rnd.Next(0, spareLocations.Count);

                    switch (itemID)
                    {
                        case 0x05:
                        case 0x07:
                            // 0x05 and 0x07 get quantities from 1 to 6.
                            q = Convert.ToByte(rnd.Next(1, 7));
                            break;

                        default:
                            q = 1;
                            break;
                    }

                    f = File.Open(spareLocations[index].path, FileMode.Open);
                    f.Seek(spareLocations[index].offset, SeekOrigin.Begin);
                    f.WriteByte(itemID);
                    f.Seek((spareLocations[index].offset + 1), SeekOrigin.Begin);
                    f.WriteByte(q);
                    sw.Write("ItemID 0x{0} -> {1}, offset {2} ", itemID.ToString("X2"), spareLocations[index].path, spareLocations[index].offset.ToString("X6"));

                    // The spare list can hold the room10E0 and room1130 spots from the third pool,
                    // so the same companion writes apply here.
                    switch (spareLocations[index].path)
                    {
                        case @"stage1\room10E0.rdt":
                            {
                                if (spareLocations[index].offset == 142032)
                                {
                                    f.Seek(142206, SeekOrigin.Begin);
                                    f.WriteByte(itemID);
                                    f.Seek(142207, SeekOrigin.Begin);
                                    f.WriteByte(q);
                                    sw.Write("+ offset {0}", (142206).ToString("X6"));
                                }
                                sw.WriteLine();
                            }
                            break;

                        case @"stage1\room1130.rdt":
                            {
                                if (spareLocations[index].offset == 117486)
                                {
                                    f.Seek(117514, SeekOrigin.Begin);
                                    f.WriteByte(itemID);
                                    f.Seek(117515, SeekOrigin.Begin);
                                    f.WriteByte(q);
                                    sw.Write("+ offset {0}", (117514).ToString("X6"));
                                }
                                sw.WriteLine();
                            }
                            break;

                        default:
                            sw.WriteLine();
                            break;
                    }

                    f.Close();
                    spareLocations.RemoveAt(index);
                }

                sw.WriteLine();
            }
        }

        
        #endregion

        #region items/enemies rando

        /// <summary>
        /// Runs the ammo pass before the key-item pass, so key items overwrite any ammo slot the
        /// two share. Both draw from the same Random in that order.
        /// </summary>
        public void itemRando(Random rnd)
        {
            var itemRooms = new List<itemRoom>();
            
            this.initializeItemRooms(ref itemRooms);
            this.randomizeAmmoAndHeals(itemRooms, rnd);
            this.randomizeKeyItems(rnd);
        }

        #endregion
    #endregion

    #region Voices

        /// <summary>
        /// Only *.wav files are copied. A failure is shown and swallowed, and voiceRando then
        /// shuffles whatever was copied. GetFileName leaves the bare file name of each result that
        /// GetFiles returns.
        /// </summary>
        public static void copyVoices()
        {
            // Relative paths: the stored voice files under rndData\voice are copied into vData,
            // which RestoreFiles has just emptied.
            string sourcePath = @".\rndData\voice\";
            string targetPath = @".\vData\";
            try
            {
                string[] files = System.IO.Directory.GetFiles(sourcePath, "*.wav");
                foreach (string sourceFile in files)
                {
                    string fname = System.IO.Path.GetFileName(sourceFile);
                    System.IO.File.Copy(
                        System.IO.Path.Combine(sourcePath, fname),
                        System.IO.Path.Combine(targetPath, fname),
                        true);
                }
            }
            catch
            {
                MessageBox.Show("Error. Folder/Files missing?");
            }
        }

        /// <summary>
        /// Shuffles the files in vData into a random order and moves them into the voice folder,
        /// giving them the original names in turn. Every name ends up holding some file's content,
        /// and no file is used twice.
        /// </summary>
        public static void voiceRando(Random rnd)
        {
            // Paths come back in the form ".\vData\name", matching the folder string given.
            string[] voiceLines = System.IO.Directory.GetFiles(@".\vData\");
            List<string> voicesList = new List<string>(voiceLines);

            //randomize
            List<string> shuffledVoiceList = new List<string>();
            // Each step draws from the shrinking list and removes the pick, which yields a random
            // order: with three files, the draws come from 3, 2 and 1 entries. The same seed gives
            // the same mapping only if GetFiles lists the files in the same order.
            foreach (string vl in voiceLines)
            {
                int index = rnd.Next(0, voicesList.Count);
                shuffledVoiceList.Add(voicesList[index]);
                voicesList.RemoveAt(index);
            }

            int j = 0;
            //replace voices
            foreach (string vl in shuffledVoiceList)
            {
                // Substring(8) strips ".\vData\" (8 characters), so shuffled file j is moved to
                // the voice folder under the name of original file j. File.Move fails if that name
                // already exists there, which RestoreFiles rules out by emptying the folder.
                System.IO.File.Move(vl, @".\voice\" + voiceLines[j].Substring(8));
                j++;
            }

            // Only a notice is logged, not which file went where.
            using (StreamWriter sw = File.AppendText(Globals.seedLog))
            {
                sw.WriteLine();
                sw.WriteLine("**Dialogs randomized**");
            }
        }

        #endregion

    #region OST
        /// <summary>
        /// Refills bgmData1 from OST\1 and bgmData2 from OST\2. Each copy has its own try, so a
        /// failure in the first still lets the second run.
        /// </summary>
        public static void copyOst()
        {
            //We have to copy the original vaules first
            string sourcePath = @".\OST\1\";
            string targetPath = @".\bgmData1\";
            try
            {
                string[] files = System.IO.Directory.GetFiles(sourcePath, "*.wav");
                foreach (string sourceFile in files)
                {
                    string fname = System.IO.Path.GetFileName(sourceFile);
                    System.IO.File.Copy(
                        System.IO.Path.Combine(sourcePath, fname),
                        System.IO.Path.Combine(targetPath, fname),
                        true);
                }
            }
            catch
            {
                MessageBox.Show("Error. Folder/Files missing?");
            }

            sourcePath = @".\OST\2\";
            targetPath = @".\bgmData2\";
            try
            {
                string[] files = System.IO.Directory.GetFiles(sourcePath, "*.wav");
                foreach (string sourceFile in files)
                {
                    string fname = System.IO.Path.GetFileName(sourceFile);
                    System.IO.File.Copy(
                        System.IO.Path.Combine(sourcePath, fname),
                        System.IO.Path.Combine(targetPath, fname),
                        true);
                }
            }
            catch
            {
                MessageBox.Show("Error. Folder/Files missing?");
            }
        }

        /// <summary>
        /// Shuffles each of the two music folders separately and moves the files into Sound, so
        /// tracks only trade places within their own group.
        /// </summary>
        public static void ostRando(Random rnd)
        {
            string[] ostLines = System.IO.Directory.GetFiles(@".\bgmData1\");
            List<string> ostList = new List<string>(ostLines);

            //randomize
            List<string> shuffledOstList = new List<string>();
            foreach (string bgml in ostLines)
            {
                int index = rnd.Next(0, ostList.Count);
                shuffledOstList.Add(ostList[index]);
                ostList.RemoveAt(index);
            }

            int j = 0;
            //replace music
            foreach (string bgml in shuffledOstList)
            {
                // Substring(11) strips ".\bgmData1\" or ".\bgmData2\", both 11 characters long,
                // leaving the bare file name.
                System.IO.File.Move(bgml, @".\Sound\" + ostLines[j].Substring(11));
                j++;
            }

            //2nd part of ost
            ostLines = System.IO.Directory.GetFiles(@".\bgmData2\");
            // The second group is shuffled with the draws that follow the first group's. A move
            // into Sound fails on a name already there, so the two groups must not share a file
            // name.
            ostList = new List<string>(ostLines);

            //randomize
            shuffledOstList = new List<string>();
            foreach (string bgml in ostLines)
            {
                int index = rnd.Next(0, ostList.Count);
                shuffledOstList.Add(ostList[index]);
                ostList.RemoveAt(index);
            }

            j = 0;
            //replace music
            foreach (string bgml in shuffledOstList)
            {
                System.IO.File.Move(bgml, @".\Sound\" + ostLines[j].Substring(11));
                j++;
            }

            using (StreamWriter sw = File.AppendText(Globals.seedLog))
            {
                sw.WriteLine();
                sw.WriteLine("**Music randomized**");
            }
        }

        /// <summary>
        /// Overwrites single bytes of the executable one folder up, at fixed positions with fixed
        /// values. Button1Click calls it only in Hard Mode, right after RestoreFiles has copied
        /// rnd.dat over the executable, so the patches land on an unpatched copy each run.
        /// </summary>
        public void setEnemyDamage()
        {
            FileStream f;

            // FileMode.Open requires the executable to exist; if it is missing, the exception
            // leaves this method uncaught.
            f = File.Open(@".\..\biohazard.exe", FileMode.Open);

            // Each patch is a seek from the start of the file followed by one WriteByte.
            f.Seek(834248, SeekOrigin.Begin);
            f.WriteByte(0x20);
            //lickers bacon block
            f.Seek(834252, SeekOrigin.Begin);
            f.WriteByte(0x20);
            //mid hunter damage
            f.Seek(364600, SeekOrigin.Begin);
            f.WriteByte(24);
            //zombies mid damage
            f.Seek(432260, SeekOrigin.Begin);
            f.WriteByte(30);
            //spider damage
            f.Seek(307327, SeekOrigin.Begin);
            f.WriteByte(30);
            //t002 casquette zombies
            f.Seek(563426, SeekOrigin.Begin);
            f.WriteByte(30);
            //shotgun zombie
            f.Seek(133796, SeekOrigin.Begin);
            f.WriteByte(32);
            //handgun zombie
            f.Seek(134657, SeekOrigin.Begin);
            f.WriteByte(16);
            //m500 zombie
            f.Seek(137556, SeekOrigin.Begin);
            f.WriteByte(40);
            //flame thrower beast
            f.Seek(190042, SeekOrigin.Begin);
            f.WriteByte(43);
            //rocket zombie
            f.Seek(482306, SeekOrigin.Begin);
            f.WriteByte(36);
            //silences
            f.Seek(485959, SeekOrigin.Begin);
            f.WriteByte(40);
            //silences casquette
            f.Seek(626028, SeekOrigin.Begin);
            f.WriteByte(40);
            f.Seek(627074, SeekOrigin.Begin);
            f.WriteByte(40);
            f.Seek(629285, SeekOrigin.Begin);
            f.WriteByte(40);
            //2F guns
            f.Seek(86604, SeekOrigin.Begin);
            f.WriteByte(32);
            // Closing the stream flushes the patched bytes to disk.
            f.Close();
        }
        #endregion
    }
}
