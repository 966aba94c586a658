using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DataGridOps;
using Xunit;

namespace DataGridOps.Tests
{
	/// <summary>
	/// Each test shows Form1 as Main does, so Load fills the grid from a fresh Northwind.mdb made by
	/// the stand-in, then drives the menus and the grid's mouse events as the program wires them.
	/// </summary>
	public class Form1Tests : IDisposable
	{
		private Form1 form;
		private DataGrid grid;

		public Form1Tests()
		{
			Environment.CurrentDirectory=AppDomain.CurrentDomain.BaseDirectory;
			File.Delete("Northwind.mdb");
			form=new Form1();
			form.Show();
			Application.DoEvents();
			grid=Field<DataGrid>("dataGrid1");
		}

		public void Dispose()
		{
			form.Dispose();
		}

		private T Field<T>(string name)
		{
			return (T)typeof(Form1).GetField(name,BindingFlags.NonPublic|BindingFlags.Instance).GetValue(form);
		}

		[Fact]
		public void StartLoadsEveryCustomerIntoTheGrid()
		{
			Assert.Equal(8,form.dtView.Count);
			Assert.Same(form.dtView,grid.DataSource);
			Assert.Equal(11,grid.TableStyles["Customers"].GridColumnStyles.Count);
		}
	}
}
