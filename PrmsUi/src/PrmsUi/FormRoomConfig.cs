/*
 * Shows one room type, bed and rate type read-only beside an editable rate, and saves that rate
 * through Rooms. The constructor fills the four boxes from the caller's array. Save parses the
 * rate, turns each shown name into its id with GetID and passes the three ids and the rate to
 * EditRate. Success sets changed and closes the dialog; an unreadable rate or a failed save shows
 * a message and keeps the dialog open on the rate box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using PRMS;

namespace PRMSUI
{
    /// <summary>
    /// Dialog that sets the rate of one room type, bed and rate type. It gets the four texts of a
    /// Manage Rooms row; a rate of 0 removes the configuration.
    /// </summary>
    public class FormRoomConfig : Form
    {
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private TextBox txtRoomType;
        private TextBox txtBed;
        private TextBox txtRateType;
        private TextBox txtRate;
        private Button btnSave;
        private IContainer components = null;

        private PRMSClasses PRMSClasses;
        private Rooms Rooms;

        /// <summary>
        /// Set to true once EditRate succeeds; the caller then reloads the row's rate.
        /// </summary>
        internal bool changed = false;

        /// <summary>
        /// The array needs at least four entries, in the order room type, bed, rate type, rate.
        /// InitializeComponent must run first because the boxes are null until it creates them.
        /// </summary>
        public FormRoomConfig(PRMSClasses PRMSClasses, string[] text)
        {
            InitializeComponent();
            this.PRMSClasses = PRMSClasses;
            txtRoomType.Text = text[0];
            txtBed.Text = text[1];
            txtRateType.Text = text[2];
            txtRate.Text = text[3];
        }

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
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            txtRoomType = new TextBox();
            txtBed = new TextBox();
            txtRateType = new TextBox();
            txtRate = new TextBox();
            btnSave = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 9);
            label1.Name = "label1";
            label1.TabIndex = 10;
            label1.Text = "Room Type";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(12, 36);
            label2.Name = "label2";
            label2.TabIndex = 11;
            label2.Text = "Bed";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(12, 63);
            label3.Name = "label3";
            label3.TabIndex = 12;
            label3.Text = "Rate Type";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(12, 90);
            label4.Name = "label4";
            label4.TabIndex = 13;
            label4.Text = "Rate";
            // 
            // txtRoomType
            // 
            txtRoomType.BackColor = Color.White;
            txtRoomType.BorderStyle = BorderStyle.FixedSingle;
            txtRoomType.Location = new Point(80, 6);
            txtRoomType.Name = "txtRoomType";
            txtRoomType.ReadOnly = true;
            txtRoomType.Size = new Size(165, 21);
            txtRoomType.TabIndex = 14;
            txtRoomType.TabStop = false;
            // 
            // txtBed
            // 
            txtBed.BackColor = Color.White;
            txtBed.BorderStyle = BorderStyle.FixedSingle;
            txtBed.Location = new Point(80, 33);
            txtBed.Name = "txtBed";
            txtBed.ReadOnly = true;
            txtBed.Size = new Size(165, 21);
            txtBed.TabIndex = 15;
            txtBed.TabStop = false;
            // 
            // txtRateType
            // 
            txtRateType.BackColor = Color.White;
            txtRateType.BorderStyle = BorderStyle.FixedSingle;
            txtRateType.Location = new Point(80, 60);
            txtRateType.Name = "txtRateType";
            txtRateType.ReadOnly = true;
            txtRateType.Size = new Size(165, 21);
            txtRateType.TabIndex = 16;
            txtRateType.TabStop = false;
            // 
            // txtRate
            // 
            txtRate.BorderStyle = BorderStyle.FixedSingle;
            txtRate.Location = new Point(80, 87);
            txtRate.Name = "txtRate";
            txtRate.Size = new Size(90, 21);
            txtRate.TabIndex = 0;
            txtRate.TextAlign = HorizontalAlignment.Right;
            // 
            // btnSave
            // 
            btnSave.BackColor = Color.SteelBlue;
            btnSave.ForeColor = Color.White;
            btnSave.Location = new Point(170, 114);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(75, 23);
            btnSave.TabIndex = 1;
            btnSave.Text = "Save";
            btnSave.UseVisualStyleBackColor = false;
            btnSave.Click += new EventHandler(btnSave_Click);
            // 
            // FormRoomConfig
            // 
            this.AcceptButton = btnSave;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(258, 146);
            this.Controls.Add(label1);
            this.Controls.Add(label2);
            this.Controls.Add(label3);
            this.Controls.Add(label4);
            this.Controls.Add(txtRoomType);
            this.Controls.Add(txtBed);
            this.Controls.Add(txtRateType);
            this.Controls.Add(txtRate);
            this.Controls.Add(btnSave);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ForeColor = Color.Black;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormRoomConfig";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Edit Rate";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            double rate;
            try
            {
                rate = Convert.ToDouble(PRMSClasses.Utilities.Uncomma(txtRate.Text));
            }
            catch
            {
                MessageBox.Show("Invalid rate.", "Edit Rate", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                txtRate.Select();
                return;
            }

            Rooms = new Rooms(PRMSClasses);
            if (Rooms.EditRate(Rooms.GetID("RoomType", "RoomTypeID", "RoomType", txtRoomType.Text, true),
                Rooms.GetID("Bed", "BedID", "Bed", txtBed.Text, true),
                Rooms.GetID("RateType", "RateTypeID", "RateType", txtRateType.Text, true), rate))
            {
                // changed stays false when the dialog is closed without a successful save.
                changed = true;
                Close();
            }
            else
            {
                MessageBox.Show("Unable to save rate.", "Edit Rate", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                txtRate.Select();
            }
        }
    }
}
