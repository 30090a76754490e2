using System.Windows.Forms;
using MekmTranslator;

namespace MEKM3
{
    partial class ctrlGroupByComboText  :  
        UserControl
    {
        private enum cmbEnums
        {
            addnew = 1,
            selectnothing = 2,
            copyfromextrafield = 3
        }

        #region Fields (7) 

        private System.ComponentModel.IContainer components = null;
        private IxleRia.RwImageCombos.RwImageCombo icmb;
        private IxleRia.RwForms.RwTextBox txt;

        #endregion Fields 

        #region Methods (1) 


        // Protected Methods (1) 

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
      this.icmb = new IxleRia.RwImageCombos.RwImageCombo();
      this.txt = new IxleRia.RwForms.RwTextBox();
      this.lblError = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // icmb
      // 
      this.icmb.AutoFitImages = false;
      this.icmb.Dock = System.Windows.Forms.DockStyle.Top;
      this.icmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
      this.icmb.DropDownHeight = 500;
      this.icmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.icmb.FormattingEnabled = true;
      this.icmb.ImageIndexMember = "";
      this.icmb.ImageList = null;
      this.icmb.ImagePadding = 1;
      this.icmb.IndexMode = false;
      this.icmb.IntegralHeight = false;
      this.icmb.ItemHeight = 13;
      this.icmb.KeyPrefix = "";
      this.icmb.KeyPrefixMember = "";
      this.icmb.KeyPrefixNot = "";
      this.icmb.KeySuffix = "";
      this.icmb.KeySuffixMember = "";
      this.icmb.KeySuffixNot = "";
      this.icmb.Location = new System.Drawing.Point(0, 20);
      this.icmb.Margin = new System.Windows.Forms.Padding(0);
      this.icmb.MaxDropDownItems = 25;
      this.icmb.Name = "icmb";
      this.icmb.RowMargin = 1;
      this.icmb.Size = new System.Drawing.Size(134, 19);
      this.icmb.TabIndex = 42;
      this.icmb.DropDown += new System.EventHandler(this.icmb_DropDown);
      this.icmb.SelectedIndexChanged += new System.EventHandler(this.icmb_SelectedIndexChanged);
      // 
      // txt
      // 
      this.txt.BackColor = System.Drawing.SystemColors.Window;
      this.txt.BackColorHighlite = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(160)))));
      this.txt.BackColorNormal = System.Drawing.SystemColors.Window;
      this.txt.Dock = System.Windows.Forms.DockStyle.Top;
      this.txt.Location = new System.Drawing.Point(0, 0);
      this.txt.Margin = new System.Windows.Forms.Padding(0);
      this.txt.MaxLength = 50;
      this.txt.Name = "txt";
      this.txt.Size = new System.Drawing.Size(134, 20);
      this.txt.TabIndex = 43;
      this.txt.EditEnd += new System.ComponentModel.CancelEventHandler(this.txt_EditEnd);
      this.txt.ExitEdit += new System.EventHandler(this.txt_ExitEdit);
      // 
      // lblError
      // 
      this.lblError.AutoSize = true;
      this.lblError.ForeColor = System.Drawing.Color.Firebrick;
      this.lblError.Location = new System.Drawing.Point(1, 1);
      this.lblError.Name = "lblError";
      this.lblError.Size = new System.Drawing.Size(29, 13);
      this.lblError.TabIndex = 8;
      this.lblError.Text = "Error";
      this.lblError.Visible = false;
      // 
      // ctrlDatabaseComboText
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
      this.Controls.Add(this.icmb);
      this.Controls.Add(this.lblError);
      this.Controls.Add(this.txt);
      this.Name = "ctrlDatabaseComboText";
      this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
      this.Size = new System.Drawing.Size(134, 69);
      this.Load += new System.EventHandler(this.ctrlGroupByComboText_Load);
      this.ResumeLayout(false);
      this.PerformLayout();

        }

        #endregion

        #endregion Methods 


    }
}
