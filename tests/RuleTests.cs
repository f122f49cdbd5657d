/*
 * Calls the two programs' randomizer methods directly with hand-built rooms, enemies and seeded or
 * rigged Random instances, then checks the bytes and log they produce. PlaceEnemy builds one room
 * of two blocks and fills the pool with fifteen copies of a single enemy, so every draw yields
 * that enemy. The item test replays forty seeds and reads only the log text each seed appended.
 * Last forces each draw to the top of its range.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace re1rnd.Tests
{
    /// <summary>The rules that the jobs rest on, through the programs' own randomizers.</summary>
    public class RuleTests : GameFolder
    {
        /// <summary>
        /// The test writes Room itself before each placement; Table is the sound table the room
        /// points at.
        /// </summary>
        const string Room = @"stage1\ROOM1010.RDT", Table = @"rndData\tables\room_101.xml";

        /// <summary>Places one kind of enemy, whatever the pool draws, into one room of two blocks.</summary>
        static void PlaceEnemy(string program, string name, byte id, byte pose, string enemyType, int rooms, Random rnd)
        {
            if (program == "C")
            {
                var tables = new List<re1rndC.MainForm.enemyTable>();
                re1rndC.MainForm.initializeEnemyTables(ref tables);
                // Offsets 100 with three records and 500 with one give records at 100, 122, 144
                // and 500.
                var blocks = new List<re1rndC.MainForm.enemyBlock> { new re1rndC.MainForm.enemyBlock { offset = 100, q = 3 }, new re1rndC.MainForm.enemyBlock { offset = 500, q = 1 } };
                var room = new re1rndC.MainForm.enemyRoom { rdtPath = Room, tablePath = Table, enemyType = enemyType, blocks = blocks };
                var enemy = new re1rndC.MainForm.enemy { name = name, id = id, pose = pose };
                // The room is listed rooms times so that per-run counts of a room type can be
                // tested; C's randomizer needs a MainForm instance.
                new re1rndC.MainForm().randomizeEnemies(tables, Enumerable.Repeat(room, rooms).ToList(), Enumerable.Repeat(enemy, 15).ToList(), rnd);
            }
            else
            {
                var tables = new List<re1rndJ.MainForm.enemyTable>();
                re1rndJ.MainForm.initializeEnemyTables(ref tables);
                var blocks = new List<re1rndJ.MainForm.enemyBlock> { new re1rndJ.MainForm.enemyBlock { offset = 100, q = 3 }, new re1rndJ.MainForm.enemyBlock { offset = 500, q = 1 } };
                var room = new re1rndJ.MainForm.enemyRoom { rdtPath = Room, tablePath = Table, enemyType = enemyType, blocks = blocks };
                var enemy = new re1rndJ.MainForm.enemy { name = name, id = id, pose = pose };
                re1rndJ.MainForm.randomizeEnemies(tables, Enumerable.Repeat(room, rooms).ToList(), Enumerable.Repeat(enemy, 15).ToList(), false, rnd);
            }
        }

        [Theory, InlineData("C"), InlineData("J")]
        public void An_enemy_reaches_every_record_22_bytes_apart_and_only_posed_kinds_get_a_pose(string program)
        {
            foreach (bool posed in new[] { true, false })
            {
                // Every byte starts as 0x55, so any write outside the expected bytes shows up as a
                // difference.
                File.WriteAllBytes(Room, Enumerable.Repeat((byte)0x55, 600).ToArray());

                // The room type is Zombie in both passes; only the enemy's name changes, and with
                // it whether a pose is written.
                PlaceEnemy(program, posed ? "Yawn" : "Bee", 13, 6, "Zombie", 1, new Random(1));

                byte[] room = Bytes(Room), expected = Enumerable.Repeat((byte)0x55, 600).ToArray();
                foreach (int record in new[] { 100, 122, 144, 500 })
                {
                    // The id goes at record + 1 in all four records, and the pose at record + 2
                    // only in the posed pass.
                    expected[record + 1] = 13;
                    if (posed) expected[record + 2] = 6;
                }
                Assert.Equal(expected, room);
            }
        }

        [Theory, InlineData("C"), InlineData("J")]
        public void Mirrored_item_spots_receive_the_item_and_amount_of_their_first_spot(string program)
        {
            var mirrors = new HashSet<string>();
            // One C MainForm serves all forty seeds, since C's randomizer is an instance method
            // while J's is static.
            var chris = new re1rndC.MainForm();
            for (int seed = 0; seed < 40; seed++)
            {
                // This is where the current seed's output starts, so earlier seeds' lines are not
                // read again; it is zero before any log exists.
                int start = Directory.GetFiles(".", "SeedLog-*.txt").Length == 0 ? 0 : Log().Length;
                if (program == "C")
                    chris.randomizeKeyItems(new Random(seed));
                else
                    re1rndJ.MainForm.randomizeKeyItems(new Random(seed), false);

                // Only lines with a mirrored spot, where group 5 matched, are checked.
                foreach (Match m in JobTests.ItemLines(Log().Substring(start)).Cast<Match>().Where(m => m.Groups[5].Success))
                {
                    // A mirror without its own room lies in the same file as the first spot.
                    byte[] first = Bytes(m.Groups[2].Value), second = Bytes(m.Groups[4].Success ? m.Groups[4].Value : m.Groups[2].Value);
                    int a = Convert.ToInt32(m.Groups[3].Value, 16), b = Convert.ToInt32(m.Groups[5].Value, 16);
                    Assert.Equal(first[a], second[b]);
                    // The byte after the item, the amount, must be mirrored too.
                    Assert.Equal(first[a + 1], second[b + 1]);
                    // Collecting room and offset shows which distinct mirrored spots the forty
                    // seeds reached.
                    mirrors.Add(m.Groups[4].Value + m.Groups[5].Value);
                }
            }
            // Chris: room1070, room10E0, room1130, room4040 and room30A0.
            if (program == "C")
                Assert.Equal(new[] { "00AAE2", "01CB0A", "022B7E", "03485A", "043FA8" }, mirrors.OrderBy(s => s));
            else
                Assert.True(mirrors.Count > 10);
        }

        /// <summary>Each draw takes the last of its pool, so every Tyrant room gets the Tyrant.</summary>
        sealed class Last : Random
        {
            public override int Next(int minValue, int maxValue)
            {
                // Only this overload is overridden, so Next(int), Next() and NextDouble keep the
                // normal behaviour.
                return maxValue - 1;
            }
        }

        [Fact]
        public void Jill_notices_more_than_six_Tyrant_rooms()
        {
            // Six Tyrant rooms pass with no box, while a seventh makes J show one box with the
            // count.
            Assert.Empty(Shows(() => PlaceEnemy("J", "Tyrant", 12, 0, "Tyrant", 6, new Last())));
            Assert.Equal(new[] { "Random Tyrant rooms: 7" }, Shows(() => PlaceEnemy("J", "Tyrant", 12, 0, "Tyrant", 7, new Last())));
        }
    }
}
