/*
 * A Windows Forms screen for maintaining room types, beds and rate types, and for showing the
 * price of each combination in a four-column grid. Each non-empty room type name gets one grid
 * row, with per-row combo cells for bed and rate type, and a read-only rate column. Rates are
 * found by turning the three displayed names into ids with Rooms.GetID and passing the ids to
 * Rooms.GetRate. LoadData must run before any button or grid handler, because Rooms and the three
 * tables are only assigned there. New, edit and delete actions go through dialogs or Rooms calls,
 * then reload everything when something changed.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PRMS;

namespace PRMSUI{
/// <summary>
/// Grid column indexes 0 to 3 used throughout are Room Type, Bed, Rate Type and Rate, in the order
/// InitializeComponent adds the columns.
/// </summary>
public class FormManageRooms
	:Form{
	private System.ComponentModel.IContainer components = null;
	private System.Windows.Forms.DataGridView grdRoomConfig;
	private System.Windows.Forms.Button btnEditRate;
	private System.Windows.Forms.Button btnNewRoomType;
	private System.Windows.Forms.Button btnShowRooms;
	private System.Windows.Forms.Button btnEditRoomType;
	private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
	private System.Windows.Forms.Button btnEditRateType;
	private System.Windows.Forms.Button btnNewBed;
	private System.Windows.Forms.Button btnEditBedConfig;
	private System.Windows.Forms.Button btnNewRateType;
	private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
	private System.Windows.Forms.Panel panel1;
	private System.Windows.Forms.Button btnDelBedConfig;
	private System.Windows.Forms.Button btnDelRoomType;
	private System.Windows.Forms.Button btnDelRateType;
	private System.Windows.Forms.DataGridViewComboBoxColumn Column4;
	private System.Windows.Forms.DataGridViewComboBoxColumn Column2;
	private System.Windows.Forms.HelpProvider helpProvider1;
	
	/// <summary>
	/// Created anew on every LoadData and used for every id lookup, rate query and delete; it is
	/// null until LoadData has run.
	/// </summary>
	private PRMS.Rooms Rooms;
	/// <summary>
	/// Tables from the last load, with the display name in column 1; for roomType, column 0 is read
	/// as the id when deleting.
	/// </summary>
	private System.Data.DataTable roomType, beds, rateType;
	/// <summary>
	/// Working cells that receive the next row's list; DataToGrid replaces each one after it is
	/// placed in a row.
	/// </summary>
	private System.Windows.Forms.DataGridViewComboBoxCell cboBeds, cboRateType;
	/// <summary>
	/// The most recent FormRoom dialog, disposed by each handler once its Changed flag has been
	/// read.
	/// </summary>
	private FormRoom newEdit;
	private PRMS.PRMSClasses PRMSClasses;

	/// <summary>
	/// Only builds the controls and keeps PRMSClasses; the grid stays empty until the caller runs
	/// LoadData.
	/// </summary>
	public FormManageRooms(PRMS.PRMSClasses PRMSClasses){
		InitializeComponent();
		this.PRMSClasses=PRMSClasses;
		}
		
	/// <summary>
	/// Full refresh: empties the grid, reloads all three lists and rebuilds every row. Any bed or
	/// rate choice made in the grid goes back to the first item.
	/// </summary>
	public void LoadData(){
		// Dropping all rows first lets DataToGrid append from index 0 without leaving duplicates
		// from the previous load.
		grdRoomConfig.RowCount=0;
		Rooms=new PRMS.Rooms(PRMSClasses);
		roomType=Rooms.LoadRoomType(true);
		beds=Rooms.LoadBeds(true);
		rateType=Rooms.LoadRateType(true);
		DataToGrid();
		// Must come after DataToGrid, because LoadRates reads the names that DataToGrid has just
		// placed in the cells.
		LoadRates();
		}
	
	/// <summary>
	/// Builds a fresh combo cell for every row. A DataGridView cell instance can sit in only one
	/// row, so a new cell is created after each assignment and the next row gets its own list.
	/// </summary>
	private void DataToGrid(){
		cboBeds=new DataGridViewComboBoxCell();
		cboRateType=new DataGridViewComboBoxCell();

		if(roomType != null){
			for(int i=0;i<roomType.Rows.Count;i++){
				// Room types with an empty name get no row, so a table holding A, an empty name
				// and C gives two grid rows, A and C.
				if(Convert.ToString(roomType.Rows[i][1]) != ""){
					grdRoomConfig.Rows.Add();
					// Rows.Count-1 is the row that Rows.Add just appended.
					grdRoomConfig[0,grdRoomConfig.Rows.Count-1].Value=Convert.ToString(roomType.Rows[i][1]);
					}
				}
				
			// Every row gets the full bed and rate type lists; the rows differ only in which item
			// is selected later.
			for(int i=0;i<grdRoomConfig.Rows.Count;i++){
				if(beds != null & beds.Rows.Count > 0){
					for(int j=0;j<beds.Rows.Count;j++)
						if(Convert.ToString(beds.Rows[j][1]) != "")
							cboBeds.Items.Add(Convert.ToString(beds.Rows[j][1]));
							
					grdRoomConfig[1,i]=cboBeds;
					// Each row starts on the first bed name in load order. Rows whose name is
					// empty in the table are skipped, so the list has only the usable names, and
					// with none the cell stays empty.
					if(cboBeds.Items.Count > 0)
						grdRoomConfig[1,i].Value=cboBeds.Items[0];
					cboBeds=new DataGridViewComboBoxCell();
					}
				
				if(rateType != null & rateType.Rows.Count > 0){
					for(int j=0;j<rateType.Rows.Count;j++)
						if(Convert.ToString(rateType.Rows[j][1]) != "")
							cboRateType.Items.Add(Convert.ToString(rateType.Rows[j][1]));

					grdRoomConfig[2,i]=cboRateType;
					// Rate type defaults to the first listed name, just as bed does. LoadRates
					// then looks up the price for this starting combination.
					if(cboRateType.Items.Count > 0)
						grdRoomConfig[2,i].Value=cboRateType.Items[0];
					cboRateType=new DataGridViewComboBoxCell();
					}
				
				}// end for(int i=0;i<grdRoomConfig.Rows.Count;i++)
			}// end if(roomType != null)
		}
		
	/// <summary>
	/// Neither Oldname nor RoomTypeId is set, which leaves the dialog to add a new RoomType entry.
	/// </summary>
	private void btnNewRoomType_Click(object sender, System.EventArgs e){
		newEdit=new FormRoom(PRMSClasses);
		newEdit.Text="New Room Type";
		newEdit.Ttable="RoomType";
		newEdit.ShowDialog();
		// Reloads only when the dialog reports a change, so cancelling keeps the current grid
		// choices.
		if(newEdit.Changed) LoadData();
		// Disposed only after Changed has been read, because the flag lives on the closed dialog.
		newEdit.Dispose();
		}

	private void btnEditRoomType_Click(object sender, System.EventArgs e){
		// CurrentRow is used below, so an empty grid returns here before anything reads it.
		if(grdRoomConfig.RowCount == 0)
			return;
			
		string roomTypeName=Convert.ToString(grdRoomConfig[0,grdRoomConfig.CurrentRow.Index].Value);
		// The id is looked up again by the displayed name rather than taken from the loaded table.
		int roomTypeId=Rooms.GetID("RoomType","RoomTypeID","RoomType",roomTypeName,true);
			
		newEdit=new FormRoom(PRMSClasses);
		newEdit.Text="Edit Room Type: " + roomTypeName;
		newEdit.Ttable="RoomType";
		newEdit.Oldname=roomTypeName;
		newEdit.RoomTypeId=roomTypeId;
		newEdit.ShowDialog();
		if(newEdit.Changed) LoadData();
		newEdit.Dispose();
		}
	
	private void btnNewBed_Click(object sender, System.EventArgs e){
		newEdit=new FormRoom(PRMSClasses);
		newEdit.Text="New Bed";
		newEdit.Ttable="Bed";
		newEdit.ShowDialog();
		if(newEdit.Changed) LoadData();
		newEdit.Dispose();
		}

	private void btnEditBedConfig_Click(object sender, System.EventArgs e){
		if(grdRoomConfig.RowCount == 0)
			return;
		// An empty bed cell means no bed list was loaded for this row, so there is nothing to
		// edit.
		if(Convert.ToString(grdRoomConfig[1,grdRoomConfig.CurrentCell.RowIndex].Value)=="")
			return;
		
		// Reads the bed text of the current row, which is the last committed combo choice.
		string bedName=Convert.ToString(grdRoomConfig[1,grdRoomConfig.CurrentRow.Index].Value);
		int bedId=Rooms.GetID("Bed","BedID","Bed",bedName,true);
		
		newEdit=new FormRoom(PRMSClasses);
		newEdit.Text="Edit Bed: " + bedName;
		newEdit.Ttable="Bed";
		newEdit.Oldname=bedName;
		// The dialog's RoomTypeId property also carries the bed id here. Ttable tells it which
		// table the id belongs to.
		newEdit.RoomTypeId=bedId;
		newEdit.ShowDialog();
		if(newEdit.Changed) LoadData();
		newEdit.Dispose();
		}
		
	private void btnNewRateType_Click(object sender, System.EventArgs e){
		newEdit=new FormRoom(PRMSClasses);
		newEdit.Text="New Rate Type";
		newEdit.Ttable="RateType";
		newEdit.ShowDialog();
		if(newEdit.Changed) LoadData();
		newEdit.Dispose();
		}

	private void btnEditRateType_Click(object sender, System.EventArgs e){
		if(grdRoomConfig.RowCount == 0)
			return;
		// An empty rate type cell means no rate type list was loaded for this row.
		if(Convert.ToString(grdRoomConfig[2,grdRoomConfig.CurrentCell.RowIndex].Value)=="")
			return;
		
		string rateTypeName=Convert.ToString(grdRoomConfig[2,grdRoomConfig.CurrentRow.Index].Value);
		int rateTypeId=Rooms.GetID("RateType","RateTypeID","RateType",rateTypeName,true);
			
		newEdit=new FormRoom(PRMSClasses);
		newEdit.Text="Edit Rate Type: " + rateTypeName;
		newEdit.Ttable="RateType";
		newEdit.Oldname=rateTypeName;
		// RoomTypeId carries the rate type id, with Ttable set to "RateType".
		newEdit.RoomTypeId=rateTypeId;
		newEdit.ShowDialog();
		if(newEdit.Changed) LoadData();
		newEdit.Dispose();
		}
	
	private void btnShowRooms_Click(object sender, System.EventArgs e){
		// Without rows there is no current room type to show.
		if(grdRoomConfig.RowCount == 0)
			return;
			
		FormRooms frmRooms=new FormRooms(PRMSClasses);
		// The room type is passed by its displayed name, not by id.
		frmRooms.RoomType=Convert.ToString(grdRoomConfig[0,grdRoomConfig.CurrentRow.Index].Value);
		frmRooms.ShowDialog();
		frmRooms.Dispose();
		}

	/// <summary>
	/// Rates are editable only for a room type that has rooms. The dialog gets the row's four
	/// displayed texts: type, bed, rate type and the formatted rate. After a change, only the
	/// current row's rate is reloaded.
	/// </summary>
	private void btnEditRate_Click(object sender, System.EventArgs e){
		if(grdRoomConfig.RowCount == 0)
			return;
		// Both cells must have a value, because the rate is keyed by bed and rate type as well as
		// room type.
		if(Convert.ToString(grdRoomConfig[1,grdRoomConfig.CurrentCell.RowIndex].Value)=="" |
			Convert.ToString(grdRoomConfig[2,grdRoomConfig.CurrentCell.RowIndex].Value)=="")
			return;
		
		int rtId=Rooms.GetID("RoomType","RoomTypeID","RoomType",
			grdRoomConfig[0,grdRoomConfig.CurrentRow.Index].Value.ToString(),true);
		// Uses the room type id to fetch its rooms; zero rows shows the message and opens no
		// dialog.
		DataTable dt=Rooms.LoadRooms(rtId);
		if(dt.Rows.Count==0){
			MessageBox.Show("No rooms assigned.","Edit Info",
              MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		else
			{
			int i=grdRoomConfig.CurrentRow.Index;
			// The order here is room type, bed, rate type and rate, as grid columns 0 to 3.
			string []text={Convert.ToString(grdRoomConfig[0,i].Value),
					Convert.ToString(grdRoomConfig[1,i].Value),
					Convert.ToString(grdRoomConfig[2,i].Value),
					Convert.ToString(grdRoomConfig[3,i].Value)};
				
			FormRoomConfig frmRoomConfig=new FormRoomConfig(PRMSClasses,text);
			frmRoomConfig.ShowDialog();
			// The bed and rate choices in the other rows are kept, because this refreshes just the
			// current row rather than calling LoadData.
			if(frmRoomConfig.changed) LoadRate();
			frmRoomConfig.Dispose();
			}
		}

	/// <summary>
	/// Commits the combo edit right away. Without EndEdit the cell still holds its old value while
	/// the change is pending, and LoadRate would price the previous bed or rate type.
	/// </summary>
	private void grdRoomConfig_CurrentCellDirtyStateChanged(object sender, System.EventArgs e){
		grdRoomConfig.EndEdit();
		LoadRate();
		}

	/// <summary>
	/// Shows the rate for the current row's room type, bed and rate type. A result of "0" means no
	/// rate and clears the cell. Otherwise the value goes through Comma for display, so the grid
	/// holds formatted text, not a number.
	/// </summary>
	private void LoadRate(){
		// Each call turns a displayed name back into an id; LoadRate always works on the current
		// row only.
		int rmType=Rooms.GetID("RoomType","RoomTypeID","RoomType",Convert.ToString(grdRoomConfig[0,grdRoomConfig.CurrentRow.Index].Value),true);
		int bed=Rooms.GetID("Bed","BedID","Bed",Convert.ToString(grdRoomConfig[1,grdRoomConfig.CurrentRow.Index].Value),true);
		int rateType=Rooms.GetID("RateType","RateTypeID","RateType",Convert.ToString(grdRoomConfig[2,grdRoomConfig.CurrentRow.Index].Value),true);
		// The rate comes back as a string, and the literal "0" is the only value treated as no
		// rate.
		string rate=Rooms.GetRate(rmType,bed,rateType);
		if(rate != "0")
			grdRoomConfig[3,grdRoomConfig.CurrentRow.Index].Value=PRMSClasses.Utilities.Comma(rate);
		else
			grdRoomConfig[3,grdRoomConfig.CurrentRow.Index].Value="";
		}
		
	/// <summary>
	/// Fills the rate column for every row after a reload. A "0" result leaves the cell untouched.
	/// This leaves it blank, because LoadData has just cleared and rebuilt the rows.
	/// </summary>
	private void LoadRates(){
		string rate=String.Empty;
		int rmType,bed,rateType;
		// Each row is priced on its own with three name-to-id lookups and one GetRate call, so a
		// reload makes four Rooms calls per row.
		for(int i=0;i<grdRoomConfig.Rows.Count;i++){
			rmType=Rooms.GetID("RoomType","RoomTypeID","RoomType",Convert.ToString(grdRoomConfig[0,i].Value),true);
			bed=Rooms.GetID("Bed","BedID","Bed",Convert.ToString(grdRoomConfig[1,i].Value),true);
			rateType=Rooms.GetID("RateType","RateTypeID","RateType",Convert.ToString(grdRoomConfig[2,i].Value),true);
			rate=Rooms.GetRate(rmType,bed,rateType);
			if(rate != "0")
				grdRoomConfig[3,i].Value=PRMSClasses.Utilities.Comma(rate);
			}
		}

	private void btnDelRoomType_Click(object sender, System.EventArgs e){
		if(grdRoomConfig.RowCount == 0)
			return;
	
		// Read before the confirmation so the name can appear in the message title.
		string roomTypeName=Convert.ToString(grdRoomConfig[0,grdRoomConfig.CurrentRow.Index].Value);

		// Only a No answer stops the delete; a Yes answer continues.
		if(MessageBox.Show("Are you sure you want to delete the selected room type.",
            "Room Type: " + roomTypeName,
            MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.No)
					return;
						
		// A true return means the delete was refused because active reservations use the item.
		// The grid reloads only when the delete went through.
		if(Rooms.DelRoomType(Convert.ToInt32(roomType.Rows[grdRoomConfig.CurrentRow.Index][0]))){
			MessageBox.Show("The selected room type has pending room reservation.","Room Type: " + roomTypeName,
		       MessageBoxButtons.OK,MessageBoxIcon.Stop);
			}
		else
			LoadData();
		}

	private void btnDelBedConfig_Click(object sender, System.EventArgs e){
		if(grdRoomConfig.RowCount == 0)
			return;
		if(Convert.ToString(grdRoomConfig[1,grdRoomConfig.CurrentCell.RowIndex].Value)=="")
			return;

		string name=Convert.ToString(grdRoomConfig[1,grdRoomConfig.CurrentRow.Index].Value);
			
		if(MessageBox.Show("Are you sure you want to delete the selected bed.",
            "Bed: " + name,
            MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.No)
					return;

		// The bed is identified by its displayed name, so this id comes from the current row's
		// combo value.
		int bed=Rooms.GetID("Bed","BedID","Bed",name,true);
	
		// Same rule as room types: a true result means the bed is in use, and nothing is
		// reloaded.
		if(Rooms.DelBed(bed))
			MessageBox.Show("The selected bed is used in an active reservation.","Bed: " + name,
		       MessageBoxButtons.OK,MessageBoxIcon.Stop);
		else
			LoadData();
		}

	private void btnDelRateType_Click(object sender, System.EventArgs e){
		if(grdRoomConfig.RowCount == 0)
			return;
		if(Convert.ToString(grdRoomConfig[2,grdRoomConfig.CurrentCell.RowIndex].Value)=="")
			return;
		
		string rateTypeName=Convert.ToString(grdRoomConfig[2,grdRoomConfig.CurrentRow.Index].Value);

		if(MessageBox.Show("Are you sure you want to delete the selected rate type.",
            "Rate Type: " + rateTypeName,
            MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.No)
					return;

		// Looked up only after the user confirms, so cancelling costs no query.
		int rateType=Rooms.GetID("RateType","RateTypeID","RateType",rateTypeName,true);
	
		// A true result means the rate type is in use by an active reservation.
		if(Rooms.DelRateType(rateType))
			MessageBox.Show("The selected rate type is used in an active reservation.","Rate Type: " + rateTypeName,
		       MessageBoxButtons.OK,MessageBoxIcon.Stop);
		else
			LoadData();
		}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		// When disposing is false, only base.Dispose runs.
		if( disposing )
		{
			// components is never assigned in InitializeComponent, so this branch does nothing and
			// the controls are released through base.Dispose.
			if (components != null) 
			{
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}

	/// <summary>
	/// Builds a white panel that holds eleven buttons and the grid. The grid is full-row select
	/// with user adding, deleting and resizing turned off. Its columns are added as Column1,
	/// Column4, Column2, Column3, which gives the Room Type, Bed, Rate Type and Rate order that the
	/// handlers index by number. The room type and rate columns are read-only, so only the two
	/// combo columns can be edited. Both CurrentCellDirtyStateChanged and CellEndEdit are wired to
	/// reprice the current row.
	/// </summary>
	private void InitializeComponent()
	{
		System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1=new System.Windows.Forms.DataGridViewCellStyle();
		System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2=new System.Windows.Forms.DataGridViewCellStyle();
		System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3=new System.Windows.Forms.DataGridViewCellStyle();
		System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4=new System.Windows.Forms.DataGridViewCellStyle();
		this.panel1=new System.Windows.Forms.Panel();
		this.btnDelBedConfig=new System.Windows.Forms.Button();
		this.btnDelRoomType=new System.Windows.Forms.Button();
		this.btnDelRateType=new System.Windows.Forms.Button();
		this.btnNewBed=new System.Windows.Forms.Button();
		this.btnEditBedConfig=new System.Windows.Forms.Button();
		this.btnNewRateType=new System.Windows.Forms.Button();
		this.btnShowRooms=new System.Windows.Forms.Button();
		this.btnEditRoomType=new System.Windows.Forms.Button();
		this.btnEditRateType=new System.Windows.Forms.Button();
		this.btnEditRate=new System.Windows.Forms.Button();
		this.btnNewRoomType=new System.Windows.Forms.Button();
		this.grdRoomConfig=new System.Windows.Forms.DataGridView();
		this.Column1=new System.Windows.Forms.DataGridViewTextBoxColumn();
		this.Column4=new System.Windows.Forms.DataGridViewComboBoxColumn();
		this.Column2=new System.Windows.Forms.DataGridViewComboBoxColumn();
		this.Column3=new System.Windows.Forms.DataGridViewTextBoxColumn();
		this.helpProvider1=new System.Windows.Forms.HelpProvider();
		this.panel1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.grdRoomConfig)).BeginInit();
		this.SuspendLayout();
		//
		//panel1
		//
		this.panel1.Anchor=((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Bottom)
					|System.Windows.Forms.AnchorStyles.Left)
					|System.Windows.Forms.AnchorStyles.Right)));
		this.panel1.BackColor=System.Drawing.Color.White;
		this.panel1.Controls.Add(this.btnDelBedConfig);
		this.panel1.Controls.Add(this.btnDelRoomType);
		this.panel1.Controls.Add(this.btnDelRateType);
		this.panel1.Controls.Add(this.btnNewBed);
		this.panel1.Controls.Add(this.btnEditBedConfig);
		this.panel1.Controls.Add(this.btnNewRateType);
		this.panel1.Controls.Add(this.btnShowRooms);
		this.panel1.Controls.Add(this.btnEditRoomType);
		this.panel1.Controls.Add(this.btnEditRateType);
		this.panel1.Controls.Add(this.btnEditRate);
		this.panel1.Controls.Add(this.btnNewRoomType);
		this.panel1.Controls.Add(this.grdRoomConfig);
		this.panel1.ForeColor=System.Drawing.Color.Black;
		this.panel1.Location=new System.Drawing.Point(13, 13);
		this.panel1.Name="panel1";
		this.panel1.Size=new System.Drawing.Size(762, 473);
		this.panel1.TabIndex=0;
		//
		//btnDelBedConfig
		//
		this.btnDelBedConfig.Anchor=((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left)));
		this.btnDelBedConfig.BackColor=System.Drawing.Color.SteelBlue;
		this.btnDelBedConfig.FlatAppearance.BorderColor=System.Drawing.Color.Black;
		this.btnDelBedConfig.FlatAppearance.MouseOverBackColor=System.Drawing.Color.Chocolate;
		this.btnDelBedConfig.ForeColor=System.Drawing.Color.White;
		this.btnDelBedConfig.Location=new System.Drawing.Point(144, 447);
		this.btnDelBedConfig.Name="btnDelBedConfig";
		this.btnDelBedConfig.Size=new System.Drawing.Size(105, 23);
		this.btnDelBedConfig.TabIndex=8;
		this.btnDelBedConfig.TabStop=false;
		this.btnDelBedConfig.Text="Delete Bed";
		this.btnDelBedConfig.UseVisualStyleBackColor=false;
		this.btnDelBedConfig.Click+=new System.EventHandler(this.btnDelBedConfig_Click);
		//
		//btnDelRoomType
		//
		this.btnDelRoomType.Anchor=((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left)));
		this.btnDelRoomType.BackColor=System.Drawing.Color.SteelBlue;
		this.btnDelRoomType.FlatAppearance.BorderColor=System.Drawing.Color.Black;
		this.btnDelRoomType.FlatAppearance.MouseOverBackColor=System.Drawing.Color.Chocolate;
		this.btnDelRoomType.ForeColor=System.Drawing.Color.White;
		this.btnDelRoomType.Location=new System.Drawing.Point(36, 447);
		this.btnDelRoomType.Name="btnDelRoomType";
		this.btnDelRoomType.Size=new System.Drawing.Size(105, 23);
		this.btnDelRoomType.TabIndex=5;
		this.btnDelRoomType.TabStop=false;
		this.btnDelRoomType.Text="Delete Room Type";
		this.btnDelRoomType.UseVisualStyleBackColor=false;
		this.btnDelRoomType.Click+=new System.EventHandler(this.btnDelRoomType_Click);
		//
		//btnDelRateType
		//
		this.btnDelRateType.Anchor=((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left)));
		this.btnDelRateType.BackColor=System.Drawing.Color.SteelBlue;
		this.btnDelRateType.FlatAppearance.BorderColor=System.Drawing.Color.Black;
		this.btnDelRateType.FlatAppearance.MouseOverBackColor=System.Drawing.Color.Chocolate;
		this.btnDelRateType.ForeColor=System.Drawing.Color.White;
		this.btnDelRateType.Location=new System.Drawing.Point(255, 447);
		this.btnDelRateType.Name="btnDelRateType";
		this.btnDelRateType.Size=new System.Drawing.Size(105, 23);
		this.btnDelRateType.TabIndex=11;
		this.btnDelRateType.TabStop=false;
		this.btnDelRateType.Text="Delete Rate Type";
		this.btnDelRateType.UseVisualStyleBackColor=false;
		this.btnDelRateType.Click+=new System.EventHandler(this.btnDelRateType_Click);
		//
		//btnNewBed
		//
		this.btnNewBed.AccessibleRole=System.Windows.Forms.AccessibleRole.None;
		this.btnNewBed.Anchor=((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left)));
		this.btnNewBed.BackColor=System.Drawing.Color.SteelBlue;
		this.btnNewBed.FlatAppearance.BorderColor=System.Drawing.Color.Black;
		this.btnNewBed.FlatAppearance.MouseOverBackColor=System.Drawing.Color.Chocolate;
		this.btnNewBed.ForeColor=System.Drawing.Color.White;
		this.btnNewBed.Location=new System.Drawing.Point(144, 389);
		this.btnNewBed.Name="btnNewBed";
		this.btnNewBed.Size=new System.Drawing.Size(105, 23);
		this.btnNewBed.TabIndex=6;
		this.btnNewBed.TabStop=false;
		this.btnNewBed.Text="New Bed";
		this.btnNewBed.UseVisualStyleBackColor=false;
		this.btnNewBed.Click+=new System.EventHandler(this.btnNewBed_Click);
		//
		//btnEditBedConfig
		//
		this.btnEditBedConfig.Anchor=((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left)));
		this.btnEditBedConfig.BackColor=System.Drawing.Color.SteelBlue;
		this.btnEditBedConfig.FlatAppearance.BorderColor=System.Drawing.Color.Black;
		this.btnEditBedConfig.FlatAppearance.MouseOverBackColor=System.Drawing.Color.Chocolate;
		this.btnEditBedConfig.ForeColor=System.Drawing.Color.White;
		this.btnEditBedConfig.Location=new System.Drawing.Point(144, 418);
		this.btnEditBedConfig.Name="btnEditBedConfig";
		this.btnEditBedConfig.Size=new System.Drawing.Size(105, 23);
		this.btnEditBedConfig.TabIndex=7;
		this.btnEditBedConfig.TabStop=false;
		this.btnEditBedConfig.Text="Edit Bed ";
		this.btnEditBedConfig.UseVisualStyleBackColor=false;
		this.btnEditBedConfig.Click+=new System.EventHandler(this.btnEditBedConfig_Click);
		//
		//btnNewRateType
		//
		this.btnNewRateType.Anchor=((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left)));
		this.btnNewRateType.BackColor=System.Drawing.Color.SteelBlue;
		this.btnNewRateType.FlatAppearance.BorderColor=System.Drawing.Color.Black;
		this.btnNewRateType.FlatAppearance.MouseOverBackColor=System.Drawing.Color.Chocolate;
		this.btnNewRateType.ForeColor=System.Drawing.Color.White;
		this.btnNewRateType.Location=new System.Drawing.Point(255, 389);
		this.btnNewRateType.Name="btnNewRateType";
		this.btnNewRateType.Size=new System.Drawing.Size(105, 23);
		this.btnNewRateType.TabIndex=9;
		this.btnNewRateType.TabStop=false;
		this.btnNewRateType.Text="New Rate Type";
		this.btnNewRateType.UseVisualStyleBackColor=false;
		this.btnNewRateType.Click+=new System.EventHandler(this.btnNewRateType_Click);
		//
		//btnShowRooms
		//
		this.btnShowRooms.Anchor=((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Right)));
		this.btnShowRooms.BackColor=System.Drawing.Color.SteelBlue;
		this.btnShowRooms.FlatAppearance.BorderColor=System.Drawing.Color.Black;
		this.btnShowRooms.FlatAppearance.MouseOverBackColor=System.Drawing.Color.Chocolate;
		this.btnShowRooms.ForeColor=System.Drawing.Color.White;
		this.btnShowRooms.Location=new System.Drawing.Point(536, 389);
		this.btnShowRooms.Name="btnShowRooms";
		this.btnShowRooms.Size=new System.Drawing.Size(105, 23);
		this.btnShowRooms.TabIndex=1;
		this.btnShowRooms.TabStop=false;
		this.btnShowRooms.Text="Show Rooms";
		this.btnShowRooms.UseVisualStyleBackColor=false;
		this.btnShowRooms.Click+=new System.EventHandler(this.btnShowRooms_Click);
		//
		//btnEditRoomType
		//
		this.btnEditRoomType.Anchor=((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left)));
		this.btnEditRoomType.BackColor=System.Drawing.Color.SteelBlue;
		this.btnEditRoomType.FlatAppearance.BorderColor=System.Drawing.Color.Black;
		this.btnEditRoomType.FlatAppearance.MouseOverBackColor=System.Drawing.Color.Chocolate;
		this.btnEditRoomType.ForeColor=System.Drawing.Color.White;
		this.btnEditRoomType.Location=new System.Drawing.Point(36, 418);
		this.btnEditRoomType.Name="btnEditRoomType";
		this.btnEditRoomType.Size=new System.Drawing.Size(105, 23);
		this.btnEditRoomType.TabIndex=4;
		this.btnEditRoomType.TabStop=false;
		this.btnEditRoomType.Text="Edit Room Type";
		this.btnEditRoomType.UseVisualStyleBackColor=false;
		this.btnEditRoomType.Click+=new System.EventHandler(this.btnEditRoomType_Click);
		//
		//btnEditRateType
		//
		this.btnEditRateType.Anchor=((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left)));
		this.btnEditRateType.BackColor=System.Drawing.Color.SteelBlue;
		this.btnEditRateType.FlatAppearance.BorderColor=System.Drawing.Color.Black;
		this.btnEditRateType.FlatAppearance.MouseOverBackColor=System.Drawing.Color.Chocolate;
		this.btnEditRateType.ForeColor=System.Drawing.Color.White;
		this.btnEditRateType.Location=new System.Drawing.Point(255, 418);
		this.btnEditRateType.Name="btnEditRateType";
		this.btnEditRateType.Size=new System.Drawing.Size(105, 23);
		this.btnEditRateType.TabIndex=10;
		this.btnEditRateType.TabStop=false;
		this.btnEditRateType.Text="Edit Rate Type";
		this.btnEditRateType.UseVisualStyleBackColor=false;
		this.btnEditRateType.Click+=new System.EventHandler(this.btnEditRateType_Click);
		//
		//btnEditRate
		//
		this.btnEditRate.Anchor=((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Right)));
		this.btnEditRate.BackColor=System.Drawing.Color.SteelBlue;
		this.btnEditRate.FlatAppearance.BorderColor=System.Drawing.Color.Black;
		this.btnEditRate.FlatAppearance.MouseOverBackColor=System.Drawing.Color.Chocolate;
		this.btnEditRate.ForeColor=System.Drawing.Color.White;
		this.btnEditRate.Location=new System.Drawing.Point(647, 389);
		this.btnEditRate.Name="btnEditRate";
		this.btnEditRate.Size=new System.Drawing.Size(75, 23);
		this.btnEditRate.TabIndex=2;
		this.btnEditRate.TabStop=false;
		this.btnEditRate.Text="Edit Rate";
		this.btnEditRate.UseVisualStyleBackColor=false;
		this.btnEditRate.Click+=new System.EventHandler(this.btnEditRate_Click);
		//
		//btnNewRoomType
		//
		this.btnNewRoomType.Anchor=((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left)));
		this.btnNewRoomType.BackColor=System.Drawing.Color.SteelBlue;
		this.btnNewRoomType.FlatAppearance.BorderColor=System.Drawing.Color.Black;
		this.btnNewRoomType.FlatAppearance.MouseOverBackColor=System.Drawing.Color.Chocolate;
		this.btnNewRoomType.ForeColor=System.Drawing.Color.White;
		this.btnNewRoomType.Location=new System.Drawing.Point(36, 389);
		this.btnNewRoomType.Name="btnNewRoomType";
		this.btnNewRoomType.Size=new System.Drawing.Size(105, 23);
		this.btnNewRoomType.TabIndex=3;
		this.btnNewRoomType.TabStop=false;
		this.btnNewRoomType.Text="New Room Type";
		this.btnNewRoomType.UseVisualStyleBackColor=false;
		this.btnNewRoomType.Click+=new System.EventHandler(this.btnNewRoomType_Click);
		//
		//grdRoomConfig
		//
		this.grdRoomConfig.AllowUserToAddRows=false;
		this.grdRoomConfig.AllowUserToDeleteRows=false;
		this.grdRoomConfig.AllowUserToResizeColumns=false;
		this.grdRoomConfig.AllowUserToResizeRows=false;
		this.grdRoomConfig.Anchor=((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Bottom)
					|System.Windows.Forms.AnchorStyles.Left)
					|System.Windows.Forms.AnchorStyles.Right)));
		this.grdRoomConfig.BackgroundColor=System.Drawing.Color.White;
		this.grdRoomConfig.ColumnHeadersBorderStyle=System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
		dataGridViewCellStyle1.Alignment=System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
		dataGridViewCellStyle1.BackColor=System.Drawing.Color.SteelBlue;
		dataGridViewCellStyle1.Font=new System.Drawing.Font("Tahoma",8.25F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((byte)(0)));
		dataGridViewCellStyle1.ForeColor=System.Drawing.Color.White;
		dataGridViewCellStyle1.SelectionBackColor=System.Drawing.Color.SteelBlue;
		dataGridViewCellStyle1.SelectionForeColor=System.Drawing.Color.White;
		dataGridViewCellStyle1.WrapMode=System.Windows.Forms.DataGridViewTriState.True;
		this.grdRoomConfig.ColumnHeadersDefaultCellStyle=dataGridViewCellStyle1;
		this.grdRoomConfig.ColumnHeadersHeightSizeMode=System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
		this.grdRoomConfig.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column4,
            this.Column2,
            this.Column3});
		dataGridViewCellStyle2.Alignment=System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
		dataGridViewCellStyle2.BackColor=System.Drawing.SystemColors.Window;
		dataGridViewCellStyle2.Font=new System.Drawing.Font("Tahoma",8.25F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((byte)(0)));
		dataGridViewCellStyle2.ForeColor=System.Drawing.Color.Black;
		dataGridViewCellStyle2.SelectionBackColor=System.Drawing.Color.LightBlue;
		dataGridViewCellStyle2.SelectionForeColor=System.Drawing.Color.Black;
		dataGridViewCellStyle2.WrapMode=System.Windows.Forms.DataGridViewTriState.False;
		this.grdRoomConfig.DefaultCellStyle=dataGridViewCellStyle2;
		this.grdRoomConfig.GridColor=System.Drawing.Color.Gainsboro;
		this.grdRoomConfig.Location=new System.Drawing.Point(36, 18);
		this.grdRoomConfig.MultiSelect=false;
		this.grdRoomConfig.Name="grdRoomConfig";
		dataGridViewCellStyle3.Alignment=System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
		dataGridViewCellStyle3.BackColor=System.Drawing.Color.White;
		dataGridViewCellStyle3.Font=new System.Drawing.Font("Tahoma",8.25F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((byte)(0)));
		dataGridViewCellStyle3.ForeColor=System.Drawing.Color.Black;
		dataGridViewCellStyle3.SelectionBackColor=System.Drawing.Color.LightBlue;
		dataGridViewCellStyle3.SelectionForeColor=System.Drawing.Color.Black;
		dataGridViewCellStyle3.WrapMode=System.Windows.Forms.DataGridViewTriState.True;
		this.grdRoomConfig.RowHeadersDefaultCellStyle=dataGridViewCellStyle3;
		this.grdRoomConfig.RowHeadersVisible=false;
		this.grdRoomConfig.SelectionMode=System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
		this.grdRoomConfig.Size=new System.Drawing.Size(686, 365);
		this.grdRoomConfig.TabIndex=0;
		this.grdRoomConfig.TabStop=false;
		this.grdRoomConfig.CurrentCellDirtyStateChanged+=new System.EventHandler(this.grdRoomConfig_CurrentCellDirtyStateChanged);
		// Mono raises no CurrentCellDirtyStateChanged for a combo cell, only CellEndEdit when the edit ends.
		this.grdRoomConfig.CellEndEdit+=delegate{LoadRate();};
		//
		//Column1
		//
		this.Column1.AutoSizeMode=System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
		this.Column1.HeaderText="Room Type";
		this.Column1.MinimumWidth=150;
		this.Column1.Name="Column1";
		this.Column1.ReadOnly=true;
		this.Column1.Resizable=System.Windows.Forms.DataGridViewTriState.False;
		this.Column1.SortMode=System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
		//
		//Column4
		//
		this.Column4.HeaderText="Bed";
		this.Column4.MinimumWidth=170;
		this.Column4.Name="Column4";
		this.Column4.Resizable=System.Windows.Forms.DataGridViewTriState.False;
		this.Column4.Width=170;
		//
		//Column2
		//
		this.Column2.HeaderText="Rate Type";
		this.Column2.MinimumWidth=150;
		this.Column2.Name="Column2";
		this.Column2.Resizable=System.Windows.Forms.DataGridViewTriState.False;
		this.Column2.Width=150;
		//
		//Column3
		//
		dataGridViewCellStyle4.Alignment=System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
		this.Column3.DefaultCellStyle=dataGridViewCellStyle4;
		this.Column3.HeaderText="Rate";
		this.Column3.MinimumWidth=150;
		this.Column3.Name="Column3";
		this.Column3.ReadOnly=true;
		this.Column3.Resizable=System.Windows.Forms.DataGridViewTriState.False;
		this.Column3.SortMode=System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
		this.Column3.Width=150;
		//
		//helpProvider1
		//
		this.helpProvider1.HelpNamespace="C:\\User\\Docs\\practice_files\\Projects\\x.chm";
		//
		//FormManageRooms
		//
		this.AutoScaleDimensions=new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.Font;
		this.BackColor=System.Drawing.SystemColors.Control;
		this.ClientSize=new System.Drawing.Size(791, 508);
		this.Controls.Add(this.panel1);
		this.Font=new System.Drawing.Font("Tahoma",8.25F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((byte)(0)));
		this.ForeColor=System.Drawing.Color.Black;
		this.Name="FormManageRooms";
		this.Text="FormManageRooms";
		this.panel1.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.grdRoomConfig)).EndInit();
		this.ResumeLayout(false);

	}
}
}
