/*
 * Dialog for entering or editing one component: class name, display name, category, two SWF paths,
 * two optional BMP icon paths and a version. Each field is exposed through a property that reads
 * and writes its control directly. When focus leaves a path box, that box is checked, and a
 * failure turns it red with a balloon tooltip; the box's TextChanged handler removes the red once
 * the user edits it. Pressing OK runs validateComponentEntry, which checks required fields, path
 * format, file existence and icon images in a fixed order and stops at the first failure. The
 * dialog then either closes with DialogResult.OK or shows a message chosen by the returned
 * ErrorType. Relative paths are resolved by switching the process current directory to
 * Package.relativePathDir, and categories come from the static Package.categoryList, which this
 * form extends with custom categories.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Packager
{
    /// <summary>
    /// Form to add a new component
    /// </summary>
    public partial class CompForm : Form
    {
        #region Public Enum

        /// <summary>
        /// Enumerated type for error codes
        /// </summary>
        public enum ErrorType
        {
            /// <summary>
            /// Numeric order matters, because validation picks a code with 'errorType &gt; X ? X :
            /// errorType', which keeps the smaller value. NOFILE (0) and RELPATH (1) both sit below
            /// NOERROR (2).
            /// </summary>
            NOFILE = 0,
            RELPATH = 1,
            NOERROR = 2,
            /// <summary>
            /// INVALID is numerically above NOERROR, so an ordering test such as errorType &lt;
            /// NOERROR would miss it. Compare codes for equality instead.
            /// </summary>
            INVALID = 3
        };

        #endregion

        #region Private Variables

        /// <summary>
        /// Package passed to either constructor. The category lists and relative path directory
        /// this form uses are static members of Package instead.
        /// </summary>
        private Package thisPackage;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor for Component form.
        /// Created when you select the New Component button in the PackageForm
        /// </summary>
        public CompForm(Package package)
        {
            // The controls must exist before category items are added and the selected index is
            // set.
            InitializeComponent();
            thisPackage = package;
            // Shows Package.categoryList as it stands, without merging customCategoryList as the
            // editing constructor does.
            categoryComboBox.Items.AddRange(Package.categoryList.ToArray());
            // Selects the first category. A ComboBox throws ArgumentOutOfRangeException for index
            // 0 when it has no items, so categoryList needs at least one entry here.
            categoryIndex = 0;
        }

        /// <summary>
        /// This constructor is used to initialize values in the form
        /// Used when component is being edited.
        /// </summary>
        public CompForm(Component comp, Package package)
        {
            InitializeComponent();
            thisPackage = package;
            // These properties write straight into the text boxes and fire their TextChanged
            // handlers, which change nothing here because no box is red yet.
            className = comp.class_name;
            displayName = comp.display_name;
            compSWF = comp.compSWFPath;
            
            // Adds each custom category that is missing from the shared static categoryList, so
            // the addition stays visible to later forms. Contains prevents duplicates when the
            // form is opened more than once.
            foreach (string category in Package.customCategoryList)
            {
                if (!Package.categoryList.Contains(category))
                    Package.categoryList.Add(category);
            }
           
            categoryComboBox.Items.AddRange(Package.categoryList.ToArray());
                        
            // IndexOf returns -1 when the stored category is no longer in the list. SelectedIndex
            // -1 leaves the combo box with no selection rather than failing.
            categoryIndex = Package.categoryList.IndexOf(comp.category);
            largeIcon = comp.largeIconPath;
            smallIcon = comp.smallIconPath;
            psSWF = comp.psSWFPath;
            version = comp.version;
            // The same OK handler, addButton_Click, runs in both modes; only the caption differs.
            addButton.Text = "Save";
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the selected index for the category combobox
        /// </summary>
        public int categoryIndex
        {
            // Reads the live control, so the value is -1 when no category is selected.
            get { return this.categoryComboBox.SelectedIndex; }
            set { this.categoryComboBox.SelectedIndex = value; }
        }

        /// <summary>
        /// Gets or sets the class name in the form
        /// </summary>
        public string className
        {
            // This property and those below keep no copy of their own; they read and write the
            // text box, so callers get exactly what was typed, untrimmed.
            get { return this.classNameTextBox.Text; }
            set { this.classNameTextBox.Text = value; }
        }

        /// <summary>
        /// Gets or sets the display name in the form
        /// </summary>
        public string displayName
        {
            get { return this.displayNameTextBox.Text; }
            set { this.displayNameTextBox.Text = value; }
        }

        /// <summary>
        /// Gets or sets the component swf path in the form
        /// </summary>
        public string compSWF
        {
            get { return this.compSWFTextBox.Text; }
            set { this.compSWFTextBox.Text = value; }
        }

        /// <summary>
        /// Gets or sets the Large Icon path in the form
        /// </summary>
        public string largeIcon
        {
            get { return this.largeIconTextBox.Text; }
            set { this.largeIconTextBox.Text = value; }
        }
        
        /// <summary>
        /// Gets or sets the Small Icon path in the form
        /// </summary>
        public string smallIcon
        {
            get { return this.smallIconTextBox.Text; }
            set { this.smallIconTextBox.Text = value; }
        }
               
        /// <summary>
        /// Gets or sets the Property Sheet SWF path in the form
        /// </summary>
        public string psSWF
        {
            get { return this.psSWFTextBox.Text; }
            set { this.psSWFTextBox.Text = value; }
        }
                
        /// <summary>
        /// Gets or sets the version in the form
        /// </summary>
        public string version
        {
            get { return this.versionTextBox.Text; }
            set { this.versionTextBox.Text = value; }
        }

        #endregion

        #region Private Event Handlers

        /// <summary>
        /// Cancels the changes done in the form
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            // The designer sets this button's DialogResult to Cancel, so a ShowDialog caller
            // receives Cancel rather than OK.
            this.Close();
        }

        /// <summary>
        /// Validates the Component entry
        /// </summary>
        /// <returns>errorType enum</returns>
        public ErrorType validateComponentEntry()
        {

            // Stays NOERROR unless a check fails. Each failing branch returns at once, so later
            // checks never run after a failure.
            ErrorType errorType = ErrorType.NOERROR;

            // Required fields are checked first. All four are tested one by one, so every empty
            // box is marked red before INVALID is returned. The optional icon paths are not part
            // of this check.
            if (string.IsNullOrEmpty(className) ||
                string.IsNullOrEmpty(displayName) ||
                string.IsNullOrEmpty(compSWF) ||
                string.IsNullOrEmpty(psSWF) )
            {
                if (string.IsNullOrEmpty(className))
                {
                    classNameTextBox.BackColor = Color.Red;
                    compToolTip.Active = true;
                    compToolTip.SetToolTip(classNameTextBox, "Please fill in a valid entry for this field.");
                }

                if (string.IsNullOrEmpty(displayName))
                {
                    displayNameTextBox.BackColor = Color.Red;                    
                    compToolTip1.Active = true;
                    compToolTip1.SetToolTip(displayNameTextBox, "Please fill in a valid entry for this field.");
                }
                                
                if (string.IsNullOrEmpty(compSWF))
                {
                    compSWFTextBox.BackColor = Color.Red;
                    compToolTip2.Active = true;
                    compToolTip2.SetToolTip(compSWFTextBox, "Please fill in a valid entry for this field.");
                }

                if (string.IsNullOrEmpty(psSWF))
                {
                    psSWFTextBox.BackColor = Color.Red;                    
                    compToolTip5.Active = true;
                    compToolTip5.SetToolTip(psSWFTextBox, "Please fill in a valid entry for this field.");
                }

                errorType = ErrorType.INVALID;
                return errorType;
            }
           

            //verfiy valid path strings
            if (!Util.isValidPathString(compSWF) ||
                !Util.isValidPathString(psSWF) ||
                !Util.isValidPathString(largeIcon) ||
                !Util.isValidPathString(smallIcon))
            {
                // A badly formed path returns INVALID without marking any box here. Only the Leave
                // handlers mark such a path red.
                errorType = ErrorType.INVALID;
                return errorType;
            }
            
            //verify files exist
            if (!System.IO.File.Exists(compSWF))
            {
                // File.Exists resolves a relative path against the current directory, which
                // addButton_Click sets to Package.relativePathDir before calling this method.
                compSWFTextBox.BackColor = Color.Red;
                compToolTip2.Active = true;
                compToolTip2.SetToolTip(compSWFTextBox, "The file specified in path does not exist.");

                // errorType is still NOERROR (2) at this point, so the ternary always yields the
                // new code. A rooted path such as C:\a.swf gives NOFILE (0); a relative one such
                // as bin\a.swf gives RELPATH (1), whose message hints at the project folder.
                if (System.IO.Path.IsPathRooted(compSWF))
                {
                    errorType = (errorType > ErrorType.NOFILE) ? ErrorType.NOFILE : errorType;
                }
                else
                {
                    errorType = (errorType > ErrorType.RELPATH) ? ErrorType.RELPATH : errorType;
                }

                // Returning here skips psSWF and the icons, so only the first missing file is
                // marked red.
                return errorType;
            }
            else
            {
                // A file that exists clears red left by an earlier failed check of this box.
                compSWFTextBox.BackColor = System.Drawing.SystemColors.Window;
            }

            // Reached only once compSWF exists. Uses the same rooted versus relative split as
            // above.
            if (!System.IO.File.Exists(psSWF))
            {
                psSWFTextBox.BackColor = Color.Red;
                compToolTip5.Active = true;
                compToolTip5.SetToolTip(psSWFTextBox, "The file specified in path does not exist.");

                if (System.IO.Path.IsPathRooted(psSWF))
                {
                    //absolute path: 
                    errorType = (errorType > ErrorType.NOFILE) ? ErrorType.NOFILE : errorType;
                }
                else
                {
                    //relative path:
                    errorType = (errorType > ErrorType.RELPATH) ? ErrorType.RELPATH : errorType;
                }

                return errorType;
            }
            else
            {
                psSWFTextBox.BackColor = System.Drawing.SystemColors.Window;
            }
                        
            // The large icon is optional, so an empty path skips both the existence check and the
            // image check.
            if (!string.IsNullOrEmpty(largeIcon))
            {
                if (!System.IO.File.Exists(largeIcon))
                {
                    largeIconTextBox.BackColor = Color.Red;
                    compToolTip3.Active = true;
                    compToolTip3.SetToolTip(largeIconTextBox, "The file specified in path does not exist.");

                    if (System.IO.Path.IsPathRooted(largeIcon))
                    {
                        //absolute path: 
                        errorType = (errorType > ErrorType.NOFILE) ? ErrorType.NOFILE : errorType;
                    }
                    else
                    {
                        //relative path:
                        errorType = (errorType > ErrorType.RELPATH) ? ErrorType.RELPATH : errorType;
                    }
                    return errorType;
                }
                else
                {
                    //we have a valid file
                    //see if it is a valid icon
                    if (!Util.isValidLargeIcon(largeIcon))
                    {
                        // The file exists but Util.isValidLargeIcon rejects it. INVALID is
                        // returned without marking the box, unlike largeIconTextBox_Leave, which
                        // marks it and states the size rule.
                        errorType = ErrorType.INVALID;
                        return errorType;
                    }
                }
            }
                      

            // Reached only when every earlier check passed. Mirrors the large icon branch, using
            // Util.isValidSmallIcon.
            if (!string.IsNullOrEmpty(smallIcon))
            {
                if (!System.IO.File.Exists(smallIcon))
                {
                    smallIconTextBox.BackColor = Color.Red;
                    compToolTip4.Active = true;
                    compToolTip4.SetToolTip(smallIconTextBox, "The file specified in path does not exist.");

                    if (System.IO.Path.IsPathRooted(smallIcon))
                    {
                        //absolute path: 
                        errorType = (errorType > ErrorType.NOFILE) ? ErrorType.NOFILE : errorType;
                    }
                    else
                    {
                        //relative path:
                        errorType = (errorType > ErrorType.RELPATH) ? ErrorType.RELPATH : errorType;
                    }
                    return errorType;
                }
                else
                {
                    //we have a valid file
                    //see if it is a valid icon
                    if (!Util.isValidSmallIcon(smallIcon))
                    {
                        errorType = ErrorType.INVALID;
                        return errorType;
                    }
                }
            }

            // Still NOERROR: both required files exist and any icon given passed its image check.
            return errorType;
        }

        /// <summary>
        /// Verifies that the user input is consistant and closes the form.
        /// </summary>
        private void addButton_Click(object sender, EventArgs e)
        {
            // Moving focus to the button raises Leave on the text box that had focus, so that
            // box's own check and tooltip run before the full validation.
            addButton.Focus();
            
            // Changing the process-wide current directory makes File.Exists resolve relative paths
            // from the project folder. The change remains after this handler returns.
            if (!string.IsNullOrEmpty(Package.relativePathDir))
                Environment.CurrentDirectory = Package.relativePathDir;

            ErrorType errorType = this.validateComponentEntry();
            string msg = "";

            if (errorType == ErrorType.NOERROR)
            {
                this.addButton.DialogResult = DialogResult.OK;
                // On a form shown with ShowDialog, setting DialogResult to OK is how the caller
                // learns the entry was accepted.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                // NOERROR is handled above and each other value has its own case, so msg is always
                // set before it is shown.
                switch (errorType)
                {
                    case ErrorType.INVALID:
                        msg = "Cannot add the component because one or more fields are invalid.";
                        break;

                    case ErrorType.NOFILE:
                        msg = "One or more files do not exist.";
                        break;

                    case ErrorType.RELPATH:
                        msg = "One or more files do not exist. \nIf the relative path is used, please make sure it is correct \nwith respect to the project file (*.xlp) or use an absolute path.";                        
                        break;
                }

                MessageBox.Show(msg, 
                    "Error", 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Warning);                
            }
        }
       
        /// <summary>
        /// Brows to find the component swf
        /// </summary>
        private void compSWFBrowseIcon_Click(object sender, EventArgs e)
        {
            // Focusing the box first means the focus move at the end raises this box's Leave
            // event, so the chosen path is checked at once.
            compSWFTextBox.Focus();

            string windowTitle = "Browse to Component SWF file";
            string filter = "swf files (*.swf)|*.swf";

            string initialText = compSWFTextBox.Text;
            // The current text is passed to Util.fileBrowse as its starting value.
            string newText = Util.fileBrowse(windowTitle, filter, initialText);

            // Assigning only on a real change keeps TextChanged from firing when the path is the
            // same.
            if (!string.Equals(newText, compSWFTextBox.Text))
                compSWFTextBox.Text = newText;

            // Moving on to the category box triggers compSWFTextBox_Leave for the new path.
            categoryComboBox.Focus();
        }

        /// <summary>
        /// Brows to find the 48x48 icon
        /// </summary>
        private void largeIconBrowseIcon_Click(object sender, EventArgs e)
        {
            // Follows the same steps as the component SWF browse: focus the box, browse with a BMP
            // filter, assign if changed, then move on.
            largeIconTextBox.Focus();

            string windowTitle = "Browse to Big Icon Image File";
            string filter = "image files (*.BMP)|*.BMP";

            string initialText = largeIconTextBox.Text;
            string newText = Util.fileBrowse(windowTitle, filter, initialText);

            if (!string.Equals(newText, largeIconTextBox.Text))
                largeIconTextBox.Text = newText;

            // Focus moves to the small icon box, which runs largeIconTextBox_Leave on the chosen
            // file, including its 48x48 image check.
            smallIconTextBox.Focus();
        }

        /// <summary>
        /// Brows to find the 16x16 icon
        /// </summary>
        private void smallIconBrowseIcon_Click(object sender, EventArgs e)
        {
            // Focusing this box first lets the later focus move raise its Leave event.
            smallIconTextBox.Focus();

            string windowTitle = "Browse to Small Icon Image File";
            string filter = "image files (*.BMP)|*.BMP";

            string initialText = smallIconTextBox.Text;
            string newText = Util.fileBrowse(windowTitle, filter, initialText);

            if (!string.Equals(newText, smallIconTextBox.Text))
                smallIconTextBox.Text = newText;

            // Handing focus to the property sheet box runs smallIconTextBox_Leave, including the
            // 16x16 image check.
            psSWFTextBox.Focus();
        }

        /// <summary>
        /// Brows to find the Property Sheelt SWF
        /// </summary>
        private void psBrowseIcon_Click(object sender, EventArgs e)
        {
            // Same focus, browse, assign, move-on steps as the other browse icons, with a SWF
            // filter.
            psSWFTextBox.Focus();

            string windowTitle = "Browse to Property Sheet SWF File";
            string filter = "swf files (*.swf)|*.swf";

            string initialText = psSWFTextBox.Text;
            string newText = Util.fileBrowse(windowTitle, filter, initialText);

            if (!string.Equals(newText, psSWFTextBox.Text))
                psSWFTextBox.Text = newText;

            // Moving focus to the version box runs psSWFTextBox_Leave on the new path.
            versionTextBox.Focus();
        }

        /// <summary>
        /// Brings up the form to add custom category.
        /// </summary>
        private void customCategoryButton_Click(object sender, EventArgs e)
        {
            // Only an OK result rebuilds the list. With any other result the combo box and its
            // selection stay as they were.
            CustomCategoryForm category_form = new CustomCategoryForm();
            if (category_form.ShowDialog() == DialogResult.OK)
            {
                // Clearing first stops the re-added items from appearing twice.
                categoryComboBox.Items.Clear();

                //clear category list.
                //refresh
                Package.categoryList = new System.Collections.ArrayList(Package.CATEGORYLIST);

                // categoryList has just been rebuilt as a new ArrayList copied from
                // Package.CATEGORYLIST, so the built-in entries come first and each custom one is
                // appended once after them. Adding to the copy leaves CATEGORYLIST itself
                // unchanged.
                foreach (string category in Package.customCategoryList)
                {
                    if (!Package.categoryList.Contains(category))
                        Package.categoryList.Add(category);
                }

                //repopulate combo box
                categoryComboBox.Items.AddRange(Package.categoryList.ToArray());
                // The selection resets to the first category, so any earlier choice must be picked
                // again.
                categoryComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Tooltip for invalid ClassName entry is reset
        /// </summary>
        private void classNameTextBox_TextChanged(object sender, EventArgs e)
        {
            // Only a non-empty entry clears the error. Deleting the class name keeps the red mark
            // until text is typed.
            if (!String.IsNullOrEmpty(classNameTextBox.Text))
            {
                //massage the error msg;
                if (classNameTextBox.BackColor.Name == Color.Red.Name)
                {
                    // BackColor.Name is "Red" only while validation's error colour is set, so
                    // boxes that were never marked are left alone.
                    classNameTextBox.BackColor = System.Drawing.SystemColors.Window;
                    compToolTip.Active = false;
                }
            }
        }

        /// <summary>
        /// Tooltip for invalid DisplayName entry is reset
        /// </summary>
        private void displayNameTextBox_TextChanged(object sender, EventArgs e)
        {
            // Same rule as the class name box: a required field stays red while empty.
            if (!String.IsNullOrEmpty(displayNameTextBox.Text))
            {
                if (displayNameTextBox.BackColor.Name == Color.Red.Name)
                {
                    displayNameTextBox.BackColor = System.Drawing.SystemColors.Window;
                    compToolTip1.Active = false;
                }
            }
        }

        /// <summary>
        /// Tooltip for invalid CompSWF entry is reset
        /// </summary>
        private void compSWFTextBox_TextChanged(object sender, EventArgs e)
        {
            // Required field: the mark is cleared only once some text is present.
            if (!string.IsNullOrEmpty(compSWFTextBox.Text))
            {
                //massage the error msg;
                if (compSWFTextBox.BackColor.Name == Color.Red.Name)
                {
                    compSWFTextBox.BackColor = System.Drawing.SystemColors.Window;
                    compToolTip2.Active = false;
                }
            }
        }

        /// <summary>
        /// Tooltip for invalid 48x48 icon entry is reset
        /// </summary>
        private void largeIconTextBox_TextChanged(object sender, EventArgs e)
        {
            //massage the error msg;
            if (largeIconTextBox.BackColor.Name == Color.Red.Name)
            {
                // The icon paths are optional, so any edit clears the mark, even one that empties
                // the box.
                largeIconTextBox.BackColor = System.Drawing.SystemColors.Window;
                compToolTip3.Active = false;
            }
        }
        /// <summary>
        /// Tooltip for invalid 16x16 icon entry is reset
        /// </summary>
        private void smallIconTextBox_TextChanged(object sender, EventArgs e)
        {
            //massage the error msg;
            if (smallIconTextBox.BackColor.Name == Color.Red.Name)
            {
                // Same as the large icon box: any edit, including clearing it, removes the mark.
                smallIconTextBox.BackColor = System.Drawing.SystemColors.Window;
                compToolTip4.Active = false;
            }
        }

        /// <summary>
        /// Tooltip for invalid PS Swf entry is reset
        /// </summary>
        private void psSWFTextBox_TextChanged(object sender, EventArgs e)
        {
            // Required field: emptying the box keeps the red mark.
            if (!string.IsNullOrEmpty(psSWFTextBox.Text))
            {
                //massage the error msg;
                if (psSWFTextBox.BackColor.Name == Color.Red.Name)
                {
                    psSWFTextBox.BackColor = System.Drawing.SystemColors.Window;
                    compToolTip5.Active = false;
                }
            }
        }

        /// <summary>
        /// Do some checks for the compSWF when focus leaves the textbox
        /// </summary>
        private void compSWFTextBox_Leave(object sender, EventArgs e)
        {
            // Switches the current directory before File.Exists, so a relative path is looked up
            // beside the project file.
            if (!string.IsNullOrEmpty(Package.relativePathDir))
                Environment.CurrentDirectory = Package.relativePathDir;

            // There are three outcomes: a badly formed path, a missing file, or an existing file,
            // which clears the red.
            if (!Util.isValidPathString(compSWFTextBox.Text))
            {
                compSWFTextBox.BackColor = Color.Red;
                compToolTip2.Active = true;
                compToolTip2.SetToolTip(compSWFTextBox, "The specified path is not valid.");
            }
            else
            {
                if (!System.IO.File.Exists(compSWFTextBox.Text))
                {
                    compSWFTextBox.BackColor = Color.Red;
                    compToolTip2.Active = true;

                    // A rooted path gets a plain message. A relative one also says where it was
                    // resolved, or that no project location is known yet.
                    if (System.IO.Path.IsPathRooted(compSWFTextBox.Text))
                        compToolTip2.SetToolTip(compSWFTextBox, "The file specified in path does not exist.");
                    else
                    {
                        if (String.IsNullOrEmpty(Package.relativePathDir))
                            compToolTip2.SetToolTip(compSWFTextBox, "The file specified in the path does not exist.  The location of the project file (*.xlp) is not specified.\nEither save your project file or use an absolute path.");
                        else
                            compToolTip2.SetToolTip(compSWFTextBox, "The file specified in the path does not exist.  The location of the project file (*.xlp) is:\n" + Package.relativePathDir);
                    }
                }
                else
                    compSWFTextBox.BackColor = System.Drawing.SystemColors.Window;
            }
        }

        /// <summary>
        /// Do some checks for the 48x48 icon when the focus leaves the textbox.
        /// </summary>
        private void largeIconTextBox_Leave(object sender, EventArgs e)
        {
            // Same directory switch as compSWFTextBox_Leave, so relative icon paths resolve from
            // the project folder.
            if (!string.IsNullOrEmpty(Package.relativePathDir))
                Environment.CurrentDirectory = Package.relativePathDir;

            //large icon is optional
            //can be null
            if (!string.IsNullOrEmpty(largeIconTextBox.Text))
            {
                //path format should be valid
                if (!Util.isValidPathString(largeIconTextBox.Text))
                {
                    // The optional box is checked only when it has text. An empty box keeps
                    // whatever colour it already had.
                    largeIconTextBox.BackColor = Color.Red;
                    compToolTip3.Active = true;
                    compToolTip3.SetToolTip(largeIconTextBox, "The specified path is not valid.");
                }
                else
                {
                    //and file should exist
                    if (!System.IO.File.Exists(largeIconTextBox.Text))
                    {
                        largeIconTextBox.BackColor = Color.Red;
                        compToolTip3.Active = true;

                        if (System.IO.Path.IsPathRooted(largeIconTextBox.Text))
                            compToolTip3.SetToolTip(largeIconTextBox, "The file specified in path does not exist.");
                        else
                        {
                            if (String.IsNullOrEmpty(Package.relativePathDir))
                                compToolTip3.SetToolTip(largeIconTextBox, "The file specified in the path does not exist.  The location of the project file (*.xlp) is not specified.\nEither save your project file or use an absolute path.");
                            else
                                compToolTip3.SetToolTip(largeIconTextBox, "The file specified in the path does not exist.  The location of the project file (*.xlp) is:\n" + Package.relativePathDir);
                        }
                    }
                    else
                    {
                        //we have a valid file
                        //see if it is a valid icon
                        if (!Util.isValidLargeIcon(largeIconTextBox.Text))
                        {
                            // Existence is not enough: Util.isValidLargeIcon must also accept the
                            // image, and the tooltip states the 48x48, 24-bit, non-zero-size rule.
                            largeIconTextBox.BackColor = Color.Red;
                            compToolTip3.Active = true;
                            compToolTip3.SetToolTip(largeIconTextBox,
                                "The dimension must be 48x48 pixels, 24-bit color depth, and the size must not be 0.");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Do some checks for the 16x16 icon when the focus leaves the textbox.
        /// </summary>
        private void smallIconTextBox_Leave(object sender, EventArgs e)
        {
            // Mirrors largeIconTextBox_Leave, with the 16x16 rule from Util.isValidSmallIcon.
            if (!string.IsNullOrEmpty(Package.relativePathDir))
                Environment.CurrentDirectory = Package.relativePathDir;

            //small icon is optional
            //can be null
            if (!string.IsNullOrEmpty(smallIconTextBox.Text))
            {
                //path format should be valid
                if (!Util.isValidPathString(smallIconTextBox.Text))
                {
                    smallIconTextBox.BackColor = Color.Red;
                    compToolTip4.Active = true;
                    compToolTip4.SetToolTip(smallIconTextBox, "The specified path is not valid.");
                }
                else
                {
                    //and file should exist
                    if (!System.IO.File.Exists(smallIconTextBox.Text))
                    {
                        smallIconTextBox.BackColor = Color.Red;
                        compToolTip4.Active = true;

                        if (System.IO.Path.IsPathRooted(smallIconTextBox.Text))
                            compToolTip4.SetToolTip(smallIconTextBox, "The file specified in path does not exist.");
                        else
                        {
                            if (String.IsNullOrEmpty(Package.relativePathDir))
                                compToolTip4.SetToolTip(smallIconTextBox, "The file specified in the path does not exist.  The location of the project file (*.xlp) is not specified.\nEither save your project file or use an absolute path.");
                            else
                                compToolTip4.SetToolTip(smallIconTextBox, "The file specified in the path does not exist.  The location of the project file (*.xlp) is:\n" + Package.relativePathDir);
                        }
                    }
                    else
                    {
                        //we have a valid file
                        //see if it is a valid icon
                        if (!Util.isValidSmallIcon(smallIconTextBox.Text))
                        {
                            smallIconTextBox.BackColor = Color.Red;
                            compToolTip4.Active = true;
                            compToolTip4.SetToolTip(smallIconTextBox,
                                "The dimension must be 16x16 pixels, 24-bit color depth, and the size must not be 0.");
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Do some checks for the PS Swf when the focus leaves the textbox.
        /// </summary>
        private void psSWFTextBox_Leave(object sender, EventArgs e)
        {
            // Mirrors compSWFTextBox_Leave for the property sheet SWF. As a required field, an
            // empty box still goes through the format check.
            if (!string.IsNullOrEmpty(Package.relativePathDir))
                Environment.CurrentDirectory = Package.relativePathDir;

            if (!Util.isValidPathString(psSWFTextBox.Text))
            {
                psSWFTextBox.BackColor = Color.Red;
                compToolTip5.Active = true;
                compToolTip5.SetToolTip(psSWFTextBox, "The specified path is not valid.");
            }
            else
            {
                if (!System.IO.File.Exists(psSWFTextBox.Text))
                {
                    psSWFTextBox.BackColor = Color.Red;
                    compToolTip5.Active = true;

                    if (System.IO.Path.IsPathRooted(psSWFTextBox.Text))
                        compToolTip5.SetToolTip(psSWFTextBox, "The file specified in path does not exist.");
                    else
                    {
                        if (String.IsNullOrEmpty(Package.relativePathDir))
                            compToolTip5.SetToolTip(psSWFTextBox, "The file specified in the path does not exist.  The location of the project file (*.xlp) is not specified.\nEither save your project file or use an absolute path.");
                        else
                            compToolTip5.SetToolTip(psSWFTextBox, "The file specified in the path does not exist.  The location of the project file (*.xlp) is:\n" + Package.relativePathDir);
                    }                        
                }
                else
                    psSWFTextBox.BackColor = System.Drawing.SystemColors.Window;
            }
        }
        #endregion

    }
}
