namespace GalviTix.Controls
{
    partial class EnsembleDisplayControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.itemCount = new BELTAVEL.AdvancedControls.Controls.TabularDataItem();
            this.itemType = new BELTAVEL.AdvancedControls.Controls.TabularDataItem();
            this.itemBytes = new BELTAVEL.AdvancedControls.Controls.TabularDataItem();
            this.itemNumber = new BELTAVEL.AdvancedControls.Controls.TabularDataItem();
            this.itemDate = new BELTAVEL.AdvancedControls.Controls.TabularDataItem();
            this.itemTime = new BELTAVEL.AdvancedControls.Controls.TabularDataItem();
            this.itemHeading = new BELTAVEL.AdvancedControls.Controls.TabularDataItem();
            this.itemPitch = new BELTAVEL.AdvancedControls.Controls.TabularDataItem();
            this.itemRoll = new BELTAVEL.AdvancedControls.Controls.TabularDataItem();
            this.itemTemperature = new BELTAVEL.AdvancedControls.Controls.TabularDataItem();
            this.itemSoundSpeed = new BELTAVEL.AdvancedControls.Controls.TabularDataItem();
            this.itemCells = new BELTAVEL.AdvancedControls.Controls.TabularDataItem();
            this.itemBeams = new BELTAVEL.AdvancedControls.Controls.TabularDataItem();
            this.itemBeam1 = new BELTAVEL.AdvancedControls.Controls.TabularDataItem();
            this.itemBeam2 = new BELTAVEL.AdvancedControls.Controls.TabularDataItem();
            this.itemBeam3 = new BELTAVEL.AdvancedControls.Controls.TabularDataItem();
            this.itemBeam4 = new BELTAVEL.AdvancedControls.Controls.TabularDataItem();
            this.flowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.AutoScroll = true;
            this.flowLayoutPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(192)))));
            this.flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.Padding = new System.Windows.Forms.Padding(6);
            this.flowLayoutPanel.TabIndex = 0;
            // 
            // itemCount
            // 
            this.itemCount.Label = "Ensembles";
            this.itemCount.Name = "itemCount";
            this.itemCount.TabIndex = 1;
            this.flowLayoutPanel.Controls.Add(this.itemCount);
            // 
            // itemType
            // 
            this.itemType.Label = "Type";
            this.itemType.Name = "itemType";
            this.itemType.TabIndex = 2;
            this.flowLayoutPanel.Controls.Add(this.itemType);
            // 
            // itemBytes
            // 
            this.itemBytes.Label = "Bytes";
            this.itemBytes.Name = "itemBytes";
            this.itemBytes.TabIndex = 3;
            this.flowLayoutPanel.Controls.Add(this.itemBytes);
            // 
            // itemNumber
            // 
            this.itemNumber.Label = "Ensemble #";
            this.itemNumber.Name = "itemNumber";
            this.itemNumber.TabIndex = 4;
            this.flowLayoutPanel.Controls.Add(this.itemNumber);
            // 
            // itemDate
            // 
            this.itemDate.Label = "Date";
            this.itemDate.Name = "itemDate";
            this.itemDate.TabIndex = 5;
            this.flowLayoutPanel.Controls.Add(this.itemDate);
            // 
            // itemTime
            // 
            this.itemTime.Label = "Time";
            this.itemTime.Name = "itemTime";
            this.itemTime.TabIndex = 6;
            this.flowLayoutPanel.Controls.Add(this.itemTime);
            // 
            // itemHeading
            // 
            this.itemHeading.Label = "Heading";
            this.itemHeading.Name = "itemHeading";
            this.itemHeading.TabIndex = 7;
            this.flowLayoutPanel.Controls.Add(this.itemHeading);
            // 
            // itemPitch
            // 
            this.itemPitch.Label = "Pitch";
            this.itemPitch.Name = "itemPitch";
            this.itemPitch.TabIndex = 8;
            this.flowLayoutPanel.Controls.Add(this.itemPitch);
            // 
            // itemRoll
            // 
            this.itemRoll.Label = "Roll";
            this.itemRoll.Name = "itemRoll";
            this.itemRoll.TabIndex = 9;
            this.flowLayoutPanel.Controls.Add(this.itemRoll);
            // 
            // itemTemperature
            // 
            this.itemTemperature.Label = "Temperature";
            this.itemTemperature.Name = "itemTemperature";
            this.itemTemperature.TabIndex = 10;
            this.flowLayoutPanel.Controls.Add(this.itemTemperature);
            // 
            // itemSoundSpeed
            // 
            this.itemSoundSpeed.Label = "Sound speed";
            this.itemSoundSpeed.Name = "itemSoundSpeed";
            this.itemSoundSpeed.TabIndex = 11;
            this.flowLayoutPanel.Controls.Add(this.itemSoundSpeed);
            // 
            // itemCells
            // 
            this.itemCells.Label = "Cells";
            this.itemCells.Name = "itemCells";
            this.itemCells.TabIndex = 12;
            this.flowLayoutPanel.Controls.Add(this.itemCells);
            // 
            // itemBeams
            // 
            this.itemBeams.Label = "Beams";
            this.itemBeams.Name = "itemBeams";
            this.itemBeams.TabIndex = 13;
            this.flowLayoutPanel.Controls.Add(this.itemBeams);
            // 
            // itemBeam1
            // 
            this.itemBeam1.Label = "Beam 1 cell 1";
            this.itemBeam1.Name = "itemBeam1";
            this.itemBeam1.TabIndex = 14;
            this.flowLayoutPanel.Controls.Add(this.itemBeam1);
            // 
            // itemBeam2
            // 
            this.itemBeam2.Label = "Beam 2 cell 1";
            this.itemBeam2.Name = "itemBeam2";
            this.itemBeam2.TabIndex = 15;
            this.flowLayoutPanel.Controls.Add(this.itemBeam2);
            // 
            // itemBeam3
            // 
            this.itemBeam3.Label = "Beam 3 cell 1";
            this.itemBeam3.Name = "itemBeam3";
            this.itemBeam3.TabIndex = 16;
            this.flowLayoutPanel.Controls.Add(this.itemBeam3);
            // 
            // itemBeam4
            // 
            this.itemBeam4.Label = "Beam 4 cell 1";
            this.itemBeam4.Name = "itemBeam4";
            this.itemBeam4.TabIndex = 17;
            this.flowLayoutPanel.Controls.Add(this.itemBeam4);
            // 
            // EnsembleDisplayControl
            // 
            this.Controls.Add(this.flowLayoutPanel);
            this.Name = "EnsembleDisplayControl";
            this.Size = new System.Drawing.Size(943, 296);
            this.flowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
        private BELTAVEL.AdvancedControls.Controls.TabularDataItem itemCount;
        private BELTAVEL.AdvancedControls.Controls.TabularDataItem itemType;
        private BELTAVEL.AdvancedControls.Controls.TabularDataItem itemBytes;
        private BELTAVEL.AdvancedControls.Controls.TabularDataItem itemNumber;
        private BELTAVEL.AdvancedControls.Controls.TabularDataItem itemDate;
        private BELTAVEL.AdvancedControls.Controls.TabularDataItem itemTime;
        private BELTAVEL.AdvancedControls.Controls.TabularDataItem itemHeading;
        private BELTAVEL.AdvancedControls.Controls.TabularDataItem itemPitch;
        private BELTAVEL.AdvancedControls.Controls.TabularDataItem itemRoll;
        private BELTAVEL.AdvancedControls.Controls.TabularDataItem itemTemperature;
        private BELTAVEL.AdvancedControls.Controls.TabularDataItem itemSoundSpeed;
        private BELTAVEL.AdvancedControls.Controls.TabularDataItem itemCells;
        private BELTAVEL.AdvancedControls.Controls.TabularDataItem itemBeams;
        private BELTAVEL.AdvancedControls.Controls.TabularDataItem itemBeam1;
        private BELTAVEL.AdvancedControls.Controls.TabularDataItem itemBeam2;
        private BELTAVEL.AdvancedControls.Controls.TabularDataItem itemBeam3;
        private BELTAVEL.AdvancedControls.Controls.TabularDataItem itemBeam4;
    }
}
