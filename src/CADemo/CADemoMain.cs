/*
 * Runs a correspondence analysis on a CSV contingency table in three steps, each started by the
 * user, and plots the result. bOpen_Click loads the table into _data and appends row and column
 * mass sums. bChid_Click appends chi distances and inertias. bProject2D_Click builds the
 * standardized residuals, takes their singular value decomposition and appends standard and
 * principal coordinates for two dimensions. Each step enables only the next button, so the calls
 * must happen in that order, because GetColPosition and GetRowPosition locate every result by
 * assuming the columns and rows added by the earlier steps. pGraph_Paint then draws rows in blue
 * and columns in red, using the coordinate ranges kept in the SizeF fields and the mode chosen on
 * the graph toolbar.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using Accord.Math;
using Accord.Math.Decompositions;


namespace CADemo
{
    public partial class CADemoMain : Form
    {
		/// <summary>
		/// Smallest dot scale factor when dots are sized by mass; the scaled factor runs from this
		/// value up to 1.
		/// </summary>
		private const float _cminscale = 0.5f;

		/// <summary>
		/// Single table holding the loaded counts plus every derived row and column; ColumnPosition
		/// and RowPosition describe its layout.
		/// </summary>
		private DataTable _data = null;
		private int _precision = 6;

		/// <summary>
		/// Number of data columns and data rows in the loaded file; every position lookup is an
		/// offset from these.
		/// </summary>
		private int _colcount = 0;
		private int _rowcount = 0;
		/// <summary>
		/// Each SizeF here stores a coordinate range, with Width as the minimum and Height as the
		/// maximum; s means standard and p principal coordinates, and 1 and 2 are the dimension.
		/// bProject2D_Click starts every min and max at zero, so every range contains 0.
		/// </summary>
		private SizeF _rowdims1 = SizeF.Empty; 
		private SizeF _rowdims2 = SizeF.Empty; 
		private SizeF _rowdimp1 = SizeF.Empty; 
		private SizeF _rowdimp2 = SizeF.Empty;
		private SizeF _coldims1 = SizeF.Empty;
		private SizeF _coldims2 = SizeF.Empty;
		private SizeF _coldimp1 = SizeF.Empty;
		private SizeF _coldimp2 = SizeF.Empty;
		/// <summary>
		/// Combined x and y ranges of the plot, chosen by SetGraphScales, in the same form: minimum
		/// in Width, maximum in Height.
		/// </summary>
		private SizeF _sizex = SizeF.Empty;
		private SizeF _sizey = SizeF.Empty;
		/// <summary>
		/// Mass scaling: the smallest row and column mass, and the factors that map each mass span
		/// onto _cminscale; all are set in bOpen_Click.
		/// </summary>
		private float _rmasssc = 0;
		private float _cmasssc = 0;
		private float _minrmass = 0;
		private float _mincmass = 0;

		#region Initialization

		public CADemoMain()
        {
            InitializeComponent();
			// The designer turns column generation off; it is needed here because the grid is
			// bound straight to _data, whose columns vary with the file.
			dgData.AutoGenerateColumns = true;
			// The graph tab is shown only after bProject2D_Click has produced coordinates.
			tbWizzard.TabPages.Remove(tpGraph);
        }

		#endregion
		
		
		/// <summary>
		/// Merges the row and column ranges of whichever coordinates are being plotted, taking the
		/// smaller minimum and the larger maximum per axis so that both point sets fit. Symmetric
		/// uses principal coordinates for both sets. Row Principal uses row principal with column
		/// standard. Otherwise column principal is paired with row standard, which matches
		/// RowCoordinate and ColCoordinate.
		/// </summary>
		private void SetGraphScales()
		{
			if (bSymm.Checked)
			{
				_sizex = new SizeF(
					Math.Min(_rowdimp1.Width, _coldimp1.Width),
					Math.Max(_rowdimp1.Height, _coldimp1.Height)
				);
				_sizey = new SizeF(
					Math.Min(_rowdimp2.Width, _coldimp2.Width),
					Math.Max(_rowdimp2.Height, _coldimp2.Height)
				);
			}
			else if (bRow.Checked) 
			{
				_sizex = new SizeF(
					Math.Min(_rowdimp1.Width, _coldims1.Width),
					Math.Max(_rowdimp1.Height, _coldims1.Height)
				);
				_sizey = new SizeF(
					Math.Min(_rowdimp2.Width, _coldims2.Width),
					Math.Max(_rowdimp2.Height, _coldims2.Height)
				);
			}
			else 
			{ 
				_sizex = new SizeF(
					Math.Min(_rowdims1.Width, _coldimp1.Width),
					Math.Max(_rowdims1.Height, _coldimp1.Height)
				);
				_sizey = new SizeF(
					Math.Min(_rowdims2.Width, _coldimp2.Width),
					Math.Max(_rowdims2.Height, _coldimp2.Height)
				);
			}
		}

		/// <summary>
		/// Reads a row's coordinate from the table; dim 0 selects the first dimension and any other
		/// value the second. Principal coordinates are used in Row Principal and Symmetric modes,
		/// standard ones otherwise.
		/// </summary>
		private float RowCoordinate(int dim, int row)
		{
			if (bRow.Checked || bSymm.Checked)
				return dim == 0 ?
					Convert.ToSingle(_data.Rows[row][GetColPosition(ColumnPosition.Dim1RowPrincipal)]) :
					Convert.ToSingle(_data.Rows[row][GetColPosition(ColumnPosition.Dim2RowPrincipal)]);
			else
				return dim == 0 ?
					Convert.ToSingle(_data.Rows[row][GetColPosition(ColumnPosition.Dim1RowStandard)]) :
					Convert.ToSingle(_data.Rows[row][GetColPosition(ColumnPosition.Dim2RowStandard)]);
		}

		/// <summary>
		/// Column counterpart of RowCoordinate: the coordinates live in appended rows and are
		/// indexed by the column.
		/// </summary>
		private float ColCoordinate(int dim, int col)
		{
			if (bCol.Checked || bSymm.Checked)
				return dim == 0 ?
					Convert.ToSingle(_data.Rows[GetRowPosition(RowPosition.Dim1ColPrincipal)][col]) :
					Convert.ToSingle(_data.Rows[GetRowPosition(RowPosition.Dim2ColPrincipal)][col]);
			else
				return dim == 0 ?
					Convert.ToSingle(_data.Rows[GetRowPosition(RowPosition.Dim1ColStandard)][col]) :
					Convert.ToSingle(_data.Rows[GetRowPosition(RowPosition.Dim2ColStandard)][col]);
		}
		
		/// <summary>
		/// Dot diameter for a row. It is max when mass scaling is off, otherwise max times a factor
		/// from 0.5 to 1 that is linear in mass. Example with masses 10, 20 and 30: _rmasssc is
		/// 0.5/20 = 0.025, so mass 20 gives 0.5 + 10*0.025 = 0.75, or 12 of 16 pixels.
		/// </summary>
		private float RowMass(int row, float max)
		{
			return max * 
				(bMass.Checked ? 
					_cminscale + 
						(
							Convert.ToSingle(_data.Rows[row][GetColPosition(ColumnPosition.Mass)]) - _minrmass) * _rmasssc :
					1);
		}

		/// <summary>
		/// Same scaling for columns, using the Mass row together with the column minimum and
		/// factor.
		/// </summary>
		private float ColMass(int col, float max)
		{
			return max * 
				(bMass.Checked ? 
					_cminscale + 
						(
							Convert.ToSingle(_data.Rows[GetRowPosition(RowPosition.Mass)][col]) - _mincmass) * _cmasssc :
					1);
		}
		
			
		/// <summary>
		/// Logical columns of _data in the order they are appended. Data columns occupy 1 to
		/// _colcount, so with three data columns Mass is column 4 and Dim2RowPrincipal is column
		/// 10.
		/// </summary>
		public enum ColumnPosition
		{
			RowNames = 0,
			FirstDataColumn,
			Mass,
			ChiDist,
			Inertia,
			Dim1RowStandard,
			Dim2RowStandard,
			Dim1RowPrincipal,
			Dim2RowPrincipal
		}

		/// <summary>
		/// Logical rows of _data: data rows first, then the rows appended by the three steps, in
		/// append order. With five data rows Mass is row 5 and Dim2ColPrincipal is row 11.
		/// </summary>
		public enum RowPosition
		{
			FirstDataRow = 0,
			Mass,
			ChiDist,
			Inertia,
			Dim1ColStandard,
			Dim2ColStandard,
			Dim1ColPrincipal,
			Dim2ColPrincipal
		}

		/// <summary>
		/// Maps a logical column to its index; every result column follows the data columns, so the
		/// offsets shift with _colcount.
		/// </summary>
		private int GetColPosition(ColumnPosition c)
		{
			switch (c)
			{
				case ColumnPosition.RowNames:
					return 0;
				case ColumnPosition.FirstDataColumn:
					return 1;
				case ColumnPosition.Mass:
					return 1 + _colcount;
				case ColumnPosition.ChiDist:
					return 2 + _colcount;
				case ColumnPosition.Inertia:
					return 3 + _colcount;
				case ColumnPosition.Dim1RowStandard:
					return 4 + _colcount;
				case ColumnPosition.Dim2RowStandard:
					return 5 + _colcount;
				case ColumnPosition.Dim1RowPrincipal:
					return 6 + _colcount;
				case ColumnPosition.Dim2RowPrincipal:
					return 7 + _colcount;
				default:
					throw new ArgumentException();
			}
		}

		/// <summary>
		/// Maps a logical row to its index; every result row follows the data rows, so the offsets
		/// shift with _rowcount.
		/// </summary>
		private int GetRowPosition(RowPosition r)
		{
			switch (r)
			{
				case RowPosition.FirstDataRow:
					return 0;
				case RowPosition.Mass:
					return _rowcount;
				case RowPosition.ChiDist:
					return 1 + _rowcount;
				case RowPosition.Inertia:
					return 2 + _rowcount;
				case RowPosition.Dim1ColStandard:
					return 3 + _rowcount;
				case RowPosition.Dim2ColStandard:
					return 4 + _rowcount;
				case RowPosition.Dim1ColPrincipal:
					return 5 + _rowcount;
				case RowPosition.Dim2ColPrincipal:
					return 6 + _rowcount;
				default:
					throw new ArgumentException();
			}
		}

		// Mono's DataGridView does not follow bsData when its DataSource changes, so the grid is bound to the table again
		private void ShowData()
		{
			dgData.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
			dgData.DataSource = null;
			dgData.DataSource = _data;
			dgData.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
		}

		#region UI
		/// <summary>
		/// Loads a CSV whose first line holds column names and whose first field on every line is
		/// the row name. It then appends a Mass column of row sums and a Mass row of column sums.
		/// The later steps are reset first, so a reload starts again from the Chi-Dist step.
		/// </summary>
		private void bOpen_Click(object sender, EventArgs e)
		{
			if (OFDlg.ShowDialog() == DialogResult.OK)
			{
				// The reader is opened before the try block and closed in finally, whatever the
				// parse does.
				var f = new System.IO.StreamReader(OFDlg.FileName);
				bsData.DataSource = null;
				bChid.Enabled = false;
				bProject2D.Enabled = false;
				tbWizzard.TabPages.Remove(tpGraph);
				// A non-numeric entry leaves _precision at 0, which falls into the reset below; 15
				// is the most digits Math.Round accepts.
				Int32.TryParse(txtPrec.Text, out _precision);
				if (_precision <= 0 || _precision > 15)
				{
					_precision = 6;
					txtPrec.Text = "6";
				}

				try
				{
					var s = f.ReadLine();
					if (s != null)
					{
						// Only the first character of the separator box is used; an empty box
						// throws here, and the catch shows the message.
						var d = s.Split(txtSep.Text[0]);
				
						// The header's first field labels the row-name column, so it is not
						// counted.
						_colcount = d.Length - 1;

						_rowcount = 0;
					
						_data = new DataTable();
					
						_data.Columns.Add(new DataColumn("row/col", typeof(string)));
						for (int i = 1; i < d.Length; i++)
						{
							_data.Columns.Add(new DataColumn(d[i].Replace("\"", ""), typeof(double)));
						}
						_data.Columns.Add(new DataColumn("Mass", typeof(double)));
						
						double m = 0; 
						double max = Double.MinValue;
						double min = Double.MaxValue;
						while ((s = f.ReadLine()) != null)
						{
							var r = _data.NewRow();
							d = s.Split(txtSep.Text[0]);
							r[0] = d[0].Replace("\"", "");
							double mr = 0;
							for (int i = 1; i < d.Length; i++)
							{
								var v = Convert.ToDouble(d[i].Replace(txtDecSep.Text, CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
								// m accumulates the grand total and mr the row total, both from
								// unrounded values, while the cells store rounded values.
								m += v;
								mr += v;
								r[i] = Math.Round(v, _precision);
							}
							// At this point the Mass column is the last column.
							r[_data.Columns.Count - 1] = Math.Round(mr, _precision);
							max = Math.Max(mr, max);
							min = Math.Min(mr, min);
							_data.Rows.Add(r);
							_rowcount++;
						}
						_minrmass = (float)min;
						// The factor is zero when all row sums are equal, which leaves every dot
						// at the minimum scale rather than dividing by zero.
						_rmasssc = max > min ? (float)(_cminscale / (max - min)) : 0;

						max = Double.MinValue;
						min = Double.MaxValue;
						var mRow = _data.NewRow();
						mRow[0] = "Mass";
						// Column sums run over the stored, rounded data cells. The Mass row is not
						// added yet, so Rows.Count covers only data rows. A short data line leaves
						// DBNull cells, and the (double) cast here then throws.
						for (int i = 1; i < _data.Columns.Count - 1; i++)
						{
							double mC = 0;
							for (int j = 0; j < _data.Rows.Count; j++)
							{
								mC += (double)_data.Rows[j][i];
							}
							mRow[i] = Math.Round(mC, _precision);
							max = Math.Max(mC, max);
							min = Math.Min(mC, min);
						}
						// The Mass row's Mass cell holds the grand total.
						mRow[_data.Columns.Count - 1] = Math.Round(m, _precision);
						_data.Rows.Add(mRow);

						_mincmass = (float)min;
						_cmasssc = max > min ? (float)(_cminscale / (max - min)) : 0; 
						
						bsData.DataSource = _data;
						ShowData();
						bChid.Enabled = true;
					}
					else {
						throw new Exception("Empty file");
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
				finally
				{
					if (f != null)
						f.Close();
				}
			}
		}
		
		/// <summary>
		/// Appends Chi-Dist and Inertia columns, filled for each data row, then a Chi-Dist row and
		/// an Inertia row, filled for each data column. The columns are added before the rows so
		/// the new rows already have those cells, and the add order matches ColumnPosition and
		/// RowPosition.
		/// </summary>
		private void bChid_Click(object sender, EventArgs e)
		{
			if (_data != null)
			{
				try
				{
					double inertia = 0;
					_data.Columns.Add("Chi-Dist", typeof(double));
					_data.Columns.Add("Inertia", typeof(double));

					// Chi Dist por fila
					for (int i = GetRowPosition(RowPosition.FirstDataRow); i < GetRowPosition(RowPosition.Mass); i++)
					{
						double chi = 0;
						for (int j = GetColPosition(ColumnPosition.FirstDataColumn); j < GetColPosition(ColumnPosition.Mass); j++)
						{
							// For each column, the row's value is divided by the row's Mass cell,
							// the column's Mass cell is subtracted, and the result is squared and
							// divided by that column Mass cell. The square root is stored. Row
							// inertia is the unrooted sum times the row Mass, and inertia totals
							// these.
							chi += Math.Pow(
								(double)_data.Rows[i][j] / (double)_data.Rows[i][GetColPosition(ColumnPosition.Mass)] -
								(double)_data.Rows[GetRowPosition(RowPosition.Mass)][j]
							, 2) / (double)_data.Rows[GetRowPosition(RowPosition.Mass)][j];
						}
						_data.Rows[i][GetColPosition(ColumnPosition.ChiDist)] = Math.Round(Math.Sqrt(chi), _precision);
						inertia += chi * (double)_data.Rows[i][GetColPosition(ColumnPosition.Mass)];
						_data.Rows[i][GetColPosition(ColumnPosition.Inertia)] = Math.Round(chi * (double)_data.Rows[i][GetColPosition(ColumnPosition.Mass)], _precision);
					}

					var chiDistRow = _data.NewRow();
					chiDistRow[0] = "Chi-Dist";
					var inertiaRow = _data.NewRow();
					inertiaRow[0] = "Inertia";
					// Chi Dist por columna
					for (int j = GetColPosition(ColumnPosition.FirstDataColumn); j < GetColPosition(ColumnPosition.Mass); j++)
					{
						double chi = 0;
						for (int i = GetRowPosition(RowPosition.FirstDataRow); i < GetRowPosition(RowPosition.Mass); i++)
						{
							// Mirrors the row distance with rows and columns swapped, dividing by
							// each row's Mass cell.
							chi += Math.Pow(
								(double)_data.Rows[i][j] / (double)_data.Rows[GetRowPosition(RowPosition.Mass)][j] -
								(double)_data.Rows[i][GetColPosition(ColumnPosition.Mass)]
							, 2) / (double)_data.Rows[i][GetColPosition(ColumnPosition.Mass)];
						}
						chiDistRow[j] = Math.Round(Math.Sqrt(chi), _precision);
						inertiaRow[j] = Math.Round(chi * (double)_data.Rows[GetRowPosition(RowPosition.Mass)][j], _precision);
					}
					// The total inertia goes into the Inertia row under the Inertia column.
					inertiaRow[GetColPosition(ColumnPosition.Inertia) ] = Math.Round(inertia, _precision);
					_data.Rows.Add(chiDistRow);
					_data.Rows.Add(inertiaRow);

					bsData.DataSource = _data;
					ShowData();
					bChid.Enabled = false;
					bProject2D.Enabled = true;
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
				
			}
		}

		/// <summary>
		/// Builds the residual matrix, takes its singular value decomposition and appends four
		/// coordinate columns for rows and four coordinate rows for columns. It then adds
		/// per-dimension inertias and opens the graph tab. It writes into the Inertia row created
		/// by the Chi-Dist step, so that step must run first.
		/// </summary>
		private void bProject2D_Click(object sender, EventArgs e)
		{
			if (_data != null)
			{
				try
				{
					double[,] values = new double[_rowcount, _colcount];
					for (int i = GetRowPosition(RowPosition.FirstDataRow); i < GetRowPosition(RowPosition.Mass); i++)
					{
						for (int j = GetColPosition(ColumnPosition.FirstDataColumn);
							j < GetColPosition(ColumnPosition.Mass);
							j++)
						{
							// Each cell is the value minus row Mass times column Mass, divided by
							// the square root of that product; data column j goes to matrix column
							// j - 1.
							values[i, j-1] = Math.Round(( (double)_data.Rows[i][j] - 
									( (double)_data.Rows[i][GetColPosition(ColumnPosition.Mass)] *
									  (double)_data.Rows[GetRowPosition(RowPosition.Mass)][j] ) ) / 
								Math.Sqrt((double)_data.Rows[i][GetColPosition(ColumnPosition.Mass)] *
										  (double)_data.Rows[GetRowPosition(RowPosition.Mass)][j])
							, _precision);
						}
					}
					SingularValueDecomposition svd = new SingularValueDecomposition(values);
					_data.Columns.Add("Dim1 S.", typeof(double));
					_data.Columns.Add("Dim2 S.", typeof(double));
					_data.Columns.Add("Dim1 P.", typeof(double));
					_data.Columns.Add("Dim2 P.", typeof(double));
					// Per dimension this holds the min and max of the standard coordinates, then
					// of the principal ones. The array starts at zero, so each minimum is at most
					// 0 and each maximum at least 0.
					var rowdims = new float[2, 4];
					for (int i = GetRowPosition(RowPosition.FirstDataRow); i < GetRowPosition(RowPosition.Mass); i++)
					{
						for (int j = 0; j < 2; j++)
						{
							// The standard coordinate is the left singular vector entry divided by
							// the square root of the row Mass, and multiplying it by that
							// dimension's singular value gives the principal coordinate. Only the
							// first two dimensions are taken.
							double v = svd.LeftSingularVectors[i,j] / Math.Sqrt((double)_data.Rows[i][GetColPosition(ColumnPosition.Mass)]);
							_data.Rows[i][j + GetColPosition(ColumnPosition.Dim1RowStandard)] = Math.Round(v, _precision);
							_data.Rows[i][j + GetColPosition(ColumnPosition.Dim1RowPrincipal)] = Math.Round(v * svd.Diagonal[j], _precision);
							rowdims[j, 0] = (float)Math.Min(rowdims[j, 0], Math.Round(v, _precision));
							rowdims[j, 1] = (float)Math.Max(rowdims[j, 1], Math.Round(v, _precision));
							rowdims[j, 2] = (float)Math.Min(rowdims[j, 2], Math.Round(v * svd.Diagonal[j], _precision));
							rowdims[j, 3] = (float)Math.Max(rowdims[j, 3], Math.Round(v * svd.Diagonal[j], _precision));
						}
					}
					_rowdims1 = new SizeF(rowdims[0, 0], rowdims[0, 1]);
					_rowdims2 = new SizeF(rowdims[1, 0], rowdims[1, 1]);
					_rowdimp1 = new SizeF(rowdims[0, 2], rowdims[0, 3]);
					_rowdimp2 = new SizeF(rowdims[1, 2], rowdims[1, 3]);
					var dims1 = _data.NewRow();
					dims1[0] = "Dim1 S.";
					var dims2 = _data.NewRow();
					dims2[0] = "Dim2 S.";
					var dimp1 = _data.NewRow();
					dimp1[0] = "Dim1 P.";
					var dimp2 = _data.NewRow();
					dimp2[0] = "Dim2 P.";
					var coldims = new float[2, 4];
					for (int j = GetColPosition(ColumnPosition.FirstDataColumn); j < GetColPosition(ColumnPosition.Mass); j++)
					{
						// Columns use the right singular vectors and the square root of the column
						// Mass in the same way; v1 and v2 belong to dimensions 1 and 2.
						double v1 = svd.RightSingularVectors[j - 1, 0] / Math.Sqrt((double)_data.Rows[GetRowPosition(RowPosition.Mass)][j]);
						dims1[j] = Math.Round(v1, _precision);
						dimp1[j] = Math.Round(v1 * svd.Diagonal[0], _precision);
						coldims[0, 0] = (float)Math.Min(coldims[0, 0], Math.Round(v1, _precision));
						coldims[0, 1] = (float)Math.Max(coldims[0, 1], Math.Round(v1, _precision));
						coldims[0, 2] = (float)Math.Min(coldims[0, 2], Math.Round(v1 * svd.Diagonal[0], _precision));
						coldims[0, 3] = (float)Math.Max(coldims[0, 3], Math.Round(v1 * svd.Diagonal[0], _precision));
						double v2 = svd.RightSingularVectors[j - 1, 1] / Math.Sqrt((double)_data.Rows[GetRowPosition(RowPosition.Mass)][j]);
						dims2[j] = Math.Round(v2, _precision);
						dimp2[j] = Math.Round(v2 * svd.Diagonal[1], _precision);
						coldims[1, 0] = (float)Math.Min(coldims[1, 0], Math.Round(v2, _precision));
						coldims[1, 1] = (float)Math.Max(coldims[1, 1], Math.Round(v2, _precision));
						coldims[1, 2] = (float)Math.Min(coldims[1, 2], Math.Round(v2 * svd.Diagonal[1], _precision));
						coldims[1, 3] = (float)Math.Max(coldims[1, 3], Math.Round(v2 * svd.Diagonal[1], _precision));
					}
					_coldims1 = new SizeF(coldims[0, 0], coldims[0, 1]);
					_coldims2 = new SizeF(coldims[1, 0], coldims[1, 1]);
					_coldimp1 = new SizeF(coldims[0, 2], coldims[0, 3]);
					_coldimp2 = new SizeF(coldims[1, 2], coldims[1, 3]);

					// Appended in the order RowPosition expects: the two standard rows, then the
					// two principal rows.
					_data.Rows.Add(dims1);
					_data.Rows.Add(dims2);
					_data.Rows.Add(dimp1);
					_data.Rows.Add(dimp2);
					
					// Needs the coordinate rows just added. For each dimension it sums the data
					// values weighted by the row and column standard coordinates. The square goes
					// into the Inertia row under that dimension's standard column, and into that
					// dimension's standard row under the Inertia column.
					for (int dim = 0; dim < 2; dim++)
					{
						double sum = 0;
						for (int col = GetColPosition(ColumnPosition.FirstDataColumn);
							col<GetColPosition(ColumnPosition.Mass);
							col++){
							
							double t = 0;
							for (int row = GetRowPosition(RowPosition.FirstDataRow); row < GetRowPosition(RowPosition.Mass); row++)
							{
								t += (double)_data.Rows[row][col] * 
									(double)_data.Rows[row][dim + GetColPosition(ColumnPosition.Dim1RowStandard)];
							}
							sum += t * (double)_data.Rows[dim + GetRowPosition(RowPosition.Dim1ColStandard)][col];
						}
						_data.Rows[GetRowPosition(RowPosition.Inertia)][dim + GetColPosition(ColumnPosition.Dim1RowStandard)] =
							Math.Round(sum * sum, _precision);
						_data.Rows[dim + GetRowPosition(RowPosition.Dim1ColStandard)][GetColPosition(ColumnPosition.Inertia)] =
							Math.Round(sum * sum, _precision);
					}
					bsData.DataSource = _data;
					ShowData();
					bProject2D.Enabled = false;
					// The ranges must be set before the graph tab can be painted.
					SetGraphScales();
					tbWizzard.TabPages.Add(tpGraph);
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
			}
		}
		#endregion

		/// <summary>
		/// Draws the map. Margins x0 and y0 fit the widest range label, and the plot area keeps one
		/// scale for both axes. Axes and tick labels come first, then the dots in data units around
		/// the zero point, and finally their labels.
		/// </summary>
		private void pGraph_Paint(object sender, PaintEventArgs e)
		{
			if (_data != null)
			{
				e.Graphics.FillRectangle(Brushes.White, pGraph.ClientRectangle);
				var f = new Font("Arial", 10, GraphicsUnit.Pixel);
				var x0 = 20 + Math.Max(e.Graphics.MeasureString(_sizex.Width.ToString(), f).Width, e.Graphics.MeasureString(_sizex.Height.ToString(), f).Width);
				var y0 = 20 + Math.Max(e.Graphics.MeasureString(_sizey.Width.ToString(), f).Width, e.Graphics.MeasureString(_sizey.Height.ToString(), f).Width);
				// Spans of the data ranges, maximum minus minimum.
				var dw = _sizex.Height - _sizex.Width;
				var dh = _sizey.Height - _sizey.Width;
				var w = pGraph.Width - (10 + x0);
				var h = pGraph.Height - (10 + y0);
				// Keeps the aspect ratio. Example: with dw 2, dh 1 and 400 by 300 free pixels,
				// 400*0.5 = 200 fits, so h becomes 200 and kw = kh = 200 pixels per unit.
				if (w * (dh / dw) <= h)
					h = w * (dh / dw);
				else
					w = h * (dw / dh);

				var kw = w / dw;
				var kh = h / dh;

				e.Graphics.TranslateTransform(0, pGraph.Height);	// origin in bottom left
				// Flipping y makes it grow upward, so lines can be given in plot coordinates.
				e.Graphics.ScaleTransform(1, -1);

				var p = new Pen(Color.LightGray);
				p.DashStyle = DashStyle.DashDot;
				// Dashed lines mark zero on each axis; kw times minus the minimum is the pixel
				// offset of zero from the plot's left edge, which stays inside the plot because
				// every range contains 0.
				e.Graphics.DrawLine(p,
					x0 + kw * -_sizex.Width, y0,
					x0 + kw * -_sizex.Width, y0 + h
				);
				e.Graphics.DrawLine(p,
					x0, y0 + kh * -_sizey.Width,
					x0 + w, y0 + kh * -_sizey.Width
				);
				p.Dispose();

				e.Graphics.DrawLine(Pens.Black, x0, y0, x0, y0 + h);
				e.Graphics.DrawLine(Pens.Black, x0, y0, x0 + w, y0);

				float ew = dh / 5;
				float eh = h / 5;
				// Text is drawn without the flip, otherwise it would be mirrored, so tick
				// positions are measured from the bottom edge by hand.
				e.Graphics.ResetTransform();
				// Six ticks split each axis into five steps from the minimum; ew is the value step
				// and eh the pixel step.
				for (int i = 0; i < 6; i++)
				{
					e.Graphics.DrawString((_sizey.Width + i * ew).ToString(), f, Brushes.Black, 0, pGraph.Height - y0 - 5 - i * eh);
					e.Graphics.DrawLine(Pens.Black, x0 - 5, pGraph.Height - y0 - i * eh, x0, pGraph.Height - y0 - i * eh);
				}

				ew = dw / 5;
				eh = w / 5;
				e.Graphics.TranslateTransform(x0-5, pGraph.Height);
				// Rotating by -90 degrees turns the x-axis labels sideways; in the rotated frame
				// the second coordinate runs along the axis.
				e.Graphics.RotateTransform(-90);
				for (int i = 0; i < 6; i++)
				{
					e.Graphics.DrawString((_sizex.Width + i * ew).ToString(), f, Brushes.Black, 0, i * eh);
					e.Graphics.DrawLine(Pens.Black, y0 - 5, 5 + i * eh, y0, 5 + i * eh);
				}
				
				e.Graphics.ResetTransform();
				// Moves the origin to the data zero point and flips y again, so each dot sits at
				// kw and kh times its coordinates.
				e.Graphics.TranslateTransform(x0 + kw * -_sizex.Width, pGraph.Height - y0 - kh * -_sizey.Width);
				e.Graphics.ScaleTransform(1, -1);

				for (int row = GetRowPosition(RowPosition.FirstDataRow); row < GetRowPosition(RowPosition.Mass); row++)
				{
					var x = RowCoordinate(0, row);
					var y = RowCoordinate(1, row);
					var mtemp = RowMass(row, 16);
					// Each dot is centred on its point, and RowMass gives its diameter.
					e.Graphics.FillEllipse(Brushes.Blue, 
						new RectangleF(kw * x - mtemp / 2, kh * y - mtemp / 2, mtemp, mtemp));
				}
			

				for (int col = GetColPosition(ColumnPosition.FirstDataColumn); col < GetColPosition(ColumnPosition.Mass); col++)
				{
					var x = ColCoordinate(0, col);
					var y = ColCoordinate(1, col);
					var mtemp = ColMass(col, 16);
					e.Graphics.FillEllipse(Brushes.Red, 
						new RectangleF(kw * x - mtemp / 2, kh * y - mtemp / 2, mtemp, mtemp));
				}
				

				// Labels are drawn unflipped, so their positions are recomputed from the minimum
				// and the bottom edge; each label sits right of and above its dot by half the
				// diameter.
				e.Graphics.ResetTransform();
				
				for (int row = GetRowPosition(RowPosition.FirstDataRow); row < GetRowPosition(RowPosition.Mass); row++)
				{
					var x = RowCoordinate(0, row) - _sizex.Width;
					var y = RowCoordinate(1, row) - _sizey.Width;
					var m = RowMass(row, 16);
					e.Graphics.DrawString(_data.Rows[row][0].ToString(), f, Brushes.Black, 
						x0 + 1 + m / 2 + kw * x, pGraph.Height - y0 - m / 2 - kh * y);
				}

				for (int col = GetColPosition(ColumnPosition.FirstDataColumn); 
					col<GetColPosition(ColumnPosition.Mass); 
					col++)
				{
					var x = ColCoordinate(0, col) - _sizex.Width;
					var y = ColCoordinate(1, col) - _sizey.Width;
					var m = ColMass(col, 16);
					e.Graphics.DrawString(_data.Columns[col].ColumnName, f, Brushes.Black, 
						x0 + 1 + m / 2 + kw * x, pGraph.Height - y0 - m / 2 - kh * y);
				}
				
				f.Dispose();
			}
		}

        private void bCol_Click(object sender, EventArgs e)
        {
			// The three mode buttons act as a radio group; each one recomputes the combined ranges
			// before Invalidate asks for a repaint.
			bCol.Checked = true;
			bRow.Checked = false;
			bSymm.Checked = false;
			SetGraphScales();
			pGraph.Invalidate();
        }

        private void bRow_Click(object sender, EventArgs e)
        {
			bCol.Checked = false;
			bRow.Checked = true;
			bSymm.Checked = false;
			SetGraphScales();
			pGraph.Invalidate();
        }

        private void bSymm_Click(object sender, EventArgs e)
        {
			bCol.Checked = false;
			bRow.Checked = false;
			bSymm.Checked = true;
			SetGraphScales();
			pGraph.Invalidate();
        }

        private void bMass_Click(object sender, EventArgs e)
        {
			// Mass only changes dot sizes, so the ranges are left unchanged.
			bMass.Checked = !bMass.Checked;
			pGraph.Invalidate();
        }

        private void bHelp_Click(object sender, EventArgs e)
        {
            var proc = new System.Diagnostics.Process();
            var lang = "en";
            // The codes es, an, ca, eu and gl select the Spanish help page; every other culture
            // gets English.
            switch (Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName) {
                case "es":
                case "an":
                case "ca":
                case "eu":
                case "gl":
                    lang = "es";
                    break;
            }
            if (lang == "en")
                proc.StartInfo.FileName = "http://help.example/en/correspondence-analysis";
            else
                proc.StartInfo.FileName = "http://help.example/es/analisis-de-correspondencias";
            
            proc.Start();
        }
    }
}
