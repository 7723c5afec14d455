/*
 * Drives the host's "CADDS Open..." command from start to finish. Each helper call writes a
 * one-line part file into a new folder, starts the host with a "--build" number and answers the
 * file dialog before clicking the command. It then returns the last document the host holds. Build
 * 1000 is expected to open a temp-folder copy, build 1213 the picked file itself, and a cancelled
 * dialog nothing.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Pellenix.SpinFirePro;
using Xunit;

namespace Tests
{
    /// <summary>001: "CADDS Open..." in the host's File menu.</summary>
    public class CaddsAddOnTests
    {
        /// <summary>
        /// Returns the last open document, or null if there is none. The path of the written file
        /// comes back through picked even when the dialog is cancelled.
        /// </summary>
        static SFDocument OpenThroughMenu(string build, string answer, out string picked)
        {
            string file = picked = Path.Combine(Ui.NewFolder(), "part_PD");
            File.WriteAllText(file, "CADDS part");
            SFDocument opened = null;
            Ui.WithHost(new[] { "--build", build }, host =>
            {
                // The dialog answer is queued before the click that shows the dialog. A null
                // answer cancels it; any other answer picks the written file.
                Ui.AnswerFileDialog(answer == null ? null : file);
                host.FindCommand("CADDS Open...").PerformClick();
                // LastOrDefault yields null when no document was opened, which CancelOpensNothing
                // relies on.
                opened = host.App.Documents.Cast<SFDocument>().LastOrDefault();
            });
            return opened;
        }

        [Fact]
        public void OldBuildOpensTheTempCopy()
        {
            SFDocument doc = OpenThroughMenu("1000", "open", out string picked);
            Assert.Equal(Path.Combine(Path.GetTempPath(), "part_PD._pd"), doc.FileName);
            Assert.Equal("CADDS", doc.ImporterName);
            Assert.Equal("CADDS part", File.ReadAllText(doc.FileName));
        }

        [Fact]
        public void Build1213OpensTheFileThroughTheImporterRegistration()
        {
            SFDocument doc = OpenThroughMenu("1213", "open", out string picked);
            Assert.Equal(picked, doc.FileName);
            Assert.Equal("CADDS", doc.ImporterName);
            // The registration for "CADDS" must not list the catch-all ".*" pattern.
            Assert.DoesNotContain(".*", Pellenix.IM2.ImportManager2Class.GetExtensions("CADDS"));
        }

        [Fact]
        public void CancelOpensNothing()
        {
            Assert.Null(OpenThroughMenu("1300", null, out string picked));
        }

        [Fact]
        public void AnUnreadableBuildLeavesOtherCommandsWorking()
        {
            // The build argument "none" is not a number. A model is opened at startup so that
            // Close has a document to close.
            Ui.WithHost(new[] { "--build", "none", Ui.Model("sample.3d") }, host =>
            {
                host.FindCommand("Close").PerformClick();
                Assert.Empty(host.App.Documents);
            });
        }
    }
}
