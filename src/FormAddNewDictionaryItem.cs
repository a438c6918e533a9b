/*
 * Provides a fixed-size modal dialog for entering one source/target text pair. A caller fills the
 * labels and text boxes through ShowAddDialog, which blocks until the dialog closes. The caller
 * then reads the SourceText and TargetText properties when the result is OK.
 */
using System;
using System.Windows.Forms;

namespace MultiTranslator
{
    /// <summary>
    /// Dialog for adding a new dictionary item
    /// </summary>
    public class FormAddNewDictionaryItem : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Label labelSource;
        private System.Windows.Forms.TextBox textBoxTarget;
        private System.Windows.Forms.TextBox textBoxSource;
        private System.Windows.Forms.Label labelTarget;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            buttonCancel = new System.Windows.Forms.Button();
            buttonOK = new System.Windows.Forms.Button();
            labelSource = new System.Windows.Forms.Label();
            textBoxTarget = new System.Windows.Forms.TextBox();
            textBoxSource = new System.Windows.Forms.TextBox();
            labelTarget = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point(93, 122);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(75, 23);
            buttonCancel.TabIndex = 4;
            buttonCancel.Text = "C&ancel";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            buttonOK.Location = new System.Drawing.Point(12, 122);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new System.Drawing.Size(75, 23);
            buttonOK.TabIndex = 3;
            buttonOK.Text = "&OK";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += new EventHandler(buttonOK_Click);
            // 
            // labelSource
            // 
            labelSource.AutoSize = true;
            labelSource.Location = new System.Drawing.Point(12, 24);
            labelSource.Name = "labelSource";
            labelSource.Size = new System.Drawing.Size(63, 13);
            labelSource.TabIndex = 5;
            labelSource.Text = "labelSource";
            // 
            // textBoxTarget
            // 
            textBoxTarget.Location = new System.Drawing.Point(12, 90);
            textBoxTarget.Name = "textBoxTarget";
            textBoxTarget.Size = new System.Drawing.Size(330, 20);
            textBoxTarget.TabIndex = 2;
            // 
            // textBoxSource
            // 
            textBoxSource.Location = new System.Drawing.Point(12, 43);
            textBoxSource.Name = "textBoxSource";
            textBoxSource.Size = new System.Drawing.Size(330, 20);
            textBoxSource.TabIndex = 1;
            // 
            // labelTarget
            // 
            labelTarget.AutoSize = true;
            labelTarget.Location = new System.Drawing.Point(12, 74);
            labelTarget.Name = "labelTarget";
            labelTarget.Size = new System.Drawing.Size(60, 13);
            labelTarget.TabIndex = 9;
            labelTarget.Text = "labelTarget";
            // 
            // FormAddNewDictionaryItem
            // 
            AcceptButton = buttonOK;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(363, 158);
            Controls.Add(labelTarget);
            Controls.Add(textBoxSource);
            Controls.Add(buttonCancel);
            Controls.Add(buttonOK);
            Controls.Add(labelSource);
            Controls.Add(textBoxTarget);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormAddNewDictionaryItem";
            Text = "Add new item";
            Shown += new EventHandler(FormAddNewDictionaryItem_Shown);
            ResumeLayout(false);
            PerformLayout();

        }

        /// <summary>
        /// Builds the controls. Nothing is filled in until ShowAddDialog runs.
        /// </summary>
        public FormAddNewDictionaryItem()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
        }

        /// <summary>
        /// Setting DialogResult on a modal form closes it. The Cancel button needs no handler
        /// because the designer sets its DialogResult directly.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        public string SourceText
        {
            get
            {
                return textBoxSource.Text;
            }
        }

        public string TargetText
        {
            get
            {
                return textBoxTarget.Text;
            }
        }

        /// <summary>
        /// The source must not be null because Replace is called on it. Newlines become spaces
        /// because the source box is single-line. For example, "a\r\nb" shows as "a b". The method
        /// returns whatever ShowDialog returns.
        /// </summary>
        internal DialogResult ShowAddDialog(string title, string sourceLabel, string targetLabel, string source, string target)
        {
            Text = title;
            labelSource.Text = sourceLabel;
            textBoxSource.Text = source.Replace(Environment.NewLine, " ");
            textBoxTarget.Text = target;
            labelTarget.Text = targetLabel;
            return ShowDialog();
        }

        /// <summary>
        /// Focuses the target box when the source has 2 to 79 characters. For "hello" (length 5)
        /// the user types straight into the target. An empty, one-character or very long source
        /// gets focus on the source box instead, so it can be edited first.
        /// </summary>
        private void FormAddNewDictionaryItem_Shown(object sender, EventArgs e)
        {
            if (textBoxSource.Text.Length > 1 && textBoxSource.Text.Length < 80)
            {
                if (textBoxTarget.CanFocus)
                {
                    textBoxTarget.Focus();
                }
            }
            else
            {
                if (textBoxSource.CanFocus)
                {
                    textBoxSource.Focus();
                }
            }
        }
    }
}
