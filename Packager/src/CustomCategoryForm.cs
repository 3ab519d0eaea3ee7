/*
 * A modal dialog edits category names in a list box seeded from the shared custom list. Add takes
 * the trimmed text. Pressing Enter triggers Add because it is the accept button. Escape or Cancel
 * closes with DialogResult.Cancel and leaves the shared list as it was. An empty entry paints the
 * text box red and turns on a balloon tip, and the next keystroke clears both.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Packager
{
	/// <summary>
	/// Adds and removes the names in Package.customCategoryList. The changes are kept in the form
	/// and written back only on OK, after which CompForm refreshes its category list.
	/// </summary>
	public class CustomCategoryForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox categoryTextBox;
		private System.Windows.Forms.Button addCategoryButton;
		private System.Windows.Forms.ListBox categoryListBox;
		private System.Windows.Forms.Button removeCategoryButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.ToolTip categoryToolTip;

		public CustomCategoryForm()
		{
			InitializeComponent();

			// ToArray gives a snapshot, so Add and Remove change only the list box until OK copies
			// it back.
			categoryListBox.Items.AddRange(Package.customCategoryList.ToArray());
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
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.categoryTextBox = new System.Windows.Forms.TextBox();
            this.addCategoryButton = new System.Windows.Forms.Button();
            this.categoryListBox = new System.Windows.Forms.ListBox();
            this.removeCategoryButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.categoryToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Category Name";
            // 
            // categoryTextBox
            // 
            this.categoryTextBox.Location = new System.Drawing.Point(27, 35);
            this.categoryTextBox.Name = "categoryTextBox";
            this.categoryTextBox.Size = new System.Drawing.Size(240, 20);
            this.categoryTextBox.TabIndex = 1;
            this.categoryTextBox.TextChanged += new System.EventHandler(this.categoryTextBox_TextChanged);
            // 
            // addCategoryButton
            // 
            this.addCategoryButton.Location = new System.Drawing.Point(280, 33);
            this.addCategoryButton.Name = "addCategoryButton";
            this.addCategoryButton.Size = new System.Drawing.Size(75, 23);
            this.addCategoryButton.TabIndex = 2;
            this.addCategoryButton.Text = "Add";
            this.addCategoryButton.UseVisualStyleBackColor = true;
            this.addCategoryButton.Click += new System.EventHandler(this.addCategoryButton_Click);
            // 
            // categoryListBox
            // 
            this.categoryListBox.Location = new System.Drawing.Point(27, 70);
            this.categoryListBox.Name = "categoryListBox";
            this.categoryListBox.Size = new System.Drawing.Size(240, 121);
            this.categoryListBox.TabIndex = 3;
            // 
            // removeCategoryButton
            // 
            this.removeCategoryButton.Location = new System.Drawing.Point(280, 70);
            this.removeCategoryButton.Name = "removeCategoryButton";
            this.removeCategoryButton.Size = new System.Drawing.Size(75, 23);
            this.removeCategoryButton.TabIndex = 4;
            this.removeCategoryButton.Text = "Remove";
            this.removeCategoryButton.UseVisualStyleBackColor = true;
            this.removeCategoryButton.Click += new System.EventHandler(this.removeCategoryButton_Click);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(190, 210);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 5;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(280, 210);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // categoryToolTip
            // 
            this.categoryToolTip.Active = false;
            this.categoryToolTip.IsBalloon = true;
            // 
            // CustomCategoryForm
            // 
            this.AcceptButton = this.addCategoryButton;
            this.CancelButton = this.cancelButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 250);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.removeCategoryButton);
            this.Controls.Add(this.categoryListBox);
            this.Controls.Add(this.addCategoryButton);
            this.Controls.Add(this.categoryTextBox);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomCategoryForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Custom Categories";
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion

		#region Event Handlers
        /// <summary>
        /// An empty name is refused with the red mark; a name already listed is not added twice.
        /// </summary>
        private void addCategoryButton_Click(object sender, System.EventArgs e)
        {
            // Trimming first means a name of only spaces counts as empty, and " Audio " is stored
            // as "Audio".
            string name = categoryTextBox.Text.Trim();
            if (String.IsNullOrEmpty(name))
            {
                categoryTextBox.BackColor = System.Drawing.Color.Red;
                categoryToolTip.Active = true;
                categoryToolTip.SetToolTip(categoryTextBox, "Please fill in a valid entry for this field.");
                return;
            }

            // Contains compares by string equality, so case matters: "Audio" and "audio" are both
            // kept.
            if (!categoryListBox.Items.Contains(name))
                categoryListBox.Items.Add(name);
            categoryTextBox.Text = "";
        }

        private void removeCategoryButton_Click(object sender, System.EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, so Remove then does nothing.
            if (categoryListBox.SelectedIndex >= 0)
                categoryListBox.Items.RemoveAt(categoryListBox.SelectedIndex);
        }

        private void categoryTextBox_TextChanged(object sender, System.EventArgs e)
        {
            // Only a box left red by a refused Add is reset, so the mark and tip go away as soon
            // as the user types.
            if (categoryTextBox.BackColor.Name == Color.Red.Name)
            {
                categoryTextBox.BackColor = SystemColors.Window;
                categoryToolTip.Active = false;
            }
        }

        /// <summary>
        /// A name still in the box is added first, as if Add had been clicked.
        /// </summary>
        private void okButton_Click(object sender, System.EventArgs e)
        {
            if (categoryTextBox.Text.Trim().Length > 0)
                addCategoryButton_Click(sender, e);
            // The new ArrayList holds the list box items in their shown order, including any name
            // just added above.
            Package.customCategoryList = new ArrayList(categoryListBox.Items);
            DialogResult = DialogResult.OK;
            this.Close();
        }
		#endregion
	}
}
