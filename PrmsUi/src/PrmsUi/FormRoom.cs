/*
 * Adds or renames one name entry in a Room, RoomType, Bed or RateType table through a Rooms object
 * built from the shared PRMSClasses. Before the dialog is shown, the caller sets Ttable to pick
 * the table, sets the title Text to pick New or Edit mode by substring, and sets RoomId,
 * RoomTypeId and Oldname for the data call. Pressing Save trims the name, runs a Rooms existence
 * query to find duplicates, then calls the matching save, update or edit method. Changed turns
 * true only after one of those calls returns true, so the caller can read it once the dialog
 * returns.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using PRMS;

namespace PRMSUI
{
    public class FormRoom : Form
    {
        private Label label1;
        private Button btnSave;
        private TextBox txtNewName;
        private Panel panel1;
        private IContainer components = null;

        /// <summary>
        /// Handed to the constructor of every Rooms object that the Save handler creates.
        /// </summary>
        private PRMSClasses PRMSClasses;

        /// <summary>
        /// Replaced by a new Rooms instance at the start of each table branch in btnSave_Click.
        /// </summary>
        private Rooms Rooms;
        /// <summary>
        /// Compared against Room, RoomType, Bed and RateType in btnSave_Click; any other value
        /// makes Save do nothing after the empty-name check.
        /// </summary>
        private string table;
        /// <summary>
        /// Set only after a save, update or edit call returns true, and never set back to false in
        /// this class.
        /// </summary>
        private bool changed = false;
        /// <summary>
        /// roomId names the room being edited and lets the duplicate check accept a match on that
        /// same room; roomTypeId scopes RoomExists and is also the id passed to EditTableItem for
        /// RoomType, Bed and RateType edits.
        /// </summary>
        private int roomId, roomTypeId;
        /// <summary>
        /// Passed as the previous name to every EditTableItem call.
        /// </summary>
        private string oldname;

        /// <summary>
        /// Keeps PRMSClasses for building Rooms objects on Save; the other inputs arrive later
        /// through the setters.
        /// </summary>
        public FormRoom(PRMSClasses PRMSClasses)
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

        /// <summary>
        /// The label, the name box and Save sit inside panel1. Save carries DialogResult.Cancel, so
        /// when the form is shown modally a click closes it unless the handler sets DialogResult
        /// back to None.
        /// </summary>
        private void InitializeComponent()
        {
            label1 = new Label();
            btnSave = new Button();
            txtNewName = new TextBox();
            panel1 = new Panel();
            panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 5);
            label1.Name = "label1";
            label1.Size = new Size(58, 13);
            label1.TabIndex = 0;
            label1.Text = "New Name";
            // 
            // btnSave
            // 
            btnSave.BackColor = Color.SteelBlue;
            btnSave.DialogResult = DialogResult.Cancel;
            btnSave.ForeColor = Color.White;
            btnSave.Location = new Point(155, 30);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(75, 23);
            btnSave.TabIndex = 1;
            btnSave.Text = "Save";
            btnSave.UseVisualStyleBackColor = false;
            btnSave.Click += new EventHandler(btnSave_Click);
            // 
            // txtNewName
            // 
            txtNewName.BorderStyle = BorderStyle.FixedSingle;
            txtNewName.Location = new Point(76, 3);
            txtNewName.Name = "txtNewName";
            txtNewName.Size = new Size(154, 21);
            txtNewName.TabIndex = 0;
            // 
            // panel1
            // 
            panel1.Controls.Add(label1);
            panel1.Controls.Add(txtNewName);
            panel1.Controls.Add(btnSave);
            panel1.Location = new Point(2, 9);
            panel1.Name = "panel1";
            panel1.Size = new Size(252, 58);
            panel1.TabIndex = 0;
            // 
            // FormRoom
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(258, 68);
            this.Controls.Add(panel1);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ForeColor = Color.Black;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MaximumSize = new Size(278, 151);
            this.MinimizeBox = false;
            this.Name = "FormRoom";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Room ";
            this.Load += new EventHandler(FormRoom_Load);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Read by the caller after the dialog closes, to learn whether a write succeeded.
        /// </summary>
        internal bool Changed
        {
            get
            {
                return changed;
            }
        }

        /// <summary>
        /// Must be set before Save is pressed, because its value picks the branch in btnSave_Click.
        /// </summary>
        internal string Ttable { set { table = value; } }

        internal int RoomId { set { roomId = value; } }

        internal int RoomTypeId { set { roomTypeId = value; } }

        internal string Oldname { set { oldname = value; } }

        /// <summary>
        /// Runs the empty-name guard, then at most one branch chosen by table; each branch runs a
        /// duplicate query, then the New or Edit action picked by whether Text contains that mode's
        /// phrase.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Whitespace-only names count as empty: the text box is selected again and nothing is
            // written.
            if (txtNewName.Text.Trim() == "")
            {
                txtNewName.Select();
                return;
            }
            bool exists = false;

            DataTable dtable = null;
            int l;

            if (table == "Room")
            {
                Rooms = new Rooms(PRMSClasses);
                // Room names are checked within one room type: RoomExists gets roomTypeId and the
                // trimmed name, and each returned row has a room id in column 0 and a flag in
                // column 1.
                dtable = Rooms.RoomExists(roomTypeId, txtNewName.Text.Trim());
                if (dtable.Rows.Count > 0)
                {
                    for (l = 0; l < dtable.Rows.Count; l++)
                    {
                        // A row with its flag true blocks the name unless it is the room being
                        // edited. For example, when editing room 7, a row (7, true) passes while
                        // (9, true) shows the duplicate message; with roomId 0, any flagged row
                        // blocks. A row with its flag false only sets exists.
                        if (Convert.ToBoolean(dtable.Rows[l][1]) == true)
                        {
                            if (roomId != 0)
                            {
                                if (Convert.ToInt32(dtable.Rows[l][0]) != roomId)
                                {
                                    MessageBox.Show("Room already exists.", "Room", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    txtNewName.Focus();
                                    txtNewName.Select();
                                    return;
                                }
                            }
                            else
                            {
                                MessageBox.Show("Room already exists.", "Room", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                txtNewName.Focus();
                                txtNewName.Select();
                                return;
                            }
                        }
                        else
                            exists = true;
                    }
                }

                // In New mode with exists set, the name already has a row whose flag is false.
                // Instead of inserting, the code passes the ID that GetRoomID returns for that
                // name (with false) to UpdateRoom with true.
                if (Text.Contains("New Room"))
                {
                    if (exists)
                    {
                        if (!Rooms.UpdateRoom(Rooms.GetRoomID(txtNewName.Text.Trim(), false), true))
                        {
                            MessageBox.Show("Unable to save new room.", "Room", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            txtNewName.Focus();
                            txtNewName.Select();
                        }
                        else
                        {
                            changed = true;
                        }
                    }
                    else
                    {
                        // When no row matched at all, a new Room row is inserted under roomTypeId.
                        if (!Rooms.SaveNewTableItem("Room", "RoomTypeID", "Room", roomTypeId, txtNewName.Text.Trim()))
                        {
                            MessageBox.Show("Unable to save new room.", "Room", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            txtNewName.Focus();
                            txtNewName.Select();
                        }
                        else
                        {

                            changed = true;
                        }
                    }
                }

                // Edit mode renames roomId; the exists flag is not consulted here, so only flagged
                // rooms with another id were rejected above.
                if (this.Text.Contains("Edit Room"))
                {
                    if (!Rooms.EditTableItem("Room", "RoomID", "Room", roomId, txtNewName.Text.Trim(), oldname))
                    {
                        MessageBox.Show("Unable to edit room.", "Room", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        txtNewName.Focus();
                        txtNewName.Select();
                    }
                    else
                    {
                        changed = true;
                    }
                }

                // Closes once the save went through; after a failed one Save's DialogResult is
                // undone, so the dialog stays open with the name.
                if (changed)
                    Close();
                else
                    DialogResult = DialogResult.None;
            }

            if (table == "RoomType")
            {
                Rooms = new Rooms(PRMSClasses);
                // The RoomType, Bed and RateType branches share one pattern: TableItemExists
                // returns rows whose column 2 is a flag, and any row with that flag true makes the
                // name a duplicate. Unlike in the Room branch, rows with the flag false are
                // ignored and no id is compared.
                dtable = Rooms.TableItemExists(table, "RoomType", txtNewName.Text.Trim());
                if (dtable.Rows.Count > 0)
                    for (l = 0; l < dtable.Rows.Count; l++)
                        if (Convert.ToBoolean(dtable.Rows[l][2]) == true)
                            exists = true;

                if (this.Text.Contains("New Room Type"))
                {
                    if (!exists)
                    {
                        if (!Rooms.SaveNewTableItem("RoomType", "", "RoomType", 0, txtNewName.Text.Trim()))
                        {
                            MessageBox.Show("Unable to save new room type.", "Room Type", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            txtNewName.Focus();
                            txtNewName.Select();
                        }
                        else
                            changed = true;
                    }
                    else
                    {
                        MessageBox.Show("Room type already exists.", "Room Type", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtNewName.Focus();
                        txtNewName.Select();
                        return;
                    }
                }

                // Because no id is compared, any flagged row with the new name counts as existing,
                // including the item being renamed.
                if (this.Text.Contains("Edit Room Type"))
                {
                    if (!exists)
                    {
                        if (!Rooms.EditTableItem("RoomType", "RoomTypeID", "RoomType", roomTypeId, txtNewName.Text.Trim(), oldname))
                        {
                            MessageBox.Show("Unable to edit room type.", "Room Type", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            txtNewName.Focus();
                            txtNewName.Select();
                        }
                        else
                            changed = true;
                    }
                    else
                    {
                        MessageBox.Show("Room type already exists.", "Room Type", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtNewName.Focus();
                        txtNewName.Select();
                        return;
                    }
                }

                // Uses the same close rule as the Room branch.
                if (changed)
                    Close();
                else
                    DialogResult = DialogResult.None;
            }

            // Bed and Rate Type branches never call Close: Save's DialogResult closes the dialog
            // unless a failed save undoes it.
            if (table == "Bed")
            {
                Rooms = new Rooms(PRMSClasses);

                if (txtNewName.Text.Trim() == "")
                    return;

                // The Bed check reads the same column 2 flag as RoomType; a duplicate stops before
                // any write.
                dtable = Rooms.TableItemExists(table, "Bed", txtNewName.Text.Trim());
                if (dtable.Rows.Count > 0)
                {
                    for (l = 0; l < dtable.Rows.Count; l++)
                    {
                        if (Convert.ToBoolean(dtable.Rows[l][2]) == true)
                            exists = true;
                    }
                }

                if (this.Text.Contains("New Bed"))
                {
                    if (!exists)
                    {
                        if (!Rooms.SaveNewTableItem("Bed", "", "Bed", 0, txtNewName.Text.Trim()))
                        {
                            MessageBox.Show("Unable to save new bed.", "Bed", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            txtNewName.Focus();
                            txtNewName.Select();
                            // Resetting DialogResult here cancels the Cancel result that the Save
                            // button carries, so a failed insert leaves the dialog open.
                            DialogResult = DialogResult.None;
                            return;
                        }
                        else
                            changed = true;
                    }
                    else
                    {
                        MessageBox.Show("Bed already exists.", "Bed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtNewName.Focus();
                        txtNewName.Select();
                        return;
                    }
                }

                if (this.Text.Contains("Edit Bed"))
                {
                    if (!exists)
                    {
                        // For beds, the roomTypeId field carries the BedID of the item being
                        // renamed.
                        if (!Rooms.EditTableItem("Bed", "BedID", "Bed", roomTypeId, txtNewName.Text.Trim(), oldname))
                        {
                            MessageBox.Show("Unable to edit bed.", "Bed", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            txtNewName.Focus();
                            txtNewName.Select();
                            DialogResult = DialogResult.None;
                        }
                        else
                            changed = true;
                    }
                    else
                    {
                        MessageBox.Show("Bed already exists.", "Bed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtNewName.Focus();
                        txtNewName.Select();
                    }
                }
            }

            if (table == "RateType")
            {
                Rooms = new Rooms(PRMSClasses);

                if (txtNewName.Text.Trim() == "")
                    return;

                // The RateType check matches the Bed check; the table and column names are passed
                // literally.
                dtable = Rooms.TableItemExists("RateType", "RateType", txtNewName.Text.Trim());
                if (dtable.Rows.Count > 0)
                {
                    for (l = 0; l < dtable.Rows.Count; l++)
                    {
                        if (Convert.ToBoolean(dtable.Rows[l][2]) == true)
                            exists = true;
                    }
                }

                if (this.Text.Contains("New Rate Type"))
                {
                    if (!exists)
                    {
                        if (!Rooms.SaveNewTableItem("RateType", "", "RateType", 0, txtNewName.Text.Trim()))
                        {
                            MessageBox.Show("Unable to save new rate type.", "Rate Type", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            txtNewName.Focus();
                            txtNewName.Select();
                            DialogResult = DialogResult.None;
                            return;
                        }
                        else
                            changed = true;
                    }
                    else
                    {
                        MessageBox.Show("Rate type already exists.", "Rate Type", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtNewName.Focus();
                        txtNewName.Select();
                        return;
                    }
                }

                // Follows the same rule as a Bed edit, written as an else-if chain; the RateTypeID
                // value also comes from roomTypeId.
                if (this.Text.Contains("Edit Rate Type"))
                {
                    if (exists)
                    {
                        MessageBox.Show("Rate type already exists.", "Rate Type", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtNewName.Focus();
                        txtNewName.Select();
                    }
                    else if (!Rooms.EditTableItem("RateType", "RateTypeID", "RateType", roomTypeId, txtNewName.Text.Trim(), oldname))
                    {
                        MessageBox.Show("Unable to edit rate type.", "Rate Type", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        txtNewName.Focus();
                        txtNewName.Select();
                        DialogResult = DialogResult.None;
                    }
                    else
                        changed = true;
                }
            }
        }

        /// <summary>
        /// Puts the cursor in the name box as soon as the dialog opens.
        /// </summary>
        private void FormRoom_Load(object sender, EventArgs e)
        {
            txtNewName.Select();
        }
    }
}
