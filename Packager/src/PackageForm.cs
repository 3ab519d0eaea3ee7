/*
 * The main window keeps one Package and mirrors it on screen. showPackage fills the detail boxes,
 * and refreshLists rebuilds the three list boxes and the title from the package's lists. Detail
 * edits write every box back to the package. List edits open CompForm, ConnForm or FuncForm
 * modally and build a new entry from the accepted form. Each change sets the package's
 * stateChanged flag, which enables Save. New, Open, Save, Save As and Generate work through
 * Package's static project folder and category lists, which the dialog forms also read.
 */
using System;
using System.Collections;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace Packager
{
	/// <summary>
	/// The main window. It holds one Package: its details, and its lists of components,
	/// connections and functions, each edited through CompForm, ConnForm or FuncForm.
	/// </summary>
	public class PackageForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Stays null because InitializeComponent here creates no container, and Dispose checks for
		/// that.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.MenuStrip mainMenu;
		private System.Windows.Forms.ToolStripMenuItem fileMenuItem;
		private System.Windows.Forms.ToolStripMenuItem newMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveAsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem generateMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
		private System.Windows.Forms.TextBox nameTextBox;
		private System.Windows.Forms.TextBox publisherTextBox;
		private System.Windows.Forms.TextBox websiteTextBox;
		private System.Windows.Forms.TextBox publishDateTextBox;
		private System.Windows.Forms.TextBox versionTextBox;
		private System.Windows.Forms.TextBox descriptionTextBox;
		private System.Windows.Forms.TextBox licenseTextBox;
		private System.Windows.Forms.PictureBox licenseBrowseIcon;
		private System.Windows.Forms.ListBox componentListBox;
		private System.Windows.Forms.ListBox connectionListBox;
		private System.Windows.Forms.ListBox functionListBox;
		private System.Windows.Forms.Button addComponentButton;
		private System.Windows.Forms.Button editComponentButton;
		private System.Windows.Forms.Button removeComponentButton;
		private System.Windows.Forms.Button addConnectionButton;
		private System.Windows.Forms.Button editConnectionButton;
		private System.Windows.Forms.Button removeConnectionButton;
		private System.Windows.Forms.Button addFunctionButton;
		private System.Windows.Forms.Button editFunctionButton;
		private System.Windows.Forms.Button removeFunctionButton;

		/// <summary>
		/// Replaced on New and Open; the handlers always reach the current package through this
		/// field.
		/// </summary>
		private Package thisPackage;
		// Set while the boxes are filled from the package, so that filling them is not an edit.
		private bool refreshing;

		public PackageForm()
		{
			// The controls must exist before showPackage writes into them.
			InitializeComponent();

			thisPackage = new Package();
			showPackage();
		}

		/// <summary>
		/// The package that the window holds; New and Open replace it.
		/// </summary>
		public Package package
		{
			get { return thisPackage; }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PackageForm));
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.publisherTextBox = new System.Windows.Forms.TextBox();
            this.websiteTextBox = new System.Windows.Forms.TextBox();
            this.publishDateTextBox = new System.Windows.Forms.TextBox();
            this.versionTextBox = new System.Windows.Forms.TextBox();
            this.descriptionTextBox = new System.Windows.Forms.TextBox();
            this.licenseTextBox = new System.Windows.Forms.TextBox();
            this.licenseBrowseIcon = new System.Windows.Forms.PictureBox();
            this.componentListBox = new System.Windows.Forms.ListBox();
            this.connectionListBox = new System.Windows.Forms.ListBox();
            this.functionListBox = new System.Windows.Forms.ListBox();
            this.addComponentButton = new System.Windows.Forms.Button();
            this.editComponentButton = new System.Windows.Forms.Button();
            this.removeComponentButton = new System.Windows.Forms.Button();
            this.addConnectionButton = new System.Windows.Forms.Button();
            this.editConnectionButton = new System.Windows.Forms.Button();
            this.removeConnectionButton = new System.Windows.Forms.Button();
            this.addFunctionButton = new System.Windows.Forms.Button();
            this.editFunctionButton = new System.Windows.Forms.Button();
            this.removeFunctionButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.licenseBrowseIcon)).BeginInit();
            this.mainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenuItem});
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Size = new System.Drawing.Size(640, 24);
            // 
            // fileMenuItem
            // 
            this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newMenuItem,
            this.openMenuItem,
            this.saveMenuItem,
            this.saveAsMenuItem,
            this.generateMenuItem,
            this.exitMenuItem});
            this.fileMenuItem.Name = "fileMenuItem";
            this.fileMenuItem.Text = "&File";
            this.newMenuItem.Name = "newMenuItem";
            this.newMenuItem.Text = "&New";
            this.newMenuItem.Click += new System.EventHandler(this.newMenuItem_Click);
            this.openMenuItem.Name = "openMenuItem";
            this.openMenuItem.Text = "&Open...";
            this.openMenuItem.Click += new System.EventHandler(this.openMenuItem_Click);
            this.saveMenuItem.Name = "saveMenuItem";
            this.saveMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
            this.saveMenuItem.Text = "&Save";
            this.saveMenuItem.Click += new System.EventHandler(this.saveMenuItem_Click);
            this.saveAsMenuItem.Name = "saveAsMenuItem";
            this.saveAsMenuItem.Text = "Save &As...";
            this.saveAsMenuItem.Click += new System.EventHandler(this.saveAsMenuItem_Click);
            this.generateMenuItem.Name = "generateMenuItem";
            this.generateMenuItem.Text = "&Generate Package...";
            this.generateMenuItem.Click += new System.EventHandler(this.generateMenuItem_Click);
            this.exitMenuItem.Name = "exitMenuItem";
            this.exitMenuItem.Text = "E&xit";
            this.exitMenuItem.Click += new System.EventHandler(this.exitMenuItem_Click);
            // 
            // package details: a label and a text box each
            // 
            addDetail("Name", this.nameTextBox, "nameTextBox", 35, 20);
            addDetail("Publisher", this.publisherTextBox, "publisherTextBox", 61, 20);
            addDetail("Website", this.websiteTextBox, "websiteTextBox", 87, 20);
            addDetail("Publish Date", this.publishDateTextBox, "publishDateTextBox", 113, 20);
            addDetail("Version", this.versionTextBox, "versionTextBox", 139, 20);
            addDetail("Description", this.descriptionTextBox, "descriptionTextBox", 165, 46);
            this.descriptionTextBox.Multiline = true;
            addDetail("License File", this.licenseTextBox, "licenseTextBox", 217, 20);
            // 
            // licenseBrowseIcon
            // 
            this.licenseBrowseIcon.Image = ((System.Drawing.Image)(resources.GetObject("licenseBrowseIcon.Image")));
            this.licenseBrowseIcon.Location = new System.Drawing.Point(614, 219);
            this.licenseBrowseIcon.Name = "licenseBrowseIcon";
            this.licenseBrowseIcon.Size = new System.Drawing.Size(16, 16);
            this.licenseBrowseIcon.TabStop = false;
            this.licenseBrowseIcon.Click += new System.EventHandler(this.licenseBrowseIcon_Click);
            // 
            // the three lists, each with Add, Edit and Remove
            // 
            addList("Components", this.componentListBox, "componentListBox", 12,
                this.addComponentButton, this.addComponentButton_Click,
                this.editComponentButton, this.editComponentButton_Click,
                this.removeComponentButton, this.removeComponentButton_Click);
            addList("Connections", this.connectionListBox, "connectionListBox", 222,
                this.addConnectionButton, this.addConnectionButton_Click,
                this.editConnectionButton, this.editConnectionButton_Click,
                this.removeConnectionButton, this.removeConnectionButton_Click);
            addList("Functions", this.functionListBox, "functionListBox", 432,
                this.addFunctionButton, this.addFunctionButton_Click,
                this.editFunctionButton, this.editFunctionButton_Click,
                this.removeFunctionButton, this.removeFunctionButton_Click);
            // 
            // PackageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 560);
            this.Controls.Add(this.licenseBrowseIcon);
            this.Controls.Add(this.mainMenu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.mainMenu;
            this.MaximizeBox = false;
            this.Name = "PackageForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.licenseBrowseIcon)).EndInit();
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
		}

		/// <summary>
		/// Places one caption and box at height y, with the label 3 pixels lower so its text lines
		/// up with the box's text. Every detail box shares detailTextBox_TextChanged, so a change
		/// in any of them saves all seven.
		/// </summary>
		private void addDetail(string caption, TextBox box, string name, int y, int height)
		{
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(12, y + 3);
            label.Text = caption;
            box.Location = new System.Drawing.Point(110, y);
            box.Name = name;
            box.Size = new System.Drawing.Size(498, height);
            box.TextChanged += new System.EventHandler(this.detailTextBox_TextChanged);
            this.Controls.Add(label);
            this.Controls.Add(box);
		}

		/// <summary>
		/// Lays out one column at left edge x: the caption at 250, the list at 268 and 196 wide,
		/// and the buttons at x, x+68 and x+136. For Components x is 12, so its column ends at 208,
		/// before Connections starts at 222. The name must end in ListBox; a shorter one makes
		/// Substring throw.
		/// </summary>
		private void addList(string caption, ListBox list, string name, int x,
			Button add, EventHandler addClick, Button edit, EventHandler editClick,
			Button remove, EventHandler removeClick)
		{
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(x, 250);
            label.Text = caption;
            list.Location = new System.Drawing.Point(x, 268);
            list.Name = name;
            list.Size = new System.Drawing.Size(196, 250);
            // Double-clicking an entry runs the same handler as Edit.
            list.DoubleClick += editClick;
            this.Controls.Add(label);
            this.Controls.Add(list);
            Button[] buttons = { add, edit, remove };
            string[] captions = { "Add", "Edit", "Remove" };
            string item = name.Substring(0, name.Length - "ListBox".Length);
            EventHandler[] clicks = { addClick, editClick, removeClick };
            for (int i = 0; i < 3; i++)
            {
                buttons[i].Location = new System.Drawing.Point(x + i * 68, 526);
                buttons[i].Size = new System.Drawing.Size(60, 23);
                // Example: "componentListBox" gives the item "component" and the names
                // "addComponentButton", "editComponentButton" and "removeComponentButton".
                buttons[i].Name = captions[i].ToLower() + Char.ToUpper(item[0]) + item.Substring(1) + "Button";
                buttons[i].Text = captions[i];
                buttons[i].UseVisualStyleBackColor = true;
                buttons[i].Click += clicks[i];
                this.Controls.Add(buttons[i]);
            }
		}
		#endregion

		/// <summary>
		/// Fills the window from the package without counting it as an edit.
		/// </summary>
		private void showPackage()
		{
            // Without this flag, the first assignment would raise TextChanged and copy all seven
            // boxes, six of them still holding the old package's values, into the new package and
            // mark it changed.
            refreshing = true;
            nameTextBox.Text = thisPackage.name;
            publisherTextBox.Text = thisPackage.publisher;
            websiteTextBox.Text = thisPackage.website;
            publishDateTextBox.Text = thisPackage.publish_date;
            versionTextBox.Text = thisPackage.version;
            descriptionTextBox.Text = thisPackage.description;
            licenseTextBox.Text = thisPackage.licenseFile;
            refreshing = false;
            refreshLists();
		}

		/// <summary>
		/// Components are listed sorted by display name; the list index is the index in compList,
		/// connList or funcList.
		/// </summary>
		private void refreshLists()
		{
            // Sorting in place before the list box is filled keeps list row i and compList[i] the
            // same entry, which Edit and Remove rely on.
            thisPackage.compList.Sort(new ComponentCompare());
            componentListBox.Items.Clear();
            foreach (Component comp in thisPackage.compList)
                componentListBox.Items.Add(comp.display_name);
            connectionListBox.Items.Clear();
            foreach (Connection conn in thisPackage.connList)
                connectionListBox.Items.Add(conn.display_name);
            functionListBox.Items.Clear();
            foreach (Function func in thisPackage.funcList)
                functionListBox.Items.Add(String.IsNullOrEmpty(func.display_name) ? func.funcSWFName : func.display_name);
            refreshTitle();
		}

		// Save and its shortcut are enabled only while there are unsaved changes.
		private void refreshTitle()
		{
            this.Text = thisPackage.xlpFilename + " - Packager";
            saveMenuItem.Enabled = thisPackage.stateChanged;
		}

		private void packageChanged()
		{
            // The flag is set before the refresh so that refreshTitle enables Save.
            thisPackage.stateChanged = true;
            refreshLists();
		}

		#region Event Handlers
		private void detailTextBox_TextChanged(object sender, EventArgs e)
		{
            if (refreshing)
                return;
            // All fields are copied whichever box changed, so the package always matches the
            // screen.
            thisPackage.name = nameTextBox.Text;
            thisPackage.publisher = publisherTextBox.Text;
            thisPackage.website = websiteTextBox.Text;
            thisPackage.publish_date = publishDateTextBox.Text;
            thisPackage.version = versionTextBox.Text;
            thisPackage.description = descriptionTextBox.Text;
            thisPackage.licenseFile = licenseTextBox.Text;
            thisPackage.stateChanged = true;
            refreshTitle();
		}

		private void licenseBrowseIcon_Click(object sender, EventArgs e)
		{
            string rval = Util.fileBrowse("Browse to License File", "text files (*.txt)|*.txt", licenseTextBox.Text);
            // A new path goes into the box, and its TextChanged stores it in the package and marks
            // it changed.
            if (!String.Equals(rval, licenseTextBox.Text))
                licenseTextBox.Text = rval;
		}

		private void addComponentButton_Click(object sender, EventArgs e)
		{
            CompForm form = new CompForm(thisPackage);
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                // The Component is built from the accepted form's values; on Cancel the list is
                // left unchanged.
                thisPackage.compList.Add(new Component(form));
                packageChanged();
            }
		}

		private void editComponentButton_Click(object sender, EventArgs e)
		{
            int index = componentListBox.SelectedIndex;
            if (index < 0)
                return;
            // The list box index addresses compList directly because refreshLists sorted the list
            // before showing it.
            CompForm form = new CompForm((Component)thisPackage.compList[index], thisPackage);
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                // The entry is replaced and packageChanged re-sorts, so a renamed component may
                // move to another row.
                thisPackage.compList[index] = new Component(form);
                packageChanged();
            }
		}

		private void removeComponentButton_Click(object sender, EventArgs e)
		{
            if (componentListBox.SelectedIndex < 0)
                return;
            // RemoveAt uses the list box row as the compList index, and the refresh that follows
            // rebuilds the rows so they stay aligned.
            thisPackage.compList.RemoveAt(componentListBox.SelectedIndex);
            packageChanged();
		}

		private void addConnectionButton_Click(object sender, EventArgs e)
		{
            ConnForm form = new ConnForm(thisPackage);
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                thisPackage.connList.Add(new Connection(form));
                packageChanged();
            }
		}

		private void editConnectionButton_Click(object sender, EventArgs e)
		{
            int index = connectionListBox.SelectedIndex;
            if (index < 0)
                return;
            ConnForm form = new ConnForm((Connection)thisPackage.connList[index], thisPackage);
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                // The edited connection keeps its position, since connList is not sorted.
                thisPackage.connList[index] = new Connection(form);
                packageChanged();
            }
		}

		private void removeConnectionButton_Click(object sender, EventArgs e)
		{
            if (connectionListBox.SelectedIndex < 0)
                return;
            thisPackage.connList.RemoveAt(connectionListBox.SelectedIndex);
            packageChanged();
		}

		private void addFunctionButton_Click(object sender, EventArgs e)
		{
            FuncForm form = new FuncForm(thisPackage);
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                thisPackage.funcList.Add(new Function(form));
                packageChanged();
            }
		}

		private void editFunctionButton_Click(object sender, EventArgs e)
		{
            int index = functionListBox.SelectedIndex;
            if (index < 0)
                return;
            FuncForm form = new FuncForm((Function)thisPackage.funcList[index], thisPackage);
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                // Replacing at the same index keeps the function's position in funcList.
                thisPackage.funcList[index] = new Function(form);
                packageChanged();
            }
		}

		private void removeFunctionButton_Click(object sender, EventArgs e)
		{
            if (functionListBox.SelectedIndex < 0)
                return;
            thisPackage.funcList.RemoveAt(functionListBox.SelectedIndex);
            packageChanged();
		}

		/// <summary>
		/// A fresh untitled package, with no project folder and no custom categories.
		/// </summary>
		private void newMenuItem_Click(object sender, EventArgs e)
		{
            // These statics are shared with the dialog forms, so they are reset before the new
            // package is shown.
            Package.relativePathDir = null;
            Package.customCategoryList = new ArrayList();
            // A fresh ArrayList is built from CATEGORYLIST, so later changes to categoryList leave
            // that list untouched.
            Package.categoryList = new ArrayList(Package.CATEGORYLIST);
            thisPackage = new Package();
            showPackage();
		}

		private void openMenuItem_Click(object sender, EventArgs e)
		{
            OpenFileDialog dialog = Util.prepFileBrowse("Open Project", "project files (*.xlp)|*.xlp");
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                // The opened package replaces the current one entirely, and showPackage redraws
                // the window from it.
                thisPackage = Package.openXLP(dialog.FileName);
                showPackage();
            }
		}

		// A package never saved has no project folder yet, so Save asks for a file name.
		private void saveMenuItem_Click(object sender, EventArgs e)
		{
            if (String.IsNullOrEmpty(Package.relativePathDir))
                saveAsMenuItem_Click(sender, e);
            else
            {
                // Saves back to the project file by combining the project folder with the stored
                // file name.
                thisPackage.saveXLP(Path.Combine(Package.relativePathDir, thisPackage.xlpFilename));
                refreshTitle();
            }
		}

		private void saveAsMenuItem_Click(object sender, EventArgs e)
		{
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Title = "Save Project";
            dialog.Filter = "project files (*.xlp)|*.xlp";
            dialog.DefaultExt = "xlp";
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                // The title and Save item are refreshed after saving, from whatever name and
                // changed state saveXLP leaves on the package.
                thisPackage.saveXLP(dialog.FileName);
                refreshTitle();
            }
		}

		private void generateMenuItem_Click(object sender, EventArgs e)
		{
            // Validation runs before any dialog, so an invalid package never asks for an output
            // file.
            if (!thisPackage.isValidPackage())
            {
                MessageBox.Show("Cannot generate the package. It needs a valid name, at least one " +
                    "component, connection or function, valid entries with unique class names, " +
                    "and an existing license file if one is named.",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Title = "Generate Package";
            dialog.Filter = "add-on packages (*.xlx)|*.xlx";
            dialog.DefaultExt = "xlx";
            // The suggested file name is the package name, and DefaultExt adds .xlx when the user
            // types no extension.
            dialog.FileName = thisPackage.name;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                // Example: "C:\out\Demo.xlx" gives the folder "C:\out" and the file "Demo.xlx",
                // which are stored on the package and recombined for generateXLX.
                thisPackage.outputFolderName = Path.GetDirectoryName(dialog.FileName);
                thisPackage.packageFileName = Path.GetFileName(dialog.FileName);
                // The dialog may move the current directory; relative paths resolve against the
                // project folder.
                if (!String.IsNullOrEmpty(Package.relativePathDir))
                    Environment.CurrentDirectory = Package.relativePathDir;
                // A false result from generateXLX is shown as a warning that names the chosen
                // file.
                if (!thisPackage.generateXLX(Path.Combine(thisPackage.outputFolderName, thisPackage.packageFileName)))
                    MessageBox.Show("Could not write the package " + dialog.FileName + ".",
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
		}

		private void exitMenuItem_Click(object sender, EventArgs e)
		{
            this.Close();
		}
		#endregion
	}
}
