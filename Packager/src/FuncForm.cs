/*
 * A modal dialog collects a function's display name, SWF path and version, starting empty for a
 * new function or filled from an existing one. Only the SWF path is checked. Leaving its box marks
 * a bad or missing file in red with a balloon tip, and typing clears the mark. OK runs
 * validateFunctionEntry and closes with DialogResult.OK only on NOERROR. Both checks first set the
 * process's current directory to the project folder, so a relative path is looked up there. The
 * caller reads the three values through the public properties after the dialog returns.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace Packager
{
	/// <summary>
	/// Form to add or edit a function. Only the function SWF is required, as in Function.isValid.
	/// </summary>
	public class FuncForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox funcSWFBrowseIcon;
		private System.Windows.Forms.TextBox funcVersionTextBox;
		private System.Windows.Forms.TextBox funcSWFTextBox;
		private System.Windows.Forms.TextBox funcDisplayNameTextBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Button funcCancelButton;
		private System.Windows.Forms.Button funcAddButton;
		private System.Windows.Forms.ToolTip funcToolTip1;
        private Package thisPackage = null;

		public FuncForm(Package package)
		{
			InitializeComponent();

			thisPackage = package;
		}

        /// <summary>
        /// Edit mode fills the boxes from an existing function and relabels the accept button
        /// "Save".
        /// </summary>
        public FuncForm(Function func, Package package)
        {
            InitializeComponent();

            thisPackage = package;

            // Assigning through the properties writes straight into the text boxes, so the dialog
            // opens showing the function's current values.
            funcDisplayName = func.display_name;
            funcSWF = func.funcSWFPath;
            funcVersion = func.version;
            funcAddButton.Text = "Save";
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FuncForm));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.funcDisplayNameTextBox = new System.Windows.Forms.TextBox();
            this.funcSWFTextBox = new System.Windows.Forms.TextBox();
            this.funcVersionTextBox = new System.Windows.Forms.TextBox();
            this.funcSWFBrowseIcon = new System.Windows.Forms.PictureBox();
            this.funcAddButton = new System.Windows.Forms.Button();
            this.funcCancelButton = new System.Windows.Forms.Button();
            this.funcToolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.funcSWFBrowseIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 13);
            this.label1.TabIndex = 20;
            this.label1.Text = "Display Name";
            // 
            // funcDisplayNameTextBox
            // 
            this.funcDisplayNameTextBox.Location = new System.Drawing.Point(27, 35);
            this.funcDisplayNameTextBox.Name = "funcDisplayNameTextBox";
            this.funcDisplayNameTextBox.Size = new System.Drawing.Size(414, 20);
            this.funcDisplayNameTextBox.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(23, 70);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 13);
            this.label2.TabIndex = 21;
            this.label2.Text = "*Function SWF";
            // 
            // funcSWFTextBox
            // 
            this.funcSWFTextBox.Location = new System.Drawing.Point(27, 85);
            this.funcSWFTextBox.Name = "funcSWFTextBox";
            this.funcSWFTextBox.Size = new System.Drawing.Size(414, 20);
            this.funcSWFTextBox.TabIndex = 2;
            this.funcSWFTextBox.TextChanged += new System.EventHandler(this.funcSWFTextBox_TextChanged);
            this.funcSWFTextBox.Leave += new System.EventHandler(this.funcSWFTextBox_Leave);
            // 
            // funcSWFBrowseIcon
            // 
            this.funcSWFBrowseIcon.Image = ((System.Drawing.Image)(resources.GetObject("funcSWFBrowseIcon.Image")));
            this.funcSWFBrowseIcon.Location = new System.Drawing.Point(447, 89);
            this.funcSWFBrowseIcon.Name = "funcSWFBrowseIcon";
            this.funcSWFBrowseIcon.Size = new System.Drawing.Size(16, 16);
            this.funcSWFBrowseIcon.TabIndex = 22;
            this.funcSWFBrowseIcon.TabStop = false;
            this.funcSWFBrowseIcon.Click += new System.EventHandler(this.funcSWFBrowseIcon_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(23, 120);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(42, 13);
            this.label3.TabIndex = 23;
            this.label3.Text = "Version";
            // 
            // funcVersionTextBox
            // 
            this.funcVersionTextBox.Location = new System.Drawing.Point(27, 135);
            this.funcVersionTextBox.Name = "funcVersionTextBox";
            this.funcVersionTextBox.Size = new System.Drawing.Size(414, 20);
            this.funcVersionTextBox.TabIndex = 3;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(18, 181);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(129, 13);
            this.label9.TabIndex = 24;
            this.label9.Text = "* Denotes a required field.";
            // 
            // funcAddButton
            // 
            this.funcAddButton.Location = new System.Drawing.Point(298, 176);
            this.funcAddButton.Name = "funcAddButton";
            this.funcAddButton.Size = new System.Drawing.Size(75, 23);
            this.funcAddButton.TabIndex = 4;
            this.funcAddButton.Text = "OK";
            this.funcAddButton.UseVisualStyleBackColor = true;
            this.funcAddButton.Click += new System.EventHandler(this.funcAddButton_Click);
            // 
            // funcCancelButton
            // 
            this.funcCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.funcCancelButton.Location = new System.Drawing.Point(388, 176);
            this.funcCancelButton.Name = "funcCancelButton";
            this.funcCancelButton.Size = new System.Drawing.Size(75, 23);
            this.funcCancelButton.TabIndex = 5;
            this.funcCancelButton.Text = "Cancel";
            this.funcCancelButton.UseVisualStyleBackColor = true;
            this.funcCancelButton.Click += new System.EventHandler(this.funcCancelButton_Click);
            // 
            // funcToolTip1
            // 
            this.funcToolTip1.Active = false;
            this.funcToolTip1.AutomaticDelay = 5000;
            this.funcToolTip1.AutoPopDelay = 30000;
            this.funcToolTip1.InitialDelay = 0;
            this.funcToolTip1.IsBalloon = true;
            this.funcToolTip1.ReshowDelay = 0;
            // 
            // FuncForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(490, 222);
            this.Controls.Add(this.funcCancelButton);
            this.Controls.Add(this.funcAddButton);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.funcSWFBrowseIcon);
            this.Controls.Add(this.funcVersionTextBox);
            this.Controls.Add(this.funcSWFTextBox);
            this.Controls.Add(this.funcDisplayNameTextBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FuncForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add New Function";
            ((System.ComponentModel.ISupportInitialize)(this.funcSWFBrowseIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion

        /// <summary>
        /// After the dialog returns OK, Function(FuncForm) reads the accepted values from these.
        /// </summary>
        public string funcDisplayName
        {
            get { return funcDisplayNameTextBox.Text; }
            set { funcDisplayNameTextBox.Text = value; }
        }

        public string funcSWF
        {
            get { return funcSWFTextBox.Text; }
            set { funcSWFTextBox.Text = value; }
        }

        public string funcVersion
        {
            get { return funcVersionTextBox.Text; }
            set { funcVersionTextBox.Text = value; }
        }

        #region properties
        /// <summary>
        /// funcAddButton_Click maps each of INVALID, NOFILE and RELPATH to its own message and
        /// treats NOERROR as success.
        /// </summary>
        public enum ErrorType
        {
            NOFILE = 0,
            RELPATH = 1,
            NOERROR = 2,
            INVALID = 3
        }
        #endregion

        /// <summary>
        /// The function SWF must be given, be a valid path and exist. A missing file gives NOFILE
        /// when its path is rooted and RELPATH when it is relative.
        /// </summary>
        public ErrorType validateFunctionEntry()
        {
            // Empty is tested before the path checks, so an empty box gets the fill-in tip rather
            // than the missing-file one.
            if (String.IsNullOrEmpty(funcSWF))
            {
                funcSWFTextBox.BackColor = System.Drawing.Color.Red;
                funcToolTip1.Active = true;
                funcToolTip1.SetToolTip(funcSWFTextBox, "Please fill in a valid entry for this field.");
                return ErrorType.INVALID;
            }

            if (!Util.isValidPathString(funcSWF))
                return ErrorType.INVALID;

            // File.Exists resolves a relative path against the current directory, which the caller
            // has set to the project folder.
            if (File.Exists(funcSWF))
            {
                funcSWFTextBox.BackColor = System.Drawing.SystemColors.Window;
                return ErrorType.NOERROR;
            }

            funcSWFTextBox.BackColor = System.Drawing.Color.Red;
            funcToolTip1.Active = true;
            funcToolTip1.SetToolTip(funcSWFTextBox, "The file specified in path does not exist.");
            // Example: a missing "C:\lib\f.swf" gives NOFILE, while a missing "lib\f.swf" gives
            // RELPATH, whose message adds a hint about the project file.
            return Path.IsPathRooted(funcSWF) ? ErrorType.NOFILE : ErrorType.RELPATH;
        }

		#region Event Handlers
        private void funcSWFBrowseIcon_Click(object sender, System.EventArgs e)
        {
            // Same focus pattern as ConnForm: leaving the box validates the browsed path.
            funcSWFTextBox.Focus();
            string dialogTitle = "Browse to Function SWF file";
            string filter = "swf files (*.swf)|*.swf";
            string rval = Util.fileBrowse(dialogTitle, filter, funcSWFTextBox.Text);
            // The text is assigned only when the browse result differs from what the box already
            // holds.
            if (!String.Equals(rval, funcSWFTextBox.Text))
                funcSWFTextBox.Text = rval;
            funcVersionTextBox.Focus();
        }

        private void funcSWFTextBox_TextChanged(object sender, System.EventArgs e)
        {
            // An emptied box keeps its red mark; only non-empty text clears it.
            if (!String.IsNullOrEmpty(funcSWFTextBox.Text))
            {
                if (funcSWFTextBox.BackColor.Name == Color.Red.Name)
                {
                    funcSWFTextBox.BackColor = SystemColors.Window;
                    funcToolTip1.Active = false;
                }
            }
        }

        private void funcAddButton_Click(object sender, System.EventArgs e)
        {
            // Relative paths resolve against the project file's folder, as in ConnForm.
            if (!String.IsNullOrEmpty(Package.relativePathDir))
                System.Environment.CurrentDirectory = Package.relativePathDir;

            // The result picks the outcome: NOERROR closes the dialog, and any other value shows a
            // warning and keeps the dialog open for correction.
            ErrorType err = validateFunctionEntry();

            string msg = "";
            if (err == ErrorType.NOERROR)
            {
                funcAddButton.DialogResult = DialogResult.OK;
                // The form's DialogResult is what ShowDialog returns to PackageForm, which only
                // then builds the Function from this form.
                DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                switch(err)
                {
                    case ErrorType.INVALID:
                        msg = "Cannot add the function because one or more fields are invalid.";
                        break;
                    case ErrorType.NOFILE:
                        msg = "One or more files do not exist.";
                        break;
                    case ErrorType.RELPATH:
                        msg = "One or more files do not exist. \n" +
                              "If the relative path is used, please make sure it is correct \n" +
                              "with respect to the project file (*.xlp) or use an absolute path.";
                        break;
                }

                MessageBox.Show(msg,
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void funcCancelButton_Click(object sender, System.EventArgs e)
        {
            // The button's DialogResult is Cancel, so ShowDialog reports Cancel and the caller
            // adds nothing.
            this.Close();
        }

        private void funcSWFTextBox_Leave(object sender, System.EventArgs e)
        {
            // Setting the directory here as well lets the File.Exists check below resolve a
            // relative path against the project folder.
            if (!String.IsNullOrEmpty(Package.relativePathDir))
                System.Environment.CurrentDirectory = Package.relativePathDir;

            // An unusable path string is flagged before File.Exists is tried.
            if (!Util.isValidPathString(funcSWFTextBox.Text))
            {
                funcSWFTextBox.BackColor = System.Drawing.Color.Red;
                funcToolTip1.Active = true;
                funcToolTip1.SetToolTip(funcSWFTextBox, "The specified path is not valid.");
                return;
            }

            if (!File.Exists(funcSWFTextBox.Text))
            {
                funcSWFTextBox.BackColor = System.Drawing.Color.Red;
                funcToolTip1.Active = true;
                // The tip depends on the path: a rooted path that is simply missing, a relative
                // path with no project folder yet, or a relative path shown with the folder it was
                // looked up in.
                if (Path.IsPathRooted(funcSWFTextBox.Text))
                    funcToolTip1.SetToolTip(funcSWFTextBox, "The file specified in path does not exist.");
                else if (String.IsNullOrEmpty(Package.relativePathDir))
                    funcToolTip1.SetToolTip(funcSWFTextBox,
                        "The file specified in the path does not exist.  The location of the project " +
                        "file (*.xlp) is not specified.\n" +
                        "Either save your project file or use an absolute path.");
                else
                    funcToolTip1.SetToolTip(funcSWFTextBox,
                        "The file specified in the path does not exist.  The location of the project " +
                        "file (*.xlp) is:\n" + Package.relativePathDir);
            }
            else
            {
                // A found file restores the normal background.
                funcSWFTextBox.BackColor = SystemColors.Window;
            }
        }
		#endregion
    }
}
