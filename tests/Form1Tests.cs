using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;

namespace DataGridOps.Tests
{
	/// <summary>
	/// Each test shows Form1 as Main does, so Load fills the grid from a fresh Northwind.mdb made by
	/// the stand-in, then drives the menus and the grid's mouse events as the program wires them.
	/// </summary>
	public class Form1Tests : IDisposable
	{
		private static readonly string[] columns={"CustomerID","CompanyName","ContactName","ContactTitle","Address","City","Region","PostalCode","Country","Phone","Fax"};
		private Form1 form;
		private DataGrid grid;

		public Form1Tests()
		{
			// The start command runs from the output folder, where HandCur.cur lies.
			Environment.CurrentDirectory=AppDomain.CurrentDomain.BaseDirectory;
			File.Delete("Northwind.mdb");
			form=new Form1();
			form.Show();
			Application.DoEvents();
			grid=Field<DataGrid>(form,"dataGrid1");
		}

		public void Dispose()
		{
			form.Dispose();
		}

		private static T Field<T>(object owner,string name)
		{
			return (T)owner.GetType().GetField(name,BindingFlags.NonPublic|BindingFlags.Instance).GetValue(owner);
		}

		private void Click(string menuItem)
		{
			Field<MenuItem>(form,menuItem).PerformClick();
		}

		/// <summary>
		/// Runs the action and closes the message box it opens; returns the box's text, or null
		/// when none opened.
		/// </summary>
		private static string MessageOf(Action action)
		{
			string text=null;
			Timer timer=new Timer();
			timer.Interval=50;
			timer.Tick+=delegate
			{
				foreach (Form open in Application.OpenForms)
					if (open.GetType().Name=="MessageBoxForm")
					{
						text=Field<string>(open,"msgbox_text");
						open.Close();
						return;
					}
			};
			timer.Start();
			action();
			timer.Dispose();
			return text;
		}

		private Point At(DataGrid.HitTestType type,int column)
		{
			for (int y=0;y<grid.Height;y+=2)
				for (int x=0;x<grid.Width;x+=2)
				{
					DataGrid.HitTestInfo hit=grid.HitTest(x,y);
					if (hit.Type==type&&hit.Column==column)
						return new Point(x,y);
				}
			throw new ArgumentException("column "+column+" is not on screen");
		}

		private void Mouse(MouseButtons button,Point down,Point up)
		{
			MethodInfo onMouseDown=typeof(Control).GetMethod("OnMouseDown",BindingFlags.NonPublic|BindingFlags.Instance);
			MethodInfo onMouseUp=typeof(Control).GetMethod("OnMouseUp",BindingFlags.NonPublic|BindingFlags.Instance);
			onMouseDown.Invoke(grid,new object[] {new MouseEventArgs(button,1,down.X,down.Y,0)});
			onMouseUp.Invoke(grid,new object[] {new MouseEventArgs(button,1,up.X,up.Y,0)});
		}

		private void RightClickHeader(int column)
		{
			Point header=At(DataGrid.HitTestType.ColumnHeader,column);
			Mouse(MouseButtons.Right,header,header);
		}

		private void Find(int column,string keyword)
		{
			Field<TextBox>(form,"findTextBox").Text=keyword;
			RightClickHeader(column);
			Click("FindMenu");
		}

		/// <summary>
		/// Opens the search dialog from the cell menu, fills it in and presses the named button;
		/// returns the message shown, or null. Only an empty keyword keeps the dialog open.
		/// </summary>
		private string Search(string keyword,bool currentColumnOnly,string button)
		{
			Click("SearchMenu");
			SearchForm dialog=(SearchForm)form.OwnedForms.Single();
			Field<TextBox>(dialog,"keywordTextBox").Text=keyword;
			Field<RadioButton>(dialog,"curColumnRadioBtn").Checked=currentColumnOnly;
			string message=MessageOf(() => Field<Button>(dialog,button).PerformClick());
			Assert.Equal(keyword.Length==0,dialog.Visible);
			dialog.Dispose();
			return message;
		}

		/// <summary>
		/// The values of one column in the rows the grid shows, in the order shown.
		/// </summary>
		private string[] Shown(string column)
		{
			DataView view=(DataView)grid.DataSource;
			return view.Cast<DataRowView>().Select(row => row[column].ToString()).ToArray();
		}

		private string[] ColumnOrder()
		{
			return grid.TableStyles["Customers"].GridColumnStyles.Cast<DataGridColumnStyle>().Select(style => style.MappingName).ToArray();
		}

		[Fact]
		public void StartLoadsEveryCustomerIntoTheGrid()
		{
			Assert.Equal(8,Shown("CustomerID").Length);
			Assert.Equal(columns,ColumnOrder());
		}

		[Fact]
		public void SortMenusOrderRowsByTheClickedHeader()
		{
			string[] ascending={"Berlin","Bern","London","London","Lulea","Mexico D.F.","Mexico D.F.","Tsawassen"};
			// A left press on a header leaves the header menu on the grid but picks no header for it,
			// so the menu opened on the empty area below the rows sorts and finds nothing.
			Point header=At(DataGrid.HitTestType.ColumnHeader,5);
			Mouse(MouseButtons.Left,header,header);
			Point empty=At(DataGrid.HitTestType.None,-1);
			Mouse(MouseButtons.Right,empty,empty);
			Assert.Same(Field<ContextMenu>(form,"columnHeadMenu"),grid.ContextMenu);
			Click("SortDescMenu");
			Click("FindMenu");
			Assert.Equal(8,Shown("City").Length);
			RightClickHeader(5);
			Click("SortAscMenu");
			Assert.Equal(ascending,Shown("City"));
			Click("SortDescMenu");
			Assert.Equal(ascending.Reverse(),Shown("City"));
		}

		[Fact]
		public void RemoveColumnHidesItButKeepsItInTheGridInformation()
		{
			RightClickHeader(2);
			Click("RemoveColMenu");
			Assert.Equal(0,grid.TableStyles["Customers"].GridColumnStyles["ContactName"].Width);
			Assert.Contains("\n Column #ContactName",MessageOf(() => Click("GridInfoMenu")));
		}

		[Fact]
		public void FindShowsOnlyRowsWhoseClickedColumnEqualsTheKeyword()
		{
			Find(5,"London");
			Assert.Equal(new[] {"AROUT","BSBEV"},Shown("CustomerID"));
			Find(1,"B's Beverages");
			Assert.Equal(new[] {"BSBEV"},Shown("CustomerID"));
		}

		[Fact]
		public void FindWithLatestDataReadsTheDatabaseAndLaterJobsActOnWhatIsShown()
		{
			using (SqliteConnection db=new SqliteConnection("Data Source=Northwind.mdb"))
			{
				db.Open();
				SqliteCommand insert=new SqliteCommand("INSERT INTO Customers (CustomerID, CompanyName, City) VALUES (@id, @name, @city)",db);
				insert.Parameters.AddWithValue("@id","SEVES");
				insert.Parameters.AddWithValue("@name","Seven Seas Imports");
				insert.Parameters.AddWithValue("@city","London");
				insert.ExecuteNonQuery();
			}
			Field<CheckBox>(form,"dbSearchCheckBox").Checked=true;
			Find(5,"London");
			Assert.Equal(new[] {"AROUT","BSBEV","SEVES"},Shown("CustomerID"));
			RightClickHeader(0);
			Click("SortDescMenu");
			Assert.Equal(new[] {"SEVES","BSBEV","AROUT"},Shown("CustomerID"));
			Click("LoadAllDataMenu");
			Assert.Equal(8,Shown("CustomerID").Length);
		}

		[Fact]
		public void DraggingAHeaderOntoAnotherSwapsOnlyThoseTwo()
		{
			Mouse(MouseButtons.Left,At(DataGrid.HitTestType.ColumnHeader,5),At(DataGrid.HitTestType.ColumnHeader,0));
			string[] swapped=ColumnOrder();
			Assert.Equal(new[] {"City","CompanyName","ContactName","ContactTitle","Address","CustomerID"},swapped.Take(6));
			Mouse(MouseButtons.Left,At(DataGrid.HitTestType.ColumnHeader,1),At(DataGrid.HitTestType.ColumnHeader,1));
			Assert.Equal(swapped,ColumnOrder());
			Mouse(MouseButtons.Left,At(DataGrid.HitTestType.ColumnHeader,3),At(DataGrid.HitTestType.Cell,4));
			Assert.Equal(swapped,ColumnOrder());
			Assert.Equal(Cursors.Default,form.Cursor);
		}

		[Fact]
		public void GridInformationListsCountsStyleAndColumns()
		{
			// The totals are those of the loaded table, whatever the filter.
			Find(5,"London");
			string expected="Visible Rows: "+grid.VisibleRowCount+"\nVisible Cols: "+grid.VisibleColumnCount
				+"\nTotal Rows: 8\nTotal Cols: 11\nTable Name: Customers"+string.Concat(columns.Select(name => "\n Column #"+name));
			Assert.Equal(expected,MessageOf(() => Click("GridInfoMenu")));
		}

		[Fact]
		public void SearchDialogFiltersTheWindowThatOpenedIt()
		{
			Assert.Equal("Enter a valid keyword!",Search("",false,"SearchNowBtn"));
			Assert.Equal("London",Search("London",false,"SearchNowBtn"));
			Assert.Equal(new[] {"AROUT","BSBEV"},Shown("CustomerID"));
			// The current cell is in City: London is found there, UK (a Country) is not.
			Point city=At(DataGrid.HitTestType.Cell,5);
			Mouse(MouseButtons.Left,city,city);
			Search("London",true,"SearchNowBtn");
			Assert.Equal(new[] {"AROUT","BSBEV"},Shown("CustomerID"));
			Search("UK",true,"SearchNowBtn");
			Assert.Empty(Shown("CustomerID"));
			// Cancel passes nothing on: the filter set when the dialog opened stays.
			Assert.Null(Search("London",false,"CancelBtn"));
			Assert.Equal(new[] {"ANATR","ANTON","CHOPS"},Shown("CustomerID"));
		}

		[Fact]
		public void LoadAllDataShowsEveryRowAgainAndKeepsTheSort()
		{
			// Both menu items act on the header right-clicked once; under Mono a right-click on a
			// header also sorts by it.
			RightClickHeader(5);
			Click("SortDescMenu");
			Field<TextBox>(form,"findTextBox").Text="London";
			Click("FindMenu");
			Assert.Equal(2,Shown("City").Length);
			Click("LoadAllDataMenu");
			Assert.Equal(new[] {"Tsawassen","Mexico D.F.","Mexico D.F.","Lulea","London","London","Bern","Berlin"},Shown("City"));
		}
	}
}
