/*
 * Opens the main TransWin32Form and checks its layout, the open dialog's filters and its cancel
 * path. It also checks how a group folder is created, found again and closed under the department
 * document. xUnit makes a fresh instance for each test, so the constructor points XDG_CONFIG_HOME
 * at a new temp folder and initializes Configuration from the shipped config.xml; Dispose undoes
 * both and deletes the folder. Forms are shown, and where needed Application.DoEvents runs pending
 * messages before the checks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ixberel.IO.Configuration;
using Verifier.Controls;
using Xunit;

namespace Verifier.Tests
{
    [Collection("Statics")]
    public class MainProgramTests : IDisposable
    {
        /// <summary>
        /// The Guid in N format makes the folder name unique for each test instance.
        /// </summary>
        private readonly string _appData = Path.Combine(Path.GetTempPath(), "MainProgramTests" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// This value is kept so Dispose can restore it, and if it was null, restoring removes the
        /// variable again.
        /// </summary>
        private readonly string _oldAppData = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        // The program's start reads the shipped configuration; here into a folder of its own.
        public MainProgramTests()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _appData);
            Configuration.Initialize(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.xml"), "/CONFIG/VERIFIER/TRANSWIN32", true, false);
        }

        public void Dispose()
        {
            Configuration.Dispose();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _oldAppData);
            Directory.Delete(_appData, true);
        }

        private static List<T> Find<T>(Control parent) where T : Control
        {
            List<T> found = new List<T>();
            // The search is depth-first over all descendants: it adds a match and still searches
            // inside it, and it never includes the parent itself.
            foreach (Control child in parent.Controls)
            {
                if (child is T)
                    found.Add((T)child);
                found.AddRange(Find<T>(child));
            }
            return found;
        }

        [Fact]
        public void MainWindowOpensWithExplorerCanvasAndOutput()
        {
            using (TransWin32Form form = new TransWin32Form())
            {
                form.Show();
                Application.DoEvents();
                Assert.Same(form, form.DocumentManager.MainFormApp);
                Assert.Single(Find<DocumentCanvas>(form));
                Assert.Single(Find<OutputView>(form));
                DocumentExplorer explorer = Find<DocumentExplorer>(form).Single();
                Assert.True(explorer.Visible);
                // The department document's node is looked up by its document, and its text must
                // begin with the operator label.
                TreeNode root = explorer.Find((IDocument)form.DocumentManager.GetDepartmentDocument());
                Assert.NotNull(root);
                Assert.StartsWith("Operator: ", root.Text);
                form.Close();
            }
        }

        [Fact]
        public void OpenDialogUsesTheFiltersAndCancelChangesNothing()
        {
            using (TransWin32Form form = new TransWin32Form())
            {
                form.Show();
                DocumentManager manager = form.DocumentManager;
                using (OpenFileDialog dialog = manager.CreateOpenFileDialog())
                {
                    Assert.Equal("Symbolresult (*.tws)|*.tws|Generic Xml-DataFormat (*.xml)|*.xml|ScanCheck2 result (*.twr)|*.twr", dialog.Filter);
                }

                IDocument active = manager.ActiveDocument;
                int count = manager.Documents.Count;
                // A Forms timer ticks on the UI thread, so it runs inside the modal loop that
                // OpenDocument enters and closes the dialog there as a cancel would.
                Timer cancel = new Timer();
                cancel.Interval = 500;
                cancel.Tick += (s, e) =>
                {
                    // The list is copied first because closing a form changes
                    // Application.OpenForms during the loop.
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                        if (open != form)
                            open.Close();
                };
                cancel.Start();
                manager.OpenDocument();
                cancel.Stop();
                // After the cancel, the number of documents and the active document must be the
                // same as before.
                Assert.Equal(count, manager.Documents.Count);
                Assert.Same(active, manager.ActiveDocument);
                form.Close();
            }
        }

        [Fact]
        public void GroupFolderShowsUnderDepartmentWithItsView()
        {
            string path = Path.Combine(_appData, "Documents");
            Directory.CreateDirectory(path);
            using (TransWin32Form form = new TransWin32Form())
            {
                form.Show();
                DocumentManager manager = form.DocumentManager;
                IDocument department = (IDocument)manager.GetDepartmentDocument();

                GroupDocument group = GroupDocument.CreateDocument("Lot A", path, manager, department);
                Application.DoEvents();

                // GroupPath is joined with a backslash on every platform, so the expected value is
                // built the same way.
                Assert.Equal(path + "\\Lot A", group.GroupPath);
                Assert.Same(group, manager.ActiveDocument);
                TreeNode node = Find<DocumentExplorer>(form).Single().Find(group);
                // The parent node carries the department document in its Tag.
                Assert.Same(department, node.Parent.Tag);
                Assert.Equal("Lot A", node.Text);
                DocumentCanvas canvas = Find<DocumentCanvas>(form).Single();
                Assert.Same(group, canvas.Selected);
                Assert.Equal("GroupView", ((Control)group.View).Name);

                // The same name again brings the open group back instead of a second one.
                Assert.Same(group, GroupDocument.CreateDocument("Lot A", path, manager, department));

                // Closing the group takes it out of the tree and the owner, and its owner is active.
                manager.CloseDocument(group, RequireSaveTypes.Ignore, true, true);
                Assert.Null(Find<DocumentExplorer>(form).Single().Find(group));
                Assert.DoesNotContain(group, department.Documents);
                Assert.Same(department, manager.ActiveDocument);
                form.Close();
            }
        }
    }
}
