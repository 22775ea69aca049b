using System.Drawing;
using System.Windows.Forms;
using ObjectiveListBoxControl;

namespace RED
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components;
        private TextBox showTextbox;
        private Button addButton;
        private Button editButton;
        private Button searchButton;
        private Button removeButton;
        private ObjectiveListBox showList;
        private ListBox resultsList;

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
            showTextbox = new TextBox();
            addButton = new Button();
            editButton = new Button();
            searchButton = new Button();
            removeButton = new Button();
            showList = new ObjectiveListBox();
            resultsList = new ListBox();
            SuspendLayout();
            // 
            // showTextbox
            // 
            showTextbox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            showTextbox.Location = new Point(12, 12);
            showTextbox.Name = "showTextbox";
            showTextbox.Size = new Size(296, 20);
            showTextbox.TabIndex = 0;
            // 
            // addButton
            // 
            addButton.Location = new Point(12, 38);
            addButton.Name = "addButton";
            addButton.Size = new Size(71, 23);
            addButton.TabIndex = 1;
            addButton.Text = "Add";
            addButton.UseVisualStyleBackColor = true;
            addButton.Click += new System.EventHandler(addButton_Click);
            // 
            // editButton
            // 
            editButton.Location = new Point(87, 38);
            editButton.Name = "editButton";
            editButton.Size = new Size(71, 23);
            editButton.TabIndex = 2;
            editButton.Text = "Edit";
            editButton.UseVisualStyleBackColor = true;
            editButton.Click += new System.EventHandler(editButton_Click);
            // 
            // searchButton
            // 
            searchButton.Location = new Point(162, 38);
            searchButton.Name = "searchButton";
            searchButton.Size = new Size(71, 23);
            searchButton.TabIndex = 3;
            searchButton.Text = "Search";
            searchButton.UseVisualStyleBackColor = true;
            searchButton.Click += new System.EventHandler(searchButton_Click);
            // 
            // removeButton
            // 
            removeButton.Location = new Point(237, 38);
            removeButton.Name = "removeButton";
            removeButton.Size = new Size(71, 23);
            removeButton.TabIndex = 4;
            removeButton.Text = "Remove";
            removeButton.UseVisualStyleBackColor = true;
            removeButton.Click += new System.EventHandler(removeButton_Click);
            // 
            // showList
            // 
            showList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            showList.Location = new Point(12, 67);
            showList.Name = "showList";
            showList.Size = new Size(296, 260);
            showList.TabIndex = 5;
            showList.OnControlSelected += new ControlSelected(showList_OnControlSelected);
            showList.OnControlDeselected += new ControlDeselected(showList_OnControlDeselected);
            // 
            // resultsList
            // 
            resultsList.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            resultsList.Location = new Point(12, 333);
            resultsList.Name = "resultsList";
            resultsList.Size = new Size(296, 95);
            resultsList.TabIndex = 6;
            // 
            // MainForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(320, 440);
            Controls.Add(resultsList);
            Controls.Add(showList);
            Controls.Add(removeButton);
            Controls.Add(searchButton);
            Controls.Add(editButton);
            Controls.Add(addButton);
            Controls.Add(showTextbox);
            Name = "MainForm";
            Text = "RED";
            FormClosing += new FormClosingEventHandler(MainForm_FormClosing);
            Shown += new System.EventHandler(MainForm_Shown);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
