/*
 * Drives the packaging tool's main window and its dialogs as a user would, then saves and reopens
 * projects and generates archives. PackagerFixture gives each test a fresh temporary folder of
 * input files. It also resets the static category and path state of Package, which would otherwise
 * carry over between tests run in one process. Dialogs are modal, so a test first registers a
 * WhenShown callback and then clicks the button that opens the dialog. The callback runs inside
 * the dialog's modal loop, fills the dialog and clicks its button, and only then does the opening
 * click return. The archive test recomputes each entry's CRC-32 to check the stored sum.
 */
using System;
using System.Collections;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using System.Xml;
using NUnit.Framework;

namespace Packager.Tests
{
    /// <summary>
    /// A folder of input files for each test, and the statics of Package reset.
    /// </summary>
    public abstract class PackagerFixture
    {
        /// <summary>
        /// A folder unique to each test. The "N" format gives 32 hex digits without hyphens, so the
        /// name is a single safe path segment.
        /// </summary>
        protected string dir;

        [SetUp]
        public void SetUp()
        {
            dir = Path.Combine(Path.GetTempPath(), "packager-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string name in new string[] { "comp.swf", "ps.swf", "conn.swf", "cps.swf", "func.swf", "license.txt" })
                File.WriteAllText(F(name), "contents of " + name);
            // Keeping the current directory off dir means relative item paths resolve only where a
            // test sets them up deliberately.
            Environment.CurrentDirectory = Path.GetTempPath();
            // These statics outlive any one Package. Resetting all three undoes the project folder
            // and custom categories that an earlier test's save, open or category dialog left
            // behind.
            Package.relativePathDir = null;
            Package.customCategoryList = new ArrayList();
            // Copying CATEGORYLIST into a new list lets tests add categories without altering the
            // constant list.
            Package.categoryList = new ArrayList(Package.CATEGORYLIST);
        }

        [TearDown]
        public void TearDown()
        {
            // A test or CompForm's OK may have pointed the current directory at dir. Moving it
            // away first keeps the process's current directory from blocking the recursive delete.
            Environment.CurrentDirectory = Path.GetTempPath();
            Directory.Delete(dir, true);
        }

        protected string F(string name)
        {
            return Path.Combine(dir, name);
        }

        /// <summary>
        /// Runs act on the dialog of type T once it is shown, inside its modal loop.
        /// </summary>
        protected static void WhenShown<T>(Action<T> act) where T : Form
        {
            // A Windows Forms Timer ticks through the UI thread's message loop. It therefore keeps
            // firing while a modal dialog runs its own loop, which starts from the click that
            // follows the registration.
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    // Only a shown form of the wanted type matches. A dialog that has been created
                    // but not yet displayed is passed over until a later tick.
                    if (form is T && form.Visible)
                    {
                        // Stopping and disposing before act means the callback runs once, even
                        // though act may open a nested dialog whose modal loop keeps pumping
                        // ticks.
                        timer.Stop();
                        timer.Dispose();
                        act((T)form);
                        return;
                    }
                }
            };
            timer.Start();
        }

        protected static Control Find(Control form, string name)
        {
            // Searches all descendants. The first control with that name is returned, and no match
            // throws IndexOutOfRangeException.
            return form.Controls.Find(name, true)[0];
        }

        protected static void Click(Control form, string name)
        {
            ((Button)Find(form, name)).PerformClick();
        }

        /// <summary>
        /// A package with one of each item and a licence, the paths relative to dir when
        /// relative is set.
        /// </summary>
        protected Package MakePackage(bool relative)
        {
            // Relative paths are bare file names such as "comp.swf". They resolve only against the
            // current directory or Package.relativePathDir. Otherwise each path is prefixed with
            // dir and a separator.
            string at = relative ? "" : dir + Path.DirectorySeparatorChar;
            Package package = new Package();
            package.name = "Gauges";
            package.licenseFile = at + "license.txt";
            Component comp = new Component();
            comp.class_name = "Gauge";
            comp.display_name = "Gauge";
            comp.category = "Charts";
            comp.compSWFPath = at + "comp.swf";
            comp.psSWFPath = at + "ps.swf";
            // The name fields stay bare file names whichever form the paths take.
            comp.compSWFName = "comp.swf";
            comp.psSWFName = "ps.swf";
            package.compList.Add(comp);
            Connection conn = new Connection();
            conn.class_name = "Feed";
            conn.display_name = "Feed";
            conn.connSWFPath = at + "conn.swf";
            conn.psSWFPath = at + "cps.swf";
            conn.connSWFName = "conn.swf";
            conn.psSWFName = "cps.swf";
            package.connList.Add(conn);
            Function func = new Function();
            func.funcSWFPath = at + "func.swf";
            func.funcSWFName = "func.swf";
            package.funcList.Add(func);
            return package;
        }
    }

    /// <summary>
    /// One test for each task of the main window, through it and its dialogs as a user drives them.
    /// </summary>
    [TestFixture, RequiresSTA]
    public class MainWindowTests : PackagerFixture
    {
        static string[] Items(Control form, string listName)
        {
            ListBox list = (ListBox)Find(form, listName);
            string[] items = new string[list.Items.Count];
            // Copying into a string array requires every list item to be a string.
            list.Items.CopyTo(items, 0);
            return items;
        }

        static PackageForm ShowMain()
        {
            PackageForm main = new PackageForm();
            // Show rather than ShowDialog, so the test keeps running with the window open.
            main.Show();
            return main;
        }

        void FillComponent(CompForm form, string className, string displayName)
        {
            // The dialog's public members are set directly instead of typing into its text boxes.
            form.className = className;
            form.displayName = displayName;
            form.compSWF = F("comp.swf");
            form.psSWF = F("ps.swf");
        }

        [Test]
        public void MainWindowOpensOnAnUntitledPackageAndTakesItsDetails()
        {
            using (PackageForm main = ShowMain())
            {
                Assert.AreEqual("Untitled - Packager", main.Text);
                // A fresh package starts unchanged. Setting each text box below is copied into the
                // package and marks it changed.
                Assert.IsFalse(main.package.stateChanged);

                Find(main, "nameTextBox").Text = "Gauges";
                Find(main, "publishDateTextBox").Text = "2026-12-13";
                Find(main, "licenseTextBox").Text = F("license.txt");

                Assert.AreEqual("Gauges", main.package.name);
                Assert.AreEqual("2026-12-13", main.package.publish_date);
                Assert.AreEqual(F("license.txt"), main.package.licenseFile);
                Assert.IsTrue(main.package.stateChanged);
            }
        }

        [Test]
        public void ComponentIsAddedSortedEditedAndRemoved()
        {
            using (PackageForm main = ShowMain())
            {
                // The callback is registered before the click, because the click does not return
                // until the dialog has closed.
                WhenShown<CompForm>(delegate(CompForm form) { FillComponent(form, "Gauge", "Zeta"); Click(form, "addButton"); });
                Click(main, "addComponentButton");
                WhenShown<CompForm>(delegate(CompForm form) { FillComponent(form, "Bar", "Alpha"); Click(form, "addButton"); });
                Click(main, "addComponentButton");
                // Zeta was added first, yet Alpha is listed first, so the list follows
                // display-name order.
                CollectionAssert.AreEqual(new string[] { "Alpha", "Zeta" }, Items(main, "componentListBox"));

                ((ListBox)Find(main, "componentListBox")).SelectedIndex = 1;
                WhenShown<CompForm>(delegate(CompForm form)
                {
                    // After sorting, index 1 is Zeta, the Gauge component, and the dialog opens
                    // filled from it.
                    Assert.AreEqual("Gauge", form.className);
                    form.displayName = "Beta";
                    Click(form, "addButton");
                });
                Click(main, "editComponentButton");
                CollectionAssert.AreEqual(new string[] { "Alpha", "Beta" }, Items(main, "componentListBox"));
                // compList[1] holds Gauge even though Gauge was added first, so the package's list
                // is kept in the same sorted order as the list box.
                Component edited = (Component)main.package.compList[1];
                Assert.AreEqual("Gauge", edited.class_name);
                // Editing keeps the file name taken from the component's SWF path.
                Assert.AreEqual("comp.swf", edited.compSWFName);

                ((ListBox)Find(main, "componentListBox")).SelectedIndex = 0;
                // Index 0 is Alpha, which leaves only Beta.
                Click(main, "removeComponentButton");
                CollectionAssert.AreEqual(new string[] { "Beta" }, Items(main, "componentListBox"));
            }
        }

        [Test]
        public void ConnectionIsAddedEditedAndRemoved()
        {
            using (PackageForm main = ShowMain())
            {
                WhenShown<ConnForm>(delegate(ConnForm form)
                {
                    form.connClassName = "Feed";
                    form.connDisplayName = "Live Feed";
                    form.connSWF = F("conn.swf");
                    form.connPSSWF = F("cps.swf");
                    Click(form, "connAddButton");
                });
                Click(main, "addConnectionButton");
                CollectionAssert.AreEqual(new string[] { "Live Feed" }, Items(main, "connectionListBox"));

                ((ListBox)Find(main, "connectionListBox")).SelectedIndex = 0;
                // Only the version changes; the other fields keep the values given when the
                // connection was added.
                WhenShown<ConnForm>(delegate(ConnForm form) { form.connVersion = "2.0"; Click(form, "connAddButton"); });
                Click(main, "editConnectionButton");
                Connection conn = (Connection)main.package.connList[0];
                Assert.AreEqual("2.0", conn.version);
                // The property sheet name is the file name of the cps.swf path.
                Assert.AreEqual("cps.swf", conn.psSWFName);

                ((ListBox)Find(main, "connectionListBox")).SelectedIndex = 0;
                Click(main, "removeConnectionButton");
                Assert.AreEqual(0, main.package.connList.Count);
            }
        }

        [Test]
        public void FunctionIsAddedEditedAndRemovedAndNeedsAnExistingSwf()
        {
            using (PackageForm main = ShowMain())
            {
                WhenShown<FuncForm>(delegate(FuncForm form)
                {
                    form.funcSWF = F("missing.swf");
                    // A path to a file that does not exist is reported as NOFILE, with no display
                    // name entered yet.
                    Assert.AreEqual(FuncForm.ErrorType.NOFILE, form.validateFunctionEntry());
                    form.funcDisplayName = "Sum";
                    form.funcSWF = F("func.swf");
                    Click(form, "funcAddButton");
                });
                Click(main, "addFunctionButton");
                CollectionAssert.AreEqual(new string[] { "Sum" }, Items(main, "functionListBox"));

                ((ListBox)Find(main, "functionListBox")).SelectedIndex = 0;
                // Only the display name changes, and the SWF name below is kept.
                WhenShown<FuncForm>(delegate(FuncForm form) { form.funcDisplayName = "Total"; Click(form, "funcAddButton"); });
                Click(main, "editFunctionButton");
                Function func = (Function)main.package.funcList[0];
                Assert.AreEqual("Total", func.display_name);
                Assert.AreEqual("func.swf", func.funcSWFName);

                ((ListBox)Find(main, "functionListBox")).SelectedIndex = 0;
                Click(main, "removeFunctionButton");
                Assert.AreEqual(0, main.package.funcList.Count);
            }
        }

        [Test]
        public void CustomCategoryAddedFromCompFormCanBeChosen()
        {
            using (PackageForm main = ShowMain())
            {
                WhenShown<CompForm>(delegate(CompForm form)
                {
                    // This is registered inside the CompForm callback, before the click that opens
                    // the category dialog modally over CompForm.
                    WhenShown<CustomCategoryForm>(delegate(CustomCategoryForm categories)
                    {
                        // An empty name is refused.
                        Click(categories, "addCategoryButton");
                        // Clicking add with an empty text box adds nothing.
                        Assert.AreEqual(0, ((ListBox)Find(categories, "categoryListBox")).Items.Count);
                        Find(categories, "categoryTextBox").Text = "Dials";
                        Click(categories, "addCategoryButton");
                        Click(categories, "okButton");
                    });
                    Click(form, "customCategoryButton");
                    ((ComboBox)Find(form, "categoryComboBox")).SelectedItem = "Dials";
                    FillComponent(form, "Dial", "Dial");
                    Click(form, "addButton");
                });
                Click(main, "addComponentButton");

                // Custom categories live on the static Package list, shared by every package
                // rather than held by this one.
                CollectionAssert.AreEqual(new string[] { "Dials" }, Package.customCategoryList);
                Assert.AreEqual("Dials", ((Component)main.package.compList[0]).category);
            }
        }

        [Test]
        public void ProjectSavedAndOpenedKeepsEverythingAndResolvesRelativePaths()
        {
            // Relative paths, so the later part can check that they resolve against the project
            // folder after opening.
            Package package = MakePackage(true);
            package.description = "Dials & gauges <new> > old";
            ((Component)package.compList[0]).category = "Dials";
            // The component's custom category must be registered for the save and the later edit
            // to carry it.
            Package.customCategoryList.Add("Dials");
            package.stateChanged = true;

            string project = F("gauges.xlp");
            package.saveXLP(project);
            // Saving keeps only the project's file name and clears the changed flag.
            Assert.AreEqual("gauges.xlp", package.xlpFilename);
            Assert.IsFalse(package.stateChanged);

            // A new start of the program: no project folder, no custom categories.
            Package.relativePathDir = null;
            // These three lines mimic a fresh start of the program, as the fixture's SetUp does.
            Package.customCategoryList = new ArrayList();
            Package.categoryList = new ArrayList(Package.CATEGORYLIST);
            Environment.CurrentDirectory = Path.GetTempPath();
            Component relative = (Component)package.compList[0];
            using (CompForm before = new CompForm(relative, package))
                Assert.AreEqual(CompForm.ErrorType.RELPATH, before.validateComponentEntry());

            // Opening records the project's folder as Package.relativePathDir, which the
            // assertions below confirm.
            Package opened = Package.openXLP(project);
            Assert.AreEqual(package.guid, opened.guid);
            Assert.AreEqual("Dials & gauges <new> > old", opened.description);
            // Paths come back relative, exactly as saved, and are resolved against relativePathDir
            // when used.
            Assert.AreEqual("license.txt", opened.licenseFile);
            Assert.AreEqual(dir, Package.relativePathDir);
            Assert.AreEqual("gauges.xlp", opened.xlpFilename);
            Component comp = (Component)opened.compList[0];
            Assert.AreEqual("ps.swf", comp.psSWFPath);
            Assert.AreEqual("Feed", ((Connection)opened.connList[0]).class_name);
            Assert.AreEqual("func.swf", ((Function)opened.funcList[0]).funcSWFPath);

            // The component still edits with its custom category, and its relative paths pass
            // once OK has pointed the current directory at the project folder.
            Environment.CurrentDirectory = Path.GetTempPath();
            using (CompForm after = new CompForm(comp, opened))
            {
                // categoryIndex finds Dials in the category list, so opening restored the custom
                // category there.
                Assert.AreEqual("Dials", Package.categoryList[after.categoryIndex]);
                WhenShown<CompForm>(delegate(CompForm form) { Click(form, "addButton"); });
                Assert.AreEqual(DialogResult.OK, after.ShowDialog());
            }
        }

        static uint Crc32(byte[] data)
        {
            // Bitwise CRC-32 in reflected form, with all-ones start and final inversion, matching
            // the checksum zip stores. The bytes of "123456789" give 0xCBF43926.
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            return ~crc;
        }

        static byte[] Read(ZipArchiveEntry entry)
        {
            // Open yields the decompressed contents, so the CRC is taken over the original file
            // bytes.
            using (Stream s = entry.Open())
            using (MemoryStream m = new MemoryStream())
            {
                s.CopyTo(m);
                return m.ToArray();
            }
        }

        [Test]
        public void GeneratedPackageHoldsManifestFilesAndCrcSum()
        {
            // Absolute paths, so the package validates and builds without any project folder or
            // current directory.
            Package package = MakePackage(false);
            Assert.IsTrue(package.isValidPackage());
            string xlx = F("gauges.xlx");
            Assert.IsTrue(package.generateXLX(xlx));

            byte[] firstCrc;
            using (ZipArchive zip = new ZipArchive(File.OpenRead(xlx)))
            {
                string[] names = new string[zip.Entries.Count];
                // The sum adds each entry's 32-bit CRC into an unsigned 64-bit total, skipping
                // .crc itself.
                ulong sum = 0;
                for (int i = 0; i < names.Length; i++)
                {
                    names[i] = zip.Entries[i].FullName;
                    if (names[i] != ".crc")
                        sum += Crc32(Read(zip.Entries[i]));
                }
                CollectionAssert.AreEquivalent(new string[] { ".crc", "manifest.xml", "license.txt",
                    "comp.swf", "ps.swf", "conn.swf", "cps.swf", "func.swf" }, names);

                firstCrc = Read(zip.GetEntry(".crc"));
                // .crc holds exactly eight bytes: the sum as a UInt64, read back here in
                // BitConverter's byte order.
                Assert.AreEqual(8, firstCrc.Length);
                Assert.AreEqual(sum, BitConverter.ToUInt64(firstCrc, 0));

                XmlDocument manifest = new XmlDocument();
                manifest.Load(zip.GetEntry("manifest.xml").Open());
                // The root's xsi:noNamespaceSchemaLocation attribute is looked up by local name
                // and the XML Schema instance namespace URI.
                Assert.AreEqual("addOn.xsd", manifest.DocumentElement.GetAttribute("noNamespaceSchemaLocation", "http://www.w3.org/2001/XMLSchema-instance"));
                Assert.AreEqual("Gauge", manifest.SelectSingleNode("//component/className").InnerText);
                Assert.AreEqual("ps.swf", manifest.SelectSingleNode("//component/propSheetSwf").InnerText);
                Assert.AreEqual("Feed", manifest.SelectSingleNode("//connection/className").InnerText);
                Assert.AreEqual("func.swf", manifest.SelectSingleNode("//function/swf").InnerText);
            }

            package.generateXLX(xlx);
            // Generating again over the existing archive gives the same .crc bytes, so the sum
            // does not depend on the file that was already there.
            using (ZipArchive zip = new ZipArchive(File.OpenRead(xlx)))
                CollectionAssert.AreEqual(firstCrc, Read(zip.GetEntry(".crc")));

            // An archive that cannot be written is reported.
            Directory.CreateDirectory(F("folder.xlx"));
            // A directory standing at the target path makes generateXLX return false instead of
            // throwing.
            Assert.IsFalse(package.generateXLX(F("folder.xlx")));
        }
    }
}
