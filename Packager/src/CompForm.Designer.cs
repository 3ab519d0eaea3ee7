namespace Packager {
    partial class CompForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompForm));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.classNameTextBox = new System.Windows.Forms.TextBox();
            this.displayNameTextBox = new System.Windows.Forms.TextBox();
            this.compSWFTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.largeIconTextBox = new System.Windows.Forms.TextBox();
            this.categoryComboBox = new System.Windows.Forms.ComboBox();
            this.customCategoryButton = new System.Windows.Forms.Button();
            this.smallIconTextBox = new System.Windows.Forms.TextBox();
            this.psSWFTextBox = new System.Windows.Forms.TextBox();
            this.versionTextBox = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.addButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.psBrowseIcon = new System.Windows.Forms.PictureBox();
            this.smallIconBrowseIcon = new System.Windows.Forms.PictureBox();
            this.largeIconBrowseIcon = new System.Windows.Forms.PictureBox();
            this.compSWFBrowseIcon = new System.Windows.Forms.PictureBox();
            this.compToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.compToolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.compToolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.compToolTip3 = new System.Windows.Forms.ToolTip(this.components);
            this.compToolTip4 = new System.Windows.Forms.ToolTip(this.components);
            this.compToolTip5 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.psBrowseIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.smallIconBrowseIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.largeIconBrowseIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.compSWFBrowseIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "*Class Name";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 67);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(76, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "*Display Name";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(24, 124);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(92, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "*Component SWF";
            // 
            // classNameTextBox
            // 
            this.classNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.classNameTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.classNameTextBox.Location = new System.Drawing.Point(27, 35);
            this.classNameTextBox.MaxLength = 100;
            this.classNameTextBox.Name = "classNameTextBox";
            this.classNameTextBox.Size = new System.Drawing.Size(415, 20);
            this.classNameTextBox.TabIndex = 3;
            this.classNameTextBox.TextChanged += new System.EventHandler(this.classNameTextBox_TextChanged);
            // 
            // displayNameTextBox
            // 
            this.displayNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.displayNameTextBox.Location = new System.Drawing.Point(27, 84);
            this.displayNameTextBox.Name = "displayNameTextBox";
            this.displayNameTextBox.Size = new System.Drawing.Size(415, 20);
            this.displayNameTextBox.TabIndex = 4;
            this.displayNameTextBox.TextChanged += new System.EventHandler(this.displayNameTextBox_TextChanged);
            // 
            // compSWFTextBox
            // 
            this.compSWFTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.compSWFTextBox.Location = new System.Drawing.Point(27, 141);
            this.compSWFTextBox.Name = "compSWFTextBox";
            this.compSWFTextBox.Size = new System.Drawing.Size(415, 20);
            this.compSWFTextBox.TabIndex = 5;
            this.compSWFTextBox.TextChanged += new System.EventHandler(this.compSWFTextBox_TextChanged);
            this.compSWFTextBox.Leave += new System.EventHandler(this.compSWFTextBox_Leave);
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(24, 181);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "*Category";
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(24, 232);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(128, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "Large Icon BMP (48 x 48)";
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(24, 285);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(126, 13);
            this.label6.TabIndex = 8;
            this.label6.Text = "Small Icon BMP (16 x 16)";
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(24, 344);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(108, 13);
            this.label7.TabIndex = 9;
            this.label7.Text = "*Property Sheet SWF";
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(24, 397);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(42, 13);
            this.label8.TabIndex = 10;
            this.label8.Text = "Version";
            // 
            // largeIconTextBox
            // 
            this.largeIconTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.largeIconTextBox.Location = new System.Drawing.Point(27, 248);
            this.largeIconTextBox.Name = "largeIconTextBox";
            this.largeIconTextBox.Size = new System.Drawing.Size(415, 20);
            this.largeIconTextBox.TabIndex = 7;
            this.largeIconTextBox.TextChanged += new System.EventHandler(this.largeIconTextBox_TextChanged);
            this.largeIconTextBox.Leave += new System.EventHandler(this.largeIconTextBox_Leave);
            // 
            // categoryComboBox
            // 
            this.categoryComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.categoryComboBox.FormattingEnabled = true;
            this.categoryComboBox.Location = new System.Drawing.Point(27, 197);
            this.categoryComboBox.Name = "categoryComboBox";
            this.categoryComboBox.Size = new System.Drawing.Size(244, 21);
            this.categoryComboBox.TabIndex = 6;
            // 
            // customCategoryButton
            // 
            this.customCategoryButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.customCategoryButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.customCategoryButton.Location = new System.Drawing.Point(294, 197);
            this.customCategoryButton.Name = "customCategoryButton";
            this.customCategoryButton.Size = new System.Drawing.Size(148, 21);
            this.customCategoryButton.TabIndex = 13;
            this.customCategoryButton.Text = "Custom Categories";
            this.customCategoryButton.UseVisualStyleBackColor = true;
            this.customCategoryButton.Click += new System.EventHandler(this.customCategoryButton_Click);
            // 
            // smallIconTextBox
            // 
            this.smallIconTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.smallIconTextBox.Location = new System.Drawing.Point(27, 301);
            this.smallIconTextBox.Name = "smallIconTextBox";
            this.smallIconTextBox.Size = new System.Drawing.Size(415, 20);
            this.smallIconTextBox.TabIndex = 8;
            this.smallIconTextBox.TextChanged += new System.EventHandler(this.smallIconTextBox_TextChanged);
            this.smallIconTextBox.Leave += new System.EventHandler(this.smallIconTextBox_Leave);
            // 
            // psSWFTextBox
            // 
            this.psSWFTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.psSWFTextBox.Location = new System.Drawing.Point(27, 360);
            this.psSWFTextBox.Name = "psSWFTextBox";
            this.psSWFTextBox.Size = new System.Drawing.Size(415, 20);
            this.psSWFTextBox.TabIndex = 9;
            this.psSWFTextBox.TextChanged += new System.EventHandler(this.psSWFTextBox_TextChanged);
            this.psSWFTextBox.Leave += new System.EventHandler(this.psSWFTextBox_Leave);
            // 
            // versionTextBox
            // 
            this.versionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.versionTextBox.Location = new System.Drawing.Point(27, 413);
            this.versionTextBox.Name = "versionTextBox";
            this.versionTextBox.Size = new System.Drawing.Size(415, 20);
            this.versionTextBox.TabIndex = 10;
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 462);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(129, 13);
            this.label9.TabIndex = 17;
            this.label9.Text = "* Denotes a required field.";
            // 
            // addButton
            // 
            this.addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.addButton.Location = new System.Drawing.Point(299, 457);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(75, 23);
            this.addButton.TabIndex = 18;
            this.addButton.Text = "OK";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(389, 457);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 19;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // psBrowseIcon
            // 
            this.psBrowseIcon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.psBrowseIcon.Image = ((System.Drawing.Image)(resources.GetObject("psBrowseIcon.Image")));
            this.psBrowseIcon.Location = new System.Drawing.Point(448, 364);
            this.psBrowseIcon.Name = "psBrowseIcon";
            this.psBrowseIcon.Size = new System.Drawing.Size(16, 16);
            this.psBrowseIcon.TabIndex = 23;
            this.psBrowseIcon.TabStop = false;
            this.psBrowseIcon.Click += new System.EventHandler(this.psBrowseIcon_Click);
            // 
            // smallIconBrowseIcon
            // 
            this.smallIconBrowseIcon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.smallIconBrowseIcon.Image = ((System.Drawing.Image)(resources.GetObject("smallIconBrowseIcon.Image")));
            this.smallIconBrowseIcon.Location = new System.Drawing.Point(448, 305);
            this.smallIconBrowseIcon.Name = "smallIconBrowseIcon";
            this.smallIconBrowseIcon.Size = new System.Drawing.Size(16, 16);
            this.smallIconBrowseIcon.TabIndex = 22;
            this.smallIconBrowseIcon.TabStop = false;
            this.smallIconBrowseIcon.Click += new System.EventHandler(this.smallIconBrowseIcon_Click);
            // 
            // largeIconBrowseIcon
            // 
            this.largeIconBrowseIcon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.largeIconBrowseIcon.Image = ((System.Drawing.Image)(resources.GetObject("largeIconBrowseIcon.Image")));
            this.largeIconBrowseIcon.Location = new System.Drawing.Point(448, 252);
            this.largeIconBrowseIcon.Name = "largeIconBrowseIcon";
            this.largeIconBrowseIcon.Size = new System.Drawing.Size(16, 16);
            this.largeIconBrowseIcon.TabIndex = 21;
            this.largeIconBrowseIcon.TabStop = false;
            this.largeIconBrowseIcon.Click += new System.EventHandler(this.largeIconBrowseIcon_Click);
            // 
            // compSWFBrowseIcon
            // 
            this.compSWFBrowseIcon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.compSWFBrowseIcon.Image = ((System.Drawing.Image)(resources.GetObject("compSWFBrowseIcon.Image")));
            this.compSWFBrowseIcon.Location = new System.Drawing.Point(448, 145);
            this.compSWFBrowseIcon.Name = "compSWFBrowseIcon";
            this.compSWFBrowseIcon.Size = new System.Drawing.Size(16, 16);
            this.compSWFBrowseIcon.TabIndex = 20;
            this.compSWFBrowseIcon.TabStop = false;
            this.compSWFBrowseIcon.Click += new System.EventHandler(this.compSWFBrowseIcon_Click);
            // 
            // compToolTip
            // 
            this.compToolTip.Active = false;
            this.compToolTip.AutomaticDelay = 5000;
            this.compToolTip.AutoPopDelay = 30000;
            this.compToolTip.InitialDelay = 0;
            this.compToolTip.IsBalloon = true;
            this.compToolTip.ReshowDelay = 0;
            // 
            // compToolTip1
            // 
            this.compToolTip1.Active = false;
            this.compToolTip1.AutomaticDelay = 5000;
            this.compToolTip1.AutoPopDelay = 30000;
            this.compToolTip1.InitialDelay = 0;
            this.compToolTip1.IsBalloon = true;
            this.compToolTip1.ReshowDelay = 0;
            // 
            // compToolTip2
            // 
            this.compToolTip2.Active = false;
            this.compToolTip2.AutomaticDelay = 5000;
            this.compToolTip2.AutoPopDelay = 30000;
            this.compToolTip2.InitialDelay = 0;
            this.compToolTip2.IsBalloon = true;
            this.compToolTip2.ReshowDelay = 0;
            // 
            // compToolTip3
            // 
            this.compToolTip3.Active = false;
            this.compToolTip3.AutomaticDelay = 5000;
            this.compToolTip3.AutoPopDelay = 30000;
            this.compToolTip3.InitialDelay = 0;
            this.compToolTip3.IsBalloon = true;
            this.compToolTip3.ReshowDelay = 0;
            // 
            // compToolTip4
            // 
            this.compToolTip4.Active = false;
            this.compToolTip4.AutomaticDelay = 5000;
            this.compToolTip4.AutoPopDelay = 30000;
            this.compToolTip4.InitialDelay = 0;
            this.compToolTip4.IsBalloon = true;
            this.compToolTip4.ReshowDelay = 0;
            // 
            // compToolTip5
            // 
            this.compToolTip5.Active = false;
            this.compToolTip5.AutomaticDelay = 5000;
            this.compToolTip5.AutoPopDelay = 30000;
            this.compToolTip5.InitialDelay = 0;
            this.compToolTip5.IsBalloon = true;
            this.compToolTip5.ReshowDelay = 0;
            // 
            // CompForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(491, 498);
            this.Controls.Add(this.psBrowseIcon);
            this.Controls.Add(this.smallIconBrowseIcon);
            this.Controls.Add(this.largeIconBrowseIcon);
            this.Controls.Add(this.compSWFBrowseIcon);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.versionTextBox);
            this.Controls.Add(this.psSWFTextBox);
            this.Controls.Add(this.smallIconTextBox);
            this.Controls.Add(this.customCategoryButton);
            this.Controls.Add(this.categoryComboBox);
            this.Controls.Add(this.largeIconTextBox);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.compSWFTextBox);
            this.Controls.Add(this.displayNameTextBox);
            this.Controls.Add(this.classNameTextBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "CompForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add New Component";
            ((System.ComponentModel.ISupportInitialize)(this.psBrowseIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.smallIconBrowseIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.largeIconBrowseIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.compSWFBrowseIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox classNameTextBox;
        private System.Windows.Forms.TextBox displayNameTextBox;
        private System.Windows.Forms.TextBox compSWFTextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox largeIconTextBox;
        private System.Windows.Forms.ComboBox categoryComboBox;
        private System.Windows.Forms.Button customCategoryButton;
        private System.Windows.Forms.TextBox smallIconTextBox;
        private System.Windows.Forms.TextBox psSWFTextBox;
        private System.Windows.Forms.TextBox versionTextBox;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.PictureBox compSWFBrowseIcon;
        private System.Windows.Forms.PictureBox largeIconBrowseIcon;
        private System.Windows.Forms.PictureBox smallIconBrowseIcon;
        private System.Windows.Forms.PictureBox psBrowseIcon;
        private System.Windows.Forms.ToolTip compToolTip;
        private System.Windows.Forms.ToolTip compToolTip1;
        private System.Windows.Forms.ToolTip compToolTip2;
        private System.Windows.Forms.ToolTip compToolTip3;
        private System.Windows.Forms.ToolTip compToolTip4;
        private System.Windows.Forms.ToolTip compToolTip5;
    }
}
