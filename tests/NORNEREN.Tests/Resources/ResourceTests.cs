/*
 * Checks the resources embedded in the program's assembly: release notes, the user guide index,
 * each scheduled schema update script, the published schema baseline, and an image read through
 * the generated resource class. Schema update scripts are read from the manifest under the names
 * the runner lists and are passed through the runner's own checks.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using NORNEREN.Common_Code;
using NORNEREN.Common_Code.SchemaUpdates;
using Xunit;

namespace NORNEREN.Tests
{
    public class ResourceTests
    {
        /// <summary>
        /// ReleaseNotes is used only to reach the program's assembly, where the resources are
        /// embedded.
        /// </summary>
        private static readonly Assembly Program = typeof(ReleaseNotes).Assembly;

        [Fact]
        public void ReleaseNotesShowThisBuild()
        {
            Assert.Contains(ReleaseNotes.Current(), s => s.Heading == "This build");
        }

        [Fact]
        public void UserGuideFindsThePersonnelPageInItsModule()
        {
            UserGuide.Page page = UserGuide.ByKey("DirectoryPersonnel");
            Assert.NotNull(page);
            Assert.Equal("Directory", page.Module);
            Assert.Equal("Personnel", page.Title);
        }

        [Fact]
        public void EveryScheduledSchemaUpdateIsEmbeddedAndPassesTheRunnersChecks()
        {
            // Each update must be embedded under its ResourceName, get null from all three
            // statement checks, and split into at least one batch.
            foreach (SchemaUpdate update in SchemaUpdateRunner.All)
            {
                string sql;
                using (Stream stream = Program.GetManifestResourceStream(update.ResourceName))
                {
                    // The assert runs before the reader is made, so a missing resource fails with
                    // its name rather than with a null reference.
                    Assert.True(stream != null, update.ResourceName + " is not embedded");
                    sql = new StreamReader(stream).ReadToEnd();
                }
                Assert.Null(SchemaUpdateRunner.FindDestructiveStatement(sql));
                Assert.Null(SchemaUpdateRunner.FindUnsafeUpdate(sql));
                Assert.Null(SchemaUpdateRunner.FindUnsafeAlterColumn(sql));
                Assert.NotEmpty(SchemaUpdateRunner.SplitIntoBatches(sql));
            }
        }

        [Fact]
        public void PublishedSchemaModelMatchesItself()
        {
            string model;
            using (Stream stream = Program.GetManifestResourceStream("NORNEREN.SchemaUpdates.schema-baseline.txt"))
            {
                model = new StreamReader(stream).ReadToEnd();
            }
            // A model compared with itself must count as both published and matching.
            SchemaComparison comparison = SchemaModel.Compare(model, model);
            Assert.True(comparison.BaselinePublished);
            Assert.True(comparison.SchemaMatches);
            // A database without one of the build's required tables is told so.
            string withoutPersonnel = string.Join("\n", model.Split('\n').Where(l => l.TrimEnd('\r') != "TABLE\ttblPersonnel"));
            Assert.False(SchemaModel.Compare(model, withoutPersonnel).SchemaMatches);
        }

        [Fact]
        public void ApplicationImagesLoadThroughTheResourceManager()
        {
            // The resource class and its property are non-public, so reflection is used to reach
            // the static getter.
            PropertyInfo tick = Program.GetType("NORNEREN.Properties.Resources").GetProperty("tick", BindingFlags.NonPublic | BindingFlags.Static);
            // The resource manager hands out one shared image, so it is not disposed here.
            System.Drawing.Bitmap image = (System.Drawing.Bitmap)tick.GetValue(null);
            Assert.True(image.Width > 0);
        }
    }
}
