/*
 * Runs the real MainWindowForm against real files: each test gets a fresh temporary folder as
 * working directory, fills it with empty movie files, builds the form, and drives its private
 * controls and menu items found by reflection. A timer on the UI thread answers the modal windows
 * the form opens through Answering, one step per window in the order they appear. Assertions read
 * back node Text and Name, label texts and the files left on disk, and Dispose restores the
 * working directory and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MovieDatabaseTest;
using Xunit;

// The tests set the process-wide working directory, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MovieDatabaseTest.Tests
{
    // Drives the real MainWindowForm on a movie library made in a temporary working directory,
    // where "d:/Movies" stands for D:\Movies (MONO_IOMAP=all and stubs/winpath.so).
    public class MainWindowFormTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder; the "N"
        /// format gives 32 hex digits with no hyphens.
        /// </summary>
        readonly string library = Path.Combine(Path.GetTempPath(), "movies-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initializers run before the constructor body, so this holds the directory from
        /// before it is changed below.
        /// </summary>
        readonly string startDirectory = Environment.CurrentDirectory;

        public MainWindowFormTests()
        {
            Directory.CreateDirectory(library);
            // Relative paths such as "d:/Movies" now resolve inside the temporary folder.
            Environment.CurrentDirectory = library;
        }

        public void Dispose()
        {
            // Restored before the delete so later tests never start in a folder that no longer
            // exists.
            Environment.CurrentDirectory = startDirectory;
            Directory.Delete(library, true);
        }

        void AddFiles(params string[] paths)
        {
            foreach (string path in paths)
            {
                // Creates every missing parent folder; folders that already exist are left as they
                // are.
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(library, path)));
                // Empty content is enough, since only names and extensions matter to the form.
                File.WriteAllText(Path.Combine(library, path), "");
            }
        }

        MainWindowForm OpenThreeMovies()
        {
            // notes.txt has no movie extension and must stay off the list, while .AVI checks that
            // upper-case extensions are listed.
            AddFiles("d:/Movies/The Matrix (1999).mkv", "d:/Movies/Nolan/Inception (2010).mp4",
                "e:/Movies/Alien (1979).AVI", "e:/Movies/notes.txt");
            MainWindowForm form = new MainWindowForm();
            // Showing creates the window handle; the empty-library test builds the form without
            // showing it.
            form.Show();
            return form;
        }

        static T Get<T>(MainWindowForm form, string field)
        {
            // GetField returns null for an unknown name, so a misspelt field fails here with a
            // NullReferenceException.
            return (T)typeof(MainWindowForm).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        static void Click(MainWindowForm form, string menuItem)
        {
            Get<ToolStripMenuItem>(form, menuItem).PerformClick();
        }

        static string[] Shown(MainWindowForm form)
        {
            // Only top-level nodes are read, since every movie is one root node.
            return Get<TreeView>(form, "treeViewListOfFiles").Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        static void Search(MainWindowForm form, string text)
        {
            TextBox box = Get<TextBox>(form, "textBoxSearch");
            box.Text = text;
            // Setting Text raises only TextChanged, so the protected OnKeyUp is invoked to run the
            // form's KeyUp handling as if a key were released.
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyEventArgs(Keys.Space) });
        }

        static void Select(MainWindowForm form, string movie)
        {
            TreeView tree = Get<TreeView>(form, "treeViewListOfFiles");
            // Single throws unless exactly one root node has this text; setting SelectedNode
            // raises the tree's select events as a click would.
            tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == movie);
        }

        // Runs the handler while a timer answers each modal window it opens, in turn, with the
        // next step, and returns the titles of the windows answered.
        static List<string> Answering(Action handler, params Action<Form>[] steps)
        {
            List<string> titles = new List<string>();
            Form answered = null;
            // This is the Windows Forms timer, which ticks on the UI thread; ShowDialog pumps
            // messages, so ticks keep coming while a modal window blocks the handler.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The last modal form in OpenForms is the newest window.
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                // Comparing with the last window answered by reference stops one window from
                // getting two steps over several ticks; once all steps are used, later windows are
                // left alone.
                if (top == null || top == answered || titles.Count == steps.Length) return;
                answered = top;
                titles.Add(top.Text);
                // The title was just added, so the first window gets steps[0], the second
                // steps[1], and so on.
                steps[titles.Count - 1](top);
            };
            timer.Start();
            try { handler(); }
            finally { timer.Dispose(); }
            // When the handler opens no modal window, no step runs and the list is empty.
            return titles;
        }

        /// <summary>
        /// The cast throws when the dialog has no AcceptButton or it is not a Button.
        /// </summary>
        static void Ok(Form dialog) { ((Button)dialog.AcceptButton).PerformClick(); }

        static void Cancel(Form dialog) { ((Button)dialog.CancelButton).PerformClick(); }

        static Action<Form> Enter(string text)
        {
            return dialog =>
            {
                // && binds tighter than ||, so this matches a control that is exactly a TextBox,
                // or exactly a ComboBox with empty text. Only direct children are searched, and
                // Single throws on zero or several matches.
                dialog.Controls.OfType<Control>().Single(c => c.GetType() == typeof(TextBox) || c.GetType() == typeof(ComboBox) && c.Text == "").Text = text;
                Ok(dialog);
            };
        }

        [Fact]
        public void StartListsTheMoviesOfEveryDriveByNameAndPath()
        {
            using (MainWindowForm form = OpenThreeMovies())
            {
                TreeView tree = Get<TreeView>(form, "treeViewListOfFiles");
                // Expected order: drive d before e, and a folder's own files before those in its
                // subfolders. Node Text is the file name without its extension.
                Assert.Equal(new[] { "The Matrix (1999)", "Inception (2010)", "Alien (1979)" }, Shown(form));
                // Node Name keeps the full path with backslashes and the extension in its original
                // case.
                Assert.Equal(new[] { @"d:\Movies\The Matrix (1999).mkv", @"d:\Movies\Nolan\Inception (2010).mp4", @"e:\Movies\Alien (1979).AVI" },
                    tree.Nodes.Cast<TreeNode>().Select(n => n.Name));
                Assert.Equal("The Number of Movies are : 3", Get<Label>(form, "labelNumberOfMovies").Text);
            }
        }

        [Fact]
        public void EmptyLibraryShowsTheWarningInPlaceOfTheTree()
        {
            // Nothing is added, so there is no Movies folder on any drive; the form is only
            // constructed.
            using (MainWindowForm form = new MainWindowForm())
            {
                Assert.True(Get<TreeView>(form, "treeViewListOfFiles").IsDisposed);
                Assert.Contains(form.Controls.OfType<Label>(), l => l.Text.StartsWith("You Movie List are currently empty."));
            }
        }

        [Fact]
        public void SearchKeepsMoviesHoldingEveryWordAndEmptySearchBringsAllBack()
        {
            using (MainWindowForm form = OpenThreeMovies())
            {
                Label count = Get<Label>(form, "labelNumberOfMovies");
                // Checks that word order and letter case do not matter.
                Search(form, "MATRIX the");
                Assert.Equal(new[] { "The Matrix (1999)" }, Shown(form));
                Assert.Equal("The Number of Movies are : 1", count.Text);

                // Each word matches a different movie, so no movie holds both.
                Search(form, "matrix alien");
                Assert.Empty(Shown(form));
                Assert.Equal("The Number of Movies are : 0", count.Text);

                // The first empty search shows all three again before one is hidden.
                Search(form, "");
                Select(form, "Alien (1979)");
                Click(form, "hideThisFromListToolStripMenuItem");
                // A second empty search must bring the hidden movie back, since hiding lasts only
                // until the next search.
                Search(form, "");
                Assert.Equal(3, Shown(form).Length);
                Assert.Equal("The Number of Movies are : 3", count.Text);
            }
        }

        [Fact]
        public void ThreadedSearchFillsTheTreeThroughTheWindowThread()
        {
            using (MainWindowForm form = OpenThreeMovies())
            {
                // With this on, Windows Forms throws InvalidOperationException when a control is
                // touched from a thread other than the one that created its handle. The search
                // therefore has to reach the tree through the window thread.
                Control.CheckForIllegalCrossThreadCalls = true;
                Type search = typeof(MainWindowForm).Assembly.GetType("MovieDatabaseTest.searchAndDisplay");
                // The arguments must match a constructor of searchAndDisplay in number, order and
                // type; the constructor is expected to start its thread in the public field t.
                object run = Activator.CreateInstance(search, "ALIEN", Get<TreeView>(form, "treeViewListOfFiles"),
                    Get<System.Collections.ArrayList>(form, "arrayListOfMovies"), Get<System.Collections.ArrayList>(form, "arrayListMovieNameList"));
                // The loop below pumps messages until the thread ends, so calls it marshals onto
                // this thread can run instead of waiting forever.
                System.Threading.Thread thread = (System.Threading.Thread)search.GetField("t").GetValue(run);
                while (thread.IsAlive) Application.DoEvents();
                Assert.Equal(new[] { "Alien (1979)" }, Shown(form));
            }
        }

        [Fact]
        public void SelectShowsTheFileLocation()
        {
            using (MainWindowForm form = OpenThreeMovies())
            {
                Select(form, "Inception (2010)");
                Assert.Equal(@"d:\Movies\Nolan\Inception (2010).mp4", Get<Label>(form, "labelShowFilePath").Text);
            }
        }

        [Fact]
        public void HideRemovesTheSelectedMovieOnly()
        {
            using (MainWindowForm form = OpenThreeMovies())
            {
                // With nothing selected, hiding is expected to leave all three movies.
                Click(form, "hideThisFromListToolStripMenuItem");
                Assert.Equal(3, Shown(form).Length);

                Select(form, "Inception (2010)");
                Click(form, "hideThisFromListToolStripMenuItem");
                Assert.Equal(new[] { "The Matrix (1999)", "Alien (1979)" }, Shown(form));
            }
        }

        [Fact]
        public void ExportWritesTheSortedNumberedNamesToTheChosenFile()
        {
            using (MainWindowForm form = OpenThreeMovies())
            {
                string list = Path.Combine(library, "list.txt");
                // Enter types the full path into the save window and presses OK; one title means
                // no other window opened.
                Assert.Equal(new[] { "Save as Text File" }, Answering(() => Click(form, "exportMovieListToolStripMenuItem"), Enter(list)));
                // Sorted by name and numbered from 1, regardless of list order.
                Assert.Equal(new[] { "1) Alien (1979)", "2) Inception (2010)", "3) The Matrix (1999)" }, File.ReadAllLines(list));

                // Deleted so the cancelled run can prove no file is written. The extra Ok step
                // would answer a second window, such as an error box, which would then add a
                // second title.
                File.Delete(list);
                // Cancelled: no file and no error box.
                Assert.Equal(new[] { "Save as Text File" }, Answering(() => Click(form, "exportMovieListToolStripMenuItem"), Cancel, Ok));
                Assert.False(File.Exists(list));
            }
        }

        [Fact]
        public void HelpContentOpensTheHelpWindow()
        {
            using (MainWindowForm form = OpenThreeMovies())
            {
                // The help window is shown without blocking, so it is found in OpenForms rather
                // than answered; using closes it.
                Click(form, "helpContentToolStripMenuItem");
                using (HelpContent help = Application.OpenForms.OfType<HelpContent>().Single())
                {
                    string text = help.Controls.OfType<TextBox>().Single().Text;
                    Assert.Contains(@"'D:\Movies'", text);
                    Assert.Contains(".mkv, .avi, .mp4 and .vob", text);
                    Assert.Contains("Export Movie List", text);
                }
            }
        }

        [Fact]
        public void RenameMovesTheMovieAndItsSubtitleAndUpdatesTheList()
        {
            // Added before the form opens; .srt files are not listed as movies.
            AddFiles("d:/Movies/Nolan/Inception (2010).srt");
            using (MainWindowForm form = OpenThreeMovies())
            {
                Select(form, "Inception (2010)");
                // Only the name is typed, and the expected file keeps the .mp4 extension.
                Answering(() => Click(form, "renameToolStripMenuItem"), Enter("Inception [2010]"));

                Assert.True(File.Exists(Path.Combine(library, "d:/Movies/Nolan/Inception [2010].mp4")));
                Assert.True(File.Exists(Path.Combine(library, "d:/Movies/Nolan/Inception [2010].srt")));
                Assert.False(File.Exists(Path.Combine(library, "d:/Movies/Nolan/Inception (2010).mp4")));
                TreeNode node = Get<TreeView>(form, "treeViewListOfFiles").SelectedNode;
                Assert.Equal("Inception [2010]", node.Text);
                Assert.Equal(@"d:\Movies\Nolan\Inception [2010].mp4", node.Name);
                Assert.Equal(node.Name, Get<Label>(form, "labelShowFilePath").Text);

                // Search is expected to use the new name, and the old name must no longer match.
                Search(form, "[2010]");
                Assert.Equal(new[] { "Inception [2010]" }, Shown(form));
                Search(form, "(2010)");
                Assert.Empty(Shown(form));
            }
        }

        [Fact]
        public void RenameMovesAnUpperCaseSubtitle()
        {
            // The expected result keeps each file's extension in its own case, here .AVI and .SRT.
            AddFiles("e:/Movies/Alien (1979).SRT");
            using (MainWindowForm form = OpenThreeMovies())
            {
                Select(form, "Alien (1979)");
                Answering(() => Click(form, "renameToolStripMenuItem"), Enter("Alien"));

                Assert.True(File.Exists(Path.Combine(library, "e:/Movies/Alien.AVI")));
                Assert.True(File.Exists(Path.Combine(library, "e:/Movies/Alien.SRT")));
            }
        }

        [Fact]
        public void RenameOntoAnotherFilesNameShowsAnErrorInsteadOfFailing()
        {
            // Aliens (1986).AVI takes the first new name, and Alien.SRT takes the subtitle's name
            // for the second attempt; Aliens also joins the list.
            AddFiles("e:/Movies/Aliens (1986).AVI", "e:/Movies/Alien (1979).SRT", "e:/Movies/Alien.SRT");
            using (MainWindowForm form = OpenThreeMovies())
            {
                TreeView tree = Get<TreeView>(form, "treeViewListOfFiles");
                Select(form, "Alien (1979)");
                // After the error box is dismissed, the file and the selected node must be
                // unchanged.
                Assert.Equal(new[] { "Input", "Error!" }, Answering(() => Click(form, "renameToolStripMenuItem"), Enter("Aliens (1986)"), Ok));
                Assert.True(File.Exists(Path.Combine(library, "e:/Movies/Alien (1979).AVI")));
                Assert.Equal("Alien (1979)", tree.SelectedNode.Text);

                // The movie's new name is free but its subtitle's is taken: the movie is renamed alone.
                Assert.Equal(new[] { "Input", "Error!" }, Answering(() => Click(form, "renameToolStripMenuItem"), Enter("Alien"), Ok));
                // The node's Name follows the moved movie while its subtitle stays where it was.
                Assert.Equal(@"e:\Movies\Alien.AVI", tree.SelectedNode.Name);
                Assert.True(File.Exists(Path.Combine(library, "e:/Movies/Alien (1979).SRT")));
            }
        }

        [Fact]
        public void RenameRejectsAForbiddenCharacterAndAsksAgainUntilCancelled()
        {
            using (MainWindowForm form = OpenThreeMovies())
            {
                Select(form, "The Matrix (1999)");
                // A colon is not among the allowed characters, so the name is refused with an
                // error box and the input window opens again; Cancel ends the loop.
                List<string> titles = Answering(() => Click(form, "renameToolStripMenuItem"), Enter("The Matrix: 1999"), Ok, Cancel);

                Assert.Equal(new[] { "Input", "Error!", "Input" }, titles);
                // Neither the file nor the node changed, since no accepted name was given.
                Assert.True(File.Exists(Path.Combine(library, "d:/Movies/The Matrix (1999).mkv")));
                Assert.Equal("The Matrix (1999)", Get<TreeView>(form, "treeViewListOfFiles").SelectedNode.Text);
            }
        }
    }
}
