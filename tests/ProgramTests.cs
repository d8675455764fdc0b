/*
 * Runs each exercise program in-process by loading its assembly by name and invoking its entry
 * point, then checks the captured console text; a few tests call program types directly instead.
 * The programs read input from paths relative to the working directory, so run sets that directory
 * to bin/Debug under a data folder. That folder is either the one the program ships or a per-test
 * temp folder filled with hand-written XML. The working directory and Console.Out are
 * process-wide, so run restores both afterwards and tests run one at a time.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Xunit;

// The programs read the current directory and write to Console, both shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so each test gets its own empty temp folder, and
    /// Dispose deletes it with everything inside.
    /// </summary>
    public class ProgramTests : IDisposable
    {
        // The checkout's root, where the solution file lies.
        static readonly string root = findRoot(AppContext.BaseDirectory);

        readonly string temp = Directory.CreateTempSubdirectory().FullName;

        public void Dispose() { Directory.Delete(temp, true); }

        /// <summary>
        /// Climbs parent folders from the test binaries until one holds Programs.slnx; if none
        /// does, GetDirectoryName eventually yields null and Path.Combine throws during type
        /// initialization.
        /// </summary>
        static string findRoot(string dir)
        {
            return File.Exists(Path.Combine(dir, "Programs.slnx")) ? dir : findRoot(Path.GetDirectoryName(dir));
        }

        // Runs the program's Main as its start does: from bin/Debug, two levels below dataDir.
        static string run(string program, string dataDir)
        {
            // CreateDirectory also creates dataDir and bin when they are missing and does nothing
            // when they exist, so temp folders need no setup before a run.
            string workDir = Directory.CreateDirectory(Path.Combine(dataDir, "bin", "Debug")).FullName;
            string oldDir = Directory.GetCurrentDirectory();
            TextWriter oldOut = Console.Out;
            StringWriter output = new StringWriter();
            try
            {
                // Changing global state inside try lets the finally restore it even if Main
                // throws; that exception still propagates and no output is returned.
                Directory.SetCurrentDirectory(workDir);
                Console.SetOut(output);
                // Main is static, so the invoke target is null, and it receives a single empty
                // argument array.
                Assembly.Load(program).EntryPoint.Invoke(null, new object[] { new string[0] });
            }
            finally
            {
                Console.SetOut(oldOut);
                Directory.SetCurrentDirectory(oldDir);
            }
            return output.ToString();
        }

        // Runs the program of a folder, such as MT3Q4, on the data that the folder ships.
        static string run(string folder)
        {
            return run(folder, Path.Combine(root, folder));
        }

        [Fact]
        public void MT3Q4_lists_each_file_with_its_function_children_in_pairs()
        {
            // Only the text after the program's header is checked; each function line pairs the
            // function name with the value that follows it, as parse 42.
            Assert.Contains("\n  Parser.cs\n    parse 42\n    nextToken 17\n  Display.cs\n    show 12\n\n",
                run("MT3Q4"));
        }

        [Fact]
        public void MTQ1_lists_each_file_with_name_cc_and_size_of_its_functions()
        {
            // Same data as the paired listing, but each function's two values sit on separate,
            // deeper-indented lines.
            Assert.Contains("\n  Parser.cs\n    parse\n      8\n      42\n    nextToken\n      3\n      17"
                + "\n  Display.cs\n    show\n      2\n      12\n\n", run("MTQ1"));
        }

        [Fact]
        public void MT1Q1b_lists_the_filenames_then_the_functions_of_the_first()
        {
            Assert.Equal("\n  filename Parser.csparsenextToken\n  filename Display.csshow"
                + "\n  function parse\n  function nextToken\n\n", run("MT1Q1b"));
        }

        [Fact]
        public void MT1Q4_lists_the_files_two_levels_up_with_nested_ones()
        {
            string output = run("MT1Q4");
            // Two levels above bin/Debug is the MT1Q4 folder itself, so both its project file and
            // a file in a subfolder such as src must appear as full paths.
            Assert.Contains("\n  " + Path.Combine(root, "MT1Q4", "MT1Q4.csproj") + "\n", output);
            Assert.Contains("\n  " + Path.Combine(root, "MT1Q4", "src", "Program.cs") + "\n", output);
        }

        [Fact]
        public void MT2Q5_prints_the_QualOut_document()
        {
            // The whole output must parse as one XML document; each function is read as its child
            // values joined by spaces, for example name fun1 followed by 8 and 23.
            XElement file = XElement.Parse(run("MT2Q5")).Element("file");
            Assert.Equal("file1.cs", file.Element("name").Value);
            Assert.Equal(new[] { "fun1 8 23", "fun2 5 42" },
                file.Elements("function").Select(f => string.Join(" ", f.Elements().Select(e => e.Value))));
        }

        [Fact]
        public void MT4Q1_subscriber_prints_the_published_message()
        {
            Assert.Equal("\n  a notification msg\n\n", run("MT4Q1"));
        }

        [Fact]
        public void MT4Q4_walks_the_graph_from_v1_to_v3()
        {
            Assert.Equal("\n  first vertex has value v1\n  next vertex has value v2\n  next vertex has value v3\n\n",
                run("MT4Q4"));
        }

        [Fact]
        public void MT4Q6_lists_each_vertex_with_value_and_children()
        {
            Assert.Contains("\n  vertex id is 1\n  vertex value is v1\n  child is 2"
                + "\n  vertex id is 2\n  vertex value is v2\n  child is 3"
                + "\n  vertex id is 3\n  vertex value is v3\n  child is 1\n\n", run("MT4Q6"));
        }

        [Fact]
        public void Incomplete_groups_of_flattened_function_children_are_dropped()
        {
            // Function g lacks size in both files, so it has fewer children than f; output ending
            // with f alone shows g's partial group was left out.
            File.WriteAllText(Path.Combine(temp, "Dist.xml"), "<DistInput><file><filename>a.cs</filename>"
                + "<function><name>f</name><size>1</size></function><function><name>g</name></function></file></DistInput>");
            File.WriteAllText(Path.Combine(temp, "Qual.xml"), "<QualOut><file><name>a.cs</name>"
                + "<function><name>f</name><cc>1</cc><size>2</size></function><function><name>g</name><cc>3</cc></function></file></QualOut>");

            Assert.EndsWith("\n  a.cs\n    f 1\n\n", run("MT3Q4", temp));
            Assert.EndsWith("\n  a.cs\n    f\n      1\n      2\n\n", run("MTQ1", temp));
        }

        [Fact]
        public void ParseXml_select_finds_nothing_under_another_root()
        {
            // A filename element under a root other than the expected one yields no matches.
            Assert.Empty(MT1Q1b.ParseXml.select(XDocument.Parse("<Other><filename>a.cs</filename></Other>"), "filename"));
        }

        [Fact]
        public void FileMgr_without_recursion_keeps_to_the_top_folder_and_adds_to_earlier_results()
        {
            string top = Path.Combine(temp, "top.cs");
            string sub = Directory.CreateDirectory(Path.Combine(temp, "sub")).FullName;
            string nested = Path.Combine(sub, "nested.cs");
            File.WriteAllText(top, "");
            File.WriteAllText(nested, "");

            MT1Q4.FileMgr mgr = new MT1Q4.FileMgr("*.cs");
            // A non-recursive search of temp returns top.cs but not sub/nested.cs.
            Assert.Equal(new[] { top }, mgr.getFiles(temp, false));
            // The second call on the same manager still returns top.cs, so results accumulate
            // across calls instead of being reset.
            Assert.Equal(new[] { top, nested }, mgr.getFiles(sub, false));
        }

        [Fact]
        public void Publish_without_subscriber_does_nothing()
        {
            // Record.Exception returns null when the delegate completes without throwing.
            Assert.Null(Record.Exception(new MT4Q1.Publisher().Publish));
        }
    }
}
