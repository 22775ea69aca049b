namespace ShowDisplayElementControl
{
    partial class ShowDisplayElement
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless a designer component is added; the labels and panel are
            // released by base.Dispose through Controls.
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
            this.lbShowName = new System.Windows.Forms.Label();
            this.lbSeasonEpisode = new System.Windows.Forms.Label();
            this.lbAirDate = new System.Windows.Forms.Label();
            this.pnIcon = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // lbShowName
            // 
            this.lbShowName.AutoSize = true;
            this.lbShowName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lbShowName.Location = new System.Drawing.Point(48, 4);
            this.lbShowName.Name = "lbShowName";
            this.lbShowName.Size = new System.Drawing.Size(104, 20);
            this.lbShowName.TabIndex = 1;
            this.lbShowName.Text = "Show Name";
            // 
            // lbSeasonEpisode
            // 
            this.lbSeasonEpisode.AutoSize = true;
            this.lbSeasonEpisode.Location = new System.Drawing.Point(71, 26);
            this.lbSeasonEpisode.Name = "lbSeasonEpisode";
            this.lbSeasonEpisode.Size = new System.Drawing.Size(117, 13);
            this.lbSeasonEpisode.TabIndex = 2;
            this.lbSeasonEpisode.Text = "Season 10, Episode 12";
            // 
            // lbAirDate
            // 
            this.lbAirDate.AutoSize = true;
            this.lbAirDate.Location = new System.Drawing.Point(162, 44);
            this.lbAirDate.Name = "lbAirDate";
            this.lbAirDate.Size = new System.Drawing.Size(61, 13);
            this.lbAirDate.TabIndex = 3;
            this.lbAirDate.Text = "03-03-2010";
            // 
            // pnIcon
            // 
            this.pnIcon.Location = new System.Drawing.Point(10, 19);
            this.pnIcon.Name = "pnIcon";
            this.pnIcon.Size = new System.Drawing.Size(25, 24);
            this.pnIcon.TabIndex = 4;
            // 
            // ShowDisplayElement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.pnIcon);
            this.Controls.Add(this.lbAirDate);
            this.Controls.Add(this.lbSeasonEpisode);
            this.Controls.Add(this.lbShowName);
            this.Name = "ShowDisplayElement";
            this.Size = new System.Drawing.Size(228, 61);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbShowName;
        private System.Windows.Forms.Label lbSeasonEpisode;
        private System.Windows.Forms.Label lbAirDate;
        /// <summary>
        /// Its BackColor is the colour marker behind the Icon property.
        /// </summary>
        private System.Windows.Forms.Panel pnIcon;

    }
}
