/*
 * Drives each program's MainForm through the GameFolder helpers: open the window, tick swap boxes,
 * click Generate Seed and collect every message box. It then reads back the seed log and the files
 * in the game folder and compares them with the rndData copies and rnd.dat. Each theory runs once
 * for C and once for J. The nested Enemies class rebuilds a program's enemy rooms, ids and sound
 * tables from its own static initializers. The enemy test checks what the log says was written
 * against those values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace re1rnd.Tests
{
    /// <summary>
    /// One test a job, in both programs (C is Chris's, J is Jill's), through the window as a user
    /// runs it: boxes ticked, Generate Seed clicked, then the log and the bytes written read back.
    /// </summary>
    public class JobTests : GameFolder
    {
        /// <summary>
        /// Messages are matched against this by prefix only, so any text after it in the box does
        /// not affect the tests.
        /// </summary>
        const string Done = "Done and ready to play";

        [Theory, InlineData("C"), InlineData("J")]
        public void Window_starts_with_the_swaps_ticked_and_Generate_needs_one_of_them(string program)
        {
            Form form = Open(program);
            // Controls are looked up by their designer names, so renaming numericUpDown1 or
            // button1 in either MainForm breaks these tests.
            Control seed = form.Controls["numericUpDown1"], generate = form.Controls["button1"];
            Assert.All(Swaps, s => Assert.True(Box(form, s).Checked));
            Assert.False(Box(form, "Hard Mode").Checked);
            Assert.False(Box(form, "Fixed Seed").Checked);
            Assert.False(seed.Enabled);
            Assert.True(generate.Enabled);

            Box(form, "Fixed Seed").Checked = true;
            Box(form, "Hard Mode").Checked = true;
            Assert.True(seed.Enabled);
            // Tick with no names unticks all five swaps, which must disable Generate; ticking any
            // single swap must enable it again.
            Tick(form);
            Assert.False(generate.Enabled);
            Box(form, "Swap Music").Checked = true;
            Assert.True(generate.Enabled);
        }

        [Theory, InlineData("C"), InlineData("J")]
        public void Generate_restores_clean_copies_logs_the_seed_and_says_done(string program)
        {
            // OpenWrite overwrites only the first byte of the existing room file, which is enough
            // to make it differ from its clean copy.
            using (var room = File.OpenWrite("Stage1/ROOM1000.RDT"))
                room.WriteByte(0x77);
            File.WriteAllText("../Biohazard.exe", "patched");

            List<string> seen = Generate(program, "Swap Music");

            // Only Music was ticked, yet the room must match its rndData copy again, so every run
            // restores the clean files first.
            Assert.Equal(Bytes("rndData/Stage1/ROOM1000.RDT"), Bytes("Stage1/ROOM1000.RDT"));
            Assert.Equal(Bytes("rnd.dat"), Bytes("../Biohazard.exe"));
            // The log must begin with the seed line ended by a bare \n; the \A anchor rules out
            // anything before it, and the seed must lie in 0 to 99999999.
            Assert.InRange(long.Parse(Regex.Match(Log(), @"\ASeed# (\d+)\n").Groups[1].Value), 0, 99999999);
            // A clean run shows exactly one box, and it is the done message.
            Assert.StartsWith(Done, seen.Single());
        }

        [Theory, InlineData("C"), InlineData("J")]
        public void Swap_Items_puts_each_logged_item_at_its_spot(string program)
        {
            Generate(program, "Swap Items");

            MatchCollection lines = ItemLines(Log());
            // Requiring more than one line stops a run that logs no items from passing with an
            // empty loop.
            Assert.True(lines.Count > 1);
            // The logged item byte must sit in the named room file at the logged hex offset.
            foreach (Match m in lines)
                Assert.Equal(Convert.ToByte(m.Groups[1].Value, 16), Bytes(m.Groups[2].Value)[Convert.ToInt32(m.Groups[3].Value, 16)]);
        }

        /// <summary>Groups: 1 item, 2 room, 3 offset, then the mirrored spot: 4 its room where it has one, 5 offset.</summary>
        internal static MatchCollection ItemLines(string log)
        {
            // For "ItemID 0x2A -> R, offset 0001F0 + offset 000200", group 1 is 2A, group 2 is R,
            // group 3 is 0001F0, group 4 fails and group 5 is 000200; a line without the "+" part
            // leaves groups 4 and 5 both failed.
            return Regex.Matches(log, @"^ItemID 0x(\w\w) -> (\S+), offset (\w{6}) ?(?:\+ (?:(\S+), )?offset (\w{6}))?", RegexOptions.Multiline);
        }

        [Theory, InlineData("C"), InlineData("J")]
        public void Swap_NPCs_writes_the_logged_values_into_each_room(string program)
        {
            Generate(program, "Swap NPCs");

            // Multiline mode stops "." at the line end, so group 2 is just the single line after
            // each room header.
            MatchCollection rooms = Regex.Matches(Log(), @"^ROOM(\w{4})\.RDT:\n(.*)$", RegexOptions.Multiline);
            Assert.True(rooms.Count > 1);
            foreach (Match m in rooms)
            {
                // The room id's first character is its stage, so ROOM1010 is read from
                // Stage1/ROOM1010.RDT.
                string id = m.Groups[1].Value;
                // Each written value appears in the line as a "-0x..-" hex token.
                IEnumerable<byte> logged = Regex.Matches(m.Groups[2].Value, @"-0x(\w+)-").Cast<Match>().Select(v => Convert.ToByte(v.Groups[1].Value, 16));
                // The stand-in's rooms are zeros, and no NPC value is, so the bytes that are not zero
                // are the ones written; a room's offsets are not always in file order.
                Assert.Equal(logged.OrderBy(b => b), Bytes("Stage" + id[0] + "/ROOM" + id + ".RDT").Where(b => b != 0).OrderBy(b => b));
            }
        }

        [Theory, InlineData("C"), InlineData("J")]
        public void Swap_Enemies_writes_each_rooms_enemy_and_its_sound_table(string program)
        {
            Generate(program, "Swap Enemies");

            // Expected record offsets, enemy ids and sound entries come from the program's own
            // initializers rather than from a list kept in the test.
            var game = new Enemies(program);
            // The lazy name plus " *" drops the padding before the arrow; group 2 is the room file
            // and group 3 its sound table.
            MatchCollection lines = Regex.Matches(Log(), @"^Enemy (.+?) *-> written at room: (\S+) \+ (\S+)$", RegexOptions.Multiline);
            Assert.True(lines.Count > 1);
            // A room gets one enemy.
            Assert.Equal(lines.Count, lines.Cast<Match>().Select(m => m.Groups[2].Value).Distinct().Count());
            foreach (Match m in lines)
            {
                string name = m.Groups[1].Value;
                byte[] room = Bytes(m.Groups[2].Value);
                // The enemy id sits one byte into each record, so records[0] + 1 is the first
                // record's id byte.
                int[] records = game.Records[m.Groups[2].Value];
                // Jill's Zombie id is drawn once a run, from these three.
                byte[] ids = program == "J" && name == "Zombie" ? new byte[] { 0x00, 0x01, 0x11 } : new[] { game.Ids[name] };
                Assert.Contains(room[records[0] + 1], ids);
                // Every other record in the room must carry the same id as the first.
                Assert.All(records, r => Assert.Equal(room[records[0] + 1], room[r + 1]));
                // Only the leading entries, as many as the enemy has sounds, are compared; the
                // rest of the table is left unchecked.
                Assert.Equal(game.Sounds[name], Entries(m.Groups[3].Value).Take(game.Sounds[name].Length));
                // The rndData copy of the table must still read e1 to e10, so the run leaves the
                // source table unchanged.
                Assert.Equal(Enumerable.Range(1, 10).Select(i => "e" + i), Entries("rndData/" + m.Groups[3].Value));
            }
        }

        /// <summary>
        /// Loads an XML sound table and returns the text of each Entry under its Sound root, in
        /// document order.
        /// </summary>
        static IEnumerable<string> Entries(string table)
        {
            var doc = new XmlDocument();
            doc.Load(table);
            return doc.SelectNodes("Sound/Entry").Cast<XmlNode>().Select(n => n.InnerText).ToList();
        }

        [Theory, InlineData("C"), InlineData("J")]
        public void Swap_Dialogs_shuffles_the_voice_files_into_Voice(string program)
        {
            // Exactly one box, the done message, means no error box showed during the dialog
            // shuffle.
            Assert.StartsWith(Done, Generate(program, "Swap Dialogs").Single());

            string[] voice = Directory.GetFiles("rndData/voice"), shuffled = Directory.GetFiles("Voice");
            // Names and contents are compared as sorted sets, since the shuffle may pair any file
            // name with any other file's content.
            Assert.Equal(voice.Select(Path.GetFileName).OrderBy(n => n), shuffled.Select(Path.GetFileName).OrderBy(n => n));
            Assert.Equal(voice.Select(File.ReadAllText).OrderBy(t => t), shuffled.Select(File.ReadAllText).OrderBy(t => t));
            // vData must be left empty once the run ends.
            Assert.Empty(Directory.GetFiles("vData"));
            Assert.Contains("**Dialogs randomized**", Log());
        }

        [Theory, InlineData("C"), InlineData("J")]
        public void Swap_Music_shuffles_each_OST_folder_within_itself_into_Sound(string program)
        {
            Assert.StartsWith(Done, Generate(program, "Swap Music").Single());

            foreach (string ost in new[] { "OST/1", "OST/2" })
            {
                string[] names = Directory.GetFiles(ost).Select(Path.GetFileName).ToArray();
                // Each OST folder's contents must reappear under Sound using only that folder's
                // own names, so no track crosses into the other folder.
                Assert.Equal(names.Select(n => File.ReadAllText(ost + "/" + n)).OrderBy(t => t), names.Select(n => File.ReadAllText("Sound/" + n)).OrderBy(t => t));
            }
            // Sound must hold exactly as many files as both OST folders together, so no extra file
            // was copied in.
            Assert.Equal(Directory.GetFiles("OST", "*", SearchOption.AllDirectories).Length, Directory.GetFiles("Sound").Length);
            // Both bgmData folders must be left empty once the run ends.
            Assert.Empty(Directory.GetFiles("bgmData1").Concat(Directory.GetFiles("bgmData2")));
            Assert.Contains("**Music randomized**", Log());
        }

        [Theory, InlineData("C"), InlineData("J")]
        public void Hard_Mode_patches_the_exe_until_a_run_without_it(string program)
        {
            Form form = Open(program);
            Tick(form, "Swap Music");
            Box(form, "Hard Mode").Checked = true;
            Click(form);

            Assert.Contains("**Hard mode enabled**", Log());
            byte[] exe = Bytes("../Biohazard.exe"), clean = Bytes("rnd.dat");
            // Each row is an exe offset and the byte it must hold after a Hard Mode run.
            int[,] patch = { { 834248, 0x20 }, { 834252, 0x20 }, { 364600, 24 }, { 432260, 30 }, { 307327, 30 }, { 563426, 30 },
                { 133796, 32 }, { 134657, 16 }, { 137556, 40 }, { 190042, 43 }, { 482306, 36 }, { 485959, 40 }, { 626028, 40 },
                { 627074, 40 }, { 629285, 40 }, { 86604, 32 } };
            // Each patched byte is checked and then set back to its clean value, so the comparison
            // after the loop proves nothing else in the exe changed.
            for (int i = 0; i < patch.GetLength(0); i++)
            {
                Assert.Equal(patch[i, 1], exe[patch[i, 0]]);
                exe[patch[i, 0]] = clean[patch[i, 0]];
            }
            Assert.Equal(clean, exe);

            // A fresh window run without Hard Mode must leave the exe equal to rnd.dat again.
            Generate(program, "Swap Music");
            Assert.Equal(clean, Bytes("../Biohazard.exe"));
        }

        [Theory, InlineData("C"), InlineData("J")]
        public void Fixed_Seed_gives_the_same_result_again(string program)
        {
            var runs = new List<Dictionary<string, string>>();
            for (int i = 0; i < 2; i++)
            {
                Form form = Open(program);
                // Both passes use seed 12345; after each pass, every file the run may write is
                // hashed by path.
                Box(form, "Fixed Seed").Checked = true;
                ((NumericUpDown)form.Controls["numericUpDown1"]).Value = 12345;
                Click(form);
                runs.Add(Snapshot("Stage1", "Stage2", "Stage3", "Stage4", "Stage5", "Stage6", "Stage7", "tables", "Voice", "Sound"));
            }

            // Log() expects a single SeedLog file, so the second run must append to the first
            // run's log rather than start a new one.
            Assert.Equal(new[] { "Seed# 12345", "Seed# 12345" }, Regex.Matches(Log(), "^Seed# .*$", RegexOptions.Multiline).Cast<Match>().Select(m => m.Value));
            // Equal dictionaries mean the same paths with the same hashes, so both runs wrote
            // identical files.
            Assert.Equal(runs[0], runs[1]);
        }

        [Theory, InlineData("C"), InlineData("J")]
        public void Restore_exe_from_the_context_menu_puts_rnd_dat_back(string program)
        {
            File.WriteAllText("../Biohazard.exe", "patched");
            Form form = Open(program);

            // The context menu's first item is the restore command; Shows collects its
            // confirmation box.
            List<string> seen = Shows(form.ContextMenuStrip.Items[0].PerformClick);

            Assert.Equal(Bytes("rnd.dat"), Bytes("../Biohazard.exe"));
            Assert.Contains("restored", seen.Single());
        }

        [Theory, InlineData("C"), InlineData("J")]
        public void Missing_voice_files_show_an_error_and_the_run_still_ends(string program)
        {
            Directory.Delete("rndData/voice", true);

            List<string> seen = Generate(program, "Swap Dialogs");

            // The error box comes first, yet the last box is still the done message, so a missing
            // folder does not end the run.
            Assert.Equal("Error. Folder/Files missing?", seen.First());
            Assert.StartsWith(Done, seen.Last());
        }

        [Theory, InlineData("C"), InlineData("J")]
        public void Missing_rnd_dat_shows_that_the_exe_could_not_be_restored_and_stops_there(string program)
        {
            File.Delete("rnd.dat");
            // The exe is read before the run to show that the failed restore leaves it untouched.
            byte[] exe = Bytes("../Biohazard.exe");
            Form form = Open(program);
            Tick(form, "Swap Music");
            Box(form, "Hard Mode").Checked = true;

            // Without rnd.dat the run stops at the restore step: only the error box shows, and no
            // seed log is created.
            Assert.StartsWith("Error. Biohazard.exe file could not be restored.", Click(form).Single());
            Assert.Empty(Directory.GetFiles(".", "SeedLog-*.txt"));
            Assert.Equal(exe, Bytes("../Biohazard.exe"));
        }

        /// <summary>The program's own enemy rooms, with their record offsets, and its enemies.</summary>
        internal sealed class Enemies
        {
            /// <summary>
            /// Maps a room file path to the start offset of every enemy record in it, expanded from
            /// the room's blocks by Spread.
            /// </summary>
            public readonly Dictionary<string, int[]> Records = new Dictionary<string, int[]>();
            /// <summary>
            /// Maps an enemy name to its id; a later entry with the same name overwrites an earlier
            /// one.
            /// </summary>
            public readonly Dictionary<string, byte> Ids = new Dictionary<string, byte>();
            /// <summary>
            /// Maps an enemy name to the sound entries its room's table must begin with.
            /// </summary>
            public readonly Dictionary<string, string[]> Sounds = new Dictionary<string, string[]>();

            public Enemies(string program)
            {
                if (program == "C")
                {
                    var rooms = new List<re1rndC.MainForm.enemyRoom>();
                    var list = new List<re1rndC.MainForm.enemy>();
                    var tables = new List<re1rndC.MainForm.enemyTable>();
                    re1rndC.MainForm.initializeEnemyRooms(ref rooms);
                    re1rndC.MainForm.initializeEnemyList(ref list);
                    re1rndC.MainForm.initializeEnemyTables(ref tables);
                    foreach (var r in rooms) Records[r.rdtPath] = Spread(r.blocks.Select(b => Tuple.Create(b.offset, b.q)));
                    foreach (var e in list) Ids[e.name] = e.id;
                    foreach (var t in tables) Sounds[t.enemyName] = t.strings;
                }
                else
                {
                    var rooms = new List<re1rndJ.MainForm.enemyRoom>();
                    var list = new List<re1rndJ.MainForm.enemy>();
                    var tables = new List<re1rndJ.MainForm.enemyTable>();
                    re1rndJ.MainForm.initializeEnemyRooms(ref rooms);
                    // J's initializer takes a Random; an unseeded one is passed here, so the
                    // Zombie id it sets is not relied on.
                    re1rndJ.MainForm.initializeEnemyList(ref list, new Random());
                    re1rndJ.MainForm.initializeEnemyTables(ref tables);
                    foreach (var r in rooms) Records[r.rdtPath] = Spread(r.blocks.Select(b => Tuple.Create(b.offset, b.q)));
                    foreach (var e in list) Ids[e.name] = e.id;
                    foreach (var t in tables) Sounds[t.enemyName] = t.strings;
                }
            }

            static int[] Spread(IEnumerable<Tuple<int, int>> blocks)
            {
                // Each block is a first offset and a record count, with records 22 bytes apart:
                // offset 100 with q 3 gives 100, 122 and 144, and blocks are joined in order.
                return blocks.SelectMany(b => Enumerable.Range(0, b.Item2).Select(i => b.Item1 + 22 * i)).ToArray();
            }
        }
    }
}
