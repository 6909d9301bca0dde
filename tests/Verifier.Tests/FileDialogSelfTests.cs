/*
 * Drives FileDialogSelf as a modeless form on fresh temp folders, selects rows in its list by
 * their text, presses OK and checks what the dialog returns. The three tests cover a filtered file
 * to open, a save name completed with the filter's extension, and a chosen subdirectory. Returned
 * paths are converted to the platform's separator before they are compared.
 */
using System.IO;
using System.Windows.Forms;
using Verifier.Device;
using Xunit;

namespace Verifier.Tests
{
    public class FileDialogSelfTests
    {
        private static string NewDir()
        {
            // GetRandomFileName gives a fresh name, so each test lists a folder that holds only
            // the entries it writes.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        // The dialog joins paths with '\'; compared here in the platform's form.
        private static string Native(string path)
        {
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // The search also covers nested controls and takes the first match, and a name that is
            // not found throws IndexOutOfRangeException.
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Shown modeless: Load lists the directory as ShowDialog would, without a modal loop.
        /// </summary>
        private static void Show(FileDialogSelf dlg, params string[] rowsToSelect)
        {
            dlg.Show();
            ListView list = Find<ListView>(dlg, "olvFast");
            // Rows are matched by exact text, and with no names given nothing is selected, as the
            // save test needs.
            for (int i = 0; i < list.Items.Count; i++)
            {
                if (System.Array.IndexOf(rowsToSelect, list.Items[i].Text) >= 0)
                {
                    list.SelectedIndices.Add(i);
                }
            }
        }

        [Fact]
        public void OpensAFileFromTheFilteredList()
        {
            string dir = NewDir();
            File.WriteAllText(Path.Combine(dir, "run1.csv"), "1");
            File.WriteAllText(Path.Combine(dir, "notes.txt"), "2");
            FileDialogSelf dlg = new FileDialogSelf(1);
            // The pattern is upper case while the file is run1.csv, so the single row shows that
            // the match ignores case and leaves notes.txt out.
            dlg.FileFilter = "CSV files|*.CSV";
            dlg.CurrentDir = dir;

            Show(dlg, "run1.csv");
            int rows = Find<ListView>(dlg, "olvFast").Items.Count;
            Assert.Equal(1, rows);
            Find<Button>(dlg, "buttonOK").PerformClick();

            Assert.Equal(DialogResult.OK, dlg.DialogResult);
            Assert.Equal(new[] { Path.Combine(dir, "run1.csv") }, System.Array.ConvertAll(dlg.SelectedFiles, Native));
        }

        [Fact]
        public void SavesUnderTheTypedNameWithTheFilterExtension()
        {
            string dir = NewDir();
            FileDialogSelf dlg = new FileDialogSelf(2);
            dlg.FileFilter = "CSV files|*.CSV";
            // No extension is typed here, and OK adds .csv from the filter, giving run2.csv.
            dlg.FileNameForFileSaving = Path.Combine(dir, "run2");

            Show(dlg);
            Find<Button>(dlg, "buttonOK").PerformClick();

            Assert.Equal(DialogResult.OK, dlg.DialogResult);
            Assert.Equal(Path.Combine(dir, "run2.csv"), Native(dlg.FileNameForFileSaving));
        }

        [Fact]
        public void ChoosesASubdirectory()
        {
            string dir = NewDir();
            Directory.CreateDirectory(Path.Combine(dir, "reports"));
            File.WriteAllText(Path.Combine(dir, "run1.csv"), "1");
            FileDialogSelf dlg = new FileDialogSelf(3);
            dlg.CurrentDir = dir;

            // Of the subdirectory and the file, the list shows one row, and OK with that row
            // selected makes CurrentDir the subdirectory.
            Show(dlg, "reports");
            int rows = Find<ListView>(dlg, "olvFast").Items.Count;
            Assert.Equal(1, rows);
            Find<Button>(dlg, "buttonOK").PerformClick();

            Assert.Equal(DialogResult.OK, dlg.DialogResult);
            Assert.Equal(Path.Combine(dir, "reports"), Native(dlg.CurrentDir));
        }
    }
}
