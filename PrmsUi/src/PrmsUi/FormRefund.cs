/*
 * Collects the details of a refund on a room deposit and records them through Payment.Refund. The
 * caller fills the read-only fields, RRoomID and an amount before showing the form. On load, that
 * amount becomes the ceiling Amount. On Refund, the click handler checks, in order, the amount,
 * the receiver and invoice number, the ceiling and a confirmation, and stops at the first failure.
 * A successful refund sets DialogResult to OK and closes the form; OnClosing turns every other
 * close into No.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using PRMS;

namespace PRMSUI
{
    /// <summary>
    /// Dialog that refunds a room deposit. The caller fills the read-only fields, RRoomID, and
    /// either txtAmount or lblAmt before showing it.
    /// </summary>
    public class FormRefund:Form
    {
        private Label label2;
        private Label label3;
        private Button btnRefund;
        private Label label5;
        private Label label6;
        private Label label8;
        private Label label10;
        private Label label11;
        private TextBox txtReceiver;
        private TextBox txtORNum;
        private Label label1;
        internal TextBox txtRoom;
        internal TextBox txtResNum;
        internal TextBox txtGuest;
        internal TextBox txtPaidBy;
        internal TextBox txtPayDate;
        internal TextBox txtAmount;
        /// <summary>
        /// Starts hidden. Its text is read on load as the fallback deposit total.
        /// </summary>
        internal Label lblAmt;
        internal Label lblNote;
        private IContainer components = null;

        private PRMSClasses PRMSClasses;
        private Payment Payment;
        private Rooms Room;

        /// <summary>
        /// Passed as the first argument to Payment.Refund. Nothing in this form sets it, so the
        /// caller must.
        /// </summary>
        internal int RRoomID;
        /// <summary>
        /// The deposit ceiling, taken at load time; a refund larger than this is refused.
        /// </summary>
        private double Amount;

        public FormRefund(PRMSClasses PRMSClasses)
        {
            InitializeComponent();
            // This shared handle supplies the Comma and Uncomma helpers and is handed to each
            // Rooms and Payment built on a refund.
            this.PRMSClasses = PRMSClasses;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only two events are wired here: the Refund click and the form Load. AcceptButton makes
        /// Enter run the refund. lblNote and lblAmt start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            label2 = new Label();
            label3 = new Label();
            btnRefund = new Button();
            label5 = new Label();
            label6 = new Label();
            label8 = new Label();
            txtResNum = new TextBox();
            label10 = new Label();
            label11 = new Label();
            txtGuest = new TextBox();
            txtPaidBy = new TextBox();
            txtReceiver = new TextBox();
            txtPayDate = new TextBox();
            txtORNum = new TextBox();
            txtAmount = new TextBox();
            txtRoom = new TextBox();
            label1 = new Label();
            lblNote = new Label();
            lblAmt = new Label();
            this.SuspendLayout();
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(12, 153);
            label2.Name = "label2";
            label2.Size = new Size(82, 13);
            label2.TabIndex = 46;
            label2.Text = "Invoice Number";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(12, 73);
            label3.Name = "label3";
            label3.Size = new Size(81, 13);
            label3.TabIndex = 47;
            label3.Text = "Deposit Paid By";
            // 
            // btnRefund
            // 
            btnRefund.BackColor = Color.SteelBlue;
            btnRefund.ForeColor = Color.White;
            btnRefund.Location = new Point(279, 214);
            btnRefund.Name = "btnRefund";
            btnRefund.Size = new Size(75, 23);
            btnRefund.TabIndex = 3;
            btnRefund.Text = "Refund";
            btnRefund.UseVisualStyleBackColor = false;
            btnRefund.Click += new EventHandler(btnRefund_Click);
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(186, 73);
            label5.Name = "label5";
            label5.Size = new Size(44, 13);
            label5.TabIndex = 50;
            label5.Text = "Paid On";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(186, 153);
            label6.Name = "label6";
            label6.Size = new Size(44, 13);
            label6.TabIndex = 51;
            label6.Text = "Amount";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new Point(12, 113);
            label8.Name = "label8";
            label8.Size = new Size(104, 13);
            label8.TabIndex = 53;
            label8.Text = "Refund Received By";
            // 
            // txtResNum
            // 
            txtResNum.BackColor = Color.White;
            txtResNum.BorderStyle = BorderStyle.FixedSingle;
            txtResNum.ForeColor = Color.Black;
            txtResNum.Location = new Point(67, 6);
            txtResNum.Name = "txtResNum";
            txtResNum.ReadOnly = true;
            txtResNum.Size = new Size(58, 21);
            txtResNum.TabIndex = 54;
            txtResNum.TabStop = false;
            txtResNum.Text = "0";
            txtResNum.TextAlign = HorizontalAlignment.Center;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new Point(12, 33);
            label10.Name = "label10";
            label10.Size = new Size(35, 13);
            label10.TabIndex = 56;
            label10.Text = "Guest";
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new Point(12, 9);
            label11.Name = "label11";
            label11.Size = new Size(49, 13);
            label11.TabIndex = 57;
            label11.Text = "Res Num";
            // 
            // txtGuest
            // 
            txtGuest.BackColor = Color.White;
            txtGuest.BorderStyle = BorderStyle.FixedSingle;
            txtGuest.ForeColor = Color.Black;
            txtGuest.Location = new Point(15, 49);
            txtGuest.Name = "txtGuest";
            txtGuest.ReadOnly = true;
            txtGuest.Size = new Size(165, 21);
            txtGuest.TabIndex = 59;
            txtGuest.TabStop = false;
            // 
            // txtPaidBy
            // 
            txtPaidBy.BackColor = Color.White;
            txtPaidBy.BorderStyle = BorderStyle.FixedSingle;
            txtPaidBy.ForeColor = Color.Black;
            txtPaidBy.Location = new Point(15, 89);
            txtPaidBy.Name = "txtPaidBy";
            txtPaidBy.ReadOnly = true;
            txtPaidBy.Size = new Size(165, 21);
            txtPaidBy.TabIndex = 60;
            txtPaidBy.TabStop = false;
            // 
            // txtReceiver
            // 
            txtReceiver.BorderStyle = BorderStyle.FixedSingle;
            txtReceiver.Location = new Point(15, 129);
            txtReceiver.Name = "txtReceiver";
            txtReceiver.Size = new Size(165, 21);
            txtReceiver.TabIndex = 0;
            // 
            // txtPayDate
            // 
            txtPayDate.BackColor = Color.White;
            txtPayDate.BorderStyle = BorderStyle.FixedSingle;
            txtPayDate.ForeColor = Color.Black;
            txtPayDate.Location = new Point(189, 89);
            txtPayDate.Name = "txtPayDate";
            txtPayDate.ReadOnly = true;
            txtPayDate.Size = new Size(165, 21);
            txtPayDate.TabIndex = 62;
            txtPayDate.TabStop = false;
            // 
            // txtORNum
            // 
            txtORNum.BorderStyle = BorderStyle.FixedSingle;
            txtORNum.Location = new Point(15, 169);
            txtORNum.Name = "txtORNum";
            txtORNum.Size = new Size(165, 21);
            txtORNum.TabIndex = 1;
            // 
            // txtAmount
            // 
            txtAmount.BorderStyle = BorderStyle.FixedSingle;
            txtAmount.Location = new Point(189, 169);
            txtAmount.Name = "txtAmount";
            txtAmount.Size = new Size(90, 21);
            txtAmount.TabIndex = 2;
            txtAmount.Text = "0.00";
            txtAmount.TextAlign = HorizontalAlignment.Right;
            // 
            // txtRoom
            // 
            txtRoom.BackColor = Color.White;
            txtRoom.BorderStyle = BorderStyle.FixedSingle;
            txtRoom.ForeColor = Color.Black;
            txtRoom.Location = new Point(189, 49);
            txtRoom.Name = "txtRoom";
            txtRoom.ReadOnly = true;
            txtRoom.Size = new Size(165, 21);
            txtRoom.TabIndex = 66;
            txtRoom.TabStop = false;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(186, 33);
            label1.Name = "label1";
            label1.Size = new Size(34, 13);
            label1.TabIndex = 65;
            label1.Text = "Room";
            // 
            // lblNote
            // 
            lblNote.AutoSize = true;
            lblNote.Location = new Point(12, 197);
            lblNote.Name = "lblNote";
            lblNote.Size = new Size(173, 13);
            lblNote.TabIndex = 67;
            lblNote.Text = "Note: Total deposit for this room is";
            lblNote.Visible = false;
            // 
            // lblAmt
            // 
            lblAmt.AutoSize = true;
            lblAmt.Location = new Point(12, 219);
            lblAmt.Name = "lblAmt";
            lblAmt.Size = new Size(13, 13);
            lblAmt.TabIndex = 68;
            lblAmt.Text = "0";
            lblAmt.Visible = false;
            // 
            // FormRefund
            // 
            this.AcceptButton = btnRefund;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(366, 254);
            this.Controls.Add(lblAmt);
            this.Controls.Add(lblNote);
            this.Controls.Add(txtRoom);
            this.Controls.Add(label1);
            this.Controls.Add(txtAmount);
            this.Controls.Add(txtORNum);
            this.Controls.Add(txtPayDate);
            this.Controls.Add(txtReceiver);
            this.Controls.Add(txtPaidBy);
            this.Controls.Add(txtGuest);
            this.Controls.Add(label11);
            this.Controls.Add(label10);
            this.Controls.Add(txtResNum);
            this.Controls.Add(label8);
            this.Controls.Add(label6);
            this.Controls.Add(label5);
            this.Controls.Add(btnRefund);
            this.Controls.Add(label3);
            this.Controls.Add(label2);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ForeColor = Color.Black;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormRefund";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Refund";
            this.Load += new EventHandler(FormRefund_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// If the caller left the amount at zero, the total deposit from lblAmt becomes both the
        /// ceiling and the suggested refund. For example, lblAmt "1,500" gives Amount 1500 and
        /// shows it in txtAmount.
        /// </summary>
        private void FormRefund_Load(object sender, EventArgs e)
        {
            txtReceiver.Select();
            // Unlike the click handler, this parse has no try/catch, so txtAmount must hold
            // numeric text when the form loads.
            Amount = Convert.ToDouble(PRMSClasses.Utilities.Uncomma(txtAmount.Text));
            if (Amount == 0)
            {
                Amount = Convert.ToDouble(PRMSClasses.Utilities.Uncomma(lblAmt.Text));
                txtAmount.Text = PRMSClasses.Utilities.Comma(Amount.ToString());
            }
        }

        private void btnRefund_Click(object sender, EventArgs e)
        {
            double amt = 0;
            try
            {
                amt = Convert.ToDouble(PRMSClasses.Utilities.Uncomma(txtAmount.Text));
            }
            catch
            {
                MessageBox.Show("Invalid refund amount.", "Refund", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                txtAmount.Select();
                return;
            }

            // A zero or negative amount returns without any message.
            if (amt <= 0)
                return;

            // Only the empty string is tested, so text made of spaces passes this check.
            if (txtReceiver.Text == "" || txtORNum.Text == "")
            {
                MessageBox.Show("You can't leave the Receiver and O. R. Number empty.", "Refund", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txtReceiver.Select();
                return;
            }

            // Compares against the ceiling taken at load, not against the amount the user may have
            // changed since.
            if (Amount < Convert.ToDouble(PRMSClasses.Utilities.Uncomma(txtAmount.Text)))
            {
                // Equal amounts pass. With Amount 1500, a refund of 1500 goes on, while 1500.01
                // stops here.
                MessageBox.Show("Refund amount is greater than the deposit.", "Refund", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                txtAmount.Select();
                return;
            }

            DialogResult dialogResult = MessageBox.Show("Are you sure you want to refund this deposit?", "Refund", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dialogResult == DialogResult.No)
            {
                // Answering No keeps every input and leaves the dialog open.
                txtReceiver.Select();
                return;
            }

            Room = new Rooms(PRMSClasses);
            // A new Payment is built from the shared handle on each confirmed click.
            Payment = new Payment(PRMSClasses);

            // The original deposit amount is passed along with the refund amount, so the call sees
            // both values.
            if (Payment.Refund(RRoomID, txtORNum.Text, Convert.ToDouble(PRMSClasses.Utilities.Uncomma(txtAmount.Text)), txtReceiver.Text, txtPayDate.Text, Amount))
            {
                MessageBox.Show("Deposit refunded.", "Refund", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // DialogResult is set to OK before Close, so OnClosing leaves it as is and the
                // caller sees OK.
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                // The dialog stays open with all input kept, so the user can correct it and try
                // again.
                MessageBox.Show("Unable to save refund.", "Refund", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                txtAmount.Select();
            }
        }

        /// <summary>
        /// Any close other than a successful refund reports No to the caller, including the window
        /// close box.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
                DialogResult = DialogResult.No;
        }
    }
}
