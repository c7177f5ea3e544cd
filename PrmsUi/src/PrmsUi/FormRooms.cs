/*
 * Lists the rooms of one room type, opens FormRoom to add or rename a room, and removes a room
 * through UpdateRoom. RoomType must be set before the form is shown, because Load uses it for the
 * title and to look up roomTypeId, which every later list load and FormRoom call reuses. The Rooms
 * instance made in Load serves every later call, and the list is bound again after each change
 * that succeeds.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using PRMS;

namespace PRMSUI
{
    /// <summary>
    /// Lists the active rooms of one room type, named through RoomType, and adds, renames or
    /// deletes them.
    /// </summary>
    public class FormRooms : Form
    {
        private ListBox lstRooms;
        private Button btnNewRoom;
        private Button btnEditRoom;
        private Button btnDelRoom;
        private Panel panel1;
        private IContainer components = null;

        private PRMSClasses PRMSClasses;
        private Rooms Rooms;
        private string roomType;
        private int roomTypeId;

        public FormRooms(PRMSClasses PRMSClasses)
        {
            InitializeComponent();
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

        private void InitializeComponent()
        {
            lstRooms = new ListBox();
            btnNewRoom = new Button();
            btnEditRoom = new Button();
            btnDelRoom = new Button();
            panel1 = new Panel();
            panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstRooms
            // 
            lstRooms.BorderStyle = BorderStyle.FixedSingle;
            lstRooms.Location = new Point(3, 3);
            lstRooms.Name = "lstRooms";
            lstRooms.Size = new Size(160, 171);
            lstRooms.TabIndex = 0;
            // 
            // btnNewRoom
            // 
            btnNewRoom.BackColor = Color.SteelBlue;
            btnNewRoom.ForeColor = Color.White;
            btnNewRoom.Location = new Point(169, 3);
            btnNewRoom.Name = "btnNewRoom";
            btnNewRoom.Size = new Size(85, 23);
            btnNewRoom.TabIndex = 1;
            btnNewRoom.Text = "New Room";
            btnNewRoom.UseVisualStyleBackColor = false;
            btnNewRoom.Click += new EventHandler(btnNewRoom_Click);
            // 
            // btnEditRoom
            // 
            btnEditRoom.BackColor = Color.SteelBlue;
            btnEditRoom.ForeColor = Color.White;
            btnEditRoom.Location = new Point(169, 32);
            btnEditRoom.Name = "btnEditRoom";
            btnEditRoom.Size = new Size(85, 23);
            btnEditRoom.TabIndex = 2;
            btnEditRoom.Text = "Edit Room";
            btnEditRoom.UseVisualStyleBackColor = false;
            btnEditRoom.Click += new EventHandler(btnEditRoom_Click);
            // 
            // btnDelRoom
            // 
            btnDelRoom.BackColor = Color.SteelBlue;
            btnDelRoom.ForeColor = Color.White;
            btnDelRoom.Location = new Point(169, 61);
            btnDelRoom.Name = "btnDelRoom";
            btnDelRoom.Size = new Size(85, 23);
            btnDelRoom.TabIndex = 3;
            btnDelRoom.Text = "Delete Room";
            btnDelRoom.UseVisualStyleBackColor = false;
            btnDelRoom.Click += new EventHandler(btnDelRoom_Click);
            // 
            // panel1
            // 
            panel1.Controls.Add(lstRooms);
            panel1.Controls.Add(btnNewRoom);
            panel1.Controls.Add(btnEditRoom);
            panel1.Controls.Add(btnDelRoom);
            panel1.Location = new Point(2, 9);
            panel1.Name = "panel1";
            panel1.Size = new Size(258, 178);
            panel1.TabIndex = 0;
            // 
            // FormRooms
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(264, 190);
            this.Controls.Add(panel1);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ForeColor = Color.Black;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormRooms";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Rooms";
            this.Load += new EventHandler(FormRooms_Load);
            panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The room type's displayed name; the list shows its active rooms.
        /// </summary>
        internal string RoomType { set { roomType = value; } }

        private void FormRooms_Load(object sender, EventArgs e)
        {
            Text = "Rooms: " + roomType;
            Rooms = new Rooms(PRMSClasses);
            roomTypeId = Rooms.GetID("RoomType", "RoomTypeID", "RoomType", roomType, true);
            LoadRooms();
        }

        private void LoadRooms()
        {
            // With these set, each item shows its Room text and SelectedValue yields its RoomID,
            // which edit and delete convert to an int.
            lstRooms.DisplayMember = "Room";
            lstRooms.ValueMember = "RoomID";
            lstRooms.DataSource = Rooms.LoadRooms(roomTypeId);
        }

        /// <summary>
        /// Opens FormRoom on the Room table; roomId 0 makes it a new room.
        /// </summary>
        private void ShowRoom(string text, int roomId)
        {
            FormRoom newEdit = new FormRoom(PRMSClasses);
            newEdit.Text = text;
            newEdit.Ttable = "Room";
            newEdit.RoomTypeId = roomTypeId;
            newEdit.RoomId = roomId;
            // Oldname takes the selected room's text, also when roomId is 0.
            newEdit.Oldname = lstRooms.Text;
            // ShowDialog blocks until FormRoom closes, so Changed is read only after the user is
            // done; a form shown this way is not disposed when it closes, hence the Dispose call.
            newEdit.ShowDialog();
            if (newEdit.Changed) LoadRooms();
            newEdit.Dispose();
        }

        private void btnNewRoom_Click(object sender, EventArgs e)
        {
            ShowRoom("New Room", 0);
        }

        private void btnEditRoom_Click(object sender, EventArgs e)
        {
            // With nothing selected, SelectedIndex is -1 and the click does nothing.
            if (lstRooms.SelectedIndex < 0)
                return;
            ShowRoom("Edit Room: " + lstRooms.Text, Convert.ToInt32(lstRooms.SelectedValue));
        }

        /// <summary>
        /// Deleting makes the room inactive; FormRoom makes it active again when a new room gets
        /// its name.
        /// </summary>
        private void btnDelRoom_Click(object sender, EventArgs e)
        {
            if (lstRooms.SelectedIndex < 0)
                return;
            // The YesNo box returns only Yes or No, so only No stops the delete.
            if (MessageBox.Show("Are you sure you want to delete the selected room.", "Room: " + lstRooms.Text,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;

            // On failure the list keeps its old contents.
            if (!Rooms.UpdateRoom(Convert.ToInt32(lstRooms.SelectedValue), false))
                MessageBox.Show("Unable to delete room.", "Room", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            else
                LoadRooms();
        }
    }
}
