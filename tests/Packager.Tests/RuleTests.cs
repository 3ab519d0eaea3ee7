/*
 * Exercises the rules behind the packager's forms, its icon and path helpers, and package validity
 * through NUnit assertions. Each test writes real files, with the Bitmap helper producing blank
 * images of a chosen side and pixel format. It then steps a form or package from an invalid state
 * to a valid one, asserting the error or result reported at each step.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using NUnit.Framework;

namespace Packager.Tests
{
    /// <summary>
    /// The checks that the main window rests on: the entry checks of CompForm and ConnForm,
    /// Util's icon and path rules, and Package.isValidPackage.
    /// </summary>
    [TestFixture, RequiresSTA]
    public class RuleTests : PackagerFixture
    {
        /// <summary>
        /// Saves a blank square image in BMP format and returns its path, so a call can be assigned
        /// straight to an icon field.
        /// </summary>
        string Bitmap(string name, int size, PixelFormat format)
        {
            using (Bitmap image = new Bitmap(size, size, format))
                image.Save(F(name), ImageFormat.Bmp);
            return F(name);
        }

        [Test]
        public void ComponentEntryChecks()
        {
            using (CompForm form = new CompForm(new Package()))
            {
                Assert.AreEqual(CompForm.ErrorType.INVALID, form.validateComponentEntry());
                form.className = "Gauge";
                form.displayName = "Gauge";
                form.psSWF = F("ps.swf");
                form.compSWF = F("missing.swf");
                Assert.AreEqual(CompForm.ErrorType.NOFILE, form.validateComponentEntry());
                // The test expects a bare file name to report RELPATH rather than NOFILE, while a
                // missing absolute path gives NOFILE.
                form.compSWF = "missing.swf";
                Assert.AreEqual(CompForm.ErrorType.RELPATH, form.validateComponentEntry());
                form.compSWF = F("comp.swf");
                // A 16-pixel large icon must be rejected; small.bmp written here is then reused as
                // the valid small icon.
                form.largeIcon = Bitmap("small.bmp", 16, PixelFormat.Format24bppRgb);
                Assert.AreEqual(CompForm.ErrorType.INVALID, form.validateComponentEntry());
                form.largeIcon = Bitmap("large.bmp", 48, PixelFormat.Format24bppRgb);
                form.smallIcon = F("small.bmp");
                Assert.AreEqual(CompForm.ErrorType.NOERROR, form.validateComponentEntry());
            }
        }

        [Test]
        public void ConnectionEntryChecks()
        {
            using (ConnForm form = new ConnForm(new Package()))
            {
                Assert.AreEqual(ConnForm.ErrorType.INVALID, form.validateConnectionEntry());
                form.connClassName = "Feed";
                form.connDisplayName = "Feed";
                form.connSWF = F("conn.swf");
                form.connPSSWF = F("missing.swf");
                Assert.AreEqual(ConnForm.ErrorType.NOFILE, form.validateConnectionEntry());
                form.connPSSWF = "missing.swf";
                Assert.AreEqual(ConnForm.ErrorType.RELPATH, form.validateConnectionEntry());
                form.connPSSWF = F("cps.swf");
                // Connections want a 32-pixel large icon, so the 48-pixel image that passes for
                // components fails here.
                form.connLargeIcon = Bitmap("large.bmp", 48, PixelFormat.Format24bppRgb);
                Assert.AreEqual(ConnForm.ErrorType.INVALID, form.validateConnectionEntry());
                form.connLargeIcon = Bitmap("medium.bmp", 32, PixelFormat.Format24bppRgb);
                form.connSmallIcon = Bitmap("small.bmp", 16, PixelFormat.Format24bppRgb);
                Assert.AreEqual(ConnForm.ErrorType.NOERROR, form.validateConnectionEntry());
            }
        }

        [Test]
        public void IconChecksWantTheirSizeAt24Bits()
        {
            Assert.IsTrue(Util.isValidLargeIcon(Bitmap("48.bmp", 48, PixelFormat.Format24bppRgb)));
            Assert.IsTrue(Util.isValidLargeIconConnection(Bitmap("32.bmp", 32, PixelFormat.Format24bppRgb)));
            Assert.IsTrue(Util.isValidSmallIcon(Bitmap("16.bmp", 16, PixelFormat.Format24bppRgb)));
            // 32.bmp was written just above at 32 pixels, so the 48-pixel check rejects it.
            Assert.IsFalse(Util.isValidLargeIcon(F("32.bmp")));
            // The right size at 32 bits per pixel is still expected to fail.
            Assert.IsFalse(Util.isValidSmallIcon(Bitmap("16x32.bmp", 16, PixelFormat.Format32bppRgb)));
            // A zero-byte file is expected to give false rather than throw.
            File.WriteAllBytes(F("empty.bmp"), new byte[0]);
            Assert.IsFalse(Util.isValidLargeIconConnection(F("empty.bmp")));
        }

        [Test]
        public void NamesAreTakenAfterEitherSeparator()
        {
            // Both backslash and forward slash count as separators.
            Assert.AreEqual("big.bmp", Util.getNameFromPath("C:\\icons\\big.bmp"));
            Assert.AreEqual("big.bmp", Util.getNameFromPath("/icons/big.bmp"));
        }

        [Test]
        public void PackageValidity()
        {
            Assert.IsTrue(MakePackage(false).isValidPackage());

            // A package with only a name is expected to be invalid.
            Package empty = new Package();
            empty.name = "Gauges";
            Assert.IsFalse(empty.isValidPackage());

            // Giving the first connection the class name Gauge is expected to make the package
            // invalid; connList entries need the cast.
            Package shared = MakePackage(false);
            ((Connection)shared.connList[0]).class_name = "Gauge";
            Assert.IsFalse(shared.isValidPackage());

            Package unlicensed = MakePackage(false);
            // A license path that does not exist fails validation.
            unlicensed.licenseFile = F("missing.txt");
            Assert.IsFalse(unlicensed.isValidPackage());
        }
    }
}
