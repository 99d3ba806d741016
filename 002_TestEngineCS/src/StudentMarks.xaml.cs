/*
 * Looks up a student's test marks. Submit fills the shared DataSet with every Marks row for the
 * trimmed Id through a parameterised query, keeps those rows in allrows, and lists each row's
 * column 2 value in the combo box. Picking an entry copies columns 1, 3 and 4 of the row at the
 * same index into the detail boxes, so combo index and row index must stay aligned. GetTest maps
 * three fixed table names to display names and returns null for any other name.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Data.SqlClient;

namespace TestEngineCS
{
    /// <summary>
    /// Interaction logic for StudentMarks.xaml
    /// </summary>
    public partial class StudentMarks : Window
    {
        /// <summary>
        /// The connection and DataSet live as long as the window and are reused by every lookup;
        /// allrows stays null until the first lookup fills it.
        /// </summary>
        SqlConnection con = new SqlConnection(@"Data Source=(local);Initial Catalog=TestEnginedb;Integrated Security=True");
        SqlDataAdapter adp;
        System.Data.DataSet ds = new System.Data.DataSet();
        System.Data.DataTable MarksTable = null;
        System.Data.DataRowCollection allrows = null;

        public StudentMarks()
        {
            InitializeComponent();
        }

        private string GetTest(string tableName)
        {
            string testname=null;

            if (tableName == "Cpp_Test")
                testname = "C++";

            if (tableName == "Java_Test")
                testname = "Java";

            if (tableName == "Asp_Test")
                testname = "ASP.NET";

            return testname;

        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Maximized;
        }

        private void hlBacktoTask_Click(object sender, RoutedEventArgs e)
        {
            Window1 showwindow1 = new Window1();
            showwindow1.Show();
            this.Close();
        }

        private void btnSubmit_Click(object sender, RoutedEventArgs e)
        {

            if (txtStudentId.Text.Trim() == "")
            {
                MessageBox.Show("Please enter the Student Id", "Student Id Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                txtStudentId.Focus();
                return;
            }

            #region section to select all Test marks from Marks table

            // Opens the connection only when it is closed, so a repeated submit does not try to
            // reopen it.
            if (con.State == System.Data.ConnectionState.Closed)
            {
                con.Open();
            }

            adp = new SqlDataAdapter("Select * from Marks where StudId=@StudId", con);
            adp.SelectCommand.Parameters.AddWithValue("@StudId", txtStudentId.Text.Trim());
            // Emptying the DataSet first keeps rows from an earlier Id out of this result.
            ds.Clear();
            adp.Fill(ds, "Marks");
            MarksTable = ds.Tables["Marks"];
            allrows = MarksTable.Rows;

            int noOfTests = allrows.Count;

            con.Close();

            // With no rows, the combo box and detail boxes keep whatever an earlier lookup showed.
            if (noOfTests == 0)
            {
                MessageBox.Show("No Record Found for the given student" + Environment.NewLine + "Please check the student Id and try again", "No Record found", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                txtStudentId.Focus();
                return;
            }

            cbSelectTest.Items.Clear();

            for (int i = 0; i < noOfTests; i++)
            {
                // Items are added in row order, which keeps item i paired with row i for the
                // selection handler.
                cbSelectTest.Items.Add(MarksTable.Rows[i][2]);
            }

            // Selecting the first entry lets the selection handler show that test's details at
            // once.
            cbSelectTest.SelectedIndex = 0;

            #endregion
        }

        private void cbSelectTest_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cbSelectTest.SelectedIndex == -1)
            {
                cbSelectTest.SelectedIndex = 0;
            }

            // Returns when nothing is selected, before any lookup has run, or when the index is
            // past the stored rows.
            if (cbSelectTest.SelectedIndex == -1 || allrows == null || cbSelectTest.SelectedIndex >= allrows.Count)
            {
                return;
            }

            System.Data.DataRow individualRow;
            individualRow = allrows[cbSelectTest.SelectedIndex];

            // Column 1 is shown as the test code, column 3 as the date and column 4 as the marks,
            // each converted with ToString.
            txtTestCode.Text = individualRow[1].ToString();
            txtTestDate.Text = individualRow[3].ToString();
            txtTestMarks.Text = individualRow[4].ToString();
        }
    }
}
