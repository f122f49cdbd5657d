/*
 * Rewrites the working copies of the game's room files, voice and music folders and executable for
 * one randomized run, all driven by a single Random passed in from the form. The room passes open
 * a room file, seek to hard-coded offsets and overwrite single bytes: npcRando writes NPC bytes,
 * enemyRando writes enemy ids and poses plus one XML sound table per room, and itemRando writes
 * item ids and amounts. voiceRando and ostRando shuffle file names instead, and setEnemyDamage
 * patches bytes in the executable one folder up. CopyDir puts rndData and rnd.dat back over the
 * working folder and executable before the randomizers run. Log lines go to the one seed log named
 * in Globals.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Xml;

namespace re1rndJ
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Holds state shared by every method that writes the log. The static field is set once,
        /// when the class is first used, so all appends made during one process go to the same
        /// file.
        /// </summary>
        public static class Globals
        {
            /// <summary>
            /// The time separators are a bullet character rather than colons, which Windows does
            /// not allow in file names. The month name comes from the current culture. The path is
            /// relative to the working directory, and the file is created by the first AppendText.
            /// </summary>
            public static string seedLog = "SeedLog-" + DateTime.Now.ToString("dd MMMM yyyy HH•mm•ss") + ".txt";
        }
        
        /// <summary>
        /// Locates a run of enemy records inside a room file. randomizeEnemies writes the enemy id
        /// at offset + 1 of each record and, for some enemy kinds, the pose in the byte after it.
        /// </summary>
        public struct enemyBlock
        {
            /// <summary>
            /// Start of the first record of the run.
            /// </summary>
            public int offset;

            //for multiple offsets
            public int q;
        }

        /// <summary>
        /// One room whose enemies are replaced: the room file to patch, the XML sound table that
        /// goes with it, the record runs to overwrite, and the original enemy kind, which selects
        /// the replacement pool in randomizeEnemies.
        /// </summary>
        public struct enemyRoom
        {
            public string rdtPath;

            /// <summary>
            /// Path under rndData. processXmlFile reads the table there and saves the edited copy
            /// with the rndData\ prefix cut off.
            /// </summary>
            public string tablePath;

            public List<enemyBlock> blocks;

            /// <summary>
            /// Must match one of the names tested in randomizeEnemies. Any other value falls
            /// through to the final else branch and draws from beePythonRoomIds.
            /// </summary>
            public string enemyType;
        }
	
		/// <summary>
		/// One room's ammo and heal slots for randomizeAmmoAndHeals: the room file path, four
		/// characters cut from that path by insertOffsets, and the offset of each slot's item byte.
		/// The amount byte sits right after each item byte.
		/// </summary>
		public struct itemRoom
		{
			public string path;
			public string roomId;
			public List<int> offsets;			
		}

        /// <summary>
        /// Sound names for one enemy kind, written in order into the Sound/Entry nodes of a room's
        /// XML table. The position of each table in its list matters, because randomizeEnemies uses
        /// one index for both this list and the enemy list.
        /// </summary>
        public struct enemyTable
        {
            public string enemyName;

            public string[] strings;
        }

        /// <summary>
        /// One candidate replacement enemy. name selects the write path and the log text, id is the
        /// byte written at record offset + 1, and pose is the byte after it for the kinds that
        /// write one.
        /// </summary>
        public struct enemy
        {
            public string name;

            public byte id;
            public byte pose;
        }

        /// <summary>
        /// Helpers that put the unmodified files back before a run. Button1Click calls RestoreFiles
        /// first and stops if it returns false.
        /// </summary>
        public static class CopyDir
        {

            /// <summary>
            /// Wraps the two paths in DirectoryInfo objects and hands them to CopyAll. Both paths
            /// are relative to the working directory.
            /// </summary>
            public static void Copy(string sourceDirectory, string targetDirectory)
            {
                DirectoryInfo diSource = new DirectoryInfo(sourceDirectory);
                DirectoryInfo diTarget = new DirectoryInfo(targetDirectory);

                CopyAll(diSource, diTarget);
            }

            /// <summary>
            /// Copies a directory tree recursively, one call per subdirectory, overwriting files
            /// that already exist in the target. Files that exist only in the target are left in
            /// place.
            /// </summary>
            public static void CopyAll(DirectoryInfo source, DirectoryInfo target)
            {
                // Creating a directory that already exists does nothing, so an existing target is
                // accepted as is.
                Directory.CreateDirectory(target.FullName);

                // Copy each file into the new directory.
                foreach (FileInfo fi in source.GetFiles())
                {
                    // Passing true overwrites existing files, which lets a run replace the files
                    // patched by the previous run.
                    fi.CopyTo(Path.Combine(target.FullName, fi.Name), true);
                }

                // Copy each subdirectory.
                foreach (DirectoryInfo diSourceSubDir in source.GetDirectories())
                {
                    // CreateSubdirectory returns the target subfolder whether or not it already
                    // existed, so the recursive call has a folder to copy into.
                    DirectoryInfo nextTargetSubDir =
                        target.CreateSubdirectory(diSourceSubDir.Name);
                    CopyAll(diSourceSubDir, nextTargetSubDir);
                }
            }


            /// <summary>
            /// Copies rnd.dat over the executable one folder above the working directory. Returns
            /// true when the copy succeeds, and also when the executable is not found, in which
            /// case nothing is copied. Returns false after showing an error and asking the
            /// application to exit.
            /// </summary>
            public static bool RestoreExe()
            {
                try
                {
                    if (File.Exists(".\\..\\Biohazard.exe"))
                    {
                        // Clearing the attributes removes a read-only flag that would otherwise
                        // make the overwrite in File.Copy fail.
                        File.SetAttributes(".\\..\\Biohazard.exe", FileAttributes.Normal);
                        File.Copy(".\\rnd.dat", ".\\..\\Biohazard.exe", true);
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("Error. Biohazard.exe file could not be restored. Try closing the game, or open the rando as Admin.");
                    // Exit closes the windows once control returns to the message loop; the method
                    // that called RestoreExe keeps running until it returns, so false tells it to
                    // stop.
                    Application.Exit();
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Puts the working folder back to its starting state. It copies everything under
            /// rndData over the folder, empties the five folders that the voice and music steps
            /// fill, and then restores the executable. RestoreExe's result is passed through so the
            /// caller can stop on failure.
            /// </summary>
            public static bool RestoreFiles()
            {
                string sourcePath = ".\\rndData\\";
                string targetPath = ".\\";
                // Subfolders of rndData land as subfolders of the working directory. For example,
                // rndData\tables becomes tables, which is where processXmlFile saves its edited
                // tables.
                Copy(sourcePath, targetPath);
                // Deleting and then recreating empties each folder. Directory.Delete throws when
                // the folder is absent, and this method does not catch that, so each of the five
                // folders must exist before a run.
                Directory.Delete(".\\vData\\", true);
                Directory.CreateDirectory(".\\vData\\");
                // Windows paths ignore case, so this is the same folder that voiceRando moves
                // files into as .\voice. The rndData\voice subfolder copied above also lands here,
                // and it is removed along with the rest.
                Directory.Delete(".\\Voice\\", true);
                Directory.CreateDirectory(".\\Voice\\");
                Directory.Delete(".\\bgmData1\\", true);
                Directory.CreateDirectory(".\\bgmData1\\");
                Directory.Delete(".\\bgmData2\\", true);
                Directory.CreateDirectory(".\\bgmData2\\");
                Directory.Delete(".\\Sound\\", true);
                Directory.CreateDirectory(".\\Sound\\");

                return RestoreExe();
            }
        }


        /// <summary>
        /// Returns a uniform index from 0 to arr.Length - 1; for a five-byte pool, each index comes
        /// up with chance 1/5. An empty array yields 0, which the caller then uses as an index, so
        /// every pool passed in must be non-empty.
        /// </summary>
        public static int generateRandomIndex(byte[] arr, Random rnd)
        {
			return rnd.Next(0, arr.Length);        	
        }

        /// <summary>
        /// Draws one byte from npcs, logs it in hex between dashes (0x24 is logged as -0x24-), and
        /// overwrites the single byte at offset. The position is set with an explicit Seek, so
        /// calls on the same file can come in any offset order.
        /// </summary>
        public static void replaceNpc(FileStream f, int offset, Random rnd, byte[] npcs, StreamWriter sw)
        {

            int swapIndex = generateRandomIndex(npcs, rnd);
            sw.Write("-0x{0}-", npcs[swapIndex].ToString("X"));
            f.Seek(offset, SeekOrigin.Begin);
            f.WriteByte(npcs[swapIndex]);
        }


        /// <summary>
        /// Patches one NPC byte at each listed offset in a fixed set of room files, each byte drawn
        /// from the pool passed with that offset. Each room file is opened, patched and closed
        /// before the next one, and the log gets the room name followed by its drawn bytes. Every
        /// byte drawn here consumes one value from rnd. Adding, removing or reordering a call
        /// therefore shifts every later result for the same seed, including the enemy, voice and
        /// music steps that run afterwards.
        /// </summary>
        public static void npcRando(Random rnd)
        {
            
            // AppendText creates the log if needed and adds to the end. The using block flushes
            // and closes it even if opening a room file throws.
            using (System.IO.StreamWriter sw = File.AppendText(Globals.seedLog))
            {
	            // Several pools differ by only one or two values. A pool's contents decide which
	            // bytes can appear at the offsets paired with it, so editing a pool changes every
	            // room that uses it.
	            byte[] noSpecialSitAndIdle = new byte[] { 0x20, 0x21, 0x22, 0x23 };
	            byte[] noSpecialAndIdle = new byte[] { 0x20, 0x21, 0x22, 0x23, 0x24 };
	            byte[] npcNoSit = new byte[] { 0x20, 0x21, 0x23, 0x24 };
	            byte[] noSpecial2 = new byte[] { 0x20, 0x21, 0x22, 0x23, 0x24, 0x28 };
	            byte[] noSpecial3 = new byte[] { 0x20, 0x21, 0x22, 0x23, 0x24, 0x28 };
	            byte[] npcJustSlimes = new byte[] { 0x25, 0x26, 0x27, 0x28, 0x2A };
	            byte[] npcJustSlimes2 = new byte[] { };
	            byte[] npcJustSlimes3 = new byte[] { 0x20, 0x21, 0x22, 0x23, 0x27, 0x28 };
	            byte[] noSpecialNoPanic = new byte[] { 0x20, 0x21, 0x23, 0x24, 0x28 };
	            byte[] noSpecialNoPanic2 = new byte[] { 0x21, 0x22, 0x23, 0x24, 0x28 };

				sw.WriteLine("NPC:");

	            // FileMode.Open throws if the file is missing. The path is relative to the working
	            // directory.
	            FileStream rdtFile = File.Open("Stage1\\ROOM1061.RDT", System.IO.FileMode.Open);
	            sw.WriteLine("ROOM1061.RDT:");
	            replaceNpc(rdtFile, 0x2FC71, rnd, noSpecialAndIdle, sw);
	            replaceNpc(rdtFile, 0x2FCBD, rnd, noSpecialAndIdle, sw);
	            replaceNpc(rdtFile, 0x2FD13, rnd, noSpecialNoPanic, sw);
	            replaceNpc(rdtFile, 0x2FD6F, rnd, noSpecial2, sw);
	            replaceNpc(rdtFile, 0x2FDA7, rnd, noSpecialAndIdle, sw);
	            replaceNpc(rdtFile, 0x2FDBD, rnd, noSpecial2, sw);
	            sw.WriteLine();
	            // Closing releases the handle and pushes the written bytes to disk before rdtFile
	            // is reused for the next room.
	            rdtFile.Close();
                                
	
	            rdtFile = File.Open("Stage1\\ROOM1051.RDT", System.IO.FileMode.Open);
	            sw.WriteLine("ROOM1051.RDT:");
	            replaceNpc(rdtFile, 0x282FD, rnd, noSpecial2, sw);
	            sw.WriteLine();
	            rdtFile.Close(); 
	            

	            rdtFile = File.Open("Stage1\\ROOM1041.RDT", System.IO.FileMode.Open);
	            sw.WriteLine("ROOM1041.RDT:");
	            replaceNpc(rdtFile, 0xAE6D, rnd, npcJustSlimes, sw);
	            replaceNpc(rdtFile, 0xAEA3, rnd, npcJustSlimes, sw);
	            sw.WriteLine();
	            rdtFile.Close(); 
	            
 
	            rdtFile = File.Open("Stage1\\ROOM1151.RDT", System.IO.FileMode.Open);
	            sw.WriteLine("ROOM1151.RDT:");
	            replaceNpc(rdtFile, 0x22A7, rnd, noSpecial2, sw);
	            replaceNpc(rdtFile, 0x22BD, rnd, noSpecial2, sw);
	            sw.WriteLine();
	            rdtFile.Close(); 
	            

	            rdtFile = File.Open("Stage1\\ROOM1091.RDT", System.IO.FileMode.Open);
	            sw.WriteLine("ROOM1091.RDT:");
	            replaceNpc(rdtFile, 0x1CA93, rnd, noSpecial2, sw);
	            sw.WriteLine();
	            rdtFile.Close(); 
	            

	            rdtFile = File.Open("Stage2\\ROOM20A1.RDT", System.IO.FileMode.Open);
	            sw.WriteLine("ROOM20A1.RDT:");
	            replaceNpc(rdtFile, 0x17B2B, rnd, npcNoSit, sw);
	            sw.WriteLine();
	            rdtFile.Close(); 
	            

	            rdtFile = File.Open("Stage2\\ROOM2031.RDT", System.IO.FileMode.Open);
	            sw.WriteLine("ROOM2031.RDT:");
	            replaceNpc(rdtFile, 0x236C9, rnd, noSpecial2, sw);
	            sw.WriteLine();
	            rdtFile.Close(); 
	            

	            rdtFile = File.Open("Stage2\\ROOM2121.RDT", System.IO.FileMode.Open);
	            sw.WriteLine("ROOM2121.RDT:");
	            replaceNpc(rdtFile, 0x24737, rnd, npcJustSlimes, sw);
	            replaceNpc(rdtFile, 0x24765, rnd, noSpecialNoPanic, sw);
	            sw.WriteLine();
	            rdtFile.Close(); 
	            

	            rdtFile = File.Open("Stage2\\ROOM20D1.RDT", System.IO.FileMode.Open);
	            sw.WriteLine("ROOM20D1.RDT:");
	            replaceNpc(rdtFile, 0x29063, rnd, noSpecial2, sw);
	            replaceNpc(rdtFile, 0x290BF, rnd, noSpecial2, sw);
	            sw.WriteLine();
	            rdtFile.Close(); 
	            
	            
	            // Holds the values of noSpecial2 plus 0x27. It is also used further down, for
	            // ROOM40C1.
	            byte[] noSpecial2And5 = new byte[] { 0x20, 0x21, 0x22, 0x23, 0x24, 0x27, 0x28 };
	            rdtFile = File.Open("Stage2\\ROOM20E1.RDT", System.IO.FileMode.Open);
	            sw.WriteLine("ROOM20E1.RDT:");
	            replaceNpc(rdtFile, 0x10759, rnd, noSpecial2And5, sw);
	            sw.WriteLine();
	            rdtFile.Close(); 
	            

	            rdtFile = File.Open("Stage4\\ROOM40C1.RDT", System.IO.FileMode.Open);
	            sw.WriteLine("ROOM40C1.RDT:");
	            replaceNpc(rdtFile, 0x6515, rnd, noSpecial2And5, sw);
	            replaceNpc(rdtFile, 0x6659, rnd, noSpecialAndIdle, sw);
	            sw.WriteLine();
	            rdtFile.Close(); 

	            rdtFile = File.Open("Stage7\\ROOM70C1.RDT", System.IO.FileMode.Open);
	            sw.WriteLine("ROOM70C1.RDT:");
	            replaceNpc(rdtFile, 0x96BD, rnd, noSpecialAndIdle, sw);
	            sw.WriteLine();
	            rdtFile.Close();
	            

	            rdtFile = File.Open("Stage3\\ROOM3081.RDT", System.IO.FileMode.Open);
	            sw.WriteLine("ROOM3081.RDT:");
	            replaceNpc(rdtFile, 0x1AFF1, rnd, npcNoSit, sw);
	            replaceNpc(rdtFile, 0x1B02B, rnd, npcNoSit, sw);
	            replaceNpc(rdtFile, 0x1B047, rnd, npcNoSit, sw);
	            sw.WriteLine();
	            rdtFile.Close(); 
	            
	            rdtFile = File.Open("Stage3\\ROOM3091.RDT", System.IO.FileMode.Open);
	            sw.WriteLine("ROOM3091.RDT:");
	            replaceNpc(rdtFile, 0x2D7FB, rnd, npcNoSit, sw);
	            replaceNpc(rdtFile, 0x2D787, rnd, npcNoSit, sw);
	            replaceNpc(rdtFile, 0x2D79F, rnd, npcNoSit, sw);
	            sw.WriteLine();
	            rdtFile.Close(); 
	            

	            rdtFile = File.Open("Stage3\\ROOM30A1.RDT", System.IO.FileMode.Open);
	            sw.WriteLine("ROOM30A1.RDT:");
	            replaceNpc(rdtFile, 0xAB27, rnd, noSpecial2, sw);
	            replaceNpc(rdtFile, 0xAB5D, rnd, noSpecial2, sw);
	            replaceNpc(rdtFile, 0xABA5, rnd, noSpecialAndIdle, sw);
	            sw.WriteLine();
	            rdtFile.Close(); 


	            rdtFile = File.Open("Stage4\\ROOM4061.RDT", System.IO.FileMode.Open);
	            sw.WriteLine("ROOM4061.RDT:");
	            replaceNpc(rdtFile, 0x2506B, rnd, npcNoSit, sw);
	            sw.WriteLine();
	            rdtFile.Close(); 
	            

	            rdtFile = File.Open("Stage5\\ROOM5151.RDT", System.IO.FileMode.Open);
	            sw.WriteLine("ROOM5151.RDT:");
	            replaceNpc(rdtFile, 0x1FB, rnd, noSpecialNoPanic, sw);
	            replaceNpc(rdtFile, 0x243, rnd, noSpecialNoPanic, sw);
	            sw.WriteLine();
	            rdtFile.Close(); 
	            

	            rdtFile = File.Open("Stage5\\ROOM5141.RDT", System.IO.FileMode.Open);
	            sw.WriteLine("ROOM5141.RDT:");
	            replaceNpc(rdtFile, 0xEFD5, rnd, npcJustSlimes3, sw); 
	            replaceNpc(rdtFile, 0xEFF5, rnd, noSpecialNoPanic, sw);
	            replaceNpc(rdtFile, 0xF0AD, rnd, noSpecialNoPanic, sw);
	            sw.WriteLine();
	            rdtFile.Close(); 
	            

	            // A four-value pool, so each of its two offsets gets each value with chance 1/4.
	            byte[] zombiesAndSlimes = new byte[] { 0x20, 0x21, 0x27, 0x28 };
	            rdtFile = File.Open("Stage5\\ROOM5131.RDT", System.IO.FileMode.Open);
	            sw.WriteLine("ROOM5131.RDT:");
	            replaceNpc(rdtFile, 0x1C6B7, rnd, zombiesAndSlimes, sw);
	            replaceNpc(rdtFile, 0x1C725, rnd, zombiesAndSlimes, sw);
	            replaceNpc(rdtFile, 0x1C6EB, rnd, noSpecialNoPanic, sw);
	            sw.WriteLine();
	            rdtFile.Close(); 
	            

	            rdtFile = File.Open("Stage5\\ROOM5021.RDT", System.IO.FileMode.Open);
	            sw.WriteLine("ROOM5021.RDT:");
	            replaceNpc(rdtFile, 0x4959, rnd, noSpecial2, sw);
	            replaceNpc(rdtFile, 0x496F, rnd, noSpecial2, sw);
	            sw.WriteLine();
	            rdtFile.Close();
	            

	            rdtFile = File.Open("Stage5\\ROOM5001.RDT", System.IO.FileMode.Open);
	            sw.WriteLine("ROOM5001.RDT:");
	            replaceNpc(rdtFile, 0xCF49, rnd, noSpecial2, sw);
	            replaceNpc(rdtFile, 0xCF27, rnd, noSpecial2, sw);
	            sw.WriteLine();
	            rdtFile.Close(); 

	            rdtFile = File.Open("Stage5\\ROOM5011.RDT", System.IO.FileMode.Open);
	            sw.WriteLine("ROOM5011.RDT:");
	            replaceNpc(rdtFile, 0x1BDD3, rnd, noSpecial2, sw);
	            replaceNpc(rdtFile, 0x1BDB1, rnd, noSpecial2, sw);
	            sw.WriteLine();
	            rdtFile.Close(); 
	            

	            rdtFile = File.Open("Stage5\\ROOM5121.RDT", System.IO.FileMode.Open);
	            sw.WriteLine("ROOM5121.RDT:");
	            replaceNpc(rdtFile, 0xAF53, rnd, noSpecialNoPanic2, sw);
	            sw.WriteLine();
	            rdtFile.Close(); 
	            

	            rdtFile = File.Open("Stage5\\ROOM50B1.RDT", System.IO.FileMode.Open);
	            sw.WriteLine("ROOM50B1.RDT:");
	            replaceNpc(rdtFile, 0x14B45, rnd, noSpecialNoPanic2, sw);
	            replaceNpc(rdtFile, 0x14B6B, rnd, noSpecialNoPanic2, sw);
	            sw.WriteLine();
	            rdtFile.Close(); 
	            

	            rdtFile = File.Open("Stage5\\ROOM5081.RDT", System.IO.FileMode.Open);
	            sw.WriteLine("ROOM5081.RDT:");
	            replaceNpc(rdtFile, 0x481, rnd, noSpecialNoPanic2, sw);
	            sw.WriteLine();
	            rdtFile.Close(); 
	            
	            
	            sw.WriteLine();
            }



        }

        
        /// <summary>
        /// Fills tables with one sound-name list per enemy kind, in the same order that
        /// initializeEnemyList adds enemies: Crow at 0 through Liana at 14. randomizeEnemies uses
        /// one index for both lists. Inserting, removing or reordering an entry here without doing
        /// the same there makes the sound table disagree with the enemy written to the room.
        /// </summary>
        public static void initializeEnemyTables(ref List<enemyTable> tables)
        {
            // enemyTable is a struct, so Add stores a copy. Reusing et works because each entry is
            // given its own new strings array.
            enemyTable et;

            et.enemyName = "Crow";
            et.strings = new string[]{  "RVcar1", "RVpat", "RVcar2",
                                    "RVwing1", "RVwing2", "RVfryed" };
            tables.Add(et);
            et.enemyName = "Bee";
            et.strings = new string[]{  "bee4_ed", "hatinage", "bee_fumu" };
            tables.Add(et);
            et.enemyName = "Python";
            et.strings = new string[] { "PY_mena", "PY_hit2", "PY_fall" };
            tables.Add(et);
            et.enemyName = "Dog";
            et.strings = new string[]{  "cer_foot", "cer_taoA", "cer_unar",
                                "cer_bite", "cer_cryA", "cer_taoB", "cer_jkMX",
                                "cer_kamu", "cer_cryB", "cer_runMX"  };
            tables.Add(et);
            et.enemyName = "Hunter";
            et.strings = new string[]{  "HU_walkA", "HU_walkB", "HU_jump",
									"HU_att", "HU_land", "HU_smash", "HU_dam", "HU_Nout"  };
            tables.Add(et);
            et.enemyName = "Quimera";
            et.strings = new string[]{  "FL_walk", "FL_jump", "steam_b", "FL_ceil",
                                "FL_fall", "FL_slash", "FL_att", "FL_dam", "FL_out"  };
            tables.Add(et);
            et.enemyName = "Zombie";
            et.strings = new string[]{  "z_taore", "z_ftL", "z_ftR", "z_kamu",
                                "z_aoya02", "z_aoya01", "z_head", "z_Hkick", "z_Ugoron", "z_aoya03"  };
            tables.Add(et);
            et.enemyName = "Neptune";
            et.strings = new string[]{  "nep_attB", "nep_attA", "nep_nomu",
                                "nep_tura", "nep_twis", "nep_jump"  };
            tables.Add(et);
            et.enemyName = "Spider";
            et.strings = new string[]{  "kuasi_A", "kuasi_B", "kuasi_C", "sp_rakk",
                        "sp_atck", "sp_bomb", "sp_fumu", "sp_Doku", "sp_sank2"  };
            tables.Add(et);
            et.enemyName = "B. Tiger";
            et.strings = new string[]{  "kuasi_A", "kuasi_B", "kuasi_C", "sp_rakk",
                            "sp_atck", "sp_bomb", "sp_fumu", "sp_Doku", "poison"  };
            tables.Add(et);
            et.enemyName = "Yawn";
            et.strings = new string[]{  "GV_move","GV_dino","GV_p_at","GV_swing",
                                "GV_bite", "GV_blood","GV_gulpA","GV_gulpB"  };
            tables.Add(et);
            et.enemyName = "Yawn 2";
            et.strings = new string[]{  "GV_move","GV_dino","GV_p_at","GV_swing",
                                "GV_bite", "GV_blood","GV_gulpA","GV_gulpB"  };
            tables.Add(et);
            et.enemyName = "Tyrant";
            et.strings = new string[]{  "TY_foot", "TY_kaze",
                        "TY_slice", "TY_HIT", "TY_trist", "", "TY_taore", "TY_nage"  };
            tables.Add(et);
            et.enemyName = "Tyrant 2";
            et.strings = new string[]{  "TY_foot", "TY_kaze",
                        "TY_slice", "TY_HIT", "TY_trist", "TY_slef", "", "TY_nage"  };
            tables.Add(et);
            et.enemyName = "Liana";
            et.strings = new string[]{  "VN_kazea", "VN_hitA", "VN_hitB",
											"VN_sime", "VN_OUT"  };
            tables.Add(et);
        }

        /// <summary>
        /// Lists every room whose enemies are replaced, with its room file, XML table, record runs
        /// and original enemy kind. randomizeEnemies walks this list in order and draws from rnd
        /// for each room, so the order here is part of what a seed produces.
        /// </summary>
        public static void initializeEnemyRooms(ref List<enemyRoom> enemyRooms)
        {
			
            // er and ebl are structs that Add copies into the lists, so reassigning their fields
            // later does not change entries already added.
            enemyRoom er;
            
            er.rdtPath = "stage1\\ROOM1041.RDT";              
            er.tablePath = "rndData\\tables\\room_104.xml";
            er.enemyType = "Zombie";
            enemyBlock ebl;
            ebl.offset = 0xAE38;
            ebl.q = 1;
            // Each room needs a new list. List is a reference type, so reusing one list would make
            // every room added so far share the same, growing, set of blocks.
            er.blocks = new List<enemyBlock>();
            er.blocks.Add(ebl);
            ebl.offset = 0xAE50;
            ebl.q = 1;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);


            er.rdtPath = "stage1\\ROOM1081.RDT";
            er.tablePath = "rndData\\tables\\room_108.xml";
            er.enemyType = "Dog";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0x19796;
            ebl.q = 1;
            er.blocks.Add(ebl);
            ebl.offset = 0x197EE;
            ebl.q = 1;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);


            er.rdtPath = "stage1\\ROOM10A1.RDT";
            er.tablePath = "rndData\\tables\\room_10A.xml";
            er.enemyType = "Zombie";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0xF568;
            // q = 2 covers two consecutive records: the id bytes land at 0xF569 and at 0xF57F
            // (0xF568 + 0x16 + 1).
            ebl.q = 2;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);


            er.rdtPath = "stage1\\ROOM10B1.RDT";
            er.tablePath = "rndData\\tables\\room_10B.xml";
            er.enemyType = "Zombie";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0x113DC;
            ebl.q = 1;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);


            er.rdtPath = "stage2\\ROOM2071.RDT";
            er.tablePath = "rndData\\tables\\room_207.xml";
            er.enemyType = "Zombie";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0x1C5C4;
            ebl.q = 2;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);


            er.rdtPath = "stage2\\ROOM2041.RDT";
            er.tablePath = "rndData\\tables\\room_204.xml";
            er.enemyType = "Zombie";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0x9D58;
            ebl.q = 2;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);


            er.rdtPath = "stage2\\ROOM2021.RDT";
            er.tablePath = "rndData\\tables\\room_202.xml";
            er.enemyType = "Zombie";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0x29204;
            ebl.q = 2;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);


            er.rdtPath = "stage2\\ROOM2011.RDT";
            er.tablePath = "rndData\\tables\\room_201.xml";
            er.enemyType = "Zombie";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0x41A52;
            ebl.q = 2;
            er.blocks.Add(ebl);
            ebl.offset = 0x41A84;
            ebl.q = 1;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);


            er.rdtPath = "stage1\\ROOM1011.RDT";
            er.tablePath = "rndData\\tables\\room_101.xml";
            er.enemyType = "Zombie";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0x24CAA;
            ebl.q = 3;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);


            er.rdtPath = "stage1\\ROOM1031.RDT";
            er.tablePath = "rndData\\tables\\room_103.xml";
            er.enemyType = "Zombie";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0x1AAB8;
            ebl.q = 2;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);


            er.rdtPath = "stage1\\ROOM10E1.RDT";
            er.tablePath = "rndData\\tables\\room_10E.xml";
            er.enemyType = "Zombie";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0x22B54;
            ebl.q = 1;
            er.blocks.Add(ebl);
            ebl.offset = 0x22C06;
            ebl.q = 1;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);


            er.rdtPath = "stage2\\ROOM20E1.RDT";
            er.tablePath = "rndData\\tables\\room_20E.xml";
            er.enemyType = "Zombie";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0x1072E;
            ebl.q = 1;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);


            er.rdtPath = "stage2\\ROOM2101.RDT";
            er.tablePath = "rndData\\tables\\room_210.xml";
            er.enemyType = "Yawn";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0x2D684;
            ebl.q = 1;
            er.blocks.Add(ebl);
            ebl.offset = 0x2D69C;
            ebl.q = 1;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);
            

            er.rdtPath = "stage1\\ROOM1171.RDT";
            er.tablePath = "rndData\\tables\\room_117.xml";
            er.enemyType = "Crow";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0x19C16;
            // Six back-to-back records starting at 0x19C16, all given the same enemy.
            ebl.q = 6;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);
            

            er.rdtPath = "stage1\\ROOM1121.RDT";
            er.tablePath = "rndData\\tables\\room_112.xml";
            er.enemyType = "Zombie";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0x17932;
            ebl.q = 1;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);


            er.rdtPath = "stage1\\ROOM11A1.RDT";
            er.tablePath = "rndData\\tables\\room_11A.xml";
            er.enemyType = "Dog";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0x355C;
            ebl.q = 1;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);


            er.rdtPath = "stage3\\ROOM3001.RDT";
            er.tablePath = "rndData\\tables\\room_300.xml";
            er.enemyType = "Dog";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0x1600C;
            ebl.q = 2;
            er.blocks.Add(ebl);
            ebl.offset = 0x1603E;
            ebl.q = 1;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);


            er.rdtPath = "stage3\\ROOM3011.RDT";
            er.tablePath = "rndData\\tables\\room_301.xml";
            er.enemyType = "Python";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0x35DDC;
            ebl.q = 7;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);


            er.rdtPath = "stage3\\ROOM3021.RDT";
            er.tablePath = "rndData\\tables\\room_302.xml";
            er.enemyType = "Dog";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0x18F9C;
            ebl.q = 2;
            er.blocks.Add(ebl);
            ebl.offset = 0x18FCE;
            ebl.q = 1;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);
            

            er.rdtPath = "stage3\\ROOM3041.RDT";
            er.tablePath = "rndData\\tables\\room_304.xml";
            er.enemyType = "Dog";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0x662C;
            ebl.q = 2;
            er.blocks.Add(ebl);
            ebl.offset = 0x665E;
            ebl.q = 1;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);
            

            er.rdtPath = "stage4\\ROOM4011.RDT";
            er.tablePath = "rndData\\tables\\room_401.xml";
            er.enemyType = "Zombie";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0x1E5EA;
            ebl.q = 2;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);


            er.rdtPath = "stage4\\ROOM4041.RDT";
            er.tablePath = "rndData\\tables\\room_404.xml";
            er.enemyType = "Spider";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0x440B0;
            ebl.q = 2;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);


            er.rdtPath = "stage4\\ROOM4071.RDT";
            er.tablePath = "rndData\\tables\\room_407.xml";
            er.enemyType = "Zombie";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0x15390;
            ebl.q = 1;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);


            er.rdtPath = "stage4\\ROOM4081.RDT";
            er.tablePath = "rndData\\tables\\room_408.xml";
            er.enemyType = "Bee";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0x30B4A;
            ebl.q = 8;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);


            er.rdtPath = "stage4\\ROOM40E1.RDT";
            er.tablePath = "rndData\\tables\\room_40E.xml";
            er.enemyType = "Neptune";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0x1E8E0;
            ebl.q = 3;
            er.blocks.Add(ebl);
            ebl.offset = 0x1E924;
            ebl.q = 3;
            er.blocks.Add(ebl);
            ebl.offset = 0x1E968;
            ebl.q = 3;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);


            er.rdtPath = "stage4\\ROOM40B1.RDT";
            er.tablePath = "rndData\\tables\\room_40B.xml";
            er.enemyType = "Zombie";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0x11B18;
            ebl.q = 1;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);


            er.rdtPath = "stage6\\ROOM60A1.RDT";
            er.tablePath = "rndData\\tables\\room_60A.xml";
            er.enemyType = "Hunter";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0xF59C;
            ebl.q = 1;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);


            er.rdtPath = "stage6\\ROOM60B1.RDT";
            er.tablePath = "rndData\\tables\\room_60B.xml";
            er.enemyType = "Hunter";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0x11426;
            ebl.q = 1;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);


            er.rdtPath = "stage7\\ROOM7071.RDT";
            er.tablePath = "rndData\\tables\\room_707.xml";
            er.enemyType = "Hunter";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0x1C624;
            ebl.q = 2;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);


            er.rdtPath = "stage7\\ROOM70C1.RDT";
            er.tablePath = "rndData\\tables\\room_70C.xml";
            er.enemyType = "Yawn 2";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0x9676;
            ebl.q = 1;
            er.blocks.Add(ebl);
            ebl.offset = 0x968E;
            ebl.q = 1;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);


            er.rdtPath = "stage7\\ROOM71A1.RDT";
            er.tablePath = "rndData\\tables\\room_71A.xml";
            er.enemyType = "Zombie";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0xAB82;
            ebl.q = 2;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);


            er.rdtPath = "stage7\\ROOM71B1.RDT";
            er.tablePath = "rndData\\tables\\room_71B.xml";
            er.enemyType = "Zombie";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0x9102;
            ebl.q = 3;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);


            er.rdtPath = "stage7\\ROOM71C1.RDT";
            er.tablePath = "rndData\\tables\\room_71C.xml";
            er.enemyType = "Zombie";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0x2533A;
            ebl.q = 2;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);


            er.rdtPath = "stage7\\ROOM7131.RDT";
            er.tablePath = "rndData\\tables\\room_713.xml";
            er.enemyType = "Zombie";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0x22D6C;
            ebl.q = 2;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);
            

            er.rdtPath = "stage7\\ROOM7161.RDT";
            er.tablePath = "rndData\\tables\\room_716.xml";
            er.enemyType = "Zombie";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0x33C4A;
            ebl.q = 2;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);
            

            er.rdtPath = "stage7\\ROOM7141.RDT";
			er.tablePath = "rndData\\tables\\room_714.xml";
            er.enemyType = "Zombie";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0x19FCE;
            ebl.q = 3;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);


            er.rdtPath = "stage6\\ROOM6041.RDT";
            er.tablePath = "rndData\\tables\\room_604.xml";
            er.enemyType = "Hunter";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0xAE20;
            ebl.q = 2;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);


            er.rdtPath = "stage6\\ROOM6081.RDT";
            er.tablePath = "rndData\\tables\\room_608.xml";
            er.enemyType = "Spider";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0x19754;
            ebl.q = 2;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);


            er.rdtPath = "stage6\\ROOM6091.RDT";
			er.tablePath = "rndData\\tables\\room_609.xml";
            er.enemyType = "Hunter";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0x1CAAA;
            ebl.q = 1;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);
            

            er.rdtPath = "stage3\\ROOM3091.RDT";
            er.tablePath = "rndData\\tables\\room_309.xml";
            er.enemyType = "Hunter";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0x2D83C;
            ebl.q = 2;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);
            

            er.rdtPath = "stage3\\ROOM3081.RDT";
            er.tablePath = "rndData\\tables\\room_308.xml";
            er.enemyType = "Hunter";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0x1B07C;
            ebl.q = 1;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);
            

            er.rdtPath = "stage3\\ROOM30B1.RDT";
            er.tablePath = "rndData\\tables\\room_30B.xml";
            er.enemyType = "Hunter";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0x2E7EC;
            ebl.q = 2;
            er.blocks.Add(ebl);
            ebl.offset = 0x2E81E;
            ebl.q = 2;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);
            

            er.rdtPath = "stage3\\ROOM30C1.RDT";
            er.tablePath = "rndData\\tables\\room_30C.xml";
            er.enemyType = "B. Tiger";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0x3B6;
            ebl.q = 1;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);
            

            er.rdtPath = "stage3\\ROOM30D1.RDT";
            er.tablePath = "rndData\\tables\\room_30D.xml";
            er.enemyType = "Python";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0x382;
            ebl.q = 8;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);
            

            er.rdtPath = "stage5\\ROOM5031.RDT";
            er.tablePath = "rndData\\tables\\room_503.xml";
            er.enemyType = "Zombie";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0x13F08;
            ebl.q = 2;
            er.blocks.Add(ebl);
            ebl.offset = 0x13F54;
            ebl.q = 3;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);
            

            er.rdtPath = "stage5\\ROOM5051.RDT";
            er.tablePath = "rndData\\tables\\room_505.xml";
            er.enemyType = "Zombie";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0x3068E;
            ebl.q = 1;
            er.blocks.Add(ebl);
            ebl.offset = 0x306E8;
            ebl.q = 1;
            er.blocks.Add(ebl);
            ebl.offset = 0x30742;
            ebl.q = 1;
            er.blocks.Add(ebl);
            ebl.offset = 0x3079C;
            ebl.q = 1;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);
            

            er.rdtPath = "stage5\\ROOM50C1.RDT";
            er.tablePath = "rndData\\tables\\room_50C.xml";
            er.enemyType = "Zombie";
            er.blocks = new List<enemyBlock>();
            ebl.offset = 0xD828;
            ebl.q = 2;
            er.blocks.Add(ebl);
            enemyRooms.Add(er);
        }

        //Returns one of the following (0x00, 0x01, 0x11) that are Zombie Ids
        public static byte getZombieId(Random rnd)
        {
            //the type will not matter for the execution, only for the character model rendering
            byte[] id = {0x00, 0x01, 0x11};
            // Each of the three values has chance 1/3. The draw happens once per run, in
            // initializeEnemyList.
            return id[rnd.Next(0, id.Length)];

        }


        /// <summary>
        /// Builds the replacement candidates in the order that the index arrays in randomizeEnemies
        /// assume: 0 Crow, 1 Bee, 2 Python, 3 Dog, 4 Hunter, 5 Quimera, 6 Zombie, 7 Neptune, 8
        /// Spider, 9 B. Tiger, 10 Yawn, 11 Yawn 2, 12 Tyrant, 13 Tyrant 2, 14 Liana. The order must
        /// also match initializeEnemyTables.
        /// </summary>
        public static void initializeEnemyList(ref List<enemy> enemyList, Random rnd)
        {
			//normal enemy list
			
            enemy en;
            en.name = "Crow";
            en.id = 5;
            en.pose = 0;
            enemyList.Add(en);

            en.name = "Bee";
            en.id = 7;
            en.pose = 0;
            enemyList.Add(en);

            en.name = "Python";
            en.id = 10;
            en.pose = 0;
            enemyList.Add(en);

            en.name = "Dog";
            en.id = 2;
            en.pose = 0;
            enemyList.Add(en);

            en.name = "Hunter";
            en.id = 6;
            en.pose = 0;
            enemyList.Add(en);

            en.name = "Quimera";
            en.id = 9;
            en.pose = 0;
            enemyList.Add(en);

            en.name = "Zombie";
            // Drawn once here, so every room that gets a Zombie in this run gets the same id. This
            // is the only draw from rnd during list setup, and it comes before any per-room draw.
            en.id = getZombieId(rnd);
            en.pose = 0;
            enemyList.Add(en);

            en.name = "Neptune";
            en.id = 11;
            en.pose = 0;
            enemyList.Add(en);

            en.name = "Spider";
            en.id = 3;
            en.pose = 0;
            enemyList.Add(en);

            en.name = "B. Tiger";
			en.id = 4;
			en.pose = 0;
			enemyList.Add(en);

            en.name = "Yawn";
            en.id = 13;
            // Yawn, Yawn 2 and Liana carry a nonzero pose. A pose byte is written only for the
            // kinds in the first case group of the write switch in randomizeEnemies, and all three
            // are in that group.
            en.pose = 6;
            enemyList.Add(en);

            en.name = "Yawn 2";
            en.id = 18;
            en.pose = 6;
            enemyList.Add(en);

            en.name = "Tyrant";
            en.id = 12;
            en.pose = 0;
            enemyList.Add(en);

            en.name = "Tyrant 2";
            en.id = 16;
            en.pose = 0;
            enemyList.Add(en);

            en.name = "Liana";
            en.id = 15;
            en.pose = 2;
            enemyList.Add(en);			
        }

        #region modifyXml
        /// <summary>
        /// Loads the room's XML table from path and replaces the text of Sound/Entry[1],
        /// Sound/Entry[2] and so on with the enemy's sound names in order. It then saves the result
        /// under the working folder and logs the saved path. Entries past the end of the enemy's
        /// list keep their old text. SelectSingleNode returns null for a missing entry, and setting
        /// InnerText on null throws, so a table needs as many Entry nodes as the chosen enemy has
        /// names: up to ten, for Dog and Zombie.
        /// </summary>
        public static void processXmlFile(List<enemyTable> tables, string path, int enemyIndex, StreamWriter sw)
        {

            XmlDocument doc = new XmlDocument();
            doc.Load(path);

            string xPath;
            // XPath positions start at 1, which is why the counter starts at 1 rather than 0.
            int i = 1;
           
            //Sound and Animation changes only
            foreach (string str in tables[enemyIndex].strings)
            {
                xPath = "Sound/Entry[]";
                // Inserting at position 12 places the number inside the brackets: with i = 3, the
                // path becomes Sound/Entry[3].
                xPath = xPath.Insert(12, i.ToString());
                XmlNode node = doc.SelectSingleNode(xPath);
                node.InnerText = str;
                i++;
            }
            
            //path is still pointing to rndData\tables\, we need to take it out
            path = path.Substring(8, 19);
            // Substring(8, 19) keeps exactly the 19 characters after the 8-character rndData\
            // prefix, so rndData\tables\room_104.xml becomes tables\room_104.xml. This works only
            // while every tablePath keeps the room_XXX.xml form, as all entries in
            // initializeEnemyRooms do.
            doc.Save(path);
            // Ends the log line that randomizeEnemies began with Write.
            sw.WriteLine(" + {0}", path);
        }
        #endregion


        //hard mode randomizes the enemies toward a more hard enemies
        public static void randomizeEnemies(List<enemyTable> enemyTables, List<enemyRoom> enemyRooms, List<enemy> enemyList, bool hardEnemies, Random rnd)
        {


            // Walks enemyRooms in order. For each room it picks a replacement, patches the room's
            // records, and then edits the room's XML table. The pick draws one value from rnd,
            // except in Neptune rooms, which take entry 7 with no draw. The chosen index serves
            // both enemyList and enemyTables.
            using (System.IO.StreamWriter sw = File.AppendText(Globals.seedLog))
            {
                sw.WriteLine("Enemy list:");
                sw.WriteLine();
                

	            FileStream rdtFile;
	            enemy e;
	            int index;
	            // Counts rooms that drew index 12 (Tyrant in the list order). The count is checked
	            // after the loop.
	            int tyrantCount = 0;
	
	            //other options to randomize
				int[] easyEnemies = { 1, 2, 3, 3, 3, 3, 4, 4, 4, 4, 6, 6, 6, 6, 6};
				// Repeated ids weight the draw. In normal mode, the 15 entries give Zombie (6) a
				// chance of 5/15, Dog (3) and Hunter (4) 4/15 each, and Bee (1) and Python (2)
				// 1/15 each. Hard mode drops Python and gives Dog and Hunter 3/9 each, Zombie 2/9
				// and Bee 1/9.
				if (hardEnemies) easyEnemies = new int[] { 1, 3, 3, 3, 4, 4, 4, 6, 6 };
	            int[] easyEnemies2 = { 1, 3, 3, 3, 4, 4, 4, 4, 14, 14};
				int[] tutorialIds = { 0, 1, 1, 1, 14 };            
				int[] dogRoomIds = { 1, 1, 2, 3, 3, 14, 14 };
	            int[] quimeraRoomIds = { 1, 2, 5 };            
				int[] spiderTiger = { 1, 2, 8, 9, 9, 9, 9 };
				int[] beePythonRoomIds = { 1, 2, 14 };
				int[] ids;

				// Contains compares strings exactly, including case, so these entries must match
				// rdtPath in initializeEnemyRooms letter for letter.
				List<string> exceptionsRdtPath = new List<string>();
				exceptionsRdtPath.Add("stage1\\ROOM10B1.RDT"); //office1 - unkillable zombie
				exceptionsRdtPath.Add("stage1\\ROOM1111.RDT"); //parking1 - unkillable dogs
				exceptionsRdtPath.Add("stage4\\ROOM4071.RDT"); //sewers1 - unkillable zombie
				exceptionsRdtPath.Add("stage4\\ROOM40B1.RDT"); //sewers4
				exceptionsRdtPath.Add("stage6\\ROOM60B1.RDT"); //lakeSide
				exceptionsRdtPath.Add("stage1\\ROOM1121.RDT"); //entrance to underground		

	            foreach (enemyRoom er in enemyRooms)
	            {
	            	// Opened before the pick so the record writes below can use it. It is closed
	            	// after every block of this room has been written.
	            	rdtFile = File.Open(er.rdtPath, System.IO.FileMode.Open);

					// Checked first, so a listed room ignores its enemyType. The pool gives Bee
					// 4/7 and Yawn, Yawn 2 and Tyrant 1/7 each.
					if(exceptionsRdtPath.Contains(er.rdtPath))
	            	{
	            		ids = new int[] { 1, 1, 1, 1, 10, 11, 12 };
	            		index = ids[rnd.Next(0, ids.Length)];
	            		e = enemyList[index];
	            	}
	            	else if(er.enemyType == "Crow")
	            	{
		                // tutorialIds gives Bee 3/5 and Crow and Liana 1/5 each.
		                index = tutorialIds[rnd.Next(0, tutorialIds.Length)];
		                e = enemyList[index];            		
	            	}
	            	else if(er.enemyType == "Bee")
	            	{
		                // An even split: Bee, Python and Liana each have chance 1/3.
		                index = beePythonRoomIds[rnd.Next(0, beePythonRoomIds.Length)];
	    	            e = enemyList[index];
	            	}
	            	else if(er.enemyType == "Python")
	            	{
	            		index = beePythonRoomIds[rnd.Next(0, beePythonRoomIds.Length)];
						e = enemyList[index];
	            	}
	            	else if(er.enemyType == "Dog")
	            	{
	            		// Bee 2/7, Python 1/7, Dog 2/7 and Liana 2/7.
	            		index = dogRoomIds[rnd.Next(0, dogRoomIds.Length)];
	            		e = enemyList[index];
	            	}
	            	else if(er.enemyType == "Hunter"
	            	        || er.enemyType == "Zombie")
	            	{
		                // Two rooms get their own pools. Every other Hunter or Zombie room uses
		                // easyEnemies, which hard mode reshapes.
		                switch(er.rdtPath)
		                {
		                    case "stage1\\ROOM1041.RDT":
		                        // easyEnemies2 gives Bee 1/10, Dog 3/10, Hunter 4/10 and Liana
		                        // 2/10.
		                        index = easyEnemies2[rnd.Next(0, easyEnemies2.Length)];
		                        e = enemyList[index]; 
		                        break;
		                    case "stage1\\ROOM10E1.RDT":
		                    	// Bee, Python, Yawn 2 and Tyrant, 1/4 each.
		                    	ids = new int[] { 1, 2, 11, 12 };
								index = ids[rnd.Next(0, ids.Length)];
		                        e = enemyList[index]; 
		                        break;
		                    default:
		                        index = easyEnemies[rnd.Next(0, easyEnemies.Length)];
		                        e = enemyList[index];            	              
		                        break;
		                }
	            	}
	            	else if(er.enemyType == "Quimera")
	            	{
	            		index = quimeraRoomIds[rnd.Next(0, quimeraRoomIds.Length)];
						e = enemyList[5];
					}
	            	else if(er.enemyType == "Neptune")
	            	{
	            		// Neptune rooms keep entry 7 (Neptune itself) and make no draw from rnd.
	            		index = 7;
	            		e = enemyList[index];
	            	}
	            	else if(er.enemyType == "Spider" 
	            	        || er.enemyType == "B. Tiger")
	            	{

						// Bee, Python and Spider have 1/7 each, and B. Tiger has 4/7.
						index = spiderTiger[rnd.Next(0, spiderTiger.Length)];            		
	            		e = enemyList[index];
	            	}
	            	else if(er.enemyType == "Yawn")
	            	{
	            		// Eleven entries: Bee 3/11, Python 3/11, Yawn 1/11, Yawn 2 1/11 and Tyrant
	            		// 3/11.
	            		ids = new int[] { 1, 1, 1, 2, 2, 2, 10, 11, 12, 12, 12 };
	            		index = ids[rnd.Next(0, ids.Length)];
						e = enemyList[index];
	            	}
	            	else if(er.enemyType == "Yawn 2")
	            	{
	            		// Bee 3/7, Yawn 2 1/7 and Tyrant 3/7.
	            		ids = new int[] { 1, 1, 1, 11, 12, 12, 12 };
	            		index = ids[rnd.Next(0, ids.Length)];
						e = enemyList[index];
					}
	            	else if(er.enemyType == "Tyrant")
	            	{
	            		ids = new int[] { 1, 12 };
	            		index = ids[rnd.Next(0, ids.Length)];
						e = enemyList[index];
	            	}
	            	else if(er.enemyType == "Tyrant 2")
	            	{
	            		ids = new int[] { 1, 13 };
	            		index = ids[rnd.Next(0, ids.Length)];
						e = enemyList[index];
	            	}
	            	else
	            	{
		            	// Any enemyType not matched above falls back to the Bee, Python and Liana
		            	// pool.
		            	index = beePythonRoomIds[rnd.Next(0, beePythonRoomIds.Length)];
		                e = enemyList[index];
	            	}
	            	
	            	// Every block of the room gets the same enemy e. Only the room file is written
	            	// in this loop; the XML table is written once after it.
	            	foreach (enemyBlock ebl in er.blocks)
		            {
		                int pointer = ebl.offset;           
		                // The chosen enemy's name decides whether the pose byte is written; the
		                // room's original kind does not.
		                switch(e.name)
		                {
		                	case "Python":
		                	case "Dog":
		                	case "Hunter":           
		                	case "Zombie":
		                	case "Liana":
		                	case "Yawn":
		                	case "Yawn 2":
				                for (int i = 0; i < ebl.q; i++)
				                {
					                // In this layout, byte +1 holds the id and byte +2 the pose.
					                // WriteByte advances the position by one, so the pose follows
					                // the id without a second Seek.
					                rdtFile.Seek(pointer + 1, SeekOrigin.Begin);
						            rdtFile.WriteByte(e.id);
						            rdtFile.WriteByte(e.pose);				                
				                    // Records are 0x16 = 22 bytes apart. With q = 3 starting at
				                    // 0x24CAA, the ids go to 0x24CAB, 0x24CC1 and 0x24CD7.
				                    pointer += 0x16;
				                }
			                	break;
		                	default: //Crow, Bee, Quimera, Neptune, Spider, B. Tiger, Tyrant, Tyrant 2
				                for (int i = 0; i < ebl.q; i++)
				                {
				                    // Only the id changes here; the record's existing byte at +2
				                    // stays as the room had it.
				                    rdtFile.Seek(pointer + 1, SeekOrigin.Begin);
				                    rdtFile.WriteByte(e.id);           
				                    pointer += 0x16;
				                }
			                	break;
		                }
					}

					// Closed before processXmlFile runs, so the room file's handle is released
					// before the next room opens its own file.
					rdtFile.Close();

					// Written without a line break, because processXmlFile ends the line with the
					// table path. PadRight(8) pads shorter names to eight characters; for example,
					// Dog gets five trailing spaces, so the room paths line up.
					sw.Write("Enemy {0} -> written at room: {1}", 
					                e.name.PadRight(8), er.rdtPath);

					// The sound table is chosen by index, not by e, which relies on the two lists
					// sharing their order.
					processXmlFile(enemyTables, er.tablePath, index, sw);

					// Only entry 12 is counted; Tyrant 2, at 13, is not.
					if (index == 12)
					{
					    tyrantCount = tyrantCount + 1;
					}                
	            }

				// Only a message box; nothing about the count is written to the seed log.
				if (tyrantCount > 6) MessageBox.Show("Random Tyrant rooms: " + tyrantCount);
			}
		}
            
        
        
        /// <summary>
        /// Builds the three lookup lists fresh for each call and then runs the enemy pass.
        /// </summary>
        public static void enemyRando(bool hardEnemies, Random rnd)
        {
            List<enemyTable> tables = new List<enemyTable>();
            List<enemyRoom> enemyRooms = new List<enemyRoom>();
            List<enemy> enemyList = new List<enemy>();

            initializeEnemyTables(ref tables);
            initializeEnemyRooms(ref enemyRooms);
            // This call draws the Zombie id, so that draw is the first value the enemy step takes
            // from rnd, ahead of every per-room draw.
            initializeEnemyList(ref enemyList, rnd);
            randomizeEnemies(tables, enemyRooms, enemyList, hardEnemies, rnd);
            
        }

		#region Item_Swap


        /// <summary>
        /// Wraps one room's slot offsets in an itemRoom and appends it. The list is stored as
        /// passed, not copied; initializeItemRooms passes a new list on each call, so no two rooms
        /// share one.
        /// </summary>
        public static void insertOffsets(ref List<itemRoom> itemRooms, List<int> offsets, string path)
        {
            itemRoom ir;
            ir.path = path;            
            // Takes characters 11 to 14 of the path: for stage1\ROOM1051.RDT, that is 1051. A path
            // shorter than 15 characters would make Substring throw.
            ir.roomId = path.Substring(11, 4);
            ir.offsets = offsets;
            
            itemRooms.Add(ir);            
            
        }
	
		/// <summary>
		/// Lists, room by room, the ammo and heal slots that randomizeAmmoAndHeals fills. The stage
		/// comments only group the rooms; the list order decides which draws from rnd each slot
		/// gets.
		/// </summary>
		public static void initializeItemRooms(ref List<itemRoom> itemRooms)
		{

            List<int> offsets;
            
            /* STAGE 1 */

            offsets = new List<int> { 0x28224, 0x28090 };
            insertOffsets(ref itemRooms, offsets, "stage1\\ROOM1051.RDT");

            offsets = new List<int> { 0xADFE, 0xAE18 };
            insertOffsets(ref itemRooms, offsets, "stage1\\ROOM1041.RDT");

            offsets = new List<int> { 0x30A54, 0x30A3A };
            insertOffsets(ref itemRooms, offsets, "stage1\\ROOM10F1.RDT");

            offsets = new List<int> { 0x1970C };
            insertOffsets(ref itemRooms, offsets, "stage1\\ROOM1081.RDT");

            offsets = new List<int> { 0x1CA66 };
            insertOffsets(ref itemRooms, offsets, "stage1\\ROOM1091.RDT");

            offsets = new List<int> { 0x113C0 };
            insertOffsets(ref itemRooms, offsets, "stage1\\ROOM10B1.RDT");

            offsets = new List<int> { 0x28E };
            insertOffsets(ref itemRooms, offsets, "stage1\\ROOM1181.RDT");

            /* STAGE 2 */

            offsets = new List<int> { 0xCCC0 };
            insertOffsets(ref itemRooms, offsets, "stage2\\ROOM20B1.RDT");

            offsets = new List<int> { 0x236B8 };
            insertOffsets(ref itemRooms, offsets, "stage2\\ROOM2031.RDT");

            offsets = new List<int> { 0x24726 };
            insertOffsets(ref itemRooms, offsets, "stage2\\ROOM2121.RDT");

            /* STAGE 1 */

            offsets = new List<int> { 0x22AA8, 0x22AD0, 0x22B7E };
            insertOffsets(ref itemRooms, offsets, "stage1\\ROOM10E1.RDT");

            offsets = new List<int> { 0x19A96 };
            insertOffsets(ref itemRooms, offsets, "stage1\\ROOM1171.RDT");

            offsets = new List<int> { 0x327A0, 0x327BA, 0x327D4, 0x327EE, 0x32808, 0x32822, 0x3283C };
            insertOffsets(ref itemRooms, offsets, "stage1\\ROOM10C1.RDT");

            /* STAGE 2 */

            offsets = new List<int> { 0x28FBA, 0x290E4, 0x28F8E };
            insertOffsets(ref itemRooms, offsets, "stage2\\ROOM20D1.RDT");

            offsets = new List<int> { 0x3EA22, 0x3EA3C };
            insertOffsets(ref itemRooms, offsets, "stage2\\ROOM20F1.RDT");

            offsets = new List<int> { 0x24ACA, 0x24AE4, 0x24AFE, 0x24B18, 0x24B32, 0x24B4C };
            insertOffsets(ref itemRooms, offsets, "stage1\\ROOM1141.RDT");

            offsets = new List<int> { 0x986A, 0x9884, 0x989E };
            insertOffsets(ref itemRooms, offsets, "stage2\\ROOM2091.RDT");

            offsets = new List<int> { 0x179BE };
            insertOffsets(ref itemRooms, offsets, "stage2\\ROOM20A1.RDT");

            offsets = new List<int> { 0x20F56, 0x20F70 };
            insertOffsets(ref itemRooms, offsets, "stage1\\ROOM1111.RDT");

            offsets = new List<int> { 0x178A2, 0x178BC };
            insertOffsets(ref itemRooms, offsets, "stage1\\ROOM1121.RDT");

            offsets = new List<int> { 0x560E, 0x5652, 0x562E };
            insertOffsets(ref itemRooms, offsets, "stage1\\ROOM1021.RDT");

            offsets = new List<int> { 0x4736 };
            insertOffsets(ref itemRooms, offsets, "stage2\\ROOM2051.RDT");

            offsets = new List<int> { 0x2D60A, 0x2D62A };
            insertOffsets(ref itemRooms, offsets, "stage2\\ROOM2101.RDT");

            offsets = new List<int> { 0x25E6 };
            insertOffsets(ref itemRooms, offsets, "stage1\\ROOM10D1.RDT");

            offsets = new List<int> { 0x10CA6 };
            insertOffsets(ref itemRooms, offsets, "stage1\\ROOM1001.RDT");

            offsets = new List<int> { 0x4ABC };
            insertOffsets(ref itemRooms, offsets, "stage1\\ROOM11B1.RDT");

            /* STAGE 3 */

            offsets = new List<int> { 0x15EEC, 0x15F06, 0x15E9E, 0x15EB8, 0x15ED2, 0x15F20, 0x15F3A };
            insertOffsets(ref itemRooms, offsets, "stage3\\ROOM3001.RDT");

            offsets = new List<int> { 0x65C8, 0x65E2, 0x65FC, 0x6616 };
            insertOffsets(ref itemRooms, offsets, "stage3\\ROOM3041.RDT");

            /* STAGE 4 */

            offsets = new List<int> { 0x1432E, 0x14348, 0x14362 };
            insertOffsets(ref itemRooms, offsets, "stage4\\ROOM4001.RDT");

            offsets = new List<int> { 0x1E574, 0x1E58E };
            insertOffsets(ref itemRooms, offsets, "stage4\\ROOM4011.RDT");

            offsets = new List<int> { 0xCF4A };
            insertOffsets(ref itemRooms, offsets, "stage4\\ROOM4021.RDT");

            offsets = new List<int> { 0x43EEA };
            insertOffsets(ref itemRooms, offsets, "stage4\\ROOM4041.RDT");

            offsets = new List<int> { 0x19442, 0x1945C, 0x19476 };
            insertOffsets(ref itemRooms, offsets, "stage4\\ROOM4051.RDT");

            offsets = new List<int> { 0x30B1C };
            insertOffsets(ref itemRooms, offsets, "stage4\\ROOM4081.RDT");

            offsets = new List<int> { 0x166DE, 0x166F8, 0x16712, 0x1672C };
            insertOffsets(ref itemRooms, offsets, "stage4\\ROOM4091.RDT");

            offsets = new List<int> { 0x1534A };
            insertOffsets(ref itemRooms, offsets, "stage4\\ROOM4071.RDT");

            offsets = new List<int> { 0x24F54 };
            insertOffsets(ref itemRooms, offsets, "stage4\\ROOM4061.RDT");

            offsets = new List<int> { 0x13650, 0x1366A };
            insertOffsets(ref itemRooms, offsets, "stage4\\ROOM40D1.RDT");

            offsets = new List<int> { 0xAD6A, 0xAD36, 0xAD50, 0xAD02, 0xAD1C };
            insertOffsets(ref itemRooms, offsets, "stage4\\ROOM4101.RDT");

            offsets = new List<int> { 0x1F948, 0x1F97E };
            insertOffsets(ref itemRooms, offsets, "stage4\\ROOM4031.RDT");

            offsets = new List<int> { 0x11AD2 };
            insertOffsets(ref itemRooms, offsets, "stage4\\ROOM40B1.RDT");

            /* STAGE 6 */

            offsets = new List<int> { 0x13F62, 0x13FA0 };
            insertOffsets(ref itemRooms, offsets, "stage6\\ROOM6191.RDT");

            offsets = new List<int> { 0x2B0, 0x2DC, 0x318 };
            insertOffsets(ref itemRooms, offsets, "stage6\\ROOM6181.RDT");

            /* STAGE 7 */

            offsets = new List<int> { 0x1B5BA, 0x1B5F4, 0x1B618 };
            insertOffsets(ref itemRooms, offsets, "stage7\\ROOM7151.RDT");

            offsets = new List<int> { 0x22D5C };
            insertOffsets(ref itemRooms, offsets, "stage7\\ROOM7131.RDT");

            offsets = new List<int> { 0x19F78, 0x19FAC, 0x19F92 };
            insertOffsets(ref itemRooms, offsets, "stage7\\ROOM7141.RDT");

            offsets = new List<int> { 0x33B78 };
            insertOffsets(ref itemRooms, offsets, "stage7\\ROOM7161.RDT");

            offsets = new List<int> { 0x14AEA, 0x14B04, 0x14B1E };
            insertOffsets(ref itemRooms, offsets, "stage7\\ROOM7191.RDT");

            offsets = new List<int> { 0x51AE8 };
            insertOffsets(ref itemRooms, offsets, "stage7\\ROOM7171.RDT");

            offsets = new List<int> { 0x89D4 };
            insertOffsets(ref itemRooms, offsets, "stage7\\ROOM7181.RDT");

            offsets = new List<int> { 0xAB72 };
            insertOffsets(ref itemRooms, offsets, "stage7\\ROOM71A1.RDT");

            offsets = new List<int> { 0x90D8, 0x90F2 };
            insertOffsets(ref itemRooms, offsets, "stage7\\ROOM71B1.RDT");

            /* STAGE 3 */

            offsets = new List<int> { 0x2D72E, 0x2D748 };
            insertOffsets(ref itemRooms, offsets, "stage3\\ROOM3091.RDT");

            offsets = new List<int> { 0xAAA2, 0xAAC2, 0xAAE2 };
            insertOffsets(ref itemRooms, offsets, "stage3\\ROOM30A1.RDT");

            offsets = new List<int> { 0x2E6A8 };
            insertOffsets(ref itemRooms, offsets, "stage3\\ROOM30B1.RDT");

            offsets = new List<int> { 0x364 };
            insertOffsets(ref itemRooms, offsets, "stage3\\ROOM30C1.RDT");

            offsets = new List<int> { 0x15CB8, 0x15C9E };
            insertOffsets(ref itemRooms, offsets, "stage3\\ROOM30E1.RDT");

            offsets = new List<int> { 0x358C2 };
            insertOffsets(ref itemRooms, offsets, "stage3\\ROOM30F1.RDT");

            offsets = new List<int> { 0x9A6C };
            insertOffsets(ref itemRooms, offsets, "stage3\\ROOM3061.RDT");

            offsets = new List<int> { 0x3E6FE, 0x3E718, 0x3E732, 0x3E74C };
            insertOffsets(ref itemRooms, offsets, "stage3\\ROOM3051.RDT");

            /* City Hall */

            offsets = new List<int> { 0x13EBE, 0x13ED8, 0x13EF2 };
            insertOffsets(ref itemRooms, offsets, "stage5\\ROOM5031.RDT");

            offsets = new List<int> { 0xE124 };
            insertOffsets(ref itemRooms, offsets, "stage5\\ROOM5061.RDT");

            offsets = new List<int> { 0x24BB2 };
            insertOffsets(ref itemRooms, offsets, "stage5\\ROOM5041.RDT");

            offsets = new List<int> { 0x28E40, 0x28E54, 0x28E74 };
            insertOffsets(ref itemRooms, offsets, "stage5\\ROOM50A1.RDT");

            offsets = new List<int> { 0x19898, 0x1977E, 0x197A0 };
            insertOffsets(ref itemRooms, offsets, "stage5\\ROOM5071.RDT");

            offsets = new List<int> { 0xCBC4, 0xCBDE, 0xCC1A };
            insertOffsets(ref itemRooms, offsets, "stage5\\ROOM50E1.RDT");

            offsets = new List<int> { 0x1C56E, 0x1C512 };
            insertOffsets(ref itemRooms, offsets, "stage5\\ROOM5131.RDT");

		}





		/// <summary>
		/// For each slot of every room, in list order, draws an item byte from the pool and then,
		/// for most items, an amount. It writes the item at the slot offset and the amount in the
		/// byte after it, which takes one or two draws from rnd per slot. Nothing is logged here.
		/// randomizeKeyItems runs afterwards and overwrites some of the same slots, so key items
		/// take precedence there.
		/// </summary>
		public static void randomizeAmmoAndHeals(List<itemRoom> itemRooms, bool hardMode, Random rnd)
		{
			byte[] normalItems;
			// Repeats set the odds. In hard mode, 0x0B and 0x0F each have 3/11 and the other five
			// values 1/11 each. In normal mode, 0x0B, 0x0C, 0x43 and 0x44 each have 2/14 and the
			// other six values 1/14 each.
			if (hardMode) normalItems = new byte[] { 0x0B, 0x0B, 0x0B, 0x0F, 0x0F, 0x0F, 0x11, 0x43, 0x44, 0x45, 0x48 };
			else normalItems = new byte[] { 0x0B, 0x0B, 0x0C, 0x0C, 0x0E, 0x0F,
									0x10, 0x11, 0x12, 0x43, 0x43, 0x44, 0x44, 0x45 };


	        int index = 0;
            int q = 0;
            FileStream rdtFile;
            foreach (itemRoom ir in itemRooms)
            {
                // One open per room; all of the room's slots are written through this handle
                // before it is closed.
                rdtFile = File.Open(ir.path, System.IO.FileMode.Open);
                foreach (int offs in ir.offsets)
                {
                    index = rnd.Next(0, normalItems.Length);
                    
	            	// With the hard pool, amounts come out as 1 to 2 for 0x0B, 1 to 5 for 0x0F,
	            	// and 1 for every other item in that pool.
	            	if(hardMode)
	            	{
	            		switch(normalItems[index])
	            		{
	            			case 0x0B: //handgun bullet
	            				// Random.Next's upper bound is exclusive, so Next(1, 3) gives 1 or
	            				// 2 and Next(1, 6) gives 1 to 5.
	            				q = rnd.Next(1, 3);
	            				break;
	            			case 0x0F: //magnum bullet
	            				q = rnd.Next(1, 6);
	            				break;
	            			case 0x0C: // shotgun bullet
	            			case 0x0D: // acid
	            				q = rnd.Next(1, 3); // 1-2
	            				break;
	            			case 0x0E: //explosive
	            			case 0x10: //flame fuel
	            			case 0x11: //rocket
	            			case 0x12: //infi. bullet
	            				q = 1;
	            				break;				            				
	            			default: //first aid, herbs?, powders?
	            				q = 1;
	            				break;
	            		}
	            	
	            	}
	            	else
	            	{
	            		switch(normalItems[index])
	            		{
	            			case 0x0B: //handgun bullet
	            			case 0x0F: //magnum bullet
	            				// Next(1, 8) gives 1 to 7; for example, a draw of 7 writes the
	            				// byte 0x07 after the item.
	            				q = rnd.Next(1, 8);
	            				break;
	            			case 0x0C: // shotgun bullet
	            			case 0x0D: // acid
	            			case 0x0E: //explosive
	            				q = rnd.Next(1, 4); // 1-3
	            				break;					            				
	            			case 0x10: //flame fuel
	            			case 0x11: //rocket
	            			case 0x12: //infi. bullet
	            				q = rnd.Next(1, 3); // 1-2
	            				break;				            				
	            			default: //first aid, herbs?, powders?
	            				q = 1;
	            				break;
	            		}	            		
	            	}

	                // Item byte at offs, amount byte at offs + 1.
	                rdtFile.Seek(offs, SeekOrigin.Begin);
	                rdtFile.WriteByte(normalItems[index]);
	                rdtFile.Seek(offs + 1, SeekOrigin.Begin); 
	                // Convert.ToByte accepts q because every branch keeps it between 1 and 7.
	                rdtFile.WriteByte(Convert.ToByte(q));
                }
                rdtFile.Close();
            }  
		}



		/// <summary>
		/// Places fixed sets of item bytes into random slots, one group at a time. Each group has
		/// parallel lists of candidate files and offsets. For each item, it picks one of the
		/// remaining slots, writes the item byte and an amount byte, logs the placement, and
		/// removes the slot so no two items in a group share it. Some groups also keep mirror lists
		/// of a second file and offset at the same index, and the same item is written there too.
		/// Free slots from several groups are pooled, and two more items are placed among them at
		/// the end.
		/// </summary>
		public static void randomizeKeyItems(Random rnd, bool hardMode)
		{
	
			// The log stays open for the whole pass, and items are logged in placement order.
			using (System.IO.StreamWriter sw = File.AppendText(Globals.seedLog))
            {
                sw.WriteLine("Item list:");
                sw.WriteLine();
                

	            FileStream rdtFile;
	            byte b;
	            int index;

	            // Seven items in normal mode and six in hard mode, which drops 0x1C. They go into
	            // the ten slots below, so three or four slots keep whatever was written there
	            // before.
	            byte[] usable = { 0x34, 0x21, 0x1C, 0x26, 0x30, 0x23, 0x42 };
	            if(hardMode) usable = new byte[] { 0x34, 0x21, 0x26, 0x30, 0x23, 0x42 };

	            //spots that stay empty get ammunition at the end
	            List<string> filesLeft = new List<string>();
	            // Kept parallel to filesLeft: entry i of both lists names one slot.
	            List<int> offsetsLeft = new List<int>();

	            // files[i] and offsets[i] together name one slot, so the two lists must keep the
	            // same length and order, and every RemoveAt is applied to both. These paths are
	            // lower case, unlike those in initializeItemRooms; Windows paths ignore case, so
	            // both refer to the same files.
	            List<string> files = new List<string>();
	            files.Add("stage1\\room1051.rdt");
	            files.Add("stage1\\room1081.rdt");
	            files.Add("stage1\\room1091.rdt");
	            files.Add("stage1\\room10B1.rdt");
	            files.Add("stage1\\room1181.rdt");
	            files.Add("stage2\\room20B1.rdt");
	            files.Add("stage2\\room2121.rdt");
	            files.Add("stage1\\room10E1.rdt");
	            files.Add("stage1\\room1171.rdt");
	            files.Add("stage1\\room10F1.rdt");
	            
	            List<int> offsets = new List<int>();
	            offsets.Add(0x28224);
	            offsets.Add(0x1970C);
	            offsets.Add(0x1CA66);
	            offsets.Add(0x113C0);
	            offsets.Add(0x28E);
	            offsets.Add(0xCCC0);
	            offsets.Add(0x24726);
	            offsets.Add(0x22AA8);
	            offsets.Add(0x19A96);
	            offsets.Add(0x30A54);
	
	            // Mirror slots: filesValues[i] and offsetsValues[i] receive the same item as slot
	            // i above. They start with ten entries and lose the same index on each pass, so
	            // the pairing holds as slots are removed.
	            List<string> filesValues = new List<string>();
	            filesValues.Add("stage6\\room6051.rdt");
	            filesValues.Add("stage6\\room6081.rdt");
	            filesValues.Add("stage6\\room6091.rdt");
	            filesValues.Add("stage6\\room60B1.rdt");
	            filesValues.Add("stage6\\room6181.rdt");
	            filesValues.Add("stage7\\room70B1.rdt");
	            filesValues.Add("stage7\\room7121.rdt");
	            filesValues.Add("stage6\\room60E1.rdt");
	            filesValues.Add("stage6\\room6171.rdt");
	            filesValues.Add("stage6\\room60F1.rdt");
	
	            List<int> offsetsValues = new List<int>();
	            offsetsValues.Add(0x28224);
	            offsetsValues.Add(0x1970C);
	            offsetsValues.Add(0x1CA66);
	            offsetsValues.Add(0x113C8);
	            offsetsValues.Add(0x318);
	            offsetsValues.Add(0xCCC0);
	            offsetsValues.Add(0x24726);
	            offsetsValues.Add(0x22AA8);
	            offsetsValues.Add(0x19A96);
	            offsetsValues.Add(0x30A54);

	            // Each pass draws from the slots still free, so later items have fewer choices:
	            // the first of seven items picks among 10 slots, the last among 4.
	            foreach (byte by in usable)
	            {
	                b = 0x01;
	                index = rnd.Next(0, files.Count);
	                switch (by)
	                {
	                    case 0x34:
	                        b = 6;
	                        break;
	                    case 0x23:
	                    case 0x30:
	                        b = 0;
	                        break;
	                    case 0x0A:
	                        b = Convert.ToByte(rnd.Next(4, 9));
	                        break;
	                }

				    // Item byte at the slot offset and amount byte right after it, in a file
				    // opened and closed for this single write.
				    rdtFile = File.Open(files[index], System.IO.FileMode.Open);
	                rdtFile.Seek(offsets[index], System.IO.SeekOrigin.Begin);
	                rdtFile.WriteByte(by);
	                rdtFile.Seek(offsets[index] + 1, System.IO.SeekOrigin.Begin);
	                rdtFile.WriteByte(b);
	                rdtFile.Close();

	                // Written without a line break, because the mirror branch below finishes the
	                // log line.
	                sw.Write("ItemID 0x{0} -> {1}, offset {2} ", by.ToString("X2"),
	                                    files[index], offsets[index].ToString("X6"));
					
	                // Removing the slot keeps later items out of it. index still points at the
	                // matching mirror entry, because filesValues has not been shortened yet.
	                files.RemoveAt(index);
	                offsets.RemoveAt(index);
	                // When the matching mirror file is stage6\room6181.rdt, the mirror write is
	                // skipped and that file stays untouched for this item. The string comparison
	                // is exact and includes case.
	                if(filesValues[index] != "stage6\\room6181.rdt")
	                {
		                rdtFile = File.Open(filesValues[index], System.IO.FileMode.Open);
		                rdtFile.Seek(offsetsValues[index], System.IO.SeekOrigin.Begin);
		                rdtFile.WriteByte(by);
		                rdtFile.Seek(offsetsValues[index] + 1, System.IO.SeekOrigin.Begin);
		                rdtFile.WriteByte(b);
		                rdtFile.Close();
		                sw.WriteLine("+ {0}, offset {1}", filesValues[index], offsetsValues[index].ToString("X6"));
	                }
	                else
	                {
	                	sw.WriteLine();
	                }

	                // Shortened only after the mirror entry at index has been used, which keeps
	                // both pairs of lists aligned.
	                filesValues.RemoveAt(index);
	                offsetsValues.RemoveAt(index);
	            }
	            

	            // Three items go into ten slots, and every slot in this group has a mirror that is
	            // always written.
	            usable = new byte[] { 0x20, 0x42, 0x35 };

	            List<string> files2 = new List<string>();
	            files2.Add("stage2\\room20D1.rdt");
	            files2.Add("stage1\\room1141.rdt");
	            files2.Add("stage2\\room2091.rdt");
	            files2.Add("stage2\\room20A1.rdt");
	            files2.Add("stage1\\room1111.rdt");
	            files2.Add("stage1\\room1121.rdt");
	            files2.Add("stage1\\room1021.rdt");
	            files2.Add("stage1\\room1001.rdt");
	            files2.Add("stage1\\room10F1.rdt");
	            files2.Add("stage1\\room10C1.rdt");
	
	            List<int> offsets2 = new List<int>();
	            offsets2.Add(0x28FBA);
	            offsets2.Add(0x24ACA);
	            offsets2.Add(0x986A);
	            offsets2.Add(0x179BE);
	            offsets2.Add(0x20F56);
	            offsets2.Add(0x178A2);
	            offsets2.Add(0x560E);
	            offsets2.Add(0x10CA6);
	            offsets2.Add(0x30A3A);
	            offsets2.Add(0x327A0);

	            List<string> filesValues2 = new List<string>();
	            filesValues2.Add("stage7\\room70D1.rdt");
	            filesValues2.Add("stage6\\room6141.rdt");
	            filesValues2.Add("stage7\\room7091.rdt");
	            filesValues2.Add("stage7\\room70A1.rdt");
	            filesValues2.Add("stage6\\room6111.rdt");
	            filesValues2.Add("stage6\\room6121.rdt");
	            filesValues2.Add("stage6\\room6021.rdt");
	            filesValues2.Add("stage6\\room6001.rdt");
	            filesValues2.Add("stage6\\room60F1.rdt");
	            filesValues2.Add("stage6\\room60C1.rdt");
	
	            List<int> offsetsValues2 = new List<int>();
	            offsetsValues2.Add(0x28FB0);
	            offsetsValues2.Add(0x24AEE);
	            offsetsValues2.Add(0x986A);
	            offsetsValues2.Add(0x179BE);
	            offsetsValues2.Add(0x20F56);
	            offsetsValues2.Add(0x178A2);
	            offsetsValues2.Add(0x560E);
	            offsetsValues2.Add(0x10CA6);
	            offsetsValues2.Add(0x30A3A);
	            offsetsValues2.Add(0x327A0);

	            foreach (byte by in usable)
	            {
	                b = 0x01;
					index = rnd.Next(0, files2.Count);
	                if (by == 0x06) b = 100;

				    rdtFile = File.Open(files2[index], System.IO.FileMode.Open);
	                rdtFile.Seek(offsets2[index], System.IO.SeekOrigin.Begin);
	                rdtFile.WriteByte(by);
	                rdtFile.Seek(offsets2[index] + 1, System.IO.SeekOrigin.Begin);
	                rdtFile.WriteByte(b);
	                rdtFile.Close();

	                sw.Write("ItemID 0x{0} -> {1}, offset {2} ", by.ToString("X2"),
	                                    files2[index], offsets2[index].ToString("X6"));
					
	                files2.RemoveAt(index);
	                offsets2.RemoveAt(index);

	                // filesValues2 is read at index before it is shortened, keeping it aligned
	                // with files2.
	                rdtFile = File.Open(filesValues2[index], System.IO.FileMode.Open);
	                rdtFile.Seek(offsetsValues2[index], System.IO.SeekOrigin.Begin);
	                rdtFile.WriteByte(by);
	                rdtFile.Seek(offsetsValues2[index] + 1, System.IO.SeekOrigin.Begin);
	                rdtFile.WriteByte(b);
	                rdtFile.Close();
	                sw.WriteLine("+ {0}, offset {1}", filesValues2[index], offsetsValues2[index].ToString("X6"));

	                filesValues2.RemoveAt(index);
	                offsetsValues2.RemoveAt(index);
	            }


	            // Five items in either mode; hard mode swaps 0x07 for 0x42. With fourteen slots,
	            // nine stay free and are added to filesLeft after the loop.
	            if(hardMode) usable = new byte[] { 0x1D, 0x2C, 0x2D, 0x2E, 0x42 };
	            else usable = new byte[] { 0x1D, 0x2C, 0x2D, 0x2E, 0x07 };

	            List<string> files3 = new List<string>();
	            // Some files appear more than once with different offsets, so one room can receive
	            // several items from this group.
	            files3.Add("stage1\\room1051.rdt");
	            files3.Add("stage1\\room10C1.rdt");
	            files3.Add("stage1\\room10C1.rdt");
	            files3.Add("stage1\\room10C1.rdt");
	            files3.Add("stage2\\room20D1.rdt");
	            files3.Add("stage2\\room20F1.rdt");
	            files3.Add("stage2\\room20F1.rdt");
	            files3.Add("stage1\\room1141.rdt");
	            files3.Add("stage1\\room1141.rdt");
	            files3.Add("stage2\\room2101.rdt");
	            files3.Add("stage2\\room2091.rdt");
	            files3.Add("stage1\\room1111.rdt");
	            files3.Add("stage1\\room1121.rdt");
	            files3.Add("stage1\\room1021.rdt");

	            List<int> offsets3 = new List<int>();
	            offsets3.Add(0x28090);
	            offsets3.Add(0x327BA);
	            offsets3.Add(0x327D4);
	            offsets3.Add(0x327EE);
	            offsets3.Add(0x290E4);
	            offsets3.Add(0x3EA22);
	            offsets3.Add(0x3EA3C);
	            offsets3.Add(0x24AE4);
	            offsets3.Add(0x24AFE);
	            offsets3.Add(0x2D60A);
	            offsets3.Add(0x9884);
	            offsets3.Add(0x20F70);
	            offsets3.Add(0x178BC);
	            offsets3.Add(0x5652);

	            List<string> filesValues3 = new List<string>();
	            filesValues3.Add("stage6\\room6051.rdt");
	            filesValues3.Add("stage6\\room60C1.rdt");
	            filesValues3.Add("stage6\\room60C1.rdt");
	            filesValues3.Add("stage6\\room60C1.rdt");
	            filesValues3.Add("stage7\\room70D1.rdt");
	            filesValues3.Add("stage7\\room70F1.rdt");
	            filesValues3.Add("stage7\\room70F1.rdt");
	            filesValues3.Add("stage6\\room6141.rdt");
	            filesValues3.Add("stage6\\room6141.rdt");
	            filesValues3.Add("stage7\\room7101.rdt");
	            filesValues3.Add("stage7\\room7091.rdt");
	            filesValues3.Add("stage6\\room6111.rdt");
	            filesValues3.Add("stage6\\room6121.rdt");
	            filesValues3.Add("stage6\\room6021.rdt");

	            List<int> offsetsValues3 = new List<int>();
	            offsetsValues3.Add(0x28090);
	            offsetsValues3.Add(0x327BA);
	            offsetsValues3.Add(0x327D4);
	            offsetsValues3.Add(0x327EE);
	            offsetsValues3.Add(0x28FD2);
	            offsetsValues3.Add(0x3EA22);
	            offsetsValues3.Add(0x3EA3C);
	            offsetsValues3.Add(0x24B08);
	            offsetsValues3.Add(0x24B22);
	            offsetsValues3.Add(0x2D60A);
	            offsetsValues3.Add(0x9884);
	            offsetsValues3.Add(0x20F70);
	            offsetsValues3.Add(0x178BC);
	            offsetsValues3.Add(0x5652);

	            foreach (byte by in usable)
	            {
	                b = 0x01;
	                index = rnd.Next(0, files3.Count);
	                switch (by)
	                {
	                    case 0x1D:
	                        b = 0;
	                        break;
	                    case 0x07:
	                        // Next(0, 10) gives an amount from 0 to 9.
	                        b = Convert.ToByte(rnd.Next(0, 10));
	                        break;
	                }

	                rdtFile = File.Open(files3[index], System.IO.FileMode.Open);
	                rdtFile.Seek(offsets3[index], System.IO.SeekOrigin.Begin);
	                rdtFile.WriteByte(by);
	                rdtFile.Seek(offsets3[index] + 1, System.IO.SeekOrigin.Begin);
	                rdtFile.WriteByte(b);
	                rdtFile.Close();

	                sw.Write("ItemID 0x{0} -> {1}, offset {2} ", by.ToString("X2"),
	                                    files3[index], offsets3[index].ToString("X6"));

	                files3.RemoveAt(index);
	                offsets3.RemoveAt(index);

	                // Some mirrors use a different offset from their source slot; for example,
	                // 0x290E4 in room20D1 mirrors to 0x28FD2 in room70D1.
	                rdtFile = File.Open(filesValues3[index], System.IO.FileMode.Open);
	                rdtFile.Seek(offsetsValues3[index], System.IO.SeekOrigin.Begin);
	                rdtFile.WriteByte(by);
	                rdtFile.Seek(offsetsValues3[index] + 1, System.IO.SeekOrigin.Begin);
	                rdtFile.WriteByte(b);
	                rdtFile.Close();
	                sw.WriteLine("+ {0}, offset {1}", filesValues3[index], offsetsValues3[index].ToString("X6"));

	                filesValues3.RemoveAt(index);
	                offsetsValues3.RemoveAt(index);
	            }
	            sw.WriteLine();

	            // Slots still free at this point join the pool for the final placement.
	            filesLeft.AddRange(files3);
	            offsetsLeft.AddRange(offsets3);


	            // 0x13 is listed four times, so four separate slots get it. Seven items go into
	            // ten slots, and the three left over are not added to the pool.
	            usable = new byte[] { 0x39, 0x3B, 0x13, 0x13, 0x13, 0x13, 0x3E };

	            List<string> files4 = new List<string>();
	            files4.Add("stage1\\room11B1.rdt");
	            files4.Add("stage3\\room3001.rdt");
	            files4.Add("stage3\\room3041.rdt");
	            files4.Add("stage4\\room4001.rdt");
	            files4.Add("stage4\\room4031.rdt");
	            files4.Add("stage4\\room4011.rdt");
	            files4.Add("stage4\\room4021.rdt");
	            files4.Add("stage4\\room4041.rdt");
	            files4.Add("stage4\\room4051.rdt");
	            files4.Add("stage4\\room4091.rdt");

	            List<int> offsets4 = new List<int>();
	            offsets4.Add(0x4ABC);
	            offsets4.Add(0x15EEC);
	            offsets4.Add(0x65C8);
	            offsets4.Add(0x1432E);
	            offsets4.Add(0x1F948);
	            offsets4.Add(0x1E574);
	            offsets4.Add(0xCF4A);
	            offsets4.Add(0x43EEA);
	            offsets4.Add(0x19442);
	            offsets4.Add(0x166DE);

	            // Every item in this group gets amount 1; b is not changed inside the loop.
	            b = 0x01;
	            foreach (byte by in usable)
	            {
	                index = rnd.Next(0, files4.Count);

	                rdtFile = File.Open(files4[index], System.IO.FileMode.Open);
	                rdtFile.Seek(offsets4[index], System.IO.SeekOrigin.Begin);
	                rdtFile.WriteByte(by);
	                rdtFile.Seek(offsets4[index] + 1, System.IO.SeekOrigin.Begin);
	                rdtFile.WriteByte(b);
	                rdtFile.Close();

	                // A slot in stage1\room11B1.rdt is also written into stage6\room61B1.rdt at
	                // the same offset, 0x4ABC, with the amount at 0x4ABD. No other slot in this
	                // group has a mirror.
	                if (files4[index] == "stage1\\room11B1.rdt")
	                {
	                    rdtFile = File.Open("stage6\\room61B1.rdt", System.IO.FileMode.Open);
	                    rdtFile.Seek(0x4ABC, SeekOrigin.Begin);
	                    rdtFile.WriteByte(by);
	                    rdtFile.Seek(0x4ABD, SeekOrigin.Begin);
	                    rdtFile.WriteByte(b);
	                    rdtFile.Close();
	                }

	                sw.WriteLine("ItemID 0x{0} -> {1}, offset {2} ", by.ToString("X2"),
	                                    files4[index], offsets4[index].ToString("X6"));

	                files4.RemoveAt(index);
	                offsets4.RemoveAt(index);
	            }


	            //Keycard SD
	            usable = new byte[] { 0x3A };

	            // One item among seven slots; the six left over join filesLeft.
	            List<string> files5 = new List<string>();
	            files5.Add("stage4\\room40D1.rdt");
	            files5.Add("stage4\\room4101.rdt");
	            files5.Add("stage3\\room3041.rdt");
	            files5.Add("stage4\\room4001.rdt");
	            files5.Add("stage4\\room4031.rdt");
	            files5.Add("stage4\\room4011.rdt");
	            files5.Add("stage4\\room4091.rdt");

	            List<int> offsets5 = new List<int>();
	            offsets5.Add(0x13650);
	            offsets5.Add(0xAD6A);
	            offsets5.Add(0x65E2);
	            offsets5.Add(0x14348);
	            offsets5.Add(0x1F97E);
	            offsets5.Add(0x1E58E);
	            offsets5.Add(0x166F8);

	            b = 0x01;
	            foreach (byte by in usable)
	            {
	                index = rnd.Next(0, files5.Count);

	                rdtFile = File.Open(files5[index], System.IO.FileMode.Open);
	                rdtFile.Seek(offsets5[index], System.IO.SeekOrigin.Begin);
	                rdtFile.WriteByte(by);
	                rdtFile.Seek(offsets5[index] + 1, System.IO.SeekOrigin.Begin);
	                rdtFile.WriteByte(b);
	                rdtFile.Close();
	                sw.WriteLine("ItemID 0x{0} -> {1}, offset {2} ", by.ToString("X2"),
	                                    files5[index], offsets5[index].ToString("X6"));

	                files5.RemoveAt(index);
	                offsets5.RemoveAt(index);
	            }
	            sw.WriteLine();

	            filesLeft.AddRange(files5);
	            offsetsLeft.AddRange(offsets5);


	            // Hard mode places two items and normal mode three, so five or six of the eight
	            // slots join filesLeft.
	            if(hardMode) usable = new byte[] { 0x27, 0x28 };
	            else usable = new byte[] { 0x27, 0x28, 0x22 };

	            List<string> files6 = new List<string>();
	            files6.Add("stage3\\room3001.rdt");
	            files6.Add("stage3\\room3041.rdt");
	            files6.Add("stage4\\room4001.rdt");
	            files6.Add("stage6\\room6191.rdt");
	            files6.Add("stage7\\room7151.rdt");
	            files6.Add("stage7\\room7191.rdt");
	            files6.Add("stage7\\room71A1.rdt");
	            files6.Add("stage6\\room6181.rdt");

	            List<int> offsets6 = new List<int>();
	            offsets6.Add(0x15F06);
	            offsets6.Add(0x65FC);
	            offsets6.Add(0x14362);
	            offsets6.Add(0x13F62);
	            offsets6.Add(0x1B5BA);
	            offsets6.Add(0x14AEA);
	            offsets6.Add(0xAB72);
	            offsets6.Add(0x2B0);

	            b = 0x01;
	            foreach (byte by in usable)
	            {
	                index = rnd.Next(0, files6.Count);

	                rdtFile = File.Open(files6[index], System.IO.FileMode.Open);
	                rdtFile.Seek(offsets6[index], System.IO.SeekOrigin.Begin);
	                rdtFile.WriteByte(by);
	                rdtFile.Seek(offsets6[index] + 1, System.IO.SeekOrigin.Begin);
	                rdtFile.WriteByte(b);
	                rdtFile.Close();
	                sw.WriteLine("ItemID 0x{0} -> {1}, offset {2} ", by.ToString("X2"),
	                                    files6[index], offsets6[index].ToString("X6"));

	                files6.RemoveAt(index);
	                offsets6.RemoveAt(index);
	            }

	            filesLeft.AddRange(files6);
	            offsetsLeft.AddRange(offsets6);


	            usable = new byte[] { 0x40 };

	            // One item among six slots; the other five are not pooled.
	            List<string> files7 = new List<string>();
	            files7.Add("stage7\\room7141.rdt");
	            files7.Add("stage7\\room7181.rdt");
	            files7.Add("stage7\\room71B1.rdt");
	            files7.Add("stage6\\room6191.rdt");
	            files7.Add("stage6\\room6181.rdt");
	            files7.Add("stage7\\room7191.rdt");

	            List<int> offsets7 = new List<int>();
	            offsets7.Add(0x19F78);
	            offsets7.Add(0x89D4);
	            offsets7.Add(0x90D8);
	            offsets7.Add(0x13FA0);
	            offsets7.Add(0x2DC);
	            offsets7.Add(0x14B1E);

	            b = 0x01;
	            foreach (byte by in usable)
	            {
	                index = rnd.Next(0, files7.Count);

	                rdtFile = File.Open(files7[index], System.IO.FileMode.Open);
	                rdtFile.Seek(offsets7[index], System.IO.SeekOrigin.Begin);
	                rdtFile.WriteByte(by);
	                rdtFile.Seek(offsets7[index] + 1, System.IO.SeekOrigin.Begin);
	                rdtFile.WriteByte(b);
	                rdtFile.Close();
	                sw.WriteLine("ItemID 0x{0} -> {1}, offset {2} ", by.ToString("X2"),
	                                    files7[index], offsets7[index].ToString("X6"));

	                files7.RemoveAt(index);
	                offsets7.RemoveAt(index);
	            }
	            sw.WriteLine();


	            usable = new byte[] { 0x1E };

	            List<string> files8 = new List<string>();
	            files8.Add("stage3\\room3091.rdt");
	            files8.Add("stage3\\room3091.rdt");
	            files8.Add("stage3\\room30A1.rdt");

	            List<int> offsets8 = new List<int>();
	            offsets8.Add(0x2D72E);
	            offsets8.Add(0x2D748);
	            offsets8.Add(0xAAA2);

	            // This group's single item gets amount 0.
	            b = 0;
	            foreach (byte by in usable)
	            {
	                index = rnd.Next(0, files8.Count);

	                rdtFile = File.Open(files8[index], System.IO.FileMode.Open);
	                rdtFile.Seek(offsets8[index], System.IO.SeekOrigin.Begin);
	                rdtFile.WriteByte(by);
	                rdtFile.Seek(offsets8[index] + 1, System.IO.SeekOrigin.Begin);
	                rdtFile.WriteByte(b);
	                rdtFile.Close();
	                sw.WriteLine("ItemID 0x{0} -> {1}, offset {2} ", by.ToString("X2"),
	                                    files8[index], offsets8[index].ToString("X6"));

	                files8.RemoveAt(index);
	                offsets8.RemoveAt(index);
	            }


	            // 0x28 also appears in the group before and the group after, so each run places it
	            // three times, in three different groups of rooms.
	            usable = new byte[] { 0x3F, 0x28 };

	            List<string> files9 = new List<string>();
	            files9.Add("stage3\\room30B1.rdt");
	            files9.Add("stage3\\room30C1.rdt");
	            files9.Add("stage3\\room30E1.rdt");
	            files9.Add("stage3\\room30F1.rdt");
	            files9.Add("stage3\\room3061.rdt");
	            files9.Add("stage3\\room3051.rdt");
	            files9.Add("stage3\\room30E1.rdt");
	            files9.Add("stage3\\room3051.rdt");

	            List<int> offsets9 = new List<int>();
	            offsets9.Add(0x2E6A8);
	            offsets9.Add(0x364);
	            offsets9.Add(0x15CB8);
	            offsets9.Add(0x358C2);
	            offsets9.Add(0x9A6C);
	            offsets9.Add(0x3E6FE);
	            offsets9.Add(0x15C9E);
	            offsets9.Add(0x3E718);

	            b = 0x01;
	            foreach (byte by in usable)
	            {
	                index = rnd.Next(0, files9.Count);

	                rdtFile = File.Open(files9[index], System.IO.FileMode.Open);
	                rdtFile.Seek(offsets9[index], System.IO.SeekOrigin.Begin);
	                rdtFile.WriteByte(by);
	                rdtFile.Seek(offsets9[index] + 1, System.IO.SeekOrigin.Begin);
	                rdtFile.WriteByte(b);
	                rdtFile.Close();
	                sw.WriteLine("ItemID 0x{0} -> {1}, offset {2} ", by.ToString("X2"),
	                                    files9[index], offsets9[index].ToString("X6"));

	                files9.RemoveAt(index);
	                offsets9.RemoveAt(index);
	            }
	            sw.WriteLine();

	            filesLeft.AddRange(files9);
	            offsetsLeft.AddRange(offsets9);


				//City Hall
	            usable = new byte[] { 0x3C };

	            List<string> files10 = new List<string>();
	            files10.Add("stage5\\room5031.rdt");
	            files10.Add("stage5\\room5061.rdt");
	            files10.Add("stage5\\room50A1.rdt");
	            files10.Add("stage5\\room5041.rdt");
	            files10.Add("stage5\\room5031.rdt");

	            List<int> offsets10 = new List<int>();
	            offsets10.Add(0x13EBE);
	            offsets10.Add(0xE124);
	            offsets10.Add(0x28E40);
	            offsets10.Add(0x24BB2);
	            offsets10.Add(0x13EF2);

	            // b is not set in this group, so it keeps the 0x01 assigned before the previous
	            // group's loop.
	            foreach (byte by in usable)
	            {
	                index = rnd.Next(0, files10.Count);

	                rdtFile = File.Open(files10[index], System.IO.FileMode.Open);
	                rdtFile.Seek(offsets10[index], System.IO.SeekOrigin.Begin);
	                rdtFile.WriteByte(by);
	                rdtFile.Seek(offsets10[index] + 1, System.IO.SeekOrigin.Begin);
	                rdtFile.WriteByte(b);
	                rdtFile.Close();
	                sw.WriteLine("ItemID 0x{0} -> {1}, offset {2} ", by.ToString("X2"),
	                                    files10[index], offsets10[index].ToString("X6"));

	                files10.RemoveAt(index);
	                offsets10.RemoveAt(index);
	            }


	            //City Hall Button
	            usable = new byte[] { 0x37, 0x28 };

	            List<string> files11 = new List<string>();
	            files11.Add("stage5\\room5031.rdt");
	            files11.Add("stage5\\room5071.rdt");
	            files11.Add("stage5\\room50A1.rdt");
	            files11.Add("stage5\\room50E1.rdt");
	            files11.Add("stage5\\room5131.rdt");

	            List<int> offsets11 = new List<int>();
	            offsets11.Add(0x13ED8);
	            offsets11.Add(0x19898);
	            offsets11.Add(0x28E74);
	            offsets11.Add(0xCBC4);
	            offsets11.Add(0x1C56E);

	            foreach (byte by in usable)
	            {
	                index = rnd.Next(0, files11.Count);
	                b = 0x01;
	                // Reset on each pass because 0x37 gets amount 2 and the other item 1.
	                if (by == 0x37) b = 2;

	                rdtFile = File.Open(files11[index], System.IO.FileMode.Open);
	                rdtFile.Seek(offsets11[index], System.IO.SeekOrigin.Begin);
	                rdtFile.WriteByte(by);
	                rdtFile.Seek(offsets11[index] + 1, System.IO.SeekOrigin.Begin);
	                rdtFile.WriteByte(b);
	                rdtFile.Close();
	                sw.WriteLine("ItemID 0x{0} -> {1}, offset {2} ", by.ToString("X2"),
	                                    files11[index], offsets11[index].ToString("X6"));

	                files11.RemoveAt(index);
	                offsets11.RemoveAt(index);
	            }
				sw.WriteLine();

	            // These three slots bring the pool to 29 slots in normal mode and 30 in hard mode
	            // (9 + 6 + 5 or 6 + 6 + 3).
	            filesLeft.AddRange(files11);
	            offsetsLeft.AddRange(offsets11);


	            //ammunition in some of the spots that stayed empty
	            usable = new byte[] { 0x03, 0x06 };
	            // Two items go to two different pooled slots. Every other pooled slot keeps what
	            // it already held.
	            foreach (byte by in usable)
	            {
	                index = rnd.Next(0, filesLeft.Count);
	                switch (by)
	                {
	                    case 0x03:
	                    case 0x06:
	                        // Next(1, 7) gives an amount from 1 to 6.
	                        b = Convert.ToByte(rnd.Next(1, 7));
	                        break;
	                    default:
	                        b = 0x01;
	                        break;
	                }

	                rdtFile = File.Open(filesLeft[index], System.IO.FileMode.Open);
	                rdtFile.Seek(offsetsLeft[index], System.IO.SeekOrigin.Begin);
	                rdtFile.WriteByte(by);
	                rdtFile.Seek(offsetsLeft[index] + 1, System.IO.SeekOrigin.Begin);
	                rdtFile.WriteByte(b);
	                rdtFile.Close();
	                sw.WriteLine("ItemID 0x{0} -> {1}, offset {2} ", by.ToString("X2"),
	                                    filesLeft[index], offsetsLeft[index].ToString("X6"));

	                filesLeft.RemoveAt(index);
	                offsetsLeft.RemoveAt(index);
	            }
	            sw.WriteLine();
            }

		}
		/// <summary>
		/// Runs the ammo pass before the key item pass. The second pass overwrites slots the two
		/// share, so swapping the order would let ammo replace key items. Both passes draw from the
		/// same rnd, so the number of draws made by the ammo pass shifts every later result.
		/// </summary>
		public static void itemRando(bool hardMode, Random rnd)
		{

			List<itemRoom> itemRooms = new List<itemRoom>();
			initializeItemRooms(ref itemRooms);

			randomizeAmmoAndHeals(itemRooms, hardMode, rnd);
            randomizeKeyItems(rnd, hardMode);
		}


		#endregion

		

		#region Voice_swap
		/// <summary>
		/// Copies the .wav files from rndData\voice into vData, replacing files with the same
		/// names. Any failure, such as a missing folder, shows a message and returns normally, and
		/// voiceRando still runs afterwards on whatever vData holds.
		/// </summary>
		public static void copyVoices()
		{
			
			string sourcePath = ".\\rndData\\voice\\";
            string targetPath = ".\\vData\\";
            
            try
            {
                // Only the top level of the folder is searched, and only for names ending in .wav.
                string[] files = System.IO.Directory.GetFiles(sourcePath, "*.wav");

                // Copy the files and overwrite destination files if they already exist.
                foreach (string s in files)
                {
                    // Use static Path methods to extract only the file name from the path.
                    string fileName = System.IO.Path.GetFileName(s);
                    System.IO.File.Copy(System.IO.Path.Combine(sourcePath, fileName),
                        System.IO.Path.Combine(targetPath, fileName), true);
                }
            }
            catch
            {
                MessageBox.Show("Error. Folder/Files missing?");
            }
		}
		
		/// <summary>
		/// Moves every file in vData into the voice folder under a name taken from a file in the
		/// same set, possibly its own. It builds a random order by drawing without replacement,
		/// then moves the i-th drawn file to the name of the i-th original entry. For example, with
		/// entries a, b and c, drawing b, c, a moves b to voice\a, c to voice\b and a to voice\c.
		/// vData ends up empty.
		/// </summary>
		public static void voiceRando(Random rnd)
		{
            // GetFiles returns paths prefixed with its argument, here .\vData\, which the
            // Substring(8) below relies on.
            string[] fileEntries = System.IO.Directory.GetFiles(".\\vData\\");
            
			List<string> vFilesOriginal = new List<string>(fileEntries);
            List<string> vFilesDest = new List<string>();
            
            int index;

            foreach (string fileName in fileEntries)
            {
                    // One draw per file from the files not yet drawn, so n files cost n draws from
                    // rnd.
                    index = rnd.Next(0, vFilesOriginal.Count);
                    vFilesDest.Add(vFilesOriginal[index]);
                    vFilesOriginal.RemoveAt(index);
            }
            
            int i = 0;
            foreach (string dest in vFilesDest)
            {
                // Substring(8) cuts the 8-character .\vData\ prefix and leaves the bare file name.
                // File.Move throws if the target already exists, which is why RestoreFiles empties
                // the voice folder before a run.
                System.IO.File.Move(dest,".\\voice\\"+fileEntries[i].Substring(8));
                i++;
            }

			// Logged after the moves, so the line appears only if every move succeeded.
			using (System.IO.StreamWriter sw = File.AppendText(Globals.seedLog))
            {
                sw.WriteLine();
                sw.WriteLine("**Dialogs randomized**");
            }
		}

		#endregion
		
		#region Music_Swap
		
		/// <summary>
		/// Does the same copy as copyVoices for two sources: OST\1 into bgmData1 and OST\2 into
		/// bgmData2. Each copy has its own try block, so a failure in the first still lets the
		/// second run.
		/// </summary>
		public static void copyOst()
		{
			string sourcePath = ".\\OST\\1\\";
            string targetPath = ".\\bgmData1\\";
            
            try
            {
                string[] files = System.IO.Directory.GetFiles(sourcePath, "*.wav");

                // Copy the files and overwrite destination files if they already exist.
                foreach (string s in files)
                {
                    // Use static Path methods to extract only the file name from the path.
                    string fileName = System.IO.Path.GetFileName(s);
                    System.IO.File.Copy(System.IO.Path.Combine(sourcePath, fileName),
                        System.IO.Path.Combine(targetPath, fileName), true);
                }
            }
            catch
            {
                MessageBox.Show("Error. Folder/Files missing?");
            }
		
			sourcePath = ".\\OST\\2\\";
            targetPath = ".\\bgmData2\\";
            try
            {
                string[] files = System.IO.Directory.GetFiles(sourcePath, "*.wav");

                // Copy the files and overwrite destination files if they already exist.
                foreach (string s in files)
                {
                    // Use static Path methods to extract only the file name from the path.
                    string fileName = System.IO.Path.GetFileName(s);
                    System.IO.File.Copy(System.IO.Path.Combine(sourcePath, fileName),
                        System.IO.Path.Combine(targetPath, fileName), true);
                }
            }
            catch
            {
                MessageBox.Show("Error. Folder/Files missing?");
            }
		}
		
		/// <summary>
		/// Shuffles bgmData1 and bgmData2 the way voiceRando shuffles vData, each within its own
		/// folder, and moves both sets into Sound. A file only takes a name from its own folder.
		/// </summary>
		public static void ostRando(Random rnd)
		{
            string[] fileEntries = System.IO.Directory.GetFiles(".\\bgmData1\\");
            
			List<string> vFilesOriginal = new List<string>(fileEntries);
            List<string> vFilesDest = new List<string>();
            
            int index;

            foreach (string fileName in fileEntries)
            {
                    index = rnd.Next(0, vFilesOriginal.Count);
                    vFilesDest.Add(vFilesOriginal[index]);
                    vFilesOriginal.RemoveAt(index);
            }
            int i = 0;
            foreach (string dest in vFilesDest)
            {
                // Both prefixes, .\bgmData1\ and .\bgmData2\, are 11 characters long, so
                // Substring(11) yields the bare file name for either folder. File.Move throws when
                // the target exists, so the two folders must not share file names.
                System.IO.File.Move(dest,".\\Sound\\"+fileEntries[i].Substring(11));
                i++;
            }
			
			
			// Same procedure for the second folder, whose draws follow all of those made for the
			// first.
			fileEntries = System.IO.Directory.GetFiles(".\\bgmData2\\");
            
			vFilesOriginal = new List<string>(fileEntries);
            vFilesDest = new List<string>();

            
            foreach (string fileName in fileEntries)
            {
                    index = rnd.Next(0, vFilesOriginal.Count);
                    vFilesDest.Add(vFilesOriginal[index]);
                    vFilesOriginal.RemoveAt(index);
            }
			
			i = 0;
            foreach (string dest in vFilesDest)
            {
                System.IO.File.Move(dest,".\\Sound\\"+fileEntries[i].Substring(11));
                i++;
            }
			
			using (System.IO.StreamWriter sw = File.AppendText(Globals.seedLog))
            {
                sw.WriteLine();
                sw.WriteLine("**Music randomized**");
            }
		}

		#endregion
		
		#region asm
		
		/// <summary>
		/// Writes single bytes at fixed decimal offsets in the executable one folder up.
		/// Button1Click calls it in hard mode after RestoreFiles has copied rnd.dat over the
		/// executable, so the bytes go onto a fresh copy. Running it again without a restore writes
		/// the same values and leaves the file unchanged.
		/// </summary>
		public void setEnemyDamage()
		{
			FileStream exeFile;
			// The path is relative to the working directory, as in RestoreExe. FileMode.Open
			// throws if the file is missing, and nothing here catches it.
			exeFile = File.Open(@".\..\biohazard.exe", System.IO.FileMode.Open);
			
			exeFile.Seek (834248, SeekOrigin.Begin);
			exeFile.WriteByte(0x20);
			exeFile.Seek(834252, SeekOrigin.Begin);
			exeFile.WriteByte(0x20);
			
			
			exeFile.Seek (364600, SeekOrigin.Begin);
			exeFile.WriteByte(0x18);
			
			exeFile.Seek (432260, SeekOrigin.Begin);
			exeFile.WriteByte(0x1E);	
			exeFile.Seek (307327, SeekOrigin.Begin);
			exeFile.WriteByte(0x1E);
			exeFile.Seek (563426, SeekOrigin.Begin);
			exeFile.WriteByte(0x1E);
			


			exeFile.Seek(133796, SeekOrigin.Begin);
			exeFile.WriteByte(0x20);
			
			exeFile.Seek (134657, SeekOrigin.Begin);
			exeFile.WriteByte(0x10);
			exeFile.Seek (137556, SeekOrigin.Begin);
			exeFile.WriteByte(0x28);		
			exeFile.Seek (190042, SeekOrigin.Begin);
			exeFile.WriteByte(0x2B);
			exeFile.Seek (482306, SeekOrigin.Begin);
			exeFile.WriteByte(0x24);
			exeFile.Seek (485959, SeekOrigin.Begin);
			exeFile.WriteByte(0x28);
			exeFile.Seek (626028, SeekOrigin.Begin);
			exeFile.WriteByte(0x28);
			exeFile.Seek(627074, SeekOrigin.Begin);
			exeFile.WriteByte(0x28);
			exeFile.Seek (629285, SeekOrigin.Begin);
			exeFile.WriteByte(0x28);
			
			
			exeFile.Seek(86604, SeekOrigin.Begin);
			exeFile.WriteByte(0x20);
			// Close flushes all of the byte writes to disk.
			exeFile.Close();
		}
		
		#endregion

    }
}
