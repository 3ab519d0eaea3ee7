/*
 * Models an add-on package of components, connections and functions, each pointing at SWF and icon
 * files, and moves it between the editor, an XML project file and a packed archive. Package holds
 * the metadata and three typed lists: saveXLP and openXLP write and read the project file,
 * isValidPackage checks it, and generateXLX writes a temporary manifest and builds the archive
 * through the native Zip.dll calls declared in Util. Component, Connection and Function are filled
 * either from their forms or by openXLP, and each keeps a path as entered plus a bare file name
 * derived from it. State is shared through statics (relativePathDir, categoryList,
 * customCategoryList) and through Environment.CurrentDirectory, which several methods set so that
 * relative paths checked with File.Exists resolve against the project's folder. Util adds file
 * dialogs, path splitting, icon-format checks and entity decoding.
 */
using System;
using System.Collections;
using System.Text;

using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using System.IO;
using System.Runtime.InteropServices;

namespace Packager
{
    /// <summary>
    /// Orders Component objects by display name for sorting lists of them.
    /// </summary>
    public class ComponentCompare : IComparer
    {
        public int Compare(Object x, Object y)
        {
            // Any pair in which either side is not a Component compares as -1, whichever side that
            // is.
            if(x is Component && y is Component)
            {
                Component a = x as Component;
                Component b = y as Component;
                // String.CompareTo compares by the current culture, so "apple" sorts before
                // "Banana" rather than by character code.
                return a.display_name.CompareTo(b.display_name);

            }
            else
            {
                return -1;
            }
        }
    }

    /// <summary>
    /// Static helpers shared by the forms and the Package class: native archive calls, file
    /// dialogs, path handling, icon checks and entity decoding.
    /// </summary>
    public class Util
    {
        /// <summary>
        /// The mode passed to OpenArchive is passed again to the matching CloseArchive call;
        /// generateXLX uses 2 for the passes that add files and 1 for the pass that reads CRCs.
        /// </summary>
        [DllImport("Zip.dll")]
        public static extern void CloseArchive(int mode);

        [DllImport("Zip.dll")]
        public static extern bool OpenArchive(string filename, int mode);

        [DllImport("Zip.dll")]
        public static extern bool AddFile(string filename, string filenameinzip);

        /// <summary>
        /// generateXLX treats a return of 0 from GoToFirstFile, GoToNextFile and GetCurrentFileCRC
        /// as "positioned on an entry, keep going" and any other value as the end.
        /// </summary>
        [DllImport("Zip.dll")]
        public static extern int GoToFirstFile();

        /// <summary>
        /// The CRC of the entry the archive cursor is on is written into crc32 through the ref
        /// argument.
        /// </summary>
        [DllImport("Zip.dll")]
        public static extern int GetCurrentFileCRC(ref ulong crc32);

        [DllImport("Zip.dll")]
        public static extern int GoToNextFile();
        

        public static string defaultIcon = "defaultIcon.bmp";
        /// <summary>
        /// Folder the next dialog starts in; prepFileBrowse overwrites it on every call.
        /// </summary>
        public static string startPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        /// <summary>
        /// Folder of the last file picked through fileBrowse; empty until the first pick, and it
        /// then takes priority over the project folder.
        /// </summary>
        public static string prevPath = "";

        /// <summary>
        /// Builds, but does not show, an open-file dialog. The start folder is chosen in this
        /// order: the last picked folder, then the project folder, then the user's Personal folder.
        /// The choice is also stored in startPath.
        /// </summary>
        public static OpenFileDialog prepFileBrowse(string title, string filter)
        {
            OpenFileDialog fBrowser = new OpenFileDialog();

            fBrowser.Title = title;

            if(!String.IsNullOrEmpty(prevPath))
                startPath = prevPath;
            else if(!String.IsNullOrEmpty(Package.relativePathDir))
                startPath = Package.relativePathDir;
            else
                startPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            fBrowser.InitialDirectory = startPath;
            fBrowser.Filter = filter;
            fBrowser.FilterIndex = 1;
            // With RestoreDirectory false, a successful pick can leave the process's current
            // directory at the picked folder, which is why fileBrowse sets it back afterwards.
            fBrowser.RestoreDirectory = false;

            return fBrowser;
        }
        
        // brings up the open file dialog box to retrieve file name
        // returns the file name or the default name of text if none is chosen
        public static string fileBrowse(String title, String filter, String text) 
        {

            // This uses startPath as the previous call left it, because prepFileBrowse recomputes
            // startPath only on the next line.
            Environment.CurrentDirectory = startPath;
            OpenFileDialog fBrowser = prepFileBrowse(title, filter);

            DialogResult res = fBrowser.ShowDialog();

            if (res == DialogResult.OK) 
            {
                // Remembers the chosen file's folder, split on backslash or the platform's separator.
                // Example: "C:\src\a.swf" gives "C:\src", and "/src/a.swf" gives "/src".
                prevPath = fBrowser.FileName.Substring(0, fBrowser.FileName.LastIndexOfAny(new char[] {'\\', Path.DirectorySeparatorChar}));
                // Points the current directory back at the project folder so relative paths in
                // later File.Exists checks resolve there and not in the folder just browsed.
                if(!String.IsNullOrEmpty(Package.relativePathDir))
                    Environment.CurrentDirectory = Package.relativePathDir;
                return fBrowser.FileName;
            }
            // On Cancel the caller's text comes back unchanged, and neither prevPath nor the
            // current directory is touched.
            return text;
            
        }

        /// <summary>
        /// Splits on backslash or the platform's separator. A path with neither comes back whole.
        /// Example: "C:\icons\big.bmp" and "/icons/big.bmp" give "big.bmp".
        /// </summary>
        public static string getNameFromPath(string path)
        {
            // A null or empty path gives null rather than an empty string, so a blank icon path
            // leaves its derived name null.
            if(String.IsNullOrEmpty(path))
                return null;
            return path.Substring(path.LastIndexOfAny(new char[] {'\\', Path.DirectorySeparatorChar}) + 1);
        }

        /// <summary>
        /// Checks characters only, against the platform's invalid path characters; whether the path
        /// exists is not checked. isValidPackage uses it on the package name.
        /// </summary>
        public static bool isValidPathString(string path)
        {
            char[] charset = Path.GetInvalidPathChars();

            if(path.IndexOfAny(charset) >= 0)
                return false;

            return true;
        }

        /// <summary>
        /// The platform's invalid file-name characters include the directory separator, so any name
        /// that contains a folder part is rejected.
        /// </summary>
        public static bool isValidFileName(string name)
        {
            char[] charset = Path.GetInvalidFileNameChars();

            if(name.IndexOfAny(charset) >= 0)
                return false;

            return true;
        }

        /// <summary>
        /// A blank path counts as valid, so the large icon is optional. A named file must exist, be
        /// non-empty, and decode to exactly 48 by 48 pixels at 24 bits per pixel.
        /// </summary>
        public static bool isValidLargeIcon(string text)
        {
            if (!String.IsNullOrEmpty(text))
            {
                if (File.Exists(text))
                {
                    FileInfo file = new FileInfo(text);
                    // The zero-length check comes before any decoding, so an empty file is
                    // rejected without being opened as a bitmap.
                    if (file.Length != 0)
                    {
                        // Disposing the bitmap at the end of the using block releases GDI+'s hold
                        // on the file, so the same file can be added to the archive later.
                        using (Image icon = new Bitmap(text))
                        {
                            // GetPixelFormatSize returns bits per pixel, so a 48 by 48 image saved
                            // with an alpha channel reports 32 and is rejected.
                            if (icon.Height != 48 || icon.Width != 48
                                || Image.GetPixelFormatSize(icon.PixelFormat) != 24)
                            {
                                return false;
                            }

                            return true;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return true;
            }
        }


        /// <summary>
        /// Same rules as the large icon, but the size must be 16 by 16 at 24 bits per pixel, and
        /// the image is loaded with Image.FromFile, which is disposed the same way.
        /// </summary>
        public static bool isValidSmallIcon(string text)
        {
            if (!String.IsNullOrEmpty(text)) 
            {
                if (File.Exists(text))
                {
                    FileInfo file = new FileInfo(text);
                    if (file.Length != 0)
                    {
                        using (Image icon = Image.FromFile(text))
                        {
                            if (icon.Height != 16 || icon.Width != 16
                                || Image.GetPixelFormatSize(icon.PixelFormat) != 24)
                            {
                                return false;
                            }

                            return true;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return true;
            }

        }

        /// <summary>
        /// Same rules as the component's large icon, but a connection's large icon must be 32 by 32
        /// at 24 bits per pixel.
        /// </summary>
        public static bool isValidLargeIconConnection(string text)
        {

            if (!String.IsNullOrEmpty(text)) 
            {
                if (File.Exists(text))
                {
                    FileInfo file = new FileInfo(text);
                    if (file.Length != 0)
                    {
                        using (Image icon = new Bitmap(text))
                        {
                            if (icon.Height != 32 || icon.Width != 32
                                || Image.GetPixelFormatSize(icon.PixelFormat) != 24)
                            {
                                return false;
                            }

                            return true;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return true;
            }

        }

        /// <summary>
        /// Only these three entities are decoded. Because "&amp;amp;" goes last, "&amp;amp;lt;"
        /// becomes "&amp;lt;" and no further.
        /// </summary>
        public static string convert(string text)
        {
            string temp = text.Replace("&lt;", "<");
            temp = temp.Replace("&gt;", ">");
            temp = temp.Replace("&amp;", "&");

            return temp;
        }

        /// <summary>
        /// Counts the name across both lists and reports a clash only at two or more, because the
        /// item being checked is itself in one of the lists and counts once. Example: a component
        /// "Gauge" plus a connection "Gauge" gives 2, so true; a lone "Gauge" gives 1, so false.
        /// Functions are not counted.
        /// </summary>
        public static bool classNameExists(string cName, ArrayList list1, ArrayList list2)
        {
            int nameCount = 0;

            foreach(Component c1 in list1)
            {
                if (c1.class_name.Equals(cName))
                    nameCount++;
            }

            foreach(Connection c2 in list2)
            {
                if (c2.class_name.Equals(cName))
                    nameCount++;
            }

            if (nameCount >= 2)
            {
                return true;
            }

            return false;
        }

    }

    /// <summary>
    /// Holds one add-on package: its metadata, the three item lists, and the steps that save, load,
    /// validate and build it.
    /// </summary>
    public class Package 
    {
        //global copy of where to start for components
        public static string relativePathDir;

        /// <summary>
        /// Built-in category names; categoryList starts as a copy of them, with custom ones
        /// appended after.
        /// </summary>
        public static string[] CATEGORYLIST = {"Add-Ons", "Charts", "Containers", "Selectors",
			"Single Value", "Maps", "Text", "Other", "Art and Background", "Web Connectivity"};
        /// <summary>
        /// Component(CompForm) takes its category from this list by the form's index, so the index
        /// is only meaningful against this list's order at the time the component is built.
        /// </summary>
        public static ArrayList categoryList = new ArrayList(CATEGORYLIST);
        /// <summary>
        /// Categories the user added. saveXLP writes only these, and openXLP rebuilds both lists
        /// from them.
        /// </summary>
        public static ArrayList customCategoryList = new ArrayList();

        //the crc
        public ulong crc32;
        /// <summary>
        /// Sum of the entry CRCs from the first pass of generateXLX, reset to 0 at the start of
        /// each sum. crc32 is the per-entry scratch value filled by GetCurrentFileCRC.
        /// </summary>
        public ulong crc32Total;

        //for updating shortcuts
        public bool stateChanged;

        //information following the manifest schema
        public string name;
        /// <summary>
        /// These metadata strings go into both the manifest and the project file exactly as they
        /// are held.
        /// </summary>
        public string publisher;
        public string website;
        public string publish_date;
        public string version;
        public string description;

        /// <summary>
        /// Path as entered, possibly relative to the current directory. Whatever its name, it is
        /// packed and referenced as "license.txt".
        /// </summary>
        public string licenseFile;
        /// <summary>
        /// Temporary file created by generateXLX; it is added in both passes and deleted after the
        /// second.
        /// </summary>
        public string manifestFile;

        /// <summary>
        /// Typed foreach loops cast every element, so each list must hold only Component,
        /// Connection or Function objects respectively, or an InvalidCastException is thrown.
        /// </summary>
        public ArrayList compList;
        public ArrayList connList;
        public ArrayList funcList;

        //internal variables
        public string guid = (System.Guid.NewGuid()).ToString();
        /// <summary>
        /// File name only, without its folder. It reads "Untitled" until a save or an open replaces
        /// it.
        /// </summary>
        public string xlpFilename;
        public string outputFolderName;
        public string packageFileName;


        /// <summary>
        /// Each new Package gets a fresh guid from its field initializer. openXLP overwrites it
        /// with the stored value, so a reopened project keeps the same guid.
        /// </summary>
        public Package()
        {
            //initialization
            compList = new ArrayList();
            connList = new ArrayList();
            funcList = new ArrayList();

            xlpFilename = "Untitled";
        }

        /// <summary>
        /// Writes the manifest that goes into the archive. Text values are wrapped in "en" child
        /// elements, and every file reference is the bare file name, which matches the entry names
        /// generateXLX gives the files in the archive.
        /// </summary>
        private void writeManifest(string filename)
        {
            XmlTextWriter manifest = new XmlTextWriter(filename, Encoding.UTF8);

            manifest.Formatting = Formatting.Indented;
            manifest.Indentation = 4;

            //writing the xml file
            manifest.WriteStartDocument();
            manifest.WriteStartElement("xcelsiusAddOn");
            // Declares the xsi prefix on the root so the next attribute can use it for the schema
            // location.
            manifest.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
            manifest.WriteAttributeString("xsi", "noNamespaceSchemaLocation", null, "addOn.xsd");
            manifest.WriteStartElement("guid");
            manifest.WriteString(guid);
            manifest.WriteEndElement();
            manifest.WriteStartElement("name");
            manifest.WriteStartElement("en");
            manifest.WriteString(name);
            manifest.WriteEndElement();
            manifest.WriteEndElement();
            manifest.WriteStartElement("xcelsiusVersion");
            manifest.WriteString("5.0");
            manifest.WriteEndElement();
            manifest.WriteStartElement("version");
            manifest.WriteString(version);
            manifest.WriteEndElement();
            manifest.WriteStartElement("manifestVersion");
            manifest.WriteString("2.0");
            manifest.WriteEndElement();
            manifest.WriteStartElement("publishDate");
            manifest.WriteString(publish_date);
            manifest.WriteEndElement();
            manifest.WriteStartElement("author");
            manifest.WriteStartElement("name");
            manifest.WriteStartElement("en");
            manifest.WriteString(publisher);
            manifest.WriteEndElement();
            manifest.WriteEndElement();
            manifest.WriteStartElement("url");
            manifest.WriteStartElement("en");
            manifest.WriteString(website);
            manifest.WriteEndElement();
            manifest.WriteEndElement();
            manifest.WriteEndElement();
            manifest.WriteStartElement("description");
            manifest.WriteStartElement("en");
            manifest.WriteString(description);
            manifest.WriteEndElement();
            manifest.WriteEndElement();
            manifest.WriteStartElement("licenseAgreementFile");
            manifest.WriteStartElement("en");
            manifest.WriteString("license.txt");
            manifest.WriteEndElement();
            manifest.WriteEndElement();


            manifest.WriteStartElement("components");

            // Each component records class name, display name, category, and the entry names of
            // its SWF, property-sheet SWF and two icons.
            foreach (Component comp in compList)
            {
                manifest.WriteStartElement("component");
                manifest.WriteStartElement("version");
                manifest.WriteString(comp.version);
                manifest.WriteEndElement();
                manifest.WriteStartElement("className");
                manifest.WriteString(comp.class_name);
                manifest.WriteEndElement();
                manifest.WriteStartElement("name");
                manifest.WriteStartElement("en");
                manifest.WriteString(comp.display_name);
                manifest.WriteEndElement();
                manifest.WriteEndElement();
                manifest.WriteStartElement("category");
                manifest.WriteStartElement("en");
                manifest.WriteString(comp.category);
                manifest.WriteEndElement();
                manifest.WriteEndElement();
                manifest.WriteStartElement("swf");
                manifest.WriteString(comp.compSWFName);
                manifest.WriteEndElement();
                manifest.WriteStartElement("propSheetSwf");
                manifest.WriteString(comp.psSWFName);
                manifest.WriteEndElement();
                manifest.WriteStartElement("smallIcon");
                manifest.WriteString(comp.smallIconName);
                manifest.WriteEndElement();
                manifest.WriteStartElement("bigIcon");
                manifest.WriteString(comp.largeIconName);
                manifest.WriteEndElement();
                manifest.WriteEndElement();
            }

            manifest.WriteEndElement();


            manifest.WriteStartElement("connections");

            // Connections are written like components but without a category.
            foreach (Connection conn in connList)
            {
                manifest.WriteStartElement("connection");
                manifest.WriteStartElement("version");
                manifest.WriteString(conn.version);
                manifest.WriteEndElement();
                manifest.WriteStartElement("className");
                manifest.WriteString(conn.class_name);
                manifest.WriteEndElement();
                manifest.WriteStartElement("name");
                manifest.WriteStartElement("en");
                manifest.WriteString(conn.display_name);
                manifest.WriteEndElement();
                manifest.WriteEndElement();
                manifest.WriteStartElement("swf");
                manifest.WriteString(conn.connSWFName);
                manifest.WriteEndElement();
                manifest.WriteStartElement("propSheetSwf");
                manifest.WriteString(conn.psSWFName);
                manifest.WriteEndElement();
                manifest.WriteStartElement("smallIcon");
                manifest.WriteString(conn.smallIconName);
                manifest.WriteEndElement();
                manifest.WriteStartElement("bigIcon");
                manifest.WriteString(conn.largeIconName);
                manifest.WriteEndElement();
                manifest.WriteEndElement();
            }

            manifest.WriteEndElement();



            manifest.WriteStartElement("functions");

            // Functions have no class name, property sheet or icons; only version, display name
            // and SWF entry name are written.
            foreach (Function func in funcList)
            {
                manifest.WriteStartElement("function");
                manifest.WriteStartElement("version");
                manifest.WriteString(func.version);
                manifest.WriteEndElement();
                manifest.WriteStartElement("name");
                manifest.WriteStartElement("en");
                manifest.WriteString(func.display_name);
                manifest.WriteEndElement();
                manifest.WriteEndElement();
                manifest.WriteStartElement("swf");
                manifest.WriteString(func.funcSWFName);
                manifest.WriteEndElement();
                manifest.WriteEndElement();
            }

            manifest.WriteEndElement();

            manifest.WriteEndElement();
            // Closing flushes the document and releases the file so generateXLX can add it to the
            // archive.
            manifest.Close();
        }

        /// <summary>
        /// Writes the whole package to a project file (.xlp), every path as it was entered, then
        /// makes the file's folder the base for relative paths.
        /// </summary>
        public void saveXLP(string filename)
        {
            XmlTextWriter project = new XmlTextWriter(filename, Encoding.UTF8);

            project.Formatting = Formatting.Indented;
            project.Indentation = 4;

            project.WriteStartDocument();
            project.WriteStartElement("xlp");
            // WriteElementString escapes &, < and > in each value; readText undoes exactly those
            // through Util.convert when the file is read back.
            project.WriteElementString("guid", guid);
            project.WriteElementString("name", name);
            project.WriteElementString("publisher", publisher);
            project.WriteElementString("website", website);
            project.WriteElementString("publishDate", publish_date);
            project.WriteElementString("version", version);
            project.WriteElementString("description", description);
            project.WriteElementString("licenseFile", licenseFile);

            // Only custom categories are saved, since the built-in ones are rebuilt from
            // CATEGORYLIST on open.
            project.WriteStartElement("customCategories");
            foreach (string category in customCategoryList)
                project.WriteElementString("category", category);
            project.WriteEndElement();

            project.WriteStartElement("components");
            foreach (Component comp in compList)
            {
                project.WriteStartElement("component");
                project.WriteElementString("className", comp.class_name);
                project.WriteElementString("displayName", comp.display_name);
                // Paths are saved as entered, not the derived names; openXLP derives the names
                // again from these paths.
                project.WriteElementString("swf", comp.compSWFPath);
                project.WriteElementString("category", comp.category);
                project.WriteElementString("bigIcon", comp.largeIconPath);
                project.WriteElementString("smallIcon", comp.smallIconPath);
                project.WriteElementString("propSheetSwf", comp.psSWFPath);
                project.WriteElementString("version", comp.version);
                project.WriteEndElement();
            }
            project.WriteEndElement();

            project.WriteStartElement("connections");
            foreach (Connection conn in connList)
            {
                project.WriteStartElement("connection");
                project.WriteElementString("className", conn.class_name);
                project.WriteElementString("displayName", conn.display_name);
                project.WriteElementString("swf", conn.connSWFPath);
                project.WriteElementString("bigIcon", conn.largeIconPath);
                project.WriteElementString("smallIcon", conn.smallIconPath);
                project.WriteElementString("propSheetSwf", conn.psSWFPath);
                project.WriteElementString("version", conn.version);
                project.WriteEndElement();
            }
            project.WriteEndElement();

            project.WriteStartElement("functions");
            foreach (Function func in funcList)
            {
                project.WriteStartElement("function");
                // Functions save only display name, SWF path and version, which matches what
                // openXLP reads back.
                project.WriteElementString("displayName", func.display_name);
                project.WriteElementString("swf", func.funcSWFPath);
                project.WriteElementString("version", func.version);
                project.WriteEndElement();
            }
            project.WriteEndElement();

            project.WriteEndElement();
            project.Close();

            // Runs after Close so the saved file is complete before its folder becomes the base
            // for relative paths.
            setProjectFile(filename);
        }

        /// <summary>
        /// Reads a project file written by saveXLP. The custom categories replace the current ones
        /// and are merged into categoryList, so a component with a custom category still edits.
        /// </summary>
        public static Package openXLP(string filename)
        {
            XmlDocument project = new XmlDocument();
            // With no resolver, Load does not fetch any external DTDs or entities that the file
            // refers to.
            project.XmlResolver = null;
            project.Load(filename);
            XmlNode root = project.DocumentElement;

            // The new Package's own fresh guid is replaced on the next line by the one stored in
            // the file.
            Package package = new Package();
            package.guid = readText(root, "guid");
            package.name = readText(root, "name");
            package.publisher = readText(root, "publisher");
            package.website = readText(root, "website");
            package.publish_date = readText(root, "publishDate");
            package.version = readText(root, "version");
            package.description = readText(root, "description");
            package.licenseFile = readText(root, "licenseFile");

            // These lists are static, so opening a project replaces the categories for every
            // Package and form. Example: custom "Charts" and "Gauges" are both kept in
            // customCategoryList, but only "Gauges" is appended to categoryList, because "Charts"
            // is built in.
            customCategoryList = new ArrayList();
            categoryList = new ArrayList(CATEGORYLIST);
            foreach (XmlNode node in root.SelectNodes("customCategories/category"))
            {
                // InnerXml returns the escaped markup, so "A &amp; B" is read as "A &amp; B" and
                // convert turns it into "A & B".
                string category = Util.convert(node.InnerXml);
                customCategoryList.Add(category);
                if (!categoryList.Contains(category))
                    categoryList.Add(category);
            }

            // A missing child element leaves its field null through readText. The names are
            // derived the same way Component(CompForm) derives them, so they match what a freshly
            // built component would hold.
            foreach (XmlNode node in root.SelectNodes("components/component"))
            {
                Component comp = new Component();
                comp.class_name = readText(node, "className");
                comp.display_name = readText(node, "displayName");
                comp.compSWFPath = readText(node, "swf");
                comp.category = readText(node, "category");
                comp.largeIconPath = readText(node, "bigIcon");
                comp.smallIconPath = readText(node, "smallIcon");
                comp.psSWFPath = readText(node, "propSheetSwf");
                comp.version = readText(node, "version");
                comp.compSWFName = Util.getNameFromPath(comp.compSWFPath);
                comp.largeIconName = Util.getNameFromPath(comp.largeIconPath);
                comp.smallIconName = Util.getNameFromPath(comp.smallIconPath);
                comp.psSWFName = Util.getNameFromPath(comp.psSWFPath);
                package.compList.Add(comp);
            }

            // Connections are read like components but without a category.
            foreach (XmlNode node in root.SelectNodes("connections/connection"))
            {
                Connection conn = new Connection();
                conn.class_name = readText(node, "className");
                conn.display_name = readText(node, "displayName");
                conn.connSWFPath = readText(node, "swf");
                conn.largeIconPath = readText(node, "bigIcon");
                conn.smallIconPath = readText(node, "smallIcon");
                conn.psSWFPath = readText(node, "propSheetSwf");
                conn.version = readText(node, "version");
                conn.connSWFName = Util.getNameFromPath(conn.connSWFPath);
                conn.largeIconName = Util.getNameFromPath(conn.largeIconPath);
                conn.smallIconName = Util.getNameFromPath(conn.smallIconPath);
                conn.psSWFName = Util.getNameFromPath(conn.psSWFPath);
                package.connList.Add(conn);
            }

            // Functions carry only display name, SWF path and version.
            foreach (XmlNode node in root.SelectNodes("functions/function"))
            {
                Function func = new Function();
                func.display_name = readText(node, "displayName");
                func.funcSWFPath = readText(node, "swf");
                func.version = readText(node, "version");
                func.funcSWFName = Util.getNameFromPath(func.funcSWFPath);
                package.funcList.Add(func);
            }

            package.setProjectFile(filename);
            return package;
        }

        // The text of a child element, with the entities that XmlTextWriter wrote decoded.
        private static string readText(XmlNode node, string name)
        {
            // SelectSingleNode treats the name as a relative XPath, so only direct children match.
            // A missing element gives null, and an empty one gives "".
            XmlNode child = node.SelectSingleNode(name);
            return child == null ? null : Util.convert(child.InnerXml);
        }

        // After a save or an open, the title shows the file's name and relative paths resolve
        // against its folder.
        private void setProjectFile(string filename)
        {
            // GetFullPath runs before the folder is taken, so a bare relative name still gives an
            // absolute folder. Example: current directory C:\work and "proj\a.xlp" give
            // relativePathDir C:\work\proj.
            xlpFilename = Path.GetFileName(filename);
            relativePathDir = Path.GetDirectoryName(Path.GetFullPath(filename));
            stateChanged = false;
            // From here on, relative component, icon and license paths passed to File.Exists
            // resolve against the project file's folder.
            Environment.CurrentDirectory = relativePathDir;
        }

        /// <summary>
        /// A package is valid when the name is non-empty and free of invalid path characters, at
        /// least one item exists, every item passes its own isValid, class names are unique across
        /// components and connections, and any license file named actually exists.
        /// </summary>
        public bool isValidPackage()
        {
            if(String.IsNullOrEmpty(name)) return false;
            if(!Util.isValidPathString(name)) return false;

            // A package with no components, connections or functions is rejected.
            if(compList.Count == 0 && connList.Count == 0 && funcList.Count == 0) return false;
            foreach(Component c in compList)
                if(!c.isValid() || Util.classNameExists(c.class_name, compList, connList)) return false;
            foreach(Connection c in connList)
                if(!c.isValid() || Util.classNameExists(c.class_name, compList, connList)) return false;
            foreach(Function f in funcList)
                if(!f.isValid()) return false;

            // Sets the current directory so the relative license path checked below is looked up
            // in the project folder.
            if(!String.IsNullOrEmpty(relativePathDir))
                Environment.CurrentDirectory = relativePathDir;

            // A blank license is allowed; only a named license that cannot be found fails the
            // package.
            if(!String.IsNullOrEmpty(licenseFile) && !File.Exists(licenseFile))
                return false;

            return true;
        }


        /// <summary>
        /// Builds the package in two passes: first the archive holds only the content files, their
        /// CRCs are summed, then it is rewritten with a ".crc" entry plus the same files. Both
        /// passes must add the same file set, or the stored sum no longer matches the final
        /// contents. Returns false if the archive could not be opened or a file not added.
        /// </summary>
        public bool generateXLX(string filename)
        {
            //create the manifest file that will be eventually zipped into the program
            //we need to compute the crc and then rewrite a new manifest file and then zip again
            manifestFile = Path.GetTempFileName();
            // The manifest is written once to a temp file and the same file is added in both
            // passes, so its CRC in the sum matches the copy in the final archive.
            writeManifest(manifestFile);

            
            //Zip Package using Zip.dll
            //first zip the package without manifest
            //then compute crc
            //then zip again including the new manifest
            bool added = Util.OpenArchive(filename, 2);

            // The first pass includes manifest.xml and the license as well as the item files, so
            // their CRCs are part of the sum too.
            if(File.Exists(manifestFile))   //we know it exists because we just wrote it
                added &= Util.AddFile(manifestFile, "manifest.xml");
            
            // File.Exists returns false for a null or empty path, so a package without a license
            // skips this entry instead of failing.
            if(File.Exists(licenseFile)) //which might not exist if user did not specify a license
                added &= Util.AddFile(licenseFile, "license.txt");
            
            foreach(Component comp in compList)
            {
                // Any file that does not exist, such as a blank optional icon, is skipped rather
                // than making the build fail; only failed native calls clear added.
                if(File.Exists(comp.compSWFPath))
                    added &= Util.AddFile(comp.compSWFPath, comp.compSWFName);
                if(File.Exists(comp.largeIconPath))
                    added &= Util.AddFile(comp.largeIconPath, comp.largeIconName);
                if(File.Exists(comp.smallIconPath))
                    added &= Util.AddFile(comp.smallIconPath, comp.smallIconName);
                if(File.Exists(comp.psSWFPath))
                    added &= Util.AddFile(comp.psSWFPath, comp.psSWFName);
            }

            foreach(Connection conn in connList)
            {
                if(File.Exists(conn.connSWFPath))
                    added &= Util.AddFile(conn.connSWFPath, conn.connSWFName);
                if(File.Exists(conn.largeIconPath))
                    added &= Util.AddFile(conn.largeIconPath, conn.largeIconName);
                if(File.Exists(conn.smallIconPath))
                    added &= Util.AddFile(conn.smallIconPath, conn.smallIconName);
                if(File.Exists(conn.psSWFPath))
                    added &= Util.AddFile(conn.psSWFPath, conn.psSWFName);
            }

            foreach(Function func in funcList)
            {
                if(File.Exists(func.funcSWFPath))
                    added &= Util.AddFile(func.funcSWFPath, func.funcSWFName);
            }
            
            // The archive is closed before it is reopened in the other mode to read the CRCs of
            // what was just written.
            Util.CloseArchive(2);

            //compute CRC from within the zipped package
            added &= Util.OpenArchive(filename, 1);

            //crc computed for total of all files in package
            int done = Util.GoToFirstFile();
            // Reset so a second build of the same Package does not add onto the previous sum.
            crc32Total = 0;

            // Example: three entries with CRCs 10, 20 and 5 give crc32Total = 35. A nonzero result
            // from GetCurrentFileCRC stops the loop before that entry is added, and a nonzero
            // result from GoToNextFile ends it after the last entry.
            while(done == 0)
            {
                done = Util.GetCurrentFileCRC(ref crc32);
                if(done != 0)
                    break;

                // The CRCs are summed, not combined by XOR, so the stored value depends on the set
                // of entries and not on their order.
                crc32Total += crc32;

                done = Util.GoToNextFile();
            }

            // None of the results from this reading pass feed into added; only the open call did.
            Util.CloseArchive(1);

            //write the crc to a temp file and zip it into the package
            {
                // Temporary file that carries the 8-byte sum into the archive as the ".crc" entry.
                string crcFilename = System.IO.Path.GetTempFileName();

                using (System.IO.FileStream fs = File.Create(crcFilename)) 
                {
                    using (BinaryWriter bw = new BinaryWriter(fs))
                    {
                        // BinaryWriter writes the ulong as 8 little-endian bytes.
                        bw.Write(crc32Total);
                        // Both are closed here so the bytes reach the disk before AddFile reads
                        // the file; when the using blocks dispose them again, nothing further
                        // happens.
                        bw.Close();
                        fs.Close();

                        added &= Util.OpenArchive(filename, 2);

                        // The ".crc" entry is added first, ahead of the same files the first pass
                        // added in the same order.
                        added &= Util.AddFile(crcFilename, ".crc");

                        if(File.Exists(manifestFile))
                        {
                            added &= Util.AddFile(manifestFile, "manifest.xml");
                            // The temporary manifest is deleted once it has been added in this
                            // second pass.
                            File.Delete(manifestFile);
                        }
                        if(File.Exists(licenseFile)) //which might not exist if user did not specify a license
                            added &= Util.AddFile(licenseFile, "license.txt");
            
                        foreach(Component comp in compList)
                        {
                            if(File.Exists(comp.compSWFPath))
                                added &= Util.AddFile(comp.compSWFPath, comp.compSWFName);
                            if(File.Exists(comp.largeIconPath))
                                added &= Util.AddFile(comp.largeIconPath, comp.largeIconName);
                            if(File.Exists(comp.smallIconPath))
                                added &= Util.AddFile(comp.smallIconPath, comp.smallIconName);
                            if(File.Exists(comp.psSWFPath))
                                added &= Util.AddFile(comp.psSWFPath, comp.psSWFName);
                        }

                        foreach(Connection conn in connList)
                        {
                            if(File.Exists(conn.connSWFPath))
                                added &= Util.AddFile(conn.connSWFPath, conn.connSWFName);
                            if(File.Exists(conn.largeIconPath))
                                added &= Util.AddFile(conn.largeIconPath, conn.largeIconName);
                            if(File.Exists(conn.smallIconPath))
                                added &= Util.AddFile(conn.smallIconPath, conn.smallIconName);
                            if(File.Exists(conn.psSWFPath))
                                added &= Util.AddFile(conn.psSWFPath, conn.psSWFName);
                        }

                        foreach(Function func in funcList)
                        {
                            if(File.Exists(func.funcSWFPath))
                                added &= Util.AddFile(func.funcSWFPath, func.funcSWFName);
                        }

                        Util.CloseArchive(2);
                    }
                }
                // Runs after the using blocks have disposed the stream, so the temp file is no
                // longer open when it is deleted.
                File.Delete(crcFilename);
            }

            // False if any open or add call in either writing pass failed, or if the reading pass
            // could not be opened.
            return added;
        }

    }

    /// <summary>
    /// One visual component as entered in its form or read from a project file: the paths as the
    /// user gave them, plus bare file names used as archive entry names.
    /// </summary>
    public class Component
    {
        public string class_name;
        public string display_name;
        public string compSWFPath;
        public string compSWFName;
        public string category;
        public string largeIconPath;
        public string largeIconName;
        public string smallIconPath;
        public string smallIconName;
        public string psSWFPath;
        public string psSWFName;
        public string version;
        
        public Component()
        {}

        /// <summary>
        /// An ArrayList indexer throws if form.categoryIndex is outside categoryList.
        /// </summary>
        public Component(CompForm form)
        {
            class_name = form.className;
            display_name = form.displayName;
            compSWFPath = form.compSWF;
            category = (string)Package.categoryList[form.categoryIndex];
            largeIconPath = form.largeIcon;
            smallIconPath = form.smallIcon;
            psSWFPath = form.psSWF;
            version = form.version;

            // Names are derived once, here; the fields are public, so a caller that later changes
            // a path must recompute its name or the manifest and archive keep the old one.
            smallIconName = Util.getNameFromPath(smallIconPath);
            largeIconName = Util.getNameFromPath(largeIconPath);
            compSWFName = Util.getNameFromPath(compSWFPath);
            psSWFName = Util.getNameFromPath(psSWFPath);
        }

        /// <summary>
        /// Only the class name, display name and both SWF files are required, and both SWFs must
        /// exist relative to the current directory. Icons, category and version are not checked
        /// here.
        /// </summary>
        public bool isValid()
        {
            if(String.IsNullOrEmpty(class_name)) return false;
            if(String.IsNullOrEmpty(display_name)) return false;

            if(String.IsNullOrEmpty(compSWFPath)) return false;
            if(String.IsNullOrEmpty(psSWFPath)) return false;

            if(!File.Exists(compSWFPath)) return false;
            if(!File.Exists(psSWFPath)) return false;

            return true;
        }
    }

    /// <summary>
    /// One connection, kept like a component but with no category.
    /// </summary>
    public class Connection
    {
        public string class_name;
        public string display_name;
        public string connSWFPath;
        public string connSWFName;
        public string largeIconPath;
        public string largeIconName;
        public string smallIconPath;
        public string smallIconName;
        public string psSWFPath;
        public string psSWFName;
        public string version;

        public Connection()
        {}

        /// <summary>
        /// The form's fields carry a "conn" prefix; the bare names are derived here exactly as
        /// Component derives them.
        /// </summary>
        public Connection(ConnForm form)
        {
            class_name = form.connClassName;
            display_name = form.connDisplayName;
            connSWFPath = form.connSWF;
            largeIconPath = form.connLargeIcon;
            smallIconPath = form.connSmallIcon;
            psSWFPath = form.connPSSWF;
            version = form.connVersion;

            smallIconName = Util.getNameFromPath(smallIconPath);
            largeIconName = Util.getNameFromPath(largeIconPath);
            connSWFName = Util.getNameFromPath(connSWFPath);
            psSWFName = Util.getNameFromPath(psSWFPath);
        }

        /// <summary>
        /// Same requirements as Component.isValid: names present and both SWF files present on
        /// disk.
        /// </summary>
        public bool isValid()
        {
            if(String.IsNullOrEmpty(class_name)) return false;
            if(String.IsNullOrEmpty(display_name)) return false;

            if(String.IsNullOrEmpty(connSWFPath)) return false;
            if(String.IsNullOrEmpty(psSWFPath)) return false;

            if(!File.Exists(connSWFPath)) return false;
            if(!File.Exists(psSWFPath)) return false;

            return true;
        }
    }

    /// <summary>
    /// One function: a display name, an SWF and a version, with no class name, so it takes no part
    /// in the class-name uniqueness check.
    /// </summary>
    public class Function
    {
        public string display_name;
        public string funcSWFPath;
        public string funcSWFName;
        public string version;

        public Function()
        {}

        public Function(FuncForm form)
        {
            display_name = form.funcDisplayName;
            funcSWFPath = form.funcSWF;
            version = form.funcVersion;

            funcSWFName = Util.getNameFromPath(funcSWFPath);
        }

        /// <summary>
        /// Only the SWF path is required and must exist; an empty display name still passes.
        /// </summary>
        public bool isValid()
        {
            if(String.IsNullOrEmpty(funcSWFPath)) return false;
            if(!File.Exists(funcSWFPath)) return false;

            return true;
        }
    }
}
