/*
 * Loads the Customers table from an Access file into a DataSet and shows its default DataView in a
 * DataGrid, then changes what the grid shows through mouse handlers and two context menus. A right
 * press on a column header records that column in colHeadName and dcStyle, which the sort, hide
 * and find items then use. A left press and release on two headers swaps those columns by
 * rebuilding the grid's table style. Row filters are built either in memory on dtView or, for the
 * find item with the checkbox ticked, by a fresh database query that rebinds the grid.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;


namespace DataGridOps
{
	/// <summary>
	/// Customizing the Windows Forms DataGrid control:
	/// column reordering by dragging column headers, context menus and keyword search.
	/// Reads the Customers table from C:\Northwind.mdb.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuItem SortAscMenu;
		private System.Windows.Forms.MenuItem SortDescMenu;
		private System.Windows.Forms.MenuItem RemoveColMenu;
		private System.Windows.Forms.ContextMenu columnHeadMenu;
		private System.Windows.Forms.ContextMenu gridMenu;
		private System.Windows.Forms.MenuItem GridInfoMenu;
		private System.Windows.Forms.MenuItem SearchMenu;
		private System.Windows.Forms.MenuItem LoadAllDataMenu;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.TextBox findTextBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.MenuItem FindMenu;
		private System.Windows.Forms.CheckBox dbSearchCheckBox;
		/// <summary>
		/// One connection and adapter are created in FillDataGrid and reused by the database branch
		/// of FindMenu_Click.
		/// </summary>
		private OleDbConnection conn=null;
		private string connectionString="Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\Northwind.mdb";
		private string sql=null;
		private DataSet ds =null;
		/// <summary>
		/// Set only by a right press on a header; while it stays empty the sort and find items do
		/// nothing.
		/// </summary>
		private string colHeadName=string.Empty;
		private DataGridColumnStyle dcStyle=null;
        /// <summary>
        /// The view the grid is bound to; sort and filter changes go through it.
        /// </summary>
        public DataView dtView=null;
        private OleDbDataAdapter adapter=null;
		private bool dtGridSearch=true;
		private string keyWord=null;
		private DataTable globalTable=null;
		/// <summary>
		/// Set by a left press on a header and cleared on every mouse release; firstColIndex and
		/// lastColIndex hold the two column positions to swap.
		/// </summary>
		private bool dragDropInAction=false;
		private int firstColIndex=0;
		private int lastColIndex=0;

		//constructor
		public Form1()
		{
			InitializeComponent();
        }
		//take care of cleaning up any resources being used
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.columnHeadMenu = new System.Windows.Forms.ContextMenu();
			this.SortAscMenu = new System.Windows.Forms.MenuItem();
			this.SortDescMenu = new System.Windows.Forms.MenuItem();
			this.RemoveColMenu = new System.Windows.Forms.MenuItem();
			this.FindMenu = new System.Windows.Forms.MenuItem();
			this.gridMenu = new System.Windows.Forms.ContextMenu();
			this.GridInfoMenu = new System.Windows.Forms.MenuItem();
			this.SearchMenu = new System.Windows.Forms.MenuItem();
			this.LoadAllDataMenu = new System.Windows.Forms.MenuItem();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.findTextBox = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.dbSearchCheckBox = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGrid1
			// 
			this.dataGrid1.AllowDrop = true;
			this.dataGrid1.AlternatingBackColor = System.Drawing.Color.OldLace;
			this.dataGrid1.BackColor = System.Drawing.Color.OldLace;
			this.dataGrid1.BackgroundColor = System.Drawing.Color.Tan;
			this.dataGrid1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dataGrid1.CaptionBackColor = System.Drawing.Color.SaddleBrown;
			this.dataGrid1.CaptionForeColor = System.Drawing.Color.OldLace;
			this.dataGrid1.DataMember = "";
			this.dataGrid1.FlatMode = true;
			this.dataGrid1.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dataGrid1.ForeColor = System.Drawing.Color.DarkSlateGray;
			this.dataGrid1.GridLineColor = System.Drawing.Color.Tan;
			this.dataGrid1.HeaderBackColor = System.Drawing.Color.Wheat;
			this.dataGrid1.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.dataGrid1.HeaderForeColor = System.Drawing.Color.SaddleBrown;
			this.dataGrid1.LinkColor = System.Drawing.Color.DarkSlateBlue;
			this.dataGrid1.Location = new System.Drawing.Point(8, 64);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.ParentRowsBackColor = System.Drawing.Color.OldLace;
			this.dataGrid1.ParentRowsForeColor = System.Drawing.Color.DarkSlateGray;
			this.dataGrid1.SelectionBackColor = System.Drawing.Color.SlateGray;
			this.dataGrid1.SelectionForeColor = System.Drawing.Color.White;
			this.dataGrid1.Size = new System.Drawing.Size(608, 352);
			this.dataGrid1.TabIndex = 0;
			this.dataGrid1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGrid1_MouseDown);
			this.dataGrid1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGrid1_MouseUp);
			this.dataGrid1.DragOver += new System.Windows.Forms.DragEventHandler(this.dataGrid1_DragOver);
			this.dataGrid1.DragDrop += new System.Windows.Forms.DragEventHandler(this.dataGrid1_DragDrop);
			this.dataGrid1.DragEnter += new System.Windows.Forms.DragEventHandler(this.dataGrid1_DragEnter);
			this.dataGrid1.DragLeave += new System.EventHandler(this.dataGrid1_DragLeave);
			// 
			// columnHeadMenu
			// 
			this.columnHeadMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						   this.SortAscMenu,
																						   this.SortDescMenu,
																						   this.RemoveColMenu,
																						   this.FindMenu});
			// 
			// SortAscMenu
			// 
			this.SortAscMenu.Index = 0;
			this.SortAscMenu.Text = "Sort Ascending";
			this.SortAscMenu.Click += new System.EventHandler(this.SortAscMenu_Click);
			// 
			// SortDescMenu
			// 
			this.SortDescMenu.Index = 1;
			this.SortDescMenu.Text = "Sort Descending";
			this.SortDescMenu.Click += new System.EventHandler(this.SortDescMenu_Click);
			// 
			// RemoveColMenu
			// 
			this.RemoveColMenu.Index = 2;
			this.RemoveColMenu.Text = "Remove Column";
			this.RemoveColMenu.Click += new System.EventHandler(this.RemoveColMenu_Click);
			// 
			// FindMenu
			// 
			this.FindMenu.Index = 3;
			this.FindMenu.Text = "Find ";
			this.FindMenu.Click += new System.EventHandler(this.FindMenu_Click);
			// 
			// gridMenu
			// 
			this.gridMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.GridInfoMenu,
																					 this.SearchMenu,
																					 this.LoadAllDataMenu});
			// 
			// GridInfoMenu
			// 
			this.GridInfoMenu.Index = 0;
			this.GridInfoMenu.Text = "DataGrid Information";
			this.GridInfoMenu.Click += new System.EventHandler(this.GridInfoMenu_Click);
			// 
			// SearchMenu
			// 
			this.SearchMenu.Index = 1;
			this.SearchMenu.Text = "Search";
			this.SearchMenu.Click += new System.EventHandler(this.SearchMenu_Click);
			// 
			// LoadAllDataMenu
			// 
			this.LoadAllDataMenu.Index = 2;
			this.LoadAllDataMenu.Text = "Load All Data";
			this.LoadAllDataMenu.Click += new System.EventHandler(this.LoadAllDataMenu_Click);
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// findTextBox
			// 
			this.findTextBox.AutoSize = false;
			this.findTextBox.Location = new System.Drawing.Point(112, 8);
			this.findTextBox.Name = "findTextBox";
			this.findTextBox.Size = new System.Drawing.Size(136, 24);
			this.findTextBox.TabIndex = 7;
			this.findTextBox.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(64, 23);
			this.label3.TabIndex = 8;
			this.label3.Text = "Keyword:";
			// 
			// dbSearchCheckBox
			// 
			this.dbSearchCheckBox.Location = new System.Drawing.Point(272, 8);
			this.dbSearchCheckBox.Name = "dbSearchCheckBox";
			this.dbSearchCheckBox.Size = new System.Drawing.Size(136, 24);
			this.dbSearchCheckBox.TabIndex = 9;
			this.dbSearchCheckBox.Text = "Include Latest Data";
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(624, 421);
			this.Controls.Add(this.dbSearchCheckBox);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.findTextBox);
			this.Controls.Add(this.dataGrid1);
			this.Name = "Form1";
			this.Text = "DataGrid Customization Part 4";
			this.Load += new System.EventHandler(this.Form1_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Windows Forms needs a single-threaded apartment on the UI thread.
		/// </summary>
		[STAThread] static void Main() 
		{
			Application.Run( new Form1() );
		}

		private void Form1_Load(object sender, System.EventArgs e)
		{
			FillDataGrid();
		}

		private void FillDataGrid()
		{
			// The DataSet, view and table style below all use the name "Customers", which the
			// mouse handlers and menus look up by that name.
			sql="SELECT * FROM Customers";
			conn=new OleDbConnection(connectionString);
            adapter=new OleDbDataAdapter(sql,conn);
			ds=new DataSet("Customers");
			adapter.Fill(ds,"Customers");
			//----let's build an in Memory Dataview----
			dtView=ds.Tables[0].DefaultView;
			//----now bind the dataview to the dataGrid----
			dataGrid1.DataSource=dtView;
			//build tableStyle and bind it to the dataSource
			foreach (DataTable dt in ds.Tables)
			{
				// One style per table, named after the table; the handlers later index its
				// GridColumnStyles by the clicked column number.
				DataGridTableStyle dgTableStyle=new DataGridTableStyle();
				dgTableStyle.MappingName=dt.TableName;
				dataGrid1.TableStyles.Add(dgTableStyle);
			}
		}

		private void button1_Click(object sender, System.EventArgs e)
		{

		}
		//this method reshuffles the postions of the columns########
		public void  ReshuffleColumns(int col1,int col2,string mapName,DataGrid grid)
		{
			// Builds a new style with the columns at col1 and col2 exchanged and every other
			// column kept in place; with four columns, col1=0 and col2=2 give the order 2, 1, 0,
			// 3. Equal indexes leave the order unchanged.
			DataGridTableStyle dgTableStyle=grid.TableStyles[mapName];
			DataGridColumnStyle dgColStyle1=dgTableStyle.GridColumnStyles[col1];
			DataGridColumnStyle dgColStyle2=dgTableStyle.GridColumnStyles[col2];
			int columnCount=dgTableStyle.GridColumnStyles.Count;
			DataGridTableStyle dgGridReshuffled=new DataGridTableStyle();
			dgGridReshuffled.MappingName=mapName;
			
			//reconstruct the tables#######
			for (int i=0;i< columnCount;i++)
			{
				if (i==col1) dgGridReshuffled.GridColumnStyles.Add(dgTableStyle.GridColumnStyles[col2]);
				else if (i==col2) dgGridReshuffled.GridColumnStyles.Add(dgTableStyle.GridColumnStyles[col1]);
				else dgGridReshuffled.GridColumnStyles.Add(dgTableStyle.GridColumnStyles[i]);
			}
			// The old style is removed before the new one is added, so the grid holds a single
			// style for mapName.
			grid.TableStyles.Remove(dgTableStyle);
			grid.TableStyles.Add(dgGridReshuffled);
		}
	
		private void GridInfoBtn_Click(object sender, System.EventArgs e)
		{
		
		}

		private void dataGrid1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//moves the columns in the grid###########
            Point clickedPoint=new Point(e.X,e.Y);
			System.Windows.Forms.DataGrid.HitTestInfo hitTestInfo=dataGrid1.HitTest(clickedPoint);
			DataGridTableStyle tableStyle=dataGrid1.TableStyles["Customers"];
			//we want to see which element in the grid was right-clicked...
			if (e.Button==MouseButtons.Right)
			{
				//ok if the element is a columnHeader, then tag onto the
				//columnHeader menu the contextMenu of the grid, therefore
				//the menu will present its popup just with a single click of the right mouse button
				if (hitTestInfo.Type==DataGrid.HitTestType.ColumnHeader)
				{
					dataGrid1.ContextMenu=columnHeadMenu;
					// Remembered for the column menu: the column name feeds sort and find, and the
					// style object lets Remove Column change its width.
					this.colHeadName=tableStyle.GridColumnStyles[hitTestInfo.Column].MappingName;
					dcStyle=tableStyle.GridColumnStyles[hitTestInfo.Column];
				}
				else if (hitTestInfo.Type==DataGrid.HitTestType.Cell)
					dataGrid1.ContextMenu=gridMenu;
                
			}
			//check to see if its a left mouse button click#######
			if (e.Button==MouseButtons.Left&&hitTestInfo.Type==DataGrid.HitTestType.ColumnHeader)
			{
				// The cursor is loaded from a file path; the release handler puts the default
				// cursor back and disposes this one.
				this.Cursor=new Cursor("HandCur.cur");
				dataGrid1.ContextMenu=columnHeadMenu;
				dcStyle=tableStyle.GridColumnStyles[hitTestInfo.Column];
				// Start of a drag; the swap happens only if the button is released over another
				// header.
				firstColIndex=tableStyle.GridColumnStyles.IndexOf(dcStyle);
				this.dragDropInAction=true;
			}
		}

		private void dataGrid1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (dragDropInAction)
			{
				//we want to check to see if the dropped item is a valid column header#########
				if (e.Button==MouseButtons.Left)
				{
					Point clickedPoint=new Point(e.X,e.Y);
					System.Windows.Forms.DataGrid.HitTestInfo hitTestInfo=dataGrid1.HitTest(clickedPoint);
                    DataGridTableStyle tableStyle =dataGrid1.TableStyles["Customers"];
					//add the columnHeader as a contextMenu
					if (hitTestInfo.Type==DataGrid.HitTestType.ColumnHeader)
					{
						dataGrid1.ContextMenu=columnHeadMenu;
						// Releasing outside a header skips the swap but still restores the cursor.
						dcStyle=tableStyle.GridColumnStyles[hitTestInfo.Column];
						lastColIndex=tableStyle.GridColumnStyles.IndexOf(dcStyle);
						ReshuffleColumns(firstColIndex,lastColIndex,"Customers",dataGrid1);
					}
					// The hand cursor loaded on the press is released once the default one is back.
					Cursor handCursor=this.Cursor;
					this.Cursor=Cursors.Default;
					handCursor.Dispose();
				}
			}
			// Cleared whichever button was released, so a new drag always needs a new press on a
			// header.
			this.dragDropInAction=false;
		}

		private void SortAscMenu_Click(object sender, System.EventArgs e)
		{
			if (!this.colHeadName.Equals(string.Empty))
			{
				// DataView sort syntax is the column name and direction, for example "City ASC".
				dtView.Sort=colHeadName+" ASC";
				dataGrid1.Refresh();
			}
		}

		private void SortDescMenu_Click(object sender, System.EventArgs e)
		{
			if (!this.colHeadName.Equals(string.Empty))
			{
				dtView.Sort=colHeadName+" DESC";
				dataGrid1.Refresh();
			}
		}

		private void RemoveColMenu_Click(object sender, System.EventArgs e)
		{
			// A zero width hides the column in the grid; the data and the view stay untouched.
			dcStyle.Width=0;
		}

		private void GridInfoMenu_Click(object sender, System.EventArgs e)
		{
			//get info about the grid####
			string myInfo="Visible Rows: "+dataGrid1.VisibleRowCount.ToString();
			myInfo+="\nVisible Cols: "+dataGrid1.VisibleColumnCount.ToString();
			// Totals come from the table loaded at startup, even when the grid shows a database
			// search result.
			myInfo+="\nTotal Rows: "+ds.Tables[0].Rows.Count.ToString();
			myInfo+="\nTotal Cols: "+ds.Tables[0].Columns.Count.ToString();
			foreach (DataGridTableStyle dgt in dataGrid1.TableStyles)
			{
				myInfo+="\nTable Name: "+dgt.MappingName;
				foreach (DataGridColumnStyle dgc in dgt.GridColumnStyles)
					myInfo+="\n Column #"+ dgc.MappingName;
			}
			MessageBox.Show(myInfo);

		}

		private void SearchMenu_Click(object sender, System.EventArgs e)
		{
			SearchForm mySearchForm=new SearchForm();
			mySearchForm.Show(this);
			// The search form is shown without waiting, so this fixed filter is applied at once;
			// the form's own search later replaces it through SetKeywordSearchParams.
			dtView.RowFilter="ContactTitle = 'Owner'";
			dataGrid1.Refresh();
		}

		/// <summary>
		/// Called by SearchForm. A full search matches the keyword in any column; otherwise only
		/// the column of the current cell, found through the table style by its column number.
		/// Single quotes are doubled so a keyword such as O'Brien stays inside the quoted literal.
		/// </summary>
		public void SetKeywordSearchParams(bool fullSearch,string word)
		{
			this.dtGridSearch =fullSearch;
			this.keyWord=word;
			MessageBox.Show(keyWord);
			if (dtGridSearch)
				dtView.RowFilter=BuildSearchString(keyWord);
			else
				dtView.RowFilter=dataGrid1.TableStyles["Customers"].GridColumnStyles[dataGrid1.CurrentCell.ColumnNumber].MappingName+" = '"+keyWord.Replace("'","''")+"'";
			dataGrid1.Refresh();
		}

		/// <summary>
		/// Joins one equality test per column with OR; for columns CustomerID and City and the word
		/// Berlin it returns "CustomerID = 'Berlin' OR City = 'Berlin'". It returns null when the
		/// table has no columns.
		/// </summary>
		private string BuildSearchString(string word)
		{
			string mySearchString=null;
			try
			{
				foreach (DataColumn dc in ds.Tables[0].Columns)
				{
					if (mySearchString!=null)
						mySearchString +=" OR ";
					mySearchString+=dc.ColumnName+" = '"+word.Replace("'","''")+"'";
				}
			}
			catch(Exception e)
			{
				// On an error the message is shown and whatever string was built so far is
				// returned.
				MessageBox.Show(e.Message);
			}
			return mySearchString;
		}

		private void LoadAllDataMenu_Click(object sender, System.EventArgs e)
		{
			// An empty filter on the loaded table's view shows every loaded row again; its sort stays.
			dtView=ds.Tables[0].DefaultView;
			dtView.RowFilter = string.Empty;
			// Rebinding is needed because a database search may have pointed the grid at a
			// different table.
			dataGrid1.DataSource=dtView;
			dataGrid1.Refresh();
		}

		private void dataGrid1_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
		}

		
		private void dataGrid1_DragLeave(object sender, System.EventArgs e)
		{
			MessageBox.Show("one");
		}

		private void dataGrid1_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			MessageBox.Show("two");
		}

		private void dataGrid1_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			MessageBox.Show("three");
		}

        private void FindMenu_Click(object sender, System.EventArgs e)
        {
               // The checkbox picks between querying the database again and filtering the rows
               // already in memory.
               if (!this.colHeadName.Equals(string.Empty))
			   {
				   //if hitting the database directly (i.e dynamic db search)
				   if (dbSearchCheckBox.Checked)
				   {
					    // The typed text is passed as an OLE DB positional parameter, while the
					    // column name is placed straight into the SQL.
					    this.sql="SELECT * FROM Customers WHERE "+colHeadName+" = ?";
						// The connection is opened only if closed and is closed again after the
						// fill.
						if (conn.State!=ConnectionState.Open)
							conn.Open();
						adapter=new OleDbDataAdapter(sql,conn);
						adapter.SelectCommand.Parameters.AddWithValue("@value",findTextBox.Text);
						DataSet tmp=new DataSet("Customers");
						adapter.Fill(tmp,"Customers");
						// The grid and dtView move to this result, while ds keeps the table loaded
						// at startup.
						dtView=tmp.Tables[0].DefaultView;
						dataGrid1.DataSource=dtView;
						if (conn.State==ConnectionState.Open)
							conn.Close();
				   }
				   //just take the dataview and filter it
				   else
				   {
					   // Exact, case-sensitive match on the recorded column, with single quotes
					   // doubled as in SetKeywordSearchParams.
					   dtView.RowFilter =this.colHeadName+" = '"+this.findTextBox.Text.Replace("'","''")+"'";
					   dataGrid1.Refresh();
				   }
			   }
        }
	}
}
