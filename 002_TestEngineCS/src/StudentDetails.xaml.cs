/*
 * Lets the user browse students and see each one's test status: on load the combo box lists every
 * StudentInfo row, and each selection fills the id and password boxes and relabels the three
 * subject labels from Marks and ScheduleTest. The fields con, ds and allrows are kept between the
 * load and selection handlers, and a selection indexes allrows directly, relying on the combo
 * items being added in row order.
 */
using Microsoft.Windows.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Data.SqlClient;
using System.Data;


namespace TestEngineCS
{
    /// <summary>
    /// Interaction logic for StudentDetails.xaml
    /// </summary>
    public partial class StudentDetails : Window
    {
       SqlConnection con = new SqlConnection(@"Data Source=(local);Initial Catalog=TestEnginedb;Integrated Security=True");
       SqlDataAdapter adp;
       DataSet ds = new DataSet();
       DataTableCollection alltables;
       DataTable StudentTable;
       /// <summary>
       /// Rows of the last StudentInfo fill; cbStudentName_SelectionChanged indexes this by combo
       /// position.
       /// </summary>
       DataRowCollection allrows;

       private string StudentId = null;
        public StudentDetails()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads the Marks and ScheduleTest rows for StudentId into one DataSet, resets the three
        /// labels to bare subject names, then appends " (Taken)" per Marks row and " (Scheduled)"
        /// per ScheduleTest row. Marks store the subject label while ScheduleTest stores the table
        /// name, hence the two sets of strings. For example, one Java mark and one Cpp_Test
        /// schedule give "Java (Taken)" and "C++ (Scheduled)"; duplicate rows repeat the suffix.
        /// </summary>
        private void GetTestStatus()
        {

            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }

            SqlDataAdapter marksAdapter = new SqlDataAdapter("Select * From Marks where StudId = @StudId", con);
            marksAdapter.SelectCommand.Parameters.AddWithValue("@StudId", StudentId ?? string.Empty);
            DataSet myMarkSet = new DataSet();
            myMarkSet.Clear();
            marksAdapter.Fill(myMarkSet, "Marks");
            SqlDataAdapter scheduleTestAdapter = new SqlDataAdapter("Select * From ScheduleTest where StudId = @StudId", con);
            scheduleTestAdapter.SelectCommand.Parameters.AddWithValue("@StudId", StudentId ?? string.Empty);
            scheduleTestAdapter.Fill(myMarkSet, "ScheduleTest");

            DataTable marksTable = myMarkSet.Tables["Marks"];
            DataTable scheduleTestTable = myMarkSet.Tables["ScheduleTest"];
            int marksTableLength = marksTable.Rows.Count;
            int scheduleTestTableLength = scheduleTestTable.Rows.Count;
            lblAspTest.Content = "ASP.NET";
            lblCppTest.Content = "C++";
            lblJavaTest.Content = "Java";

            for (int i = 0; i < marksTableLength; i++)
            {
                if (marksTable.Rows[i][2].ToString() == "ASP.NET")
                {
                    lblAspTest.Content += " (Taken)";

                }
                else if (marksTable.Rows[i][2].ToString() == "C++")
                {
                    lblCppTest.Content += " (Taken)";
                }
                else if (marksTable.Rows[i][2].ToString() == "Java")
                {

                    lblJavaTest.Content += " (Taken)";


                }
            }


            for (int i = 0; i < scheduleTestTableLength; i++)
            {
                if (scheduleTestTable.Rows[i][2].ToString() == "Asp_Test")
                {

                    lblAspTest.Content += " (Scheduled)";

                }
                else if (scheduleTestTable.Rows[i][2].ToString() == "Cpp_Test")
                {
                    lblCppTest.Content += " (Scheduled)";


                }
                else if (scheduleTestTable.Rows[i][2].ToString() == "Java_Test")
                {

                    lblJavaTest.Content += " (Scheduled)";
                }

            }


            con.Close();
            
        }
        
        private void hlBacktoTask_Click(object sender, RoutedEventArgs e)
        {
            Window1 window1 = new Window1();
            window1.Show();
            this.Close();
        }
 
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }

            adp = new SqlDataAdapter(@"Select * From StudentInfo", con);
            ds.Clear();
            adp.Fill(ds, "StudentInfo");
            alltables = ds.Tables;
            StudentTable = alltables["StudentInfo"];
            allrows = StudentTable.Rows;


            int myrows = allrows.Count;
            cbStudentName.Items.Clear();
            for (int i = 0; i < myrows; i++)
            {
                DataRow eachrow = allrows[i];
                // Items read position, a dash, then column 2, with a 1-based position, so the
                // first row starts with "1-".
                String temp = (i + 1).ToString();
                temp = temp + "-" + eachrow[2].ToString();
                cbStudentName.Items.Add(temp);
            }

            // Setting the index raises SelectionChanged while con is still open, so GetTestStatus
            // skips opening and closes con itself before the Close below runs.
            cbStudentName.SelectedIndex = 0;
            this.WindowState = WindowState.Maximized;
            con.Close();
        }

        private void cbStudentName_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // -1 means nothing is selected, as when there are no students.
            if (cbStudentName.SelectedIndex == -1)
            {
                return;
            }
            else
            {
                // Columns 0 and 1 are shown as id and password; the id also selects the rows
                // GetTestStatus reads.
                DataRow eachrow = allrows[cbStudentName.SelectedIndex];
                txtStudentId.Text = eachrow[0].ToString();
                txtPassword.Text = eachrow[1].ToString();
                StudentId = eachrow[0].ToString();
                this.GetTestStatus();

            }
        }
    }
}
