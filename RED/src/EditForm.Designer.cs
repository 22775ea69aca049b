using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TVRageDAL;

namespace RED
{
    partial class EditForm
    {
        private IContainer components;
        private Button saveButton;
        private Button cancelButton;
        private Label showNameLabel;
        private NumericUpDown seasonCounter;
        private Label label1;
        private Label label2;
        private NumericUpDown episodeCounter;
        private CheckBox hdCheckbox;
        private Label label3;
        private Label airDateLabel;
        private CheckBox bypassCheckbox;
        private Label label4;
        private TextBox searchTextbox;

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
            saveButton = new Button();
            cancelButton = new Button();
            showNameLabel = new Label();
            seasonCounter = new NumericUpDown();
            label1 = new Label();
            label2 = new Label();
            episodeCounter = new NumericUpDown();
            hdCheckbox = new CheckBox();
            label3 = new Label();
            airDateLabel = new Label();
            bypassCheckbox = new CheckBox();
            label4 = new Label();
            searchTextbox = new TextBox();
            ((ISupportInitialize)seasonCounter).BeginInit();
            ((ISupportInitialize)episodeCounter).BeginInit();
            SuspendLayout();
            // 
            // saveButton
            // 
            saveButton.Location = new Point(420, 137);
            saveButton.Name = "saveButton";
            saveButton.Size = new Size(75, 23);
            saveButton.TabIndex = 0;
            saveButton.Text = "Save";
            saveButton.UseVisualStyleBackColor = true;
            saveButton.Click += new System.EventHandler(saveButton_Click);
            // 
            // cancelButton
            // 
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(501, 137);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new Size(75, 23);
            cancelButton.TabIndex = 1;
            cancelButton.Text = "Cancel";
            cancelButton.UseVisualStyleBackColor = true;
            cancelButton.Click += new System.EventHandler(cancelButton_Click);
            // 
            // showNameLabel
            // 
            showNameLabel.AutoSize = true;
            showNameLabel.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point,
                                          ((byte) (177)));
            showNameLabel.Location = new Point(28, 16);
            showNameLabel.Name = "showNameLabel";
            showNameLabel.Size = new Size(123, 24);
            showNameLabel.TabIndex = 2;
            showNameLabel.Text = "Show Name";
            // 
            // seasonCounter
            // 
            seasonCounter.Location = new Point(123, 76);
            seasonCounter.Name = "seasonCounter";
            seasonCounter.Size = new Size(47, 20);
            seasonCounter.TabIndex = 3;
            seasonCounter.ValueChanged += new System.EventHandler(seasonCounter_ValueChanged);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(71, 78);
            label1.Name = "label1";
            label1.Size = new Size(46, 13);
            label1.TabIndex = 4;
            label1.Text = "Season:";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(214, 78);
            label2.Name = "label2";
            label2.Size = new Size(48, 13);
            label2.TabIndex = 5;
            label2.Text = "Episode:";
            // 
            // episodeCounter
            // 
            episodeCounter.Location = new Point(268, 76);
            episodeCounter.Name = "episodeCounter";
            episodeCounter.Size = new Size(45, 20);
            episodeCounter.TabIndex = 6;
            // 
            // hdCheckbox
            // 
            hdCheckbox.AutoSize = true;
            hdCheckbox.CheckAlign = ContentAlignment.MiddleRight;
            hdCheckbox.Location = new Point(373, 77);
            hdCheckbox.Name = "hdCheckbox";
            hdCheckbox.Size = new Size(51, 17);
            hdCheckbox.TabIndex = 8;
            hdCheckbox.Text = "HD ?";
            hdCheckbox.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(29, 50);
            label3.Name = "label3";
            label3.Size = new Size(42, 13);
            label3.TabIndex = 9;
            label3.Text = "Airs on:";
            // 
            // airDateLabel
            // 
            airDateLabel.AutoSize = true;
            airDateLabel.Location = new Point(71, 50);
            airDateLabel.Name = "airDateLabel";
            airDateLabel.Size = new Size(69, 13);
            airDateLabel.TabIndex = 10;
            airDateLabel.Text = "01/Apr/2010";
            // 
            // bypassCheckbox
            // 
            bypassCheckbox.AutoSize = true;
            bypassCheckbox.Location = new Point(32, 141);
            bypassCheckbox.Name = "bypassCheckbox";
            bypassCheckbox.Size = new Size(109, 17);
            bypassCheckbox.TabIndex = 11;
            bypassCheckbox.Text = "Bypass Validation";
            bypassCheckbox.UseVisualStyleBackColor = true;
            bypassCheckbox.CheckedChanged += new System.EventHandler(bypassCheckbox_CheckedChanged);
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(71, 109);
            label4.Name = "label4";
            label4.Size = new Size(94, 13);
            label4.TabIndex = 12;
            label4.Text = "Search parameter:";
            // 
            // searchTextbox
            // 
            searchTextbox.Location = new Point(171, 106);
            searchTextbox.Name = "searchTextbox";
            searchTextbox.Size = new Size(142, 20);
            searchTextbox.TabIndex = 13;
            // 
            // EditForm
            // 
            AcceptButton = saveButton;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = cancelButton;
            ClientSize = new Size(588, 171);
            ControlBox = false;
            Controls.Add(searchTextbox);
            Controls.Add(label4);
            Controls.Add(bypassCheckbox);
            Controls.Add(airDateLabel);
            Controls.Add(label3);
            Controls.Add(hdCheckbox);
            Controls.Add(episodeCounter);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(seasonCounter);
            Controls.Add(showNameLabel);
            Controls.Add(cancelButton);
            Controls.Add(saveButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "EditForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "RED - Edit";
            Load += new System.EventHandler(EditForm_Load);
            ((ISupportInitialize)seasonCounter).EndInit();
            ((ISupportInitialize)episodeCounter).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
