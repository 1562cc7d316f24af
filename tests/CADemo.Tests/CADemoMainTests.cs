/*
 * Drives the CADemoMain form end to end through xUnit facts, each one inside a real
 * Application.Run loop started by Run. Steps set and read the form's private fields by reflection
 * and press its buttons through Press, which answers file dialogs and message boxes from a timer.
 * The checks then look at the DataTable in _data, the DataGridView and the pixels painted on
 * pGraph. Open must come before Chi-Dist, and Chi-Dist before the projection, which is the order
 * Analyse follows. Tests run one at a time, as the assembly attribute sets, because each one owns
 * the message loop and Application.OpenForms.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CADemo.Tests
{
    public class CADemoMainTests
    {
        /// <summary>
        /// Selects private instance members, which is how the form's controls and the data table
        /// are reached.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        // Greenacre's staff-by-smoking counts, written as relative frequencies (each count / 193)
        private static readonly string Smoking = WriteCsv(
            "\"Staff\",None,Light,Medium,Heavy\n" + string.Join("\n",
                new[] { "SM 4 2 3 2", "JM 4 3 7 4", "SE 25 10 12 4", "JE 18 24 33 13", "SC 10 6 7 2" }.Select(l =>
                {
                    // Each line is a label followed by four counts, for example "SM 4 2 3 2".
                    var d = l.Split(' ');
                    // Each count becomes its share of 193, rounded to six places: 4 becomes
                    // 0.020725, so SM's cells add up to 0.056995.
                    return d[0] + "," + string.Join(",", d.Skip(1).Select(v => (int.Parse(v) / 193.0).ToString("F6", CultureInfo.InvariantCulture)));
                })) + "\n");

        private static readonly string[] StaffRows = { "SM", "JM", "SE", "JE", "SC" };

        private static readonly string[] SmokingCols = { "None", "Light", "Medium", "Heavy" };

        /// <summary>
        /// The temporary file is never deleted; its path is what Press types into the open dialog.
        /// </summary>
        private static string WriteCsv(string text)
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, text);
            return path;
        }

        // Runs a CADemoMain through Application.Run, as Program does, doing the steps once it is shown
        private static void Run(Action<CADemoMain> steps)
        {
            // The exception is held here because one thrown inside the Shown handler would
            // otherwise surface inside the message loop.
            Exception error = null;
            var main = new CADemoMain();
            main.Shown += (s, e) =>
            {
                try
                {
                    steps(main);
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                // Closing the form ends Application.Run even when a step failed, so the test
                // cannot hang.
                main.Close();
            };
            Application.Run(main);
            // Rethrowing keeps the original stack trace, so the failing assertion is reported as
            // it was thrown.
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        private static T Get<T>(CADemoMain main, string name)
        {
            // GetField returns null for an unknown name, which makes this throw rather than return
            // a default.
            return (T)typeof(CADemoMain).GetField(name, Private).GetValue(main);
        }

        private static IEnumerable<Control> All(Control c)
        {
            // Walks the control tree depth first, yielding each control before its own children.
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
        }

        // Presses a button of the form; a file dialog it opens is answered with file, as a user does,
        // and a message box is closed. Returns the messages shown.
        private static List<string> Press(CADemoMain main, string button, string file = null)
        {
            var messages = new List<string>();
            // Ticks keep firing while a modal dialog runs its own loop under PerformClick, so the
            // dialog can be answered from here.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f != main).ToList())
                {
                    // Only message-box forms carry this private field; any other extra form is
                    // taken to be the file dialog.
                    var text = f.GetType().GetField("msgbox_text", Private);
                    if (text != null)
                    {
                        messages.Add((string)text.GetValue(f));
                        f.Close();
                    }
                    else if (file != null)
                    {
                        // The exact-type test skips ComboBox subclasses, leaving the editable
                        // file-name box.
                        All(f).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                        All(f).OfType<Button>().First(b => b.Text == "Open").PerformClick();
                        // Clearing file means the dialog is answered only once, even if it is
                        // still open on the next tick.
                        file = null;
                    }
                }
            };
            timer.Start();
            // A name can refer to either a toolbar item or a plain button, so both kinds are
            // handled.
            var control = Get<object>(main, button);
            if (control is ToolStripItem)
                ((ToolStripItem)control).PerformClick();
            else
                ((Button)control).PerformClick();
            // PerformClick returns only after any dialog it opened has closed, so the timer is no
            // longer needed.
            timer.Stop();
            timer.Dispose();
            return messages;
        }

        private static DataRow Row(CADemoMain main, string name)
        {
            // Margin rows such as "Mass", "Chi-Dist" and "Inertia" are found by their label in the
            // first column. First throws if no row has that label.
            return Get<DataTable>(main, "_data").Rows.Cast<DataRow>().First(r => (string)r[0] == name);
        }

        private static void Analyse(CADemoMain main, string file)
        {
            // A step that shows any message box fails the test.
            Assert.Empty(Press(main, "bOpen", file));
            Assert.Empty(Press(main, "bChid"));
            Assert.Empty(Press(main, "bProject2D"));
        }

        [Fact]
        public void OpenAddsRowAndColumnMasses()
        {
            Run(main =>
            {
                Assert.Empty(Press(main, "bOpen", Smoking));
                Assert.Equal(0.056995, (double)Row(main, "SM")["Mass"]);
                Assert.Equal(0.455958, (double)Row(main, "JE")["Mass"]);
                Assert.Equal(0.316061, (double)Row(main, "Mass")["None"]);
                Assert.Equal(0.129534, (double)Row(main, "Mass")["Heavy"]);
                // The total is 0.999997 rather than 1 because it adds cells that were already
                // rounded to six places.
                Assert.Equal(0.999997, (double)Row(main, "Mass")["Mass"]);
                Assert.True(Get<Button>(main, "bChid").Enabled);
            });
        }

        [Fact]
        public void OpenReadsSeparatorsRefusesAnEmptyFileAndFallsBackToPrecision6()
        {
            Run(main =>
            {
                Get<ToolStripTextBox>(main, "txtSep").Text = ";";
                Get<ToolStripTextBox>(main, "txtDecSep").Text = ",";
                // A precision of 16 is expected to be rejected and reset to 6.
                Get<ToolStripTextBox>(main, "txtPrec").Text = "16";
                Assert.Empty(Press(main, "bOpen", WriteCsv("r/c;A;B\nx;0,123456789;0,25\ny;0,5;0,126543211\n")));
                Assert.Equal("6", Get<ToolStripTextBox>(main, "txtPrec").Text);
                // 0.123456789 is rounded to 0.123457. The row mass is then 0.123457 + 0.25 =
                // 0.373457.
                Assert.Equal(0.123457, (double)Row(main, "x")["A"]);
                Assert.Equal(0.373457, (double)Row(main, "x")["Mass"]);
                Assert.Equal(0.623457, (double)Row(main, "Mass")["A"]);
                // 0.373457 + (0.5 + 0.126543) gives exactly 1.0.
                Assert.Equal(1.0, (double)Row(main, "Mass")["Mass"]);

                // An empty file shows one message and leaves the next step disabled.
                Assert.Equal(new[] { "Empty file" }, Press(main, "bOpen", WriteCsv("")));
                Assert.False(Get<Button>(main, "bChid").Enabled);
            });
        }

        [Fact]
        public void ChiDistAddsDistancesAndInertias()
        {
            Run(main =>
            {
                Assert.Empty(Press(main, "bOpen", Smoking));
                Assert.Empty(Press(main, "bChid"));
                // The third argument is a tolerance in decimal places, not a count of significant
                // digits.
                Assert.Equal(0.217, (double)Row(main, "SM")["Chi-Dist"], 3);
                Assert.Equal(0.381, (double)Row(main, "SE")["Chi-Dist"], 3);
                Assert.Equal(0.0383, (double)Row(main, "SE")["Inertia"], 4);
                Assert.Equal(0.394, (double)Row(main, "Chi-Dist")["None"], 3);
                Assert.Equal(0.355, (double)Row(main, "Chi-Dist")["Heavy"], 3);
                Assert.Equal(0.0492, (double)Row(main, "Inertia")["None"], 4);
                Assert.Equal(0.08519, (double)Row(main, "Inertia")["Inertia"], 5);
                // Each step disables its own button and enables the next one.
                Assert.False(Get<Button>(main, "bChid").Enabled);
                Assert.True(Get<Button>(main, "bProject2D").Enabled);
            });
        }

        [Fact]
        public void ProjectionAddsCoordinatesAndTheGraphTab()
        {
            Run(main =>
            {
                Analyse(main, Smoking);
                var inertia = Row(main, "Inertia");
                // The two dimensions hold 0.07476 + 0.01002 = 0.08478 of the total inertia of
                // 0.08519.
                Assert.Equal(0.07476, (double)inertia["Dim1 S."], 5);
                Assert.Equal(0.01002, (double)inertia["Dim2 S."], 5);
                // The singular values are the square roots of the dimension inertias stored in the
                // Inertia row.
                var sv = new[] { Math.Sqrt((double)inertia["Dim1 S."]), Math.Sqrt((double)inertia["Dim2 S."]) };
                for (int dim = 1; dim <= 2; dim++)
                {
                    foreach (var row in StaffRows)
                        Assert.Equal((double)Row(main, row)["Dim" + dim + " S."] * sv[dim - 1], (double)Row(main, row)["Dim" + dim + " P."], 4);
                    foreach (var col in SmokingCols)
                        Assert.Equal((double)Row(main, "Dim" + dim + " S.")[col] * sv[dim - 1], (double)Row(main, "Dim" + dim + " P.")[col], 4);
                }
                // After the projection the graph page must be present in the wizard's tabs.
                Assert.Contains(Get<TabPage>(main, "tpGraph"), Get<TabControl>(main, "tbWizzard").TabPages.Cast<TabPage>());
            });
        }

        // Paints pGraph as its Paint event does on screen
        private static Bitmap Paint(CADemoMain main)
        {
            var panel = Get<Panel>(main, "pGraph");
            var bmp = new Bitmap(panel.Width, panel.Height);
            // Calling the protected OnPaint through reflection draws onto the bitmap's Graphics,
            // so no visible window is needed.
            using (var g = Graphics.FromImage(bmp))
                typeof(Control).GetMethod("OnPaint", Private).Invoke(panel, new object[] { new PaintEventArgs(g, panel.ClientRectangle) });
            return bmp;
        }

        // The pixel count and bounding box of the dots of one colour
        private static Tuple<int, Rectangle> Dots(Bitmap bmp, Func<Color, bool> colour)
        {
            // Left and top start high and right and bottom start at zero, so the first matching
            // pixel sets all four.
            int count = 0, left = int.MaxValue, top = int.MaxValue, right = 0, bottom = 0;
            for (int x = 0; x < bmp.Width; x++)
                for (int y = 0; y < bmp.Height; y++)
                    if (colour(bmp.GetPixel(x, y)))
                    {
                        count++;
                        left = Math.Min(left, x);
                        right = Math.Max(right, x);
                        top = Math.Min(top, y);
                        bottom = Math.Max(bottom, y);
                    }
            // One is added to the right and bottom edges because FromLTRB treats them as
            // exclusive.
            return Tuple.Create(count, Rectangle.FromLTRB(left, top, right + 1, bottom + 1));
        }

        private static bool Blue(Color c)
        {
            // The thresholds accept saturated blue only, so grey text, axes and blended edge
            // pixels are not counted.
            return c.B > 200 && c.R < 60 && c.G < 60;
        }

        private static bool Red(Color c)
        {
            return c.R > 200 && c.B < 60 && c.G < 60;
        }

        // Pixels per unit along one axis, from the dots' extent and the coordinates they should stand for
        private static double Scale(int pixels, IEnumerable<double> coordinates)
        {
            // Example: a 216-pixel extent over coordinates from -0.5 to 0.5 gives (216 - 16) / 1 =
            // 200 pixels per unit.
            return (pixels - 16) / (coordinates.Max() - coordinates.Min());
        }

        // Checks that rows and columns are drawn at one scale from the coordinates the view names
        private static void AssertView(CADemoMain main, string rowKind, string colKind)
        {
            Rectangle blue, red;
            using (var bmp = Paint(main))
            {
                blue = Dots(bmp, Blue).Item2;
                red = Dots(bmp, Red).Item2;
            }
            var scales = new[]
            {
                Scale(blue.Width, StaffRows.Select(r => (double)Row(main, r)["Dim1 " + rowKind])),
                Scale(blue.Height, StaffRows.Select(r => (double)Row(main, r)["Dim2 " + rowKind])),
                Scale(red.Width, SmokingCols.Select(c => (double)Row(main, "Dim1 " + colKind)[c])),
                Scale(red.Height, SmokingCols.Select(c => (double)Row(main, "Dim2 " + colKind)[c]))
            };
            // All four scales must fall within 15 % of the first, which means both axes and both
            // point sets share one scale.
            Assert.All(scales, k => Assert.InRange(k, scales[0] * 0.85, scales[0] * 1.15));
        }

        [Fact]
        public void GraphPlotsRowsAndColumnsByViewAndMass()
        {
            Run(main =>
            {
                // The fixed size makes the panel large enough for the dot extents to be measured.
                main.Size = new Size(1000, 800);
                Analyse(main, Smoking);
                // The default view draws both rows and columns in principal coordinates. bRow and
                // bCol switch the other set to standard coordinates, and bSymm goes back to the
                // default.
                AssertView(main, "P.", "P.");
                Press(main, "bRow");
                AssertView(main, "P.", "S.");
                Press(main, "bCol");
                AssertView(main, "S.", "P.");
                Press(main, "bSymm");
                AssertView(main, "P.", "P.");

                using (var before = Paint(main))
                {
                    Press(main, "bMass");
                    using (var after = Paint(main))
                    {
                        // With Mass on, each colour must cover at most 90 % of its former pixels
                        // and still be drawn.
                        Assert.InRange(Dots(after, Blue).Item1, 1, Dots(before, Blue).Item1 * 0.9);
                        Assert.InRange(Dots(after, Red).Item1, 1, Dots(before, Red).Item1 * 0.9);
                    }
                }

                // All rows, and all columns, with one total: Mass draws their dots all at one size
                Analyse(main, WriteCsv("r/c,A,B,C,D\nw,0.125,0.0625,0.0625,0\nx,0,0.125,0.0625,0.0625\n" +
                    "y,0.0625,0,0.125,0.0625\nz,0.0625,0.0625,0,0.125\n"));
                using (var bmp = Paint(main))
                {
                    // The four dots together cover no more than four 8×8 squares.
                    Assert.InRange(Dots(bmp, Blue).Item1, 1, 4 * 8 * 8);
                    Assert.InRange(Dots(bmp, Red).Item1, 1, 4 * 8 * 8);
                }
            });
        }

        private static object Cell(DataGridView grid, int row, string column)
        {
            return grid.Rows[row].Cells[column].Value;
        }

        [Fact]
        public void DataGridShowsTheTableAfterEachStep()
        {
            Run(main =>
            {
                var grid = Get<DataGridView>(main, "dgData");
                Assert.Empty(Press(main, "bOpen", Smoking));
                // Grid row 0 is SM, and its mass appears with the same six-place value as in the
                // table.
                Assert.Equal(0.056995, Cell(grid, 0, "Mass"));
                Assert.Empty(Press(main, "bChid"));
                // Rows 0–4 are the staff, 5 is Mass, 6 is Chi-Dist and 7 is Inertia.
                Assert.Equal(0.08519, (double)Cell(grid, 7, "Inertia"), 5);
                Assert.Empty(Press(main, "bProject2D"));
                Assert.Equal(0.07476, (double)Cell(grid, 7, "Dim1 S."), 5);
                // Exact equality checks that the grid shows the value rounded to the six-place
                // precision.
                Assert.Equal(0.010017, Cell(grid, 7, "Dim2 S."));
                Assert.NotNull(grid.Columns["Dim2 P."]);

                Assert.Empty(Press(main, "bOpen", WriteCsv("r/c,A,B\nx,0.25,0.25\ny,0.5,0\n")));
                // Opening a new file replaces the columns rather than adding to them, and the
                // first header reads "row/col" whatever the file names it.
                Assert.Equal(new[] { "row/col", "A", "B", "Mass" }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
                // Row 2 is the Mass row: 0.25 + 0.5 = 0.75.
                Assert.Equal(0.75, Cell(grid, 2, "A"));
            });
        }
    }
}
