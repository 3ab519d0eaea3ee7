/*
 * A modal dialog that collects one connection's class name, display name, connection SWF path,
 * large and small icon BMP paths, property sheet SWF path and version. The public string
 * properties read and write the text boxes directly, so they always reflect what is on screen. The
 * second constructor preloads those values from an existing Connection and relabels the OK button
 * "Save". Each path box gets immediate feedback on Leave: a red background and a balloon tooltip.
 * TextChanged clears the red once the user edits. On OK the working directory is pointed at
 * Package.relativePathDir so relative paths resolve, then validateConnectionEntry decides whether
 * the form closes with DialogResult.OK or shows a warning.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace Packager
{
	/// <summary>
	/// Summary description for ConnForm.
	/// </summary>
	public class ConnForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Owns the six tooltips created in InitializeComponent and is disposed with the form in
		/// Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox connPSBrowseIcon;
		private System.Windows.Forms.PictureBox connSmallIconBrowseIcon;
		private System.Windows.Forms.PictureBox connLargeIconBrowseIcon;
		private System.Windows.Forms.PictureBox connSWFBrowseIcon;
		private System.Windows.Forms.TextBox connVersionTextBox;
		private System.Windows.Forms.TextBox connPSSWFTextBox;
		private System.Windows.Forms.TextBox connSmallIconTextBox;
		private System.Windows.Forms.TextBox connLargeIconTextBox;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox connSWFTextBox;
		private System.Windows.Forms.TextBox connDisplayNameTextBox;
		private System.Windows.Forms.TextBox connClassNameTextBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button connCancelButton;
		private System.Windows.Forms.Button connAddButton;
		private System.Windows.Forms.Label label9;
		/// <summary>
		/// One tooltip per validated field: 1 class name, 2 display name, 3 connection SWF, 4 large
		/// icon, 5 small icon, 6 property sheet SWF. The version box has none. Each is inactive
		/// until a check fails.
		/// </summary>
		private System.Windows.Forms.ToolTip connToolTip1;
		private System.Windows.Forms.ToolTip connToolTip2;
		private System.Windows.Forms.ToolTip connToolTip3;
		private System.Windows.Forms.ToolTip connToolTip4;
		private System.Windows.Forms.ToolTip connToolTip5;
		private System.Windows.Forms.ToolTip connToolTip6;
        /// <summary>
        /// Package handed to either constructor.
        /// </summary>
        private Package thisPackage = null;
		/// <summary>
		/// Add mode: every field starts empty and the accept button keeps the "OK" text set in
		/// InitializeComponent.
		/// </summary>
		public ConnForm(Package package)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			thisPackage = package;
		}

        /// <summary>
        /// Edit mode: the same layout, prefilled from conn.
        /// </summary>
        public ConnForm(Connection conn, Package package)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // InitializeComponent must run before this block, because the property setters below
            // write into text boxes that are null until it has run.
            thisPackage = package;

            // Each assignment raises the box's TextChanged, but those handlers only undo a red
            // background, which none has yet, so they change nothing here.
            connClassName = conn.class_name;
            connDisplayName = conn.display_name;
            connSWF = conn.connSWFPath;
            connLargeIcon = conn.largeIconPath;
            connSmallIcon = conn.smallIconPath;
            connPSSWF = conn.psSWFPath;
            connVersion = conn.version;
            // Only the button text changes; the form title stays "Add New Connection".
            connAddButton.Text = "Save";
        }
		

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The managed components, including the tooltips, are released only on an explicit
			// Dispose, not from a finalizer.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnForm));
            this.connVersionTextBox = new System.Windows.Forms.TextBox();
            this.connPSSWFTextBox = new System.Windows.Forms.TextBox();
            this.connSmallIconTextBox = new System.Windows.Forms.TextBox();
            this.connLargeIconTextBox = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.connSWFTextBox = new System.Windows.Forms.TextBox();
            this.connDisplayNameTextBox = new System.Windows.Forms.TextBox();
            this.connClassNameTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.connPSBrowseIcon = new System.Windows.Forms.PictureBox();
            this.connSmallIconBrowseIcon = new System.Windows.Forms.PictureBox();
            this.connLargeIconBrowseIcon = new System.Windows.Forms.PictureBox();
            this.connSWFBrowseIcon = new System.Windows.Forms.PictureBox();
            this.connCancelButton = new System.Windows.Forms.Button();
            this.connAddButton = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.connToolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.connToolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.connToolTip3 = new System.Windows.Forms.ToolTip(this.components);
            this.connToolTip4 = new System.Windows.Forms.ToolTip(this.components);
            this.connToolTip5 = new System.Windows.Forms.ToolTip(this.components);
            this.connToolTip6 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.connPSBrowseIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.connSmallIconBrowseIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.connLargeIconBrowseIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.connSWFBrowseIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // connVersionTextBox
            // 
            this.connVersionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.connVersionTextBox.Location = new System.Drawing.Point(27, 335);
            this.connVersionTextBox.Name = "connVersionTextBox";
            this.connVersionTextBox.Size = new System.Drawing.Size(414, 20);
            this.connVersionTextBox.TabIndex = 38;
            // 
            // connPSSWFTextBox
            // 
            this.connPSSWFTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.connPSSWFTextBox.Location = new System.Drawing.Point(27, 285);
            this.connPSSWFTextBox.Name = "connPSSWFTextBox";
            this.connPSSWFTextBox.Size = new System.Drawing.Size(414, 20);
            this.connPSSWFTextBox.TabIndex = 37;
            this.connPSSWFTextBox.TextChanged += new System.EventHandler(this.connPSSWFTextBox_TextChanged);
            this.connPSSWFTextBox.Leave += new System.EventHandler(this.connPSSWFTextBox_Leave);
            // 
            // connSmallIconTextBox
            // 
            this.connSmallIconTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.connSmallIconTextBox.Location = new System.Drawing.Point(27, 235);
            this.connSmallIconTextBox.Name = "connSmallIconTextBox";
            this.connSmallIconTextBox.Size = new System.Drawing.Size(414, 20);
            this.connSmallIconTextBox.TabIndex = 35;
            this.connSmallIconTextBox.TextChanged += new System.EventHandler(this.connSmallIconTextBox_TextChanged);
            this.connSmallIconTextBox.Leave += new System.EventHandler(this.connSmallIconTextBox_Leave);
            // 
            // connLargeIconTextBox
            // 
            this.connLargeIconTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.connLargeIconTextBox.Location = new System.Drawing.Point(27, 185);
            this.connLargeIconTextBox.Name = "connLargeIconTextBox";
            this.connLargeIconTextBox.Size = new System.Drawing.Size(414, 20);
            this.connLargeIconTextBox.TabIndex = 32;
            this.connLargeIconTextBox.TextChanged += new System.EventHandler(this.connLargeIconTextBox_TextChanged);
            this.connLargeIconTextBox.Leave += new System.EventHandler(this.connLargeIconTextBox_Leave);
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(26, 319);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(42, 13);
            this.label8.TabIndex = 39;
            this.label8.Text = "Version";
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(23, 270);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(108, 13);
            this.label7.TabIndex = 36;
            this.label7.Text = "*Property Sheet SWF";
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(23, 220);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(126, 13);
            this.label6.TabIndex = 34;
            this.label6.Text = "Small Icon BMP (16 x 16)";
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(23, 170);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(128, 13);
            this.label5.TabIndex = 33;
            this.label5.Text = "Large Icon BMP (32 x 32)";
            // 
            // connSWFTextBox
            // 
            this.connSWFTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.connSWFTextBox.Location = new System.Drawing.Point(27, 135);
            this.connSWFTextBox.Name = "connSWFTextBox";
            this.connSWFTextBox.Size = new System.Drawing.Size(414, 20);
            this.connSWFTextBox.TabIndex = 29;
            this.connSWFTextBox.TextChanged += new System.EventHandler(this.connSWFTextBox_TextChanged);
            this.connSWFTextBox.Leave += new System.EventHandler(this.connSWFTextBox_Leave);
            // 
            // connDisplayNameTextBox
            // 
            this.connDisplayNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.connDisplayNameTextBox.Location = new System.Drawing.Point(27, 85);
            this.connDisplayNameTextBox.Name = "connDisplayNameTextBox";
            this.connDisplayNameTextBox.Size = new System.Drawing.Size(414, 20);
            this.connDisplayNameTextBox.TabIndex = 28;
            this.connDisplayNameTextBox.TextChanged += new System.EventHandler(this.connDisplayNameTextBox_TextChanged);
            // 
            // connClassNameTextBox
            // 
            this.connClassNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.connClassNameTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.connClassNameTextBox.Location = new System.Drawing.Point(27, 35);
            this.connClassNameTextBox.Name = "connClassNameTextBox";
            this.connClassNameTextBox.Size = new System.Drawing.Size(414, 20);
            this.connClassNameTextBox.TabIndex = 27;
            this.connClassNameTextBox.TextChanged += new System.EventHandler(this.connClassNameTextBox_TextChanged);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(23, 120);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(92, 13);
            this.label3.TabIndex = 26;
            this.label3.Text = "*Connection SWF";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(23, 70);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(76, 13);
            this.label2.TabIndex = 25;
            this.label2.Text = "*Display Name";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 24;
            this.label1.Text = "*Class Name";
            // 
            // connPSBrowseIcon
            // 
            this.connPSBrowseIcon.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.connPSBrowseIcon.Image = ((System.Drawing.Image)(resources.GetObject("connPSBrowseIcon.Image")));
            this.connPSBrowseIcon.Location = new System.Drawing.Point(447, 289);
            this.connPSBrowseIcon.Name = "connPSBrowseIcon";
            this.connPSBrowseIcon.Size = new System.Drawing.Size(16, 16);
            this.connPSBrowseIcon.TabIndex = 44;
            this.connPSBrowseIcon.TabStop = false;
            this.connPSBrowseIcon.Click += new System.EventHandler(this.connPSBrowseIcon_Click);
            // 
            // connSmallIconBrowseIcon
            // 
            this.connSmallIconBrowseIcon.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.connSmallIconBrowseIcon.Image = ((System.Drawing.Image)(resources.GetObject("connSmallIconBrowseIcon.Image")));
            this.connSmallIconBrowseIcon.Location = new System.Drawing.Point(447, 239);
            this.connSmallIconBrowseIcon.Name = "connSmallIconBrowseIcon";
            this.connSmallIconBrowseIcon.Size = new System.Drawing.Size(16, 16);
            this.connSmallIconBrowseIcon.TabIndex = 43;
            this.connSmallIconBrowseIcon.TabStop = false;
            this.connSmallIconBrowseIcon.Click += new System.EventHandler(this.connSmallIconBrowseIcon_Click);
            // 
            // connLargeIconBrowseIcon
            // 
            this.connLargeIconBrowseIcon.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.connLargeIconBrowseIcon.Image = ((System.Drawing.Image)(resources.GetObject("connLargeIconBrowseIcon.Image")));
            this.connLargeIconBrowseIcon.Location = new System.Drawing.Point(447, 189);
            this.connLargeIconBrowseIcon.Name = "connLargeIconBrowseIcon";
            this.connLargeIconBrowseIcon.Size = new System.Drawing.Size(16, 16);
            this.connLargeIconBrowseIcon.TabIndex = 42;
            this.connLargeIconBrowseIcon.TabStop = false;
            this.connLargeIconBrowseIcon.Click += new System.EventHandler(this.connLargeIconBrowseIcon_Click);
            // 
            // connSWFBrowseIcon
            // 
            this.connSWFBrowseIcon.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.connSWFBrowseIcon.Image = ((System.Drawing.Image)(resources.GetObject("connSWFBrowseIcon.Image")));
            this.connSWFBrowseIcon.Location = new System.Drawing.Point(447, 139);
            this.connSWFBrowseIcon.Name = "connSWFBrowseIcon";
            this.connSWFBrowseIcon.Size = new System.Drawing.Size(16, 16);
            this.connSWFBrowseIcon.TabIndex = 41;
            this.connSWFBrowseIcon.TabStop = false;
            this.connSWFBrowseIcon.Click += new System.EventHandler(this.connSWFBrowseIcon_Click);
            // 
            // connCancelButton
            // 
            this.connCancelButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.connCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.connCancelButton.Location = new System.Drawing.Point(388, 376);
            this.connCancelButton.Name = "connCancelButton";
            this.connCancelButton.Size = new System.Drawing.Size(75, 23);
            this.connCancelButton.TabIndex = 50;
            this.connCancelButton.Text = "Cancel";
            this.connCancelButton.UseVisualStyleBackColor = true;
            this.connCancelButton.Click += new System.EventHandler(this.connCancelButton_Click);
            // 
            // connAddButton
            // 
            this.connAddButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.connAddButton.Location = new System.Drawing.Point(298, 376);
            this.connAddButton.Name = "connAddButton";
            this.connAddButton.Size = new System.Drawing.Size(75, 23);
            this.connAddButton.TabIndex = 49;
            this.connAddButton.Text = "OK";
            this.connAddButton.UseVisualStyleBackColor = true;
            this.connAddButton.Click += new System.EventHandler(this.connAddButton_Click);
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(18, 381);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(129, 13);
            this.label9.TabIndex = 48;
            this.label9.Text = "* Denotes a required field.";
            // 
            // connToolTip1
            // 
            this.connToolTip1.Active = false;
            this.connToolTip1.AutomaticDelay = 5000;
            this.connToolTip1.AutoPopDelay = 30000;
            this.connToolTip1.InitialDelay = 0;
            this.connToolTip1.IsBalloon = true;
            this.connToolTip1.ReshowDelay = 0;
            // 
            // connToolTip2
            // 
            this.connToolTip2.Active = false;
            this.connToolTip2.AutomaticDelay = 5000;
            this.connToolTip2.AutoPopDelay = 30000;
            this.connToolTip2.InitialDelay = 0;
            this.connToolTip2.IsBalloon = true;
            this.connToolTip2.ReshowDelay = 0;
            // 
            // connToolTip3
            // 
            this.connToolTip3.Active = false;
            this.connToolTip3.AutomaticDelay = 5000;
            this.connToolTip3.AutoPopDelay = 30000;
            this.connToolTip3.InitialDelay = 0;
            this.connToolTip3.IsBalloon = true;
            this.connToolTip3.ReshowDelay = 0;
            // 
            // connToolTip4
            // 
            this.connToolTip4.Active = false;
            this.connToolTip4.AutomaticDelay = 5000;
            this.connToolTip4.AutoPopDelay = 30000;
            this.connToolTip4.InitialDelay = 0;
            this.connToolTip4.IsBalloon = true;
            this.connToolTip4.ReshowDelay = 0;
            // 
            // connToolTip5
            // 
            this.connToolTip5.Active = false;
            this.connToolTip5.AutomaticDelay = 5000;
            this.connToolTip5.AutoPopDelay = 30000;
            this.connToolTip5.InitialDelay = 0;
            this.connToolTip5.IsBalloon = true;
            this.connToolTip5.ReshowDelay = 0;
            // 
            // connToolTip6
            // 
            this.connToolTip6.Active = false;
            this.connToolTip6.AutomaticDelay = 5000;
            this.connToolTip6.AutoPopDelay = 30000;
            this.connToolTip6.InitialDelay = 0;
            this.connToolTip6.IsBalloon = true;
            this.connToolTip6.ReshowDelay = 0;
            // 
            // ConnForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(490, 422);
            this.Controls.Add(this.connCancelButton);
            this.Controls.Add(this.connAddButton);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.connPSBrowseIcon);
            this.Controls.Add(this.connSmallIconBrowseIcon);
            this.Controls.Add(this.connLargeIconBrowseIcon);
            this.Controls.Add(this.connSWFBrowseIcon);
            this.Controls.Add(this.connVersionTextBox);
            this.Controls.Add(this.connPSSWFTextBox);
            this.Controls.Add(this.connSmallIconTextBox);
            this.Controls.Add(this.connLargeIconTextBox);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.connSWFTextBox);
            this.Controls.Add(this.connDisplayNameTextBox);
            this.Controls.Add(this.connClassNameTextBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ConnForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add New Connection";
            ((System.ComponentModel.ISupportInitialize)(this.connPSBrowseIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.connSmallIconBrowseIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.connLargeIconBrowseIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.connSWFBrowseIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

        /// <summary>
        /// This and the six properties below hold no copy of their own; getting returns the box's
        /// current Text, and setting replaces it and raises that box's TextChanged.
        /// </summary>
        public string connClassName
        {
            get { return connClassNameTextBox.Text; }
            set { connClassNameTextBox.Text = value; }
        }

        public string connDisplayName
        {
            get { return connDisplayNameTextBox.Text; }
            set { connDisplayNameTextBox.Text = value; }
        }

        public string connSWF
        {
            get { return connSWFTextBox.Text; }
            set { connSWFTextBox.Text = value; }
        }

        public string connLargeIcon
        {
            get { return connLargeIconTextBox.Text; }
            set { connLargeIconTextBox.Text = value; }
        }

        public string connSmallIcon
        {
            get { return connSmallIconTextBox.Text; }
            set { connSmallIconTextBox.Text = value; }
        }

        public string connPSSWF
        {
            get { return connPSSWFTextBox.Text; }
            set { connPSSWFTextBox.Text = value; }
        }

        public string connVersion
        {
            get { return connVersionTextBox.Text; }
            set { connVersionTextBox.Text = value; }
        }

        #region properties
        /// <summary>
        /// Result of validateConnectionEntry. Only NOERROR lets the dialog close with OK; each
        /// other value selects a different warning in connAddButton_Click.
        /// </summary>
        public enum ErrorType
        {
            /// <summary>
            /// A missing file given by a rooted path.
            /// </summary>
            NOFILE = 0,
            /// <summary>
            /// A missing file given by a relative path, resolved against the current working
            /// directory.
            /// </summary>
            RELPATH = 1,
            NOERROR = 2,
            /// <summary>
            /// A required field is empty, a path string fails Util.isValidPathString, or an icon
            /// fails its image check.
            /// </summary>
            INVALID = 3
        }
        #endregion

        /// <summary>
        /// Runs its checks in a fixed order and returns at the first failing stage: required
        /// fields, then path syntax, then existence of the connection SWF, the property sheet SWF,
        /// the large icon and the small icon. Relative paths depend on
        /// Environment.CurrentDirectory, so callers set it first, as connAddButton_Click does.
        /// </summary>
        public ErrorType validateConnectionEntry()
        {
            ErrorType returnValue = ErrorType.NOERROR;

            // Only these four are required; the icons and version may be blank.
            if (String.IsNullOrEmpty(connClassName) || String.IsNullOrEmpty(connDisplayName) ||
                String.IsNullOrEmpty(connSWF) || String.IsNullOrEmpty(connPSSWF))
            {
                // Unlike the later stages, every empty required field is marked at once. For
                // example, a blank class name and a blank connection SWF turn both boxes red and
                // activate tooltips 1 and 3 before INVALID is returned.
                if (String.IsNullOrEmpty(connClassName))
                {
                    connClassNameTextBox.BackColor = System.Drawing.Color.Red;
                    connToolTip1.Active = true;
                    connToolTip1.SetToolTip(connClassNameTextBox, "Please fill in a valid entry for this field.");
                }
                if (String.IsNullOrEmpty(connDisplayName))
                {
                    connDisplayNameTextBox.BackColor = System.Drawing.Color.Red;
                    connToolTip2.Active = true;
                    connToolTip2.SetToolTip(connDisplayNameTextBox, "Please fill in a valid entry for this field.");
                }
                if (String.IsNullOrEmpty(connSWF))
                {
                    connSWFTextBox.BackColor = System.Drawing.Color.Red;
                    connToolTip3.Active = true;
                    connToolTip3.SetToolTip(connSWFTextBox, "Please fill in a valid entry for this field.");
                }
                if (String.IsNullOrEmpty(connPSSWF))
                {
                    connPSSWFTextBox.BackColor = System.Drawing.Color.Red;
                    connToolTip6.Active = true;
                    connToolTip6.SetToolTip(connPSSWFTextBox, "Please fill in a valid entry for this field.");
                }

                returnValue = ErrorType.INVALID;
                return returnValue;
            }

            // This stage returns INVALID without colouring any box; the Leave handlers are what
            // mark a malformed path.
            if (!Util.isValidPathString(connSWF) ||
                !Util.isValidPathString(connLargeIcon) ||
                !Util.isValidPathString(connSmallIcon) ||
                !Util.isValidPathString(connPSSWF))
            {
                returnValue = ErrorType.INVALID;
                return returnValue;
            }

            // File.Exists resolves a relative path against the current working directory.
            if (File.Exists(connSWF))
            {
                // Clears red left over from an earlier failed attempt at the same dialog.
                connSWFTextBox.BackColor = System.Drawing.SystemColors.Window;
            }
            else
            {
                connSWFTextBox.BackColor = System.Drawing.Color.Red;
                connToolTip3.Active = true;
                connToolTip3.SetToolTip(connSWFTextBox, "The file specified in path does not exist.");
                // returnValue is still NOERROR here, since every earlier change to it is followed
                // by a return. So a rooted path such as C:\a\b.swf yields NOFILE, and a relative
                // one such as assets\b.swf yields RELPATH. The same holds in the three blocks
                // below.
                if (Path.IsPathRooted(connSWF))
                {
                    if (returnValue == ErrorType.NOERROR)
                        returnValue = ErrorType.NOFILE;
                }
                else
                {
                    if (returnValue == ErrorType.NOERROR || returnValue == ErrorType.NOFILE)
                        returnValue = ErrorType.RELPATH;
                }
                // Returning here means a missing property sheet SWF or icon is not reported until
                // the connection SWF is found.
                return returnValue;
            }

            // Same existence check as above for the second required file, reported through tooltip
            // 6.
            if (File.Exists(connPSSWF))
            {
                connPSSWFTextBox.BackColor = System.Drawing.SystemColors.Window;
            }
            else
            {
                connPSSWFTextBox.BackColor = System.Drawing.Color.Red;
                connToolTip6.Active = true;
                connToolTip6.SetToolTip(connPSSWFTextBox, "The file specified in path does not exist.");
                if (Path.IsPathRooted(connPSSWF))
                {
                    if (returnValue == ErrorType.NOERROR)
                        returnValue = ErrorType.NOFILE;
                }
                else
                {
                    if (returnValue == ErrorType.NOERROR || returnValue == ErrorType.NOFILE)
                        returnValue = ErrorType.RELPATH;
                }
                return returnValue;
            }

            // An optional icon is checked only when a path was entered.
            if (!String.IsNullOrEmpty(connLargeIcon))
            {
                if (!File.Exists(connLargeIcon))
                {
                    connLargeIconTextBox.BackColor = System.Drawing.Color.Red;
                    connToolTip4.Active = true;
                    connToolTip4.SetToolTip(connLargeIconTextBox, "The file specified in path does not exist.");
                    if (Path.IsPathRooted(connLargeIcon))
                    {
                        if (returnValue == ErrorType.NOERROR)
                            returnValue = ErrorType.NOFILE;
                    }
                    else
                    {
                        if (returnValue == ErrorType.NOERROR || returnValue == ErrorType.NOFILE)
                            returnValue = ErrorType.RELPATH;
                    }
                    return returnValue;

                }
                else
                {
                    // The image is checked only after the file is known to exist. A failure
                    // returns INVALID without colouring the box; the Leave handler shows the
                    // dimension rule.
                    if (!Util.isValidLargeIconConnection(connLargeIcon))
                    {
                        returnValue = ErrorType.INVALID;
                        return returnValue;
                    }

                }

            }

            // Same sequence as the large icon: existence, then Util.isValidSmallIcon, then INVALID
            // without marking.
            if (!String.IsNullOrEmpty(connSmallIcon))
            {
                if (!File.Exists(connSmallIcon))
                {
                    connSmallIconTextBox.BackColor = System.Drawing.Color.Red;
                    connToolTip5.Active = true;
                    connToolTip5.SetToolTip(connSmallIconTextBox, "The file specified in path does not exist.");
                    if (Path.IsPathRooted(connSmallIcon))
                    {
                        if (returnValue == ErrorType.NOERROR)
                            returnValue = ErrorType.NOFILE;
                    }
                    else
                    {
                        if (returnValue == ErrorType.NOERROR || returnValue == ErrorType.NOFILE)
                            returnValue = ErrorType.RELPATH;
                    }
                    return returnValue;
                }
                else
                {
                    if (!Util.isValidSmallIcon(connSmallIcon))
                    {
                        returnValue = ErrorType.INVALID;
                        return returnValue;
                    }

                }
            }

            // Reached only when every stage passed, so this is NOERROR.
            return returnValue;

        }

		#region Event Handlers
        /// <summary>
        /// Focusing this box first and moving focus to the next box at the end makes this box raise
        /// Leave, so connSWFTextBox_Leave validates whatever was picked. The browse handlers chain
        /// focus SWF, large icon, small icon, property sheet SWF, version.
        /// </summary>
        private void connSWFBrowseIcon_Click(object sender, System.EventArgs e)
        {
            connSWFTextBox.Focus();
            string dialogTitle = "Browse to Connection SWF file";
            string filter = "swf files (*.swf)|*.swf";
            // The current text is passed to Util.fileBrowse, and the box is written only when the
            // returned string differs from it.
            string rval = Util.fileBrowse(dialogTitle, filter, connSWFTextBox.Text);
            if (!String.Equals(rval, connSWFTextBox.Text))
                connSWFTextBox.Text = rval;
            connLargeIconTextBox.Focus();
        }

        /// <summary>
        /// Same pattern as the SWF browse; leaving this box runs connLargeIconTextBox_Leave on the
        /// chosen BMP.
        /// </summary>
        private void connLargeIconBrowseIcon_Click(object sender, System.EventArgs e)
        {
            connLargeIconTextBox.Focus();
            string dialogTitle = "Browse to Big Icon Image File";
            string filter = "image files (*.BMP)|*.BMP";
            string rval = Util.fileBrowse(dialogTitle, filter, connLargeIconTextBox.Text);
            if (!String.Equals(rval, connLargeIconTextBox.Text))
                connLargeIconTextBox.Text = rval;
            connSmallIconTextBox.Focus();
        }

        /// <summary>
        /// Same pattern; moving focus on to the property sheet box triggers the small icon Leave
        /// check.
        /// </summary>
        private void connSmallIconBrowseIcon_Click(object sender, System.EventArgs e)
        {
            connSmallIconTextBox.Focus();
            string dialogTitle = "Browse to Small Icon Image File";
            string filter = "image files (*.BMP)|*.BMP";
            string rval = Util.fileBrowse(dialogTitle, filter, connSmallIconTextBox.Text);
            if (!String.Equals(rval, connSmallIconTextBox.Text))
                connSmallIconTextBox.Text = rval;
            connPSSWFTextBox.Focus();
        }

        /// <summary>
        /// Same pattern; focus then moves to the version box, which has no validation of its own.
        /// </summary>
        private void connPSBrowseIcon_Click(object sender, System.EventArgs e)
        {
            connPSSWFTextBox.Focus();
            string dialogTitle = "Browse to Property Sheet SWF File";
            string filter = "swf files (*.swf)|*.swf";
            string rval = Util.fileBrowse(dialogTitle, filter, connPSSWFTextBox.Text);
            if (!String.Equals(rval, connPSSWFTextBox.Text))
                connPSSWFTextBox.Text = rval;
            connVersionTextBox.Focus();
        }

        /// <summary>
        /// Clears the red mark and hides the tooltip only once text is non-empty, so deleting the
        /// last character of a required field does not hide the error. Comparing Color.Name rather
        /// than the Color values matches the red set by the validators, whose name is "Red".
        /// </summary>
        private void connClassNameTextBox_TextChanged(object sender, System.EventArgs e)
        {
            if (!String.IsNullOrEmpty(connClassNameTextBox.Text))
            {
                if (connClassNameTextBox.BackColor.Name == Color.Red.Name)
                {
                    connClassNameTextBox.BackColor = SystemColors.Window;
                    connToolTip1.Active = false;
                }
            }
        }

        private void connDisplayNameTextBox_TextChanged(object sender, System.EventArgs e)
        {
            if (!String.IsNullOrEmpty(connDisplayNameTextBox.Text))
            {
                if (connDisplayNameTextBox.BackColor.Name == Color.Red.Name)
                {
                    connDisplayNameTextBox.BackColor = SystemColors.Window;
                    connToolTip2.Active = false;
                }
            }
        }

        /// <summary>
        /// Same rule for the connection SWF box. It drops the red on the first edit, before the
        /// Leave handler rechecks the path.
        /// </summary>
        private void connSWFTextBox_TextChanged(object sender, System.EventArgs e)
        {
            if (!String.IsNullOrEmpty(connSWFTextBox.Text))
            {
                if (connSWFTextBox.BackColor.Name == Color.Red.Name)
                {
                    connSWFTextBox.BackColor = SystemColors.Window;
                    connToolTip3.Active = false;
                }
            }
        }

        private void connPSSWFTextBox_TextChanged(object sender, System.EventArgs e)
        {
            if (!String.IsNullOrEmpty(connPSSWFTextBox.Text))
            {
                if (connPSSWFTextBox.BackColor.Name == Color.Red.Name)
                {
                    connPSSWFTextBox.BackColor = SystemColors.Window;
                    connToolTip6.Active = false;
                }
            }
        }

        /// <summary>
        /// Unlike the required fields, the red is cleared even when the box becomes empty, because
        /// a blank icon path is accepted by validateConnectionEntry.
        /// </summary>
        private void connSmallIconTextBox_TextChanged(object sender, System.EventArgs e)
        {
            if (connSmallIconTextBox.BackColor.Name == Color.Red.Name)
            {
                connSmallIconTextBox.BackColor = SystemColors.Window;
                connToolTip5.Active = false;
            }
        }

        private void connLargeIconTextBox_TextChanged(object sender, System.EventArgs e)
        {
            if (connLargeIconTextBox.BackColor.Name == Color.Red.Name)
            {
                connLargeIconTextBox.BackColor = SystemColors.Window;
                connToolTip4.Active = false;
            }
        }

        /// <summary>
        /// Writing Environment.CurrentDirectory changes the working directory for the whole
        /// process, and it stays changed after the dialog closes. It is what lets
        /// validateConnectionEntry find relative paths next to the project file.
        /// </summary>
        private void connAddButton_Click(object sender, System.EventArgs e)
        {
            if (!String.IsNullOrEmpty(Package.relativePathDir))
                System.Environment.CurrentDirectory = Package.relativePathDir;

            // validation
            ErrorType err = validateConnectionEntry();

            string msg = "";
            // On a form shown modally, setting DialogResult already ends the dialog; Close is
            // called explicitly as well.
            if (err == ErrorType.NOERROR)
            {
                // no errors found, return back to ConnList
                connAddButton.DialogResult = DialogResult.OK;

                DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                // Every value other than NOERROR has a case, so msg is never shown empty.
                switch(err)
                {
                    case ErrorType.INVALID:
                        msg = "Cannot add the connection because one or more fields are invalid.";
                        break;
                    case ErrorType.NOFILE:
                        msg = "One or more files do not exist.";
                        break;
                    case ErrorType.RELPATH:
                        // The "\n" breaks split the message box text into three lines.
                        msg = "One or more files do not exist. \n" +
                              "If the relative path is used, please make sure it is correct \n" +
                              "with respect to the project file (*.xlp) or use an absolute path.";
                        break;
                }
                
                // not valid entries, give the correct error messags.
                MessageBox.Show(msg,
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// The button's DialogResult is Cancel, so clicking it on a modal form already sets the
        /// form's result to Cancel before Close runs.
        /// </summary>
        private void connCancelButton_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Gives feedback on the connection SWF as soon as focus leaves it, using the same working
        /// directory as validateConnectionEntry so both agree on relative paths.
        /// </summary>
        private void connSWFTextBox_Leave(object sender, System.EventArgs e)
        {
            if (!String.IsNullOrEmpty(Package.relativePathDir))
                System.Environment.CurrentDirectory = Package.relativePathDir;

            // Unlike the icon handlers, this runs even when the box is empty, because the field is
            // required.
            if (!Util.isValidPathString(connSWFTextBox.Text))
            {
                connSWFTextBox.BackColor = System.Drawing.Color.Red;
                connToolTip3.Active = true;
                connToolTip3.SetToolTip(connSWFTextBox, "The specified path is invalid.");
                return;
            }

            // Invalid syntax returned above, so only well-formed paths reach the existence check.
            if (!File.Exists(connSWFTextBox.Text))
            {
                connSWFTextBox.BackColor = System.Drawing.Color.Red;
                connToolTip3.Active = true;
                if (Path.IsPathRooted(connSWFTextBox.Text))
                {
                    connToolTip3.SetToolTip(connSWFTextBox, "The file specified in path does not exist.");
                }
                else
                {
                    // For a relative path the tooltip names the directory it was resolved against,
                    // or says that none is set when no project file location is known.
                    if (String.IsNullOrEmpty(Package.relativePathDir))
                        connToolTip3.SetToolTip(connSWFTextBox, 
                          "The file specified in the path does not exist.  The location of the project " +
                          "file (*.xlp) is not specified.\n" +
                          "Either save your project file or use an absolute path.");
                    else
                        connToolTip3.SetToolTip(connSWFTextBox, 
                          "The file specified in the path does not exist.  The location of the project " +
                          "file (*.xlp) is:\n" + Package.relativePathDir);
                }
            }
            else
            {
                // A found file clears the red background here.
                connSWFTextBox.BackColor = SystemColors.Window;
            }
        }

        /// <summary>
        /// Skipped entirely for an empty box, since the icon is optional. Checks run in the order
        /// syntax, existence, then Util.isValidLargeIconConnection. Each failure returns, so one
        /// message appears at a time.
        /// </summary>
        private void connLargeIconTextBox_Leave(object sender, System.EventArgs e)
        {
            if (!String.IsNullOrEmpty(Package.relativePathDir))
                System.Environment.CurrentDirectory = Package.relativePathDir;

            if (!String.IsNullOrEmpty(connLargeIconTextBox.Text))
            {
                if (!Util.isValidPathString(connLargeIconTextBox.Text))
                {
                    connLargeIconTextBox.BackColor = System.Drawing.Color.Red;
                    connToolTip4.Active = true;
                    connToolTip4.SetToolTip(connLargeIconTextBox, "The specified path is not valid.");
                    return;
                }

                if (!File.Exists(connLargeIconTextBox.Text))
                {
                    connLargeIconTextBox.BackColor = System.Drawing.Color.Red;
                    connToolTip4.Active = true;
                    if (Path.IsPathRooted(connLargeIconTextBox.Text))
                    {
                        connToolTip4.SetToolTip(connLargeIconTextBox, "The file specified in path does not exist.");
                    }
                    else
                    {
                        if (String.IsNullOrEmpty(Package.relativePathDir))
                            connToolTip4.SetToolTip(connLargeIconTextBox,
                                "The file specified in the path does not exist.  The location of the project " +
                                "file (*.xlp) is not specified.\n" +
                                "Either save your project file or use an absolute path.");
                        else
                            connToolTip4.SetToolTip(connLargeIconTextBox,
                                "The file specified in the path does not exist.  The location of the project " +
                                "file (*.xlp) is:\n" + Package.relativePathDir);
                    }
                    // Returning here keeps the dimension check from running on a file that is not
                    // there.
                    return;
                }

                // On success nothing is cleared here; an earlier red mark was already removed by
                // TextChanged when the text was edited.
                if (!Util.isValidLargeIconConnection(connLargeIconTextBox.Text))
                {
                    connLargeIconTextBox.BackColor = System.Drawing.Color.Red;
                    connToolTip4.Active = true;
                    connToolTip4.SetToolTip(connLargeIconTextBox, "The dimension must be 32x32 " +
                        "pixels, 24-bit color depth, and the size must not be 0.");
                }
            }
        }

        /// <summary>
        /// Mirrors the large icon handler with tooltip 5, but the final check is
        /// Util.isValidSmallIcon and the message gives the 16x16 rule.
        /// </summary>
        private void connSmallIconTextBox_Leave(object sender, System.EventArgs e)
        {
            if (!String.IsNullOrEmpty(Package.relativePathDir))
                System.Environment.CurrentDirectory = Package.relativePathDir;

            if (!String.IsNullOrEmpty(connSmallIconTextBox.Text))
            {
                if (!Util.isValidPathString(connSmallIconTextBox.Text))
                {
                    connSmallIconTextBox.BackColor = System.Drawing.Color.Red;
                    connToolTip5.Active = true;
                    connToolTip5.SetToolTip(connSmallIconTextBox, "The specified path is not valid.");
                    return;
                }

                if (!File.Exists(connSmallIconTextBox.Text))
                {
                    connSmallIconTextBox.BackColor = System.Drawing.Color.Red;
                    connToolTip5.Active = true;
                    if (Path.IsPathRooted(connSmallIconTextBox.Text))
                    {
                        connToolTip5.SetToolTip(connSmallIconTextBox, "The file specified in path does not exist.");
                    }
                    else
                    {
                        if (String.IsNullOrEmpty(Package.relativePathDir))
                            connToolTip5.SetToolTip(connSmallIconTextBox,
                                "The file specified in the path does not exist.  The location of the project " +
                                "file (*.xlp) is not specified.\n" +
                                "Either save your project file or use an absolute path.");
                        else
                            connToolTip5.SetToolTip(connSmallIconTextBox,
                                "The file specified in the path does not exist.  The location of the project " +
                                "file (*.xlp) is:\n" + Package.relativePathDir);
                    }
                    return;
                }

                if (!Util.isValidSmallIcon(connSmallIconTextBox.Text))
                {
                    connSmallIconTextBox.BackColor = System.Drawing.Color.Red;
                    connToolTip5.Active = true;
                    connToolTip5.SetToolTip(connSmallIconTextBox, "The dimension must be 16x16 " +
                        "pixels, 24-bit color depth, and the size must not be 0.");
                }
            }
        }

        /// <summary>
        /// Mirrors connSWFTextBox_Leave for the required property sheet SWF, using tooltip 6. It
        /// runs even on an empty box and clears the red when the file is found.
        /// </summary>
        private void connPSSWFTextBox_Leave(object sender, System.EventArgs e)
        {
            if (!String.IsNullOrEmpty(Package.relativePathDir))
                System.Environment.CurrentDirectory = Package.relativePathDir;

            if (!Util.isValidPathString(connPSSWFTextBox.Text))
            {
                connPSSWFTextBox.BackColor = System.Drawing.Color.Red;
                connToolTip6.Active = true;
                connToolTip6.SetToolTip(connPSSWFTextBox, "The specified path is not valid.");
                return;
            }

            if (!File.Exists(connPSSWFTextBox.Text))
            {
                connPSSWFTextBox.BackColor = System.Drawing.Color.Red;
                connToolTip6.Active = true;
                if (Path.IsPathRooted(connPSSWFTextBox.Text))
                {
                    connToolTip6.SetToolTip(connPSSWFTextBox, "The file specified in path does not exist.");
                }
                else
                {
                    if (String.IsNullOrEmpty(Package.relativePathDir))
                        connToolTip6.SetToolTip(connPSSWFTextBox,
                            "The file specified in the path does not exist.  The location of the project " +
                            "file (*.xlp) is not specified.\n" +
                            "Either save your project file or use an absolute path.");
                    else
                        connToolTip6.SetToolTip(connPSSWFTextBox,
                            "The file specified in the path does not exist.  The location of the project " +
                            "file (*.xlp) is:\n" + Package.relativePathDir);
                }
            }
            else
            {
                connPSSWFTextBox.BackColor = SystemColors.Window;
            }
        }

		#endregion

    }
}
