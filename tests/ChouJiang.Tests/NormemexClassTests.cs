/*
 * Checks normemex_class's ini reading and writing against a temporary file, and checks that
 * get_int_by_str gives 0 for text that is not a number.
 */
using System.IO;
using Xunit;

namespace ChouJiang.Tests
{
    /// <summary>
    /// The ini rules and number parsing that both windows' settings rest on.
    /// </summary>
    public class NormemexClassTests
    {
        [Fact]
        public void Ini_reads_like_windows_profile_strings_and_writes_in_place()
        {
            normemex_class tc = new normemex_class();
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "[A]\n; key=comment\n Key = \"quoted value\" \nkey=second\n\n[B]\nx=1\n");

            Assert.Equal("quoted value", tc.read_ini_by_sectionKeyFilePath("a", "KEY", 1000, path));
            // Section and key match regardless of case, and quotes and outer spaces are stripped;
            // size 5 keeps four characters, the size counting a terminating null.
            Assert.Equal("quot", tc.read_ini_by_sectionKeyFilePath("A", "key", 5, path));
            Assert.Equal("", tc.read_ini_by_sectionKeyFilePath("A", "x", 1000, path));
            Assert.Equal("", tc.read_ini_by_sectionKeyFilePath("C", "x", 1000, path));
            Assert.Equal("", tc.read_ini_by_sectionKeyFilePath("A", "key", 1000, path + ".missing"));
            // A null key lists every key of the section joined by \0, keeping duplicates and their
            // case and skipping comment lines; a null section lists the section names.
            Assert.Equal("Key\0key", tc.read_ini_by_sectionKeyFilePath("A", null, 1000, path));
            Assert.Equal("A\0B", tc.read_ini_by_sectionKeyFilePath(null, null, 1000, path));

            tc.write_ini_by_sectionKeyValueFilePath("A", "key", "new", path);
            tc.write_ini_by_sectionKeyValueFilePath("A", "added", "2", path);
            tc.write_ini_by_sectionKeyValueFilePath("C", "y", "3", path);
            // The first write rewrites the first matching line with the written key's spelling. A
            // new key goes after the section's last entry, and a new section goes at the end of
            // the file.
            Assert.Equal(new[] { "[A]", "; key=comment", "key=new", "key=second", "added=2", "", "[B]", "x=1", "[C]", "y=3" }, File.ReadAllLines(path));
        }

        [Fact]
        public void Get_int_by_str_gives_0_for_anything_that_is_not_a_number()
        {
            normemex_class tc = new normemex_class();
            Assert.Equal(12, tc.get_int_by_str("12"));
            Assert.Equal(0, tc.get_int_by_str(""));
            Assert.Equal(0, tc.get_int_by_str("三"));
        }
    }
}
