/*
 * Schedules a test for a student: the window lists students from StudentInfo, and the schedule
 * button picks a student, maps the chosen subject to a table name, draws a unique code and inserts
 * a row into ScheduleTest once three checks pass. The shared connection con and DataSet ds are
 * reused by GetStudentDetail and the button handler, and each fill clears ds first, so the button
 * re-reads StudentInfo before using the selected index. The checks run in order: same student on
 * the same date, same student and subject already scheduled, then a Marks record for that subject;
 * any hit shows a message and stops.
 */
using Microsoft.Windows.Controls;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Data.SqlClient;
using System.Data;

namespace TestEngineCS
{
    /// <summary>
    /// Interaction logic for ScheduleTest.xaml
    /// </summary>
    public partial class ScheduleTest : Window
    {
        /// <summary>
        /// Static, so the chosen table name and student id outlive this window instance;
        /// CheckTestTaken reads both after the button handler sets them.
        /// </summary>
        public static string MytableName;
        public static string StudentId;
        public static string TestName;
        /// <summary>
        /// Ten-character code set by GenerateTestCode and saved as column 0 of the new ScheduleTest
        /// row.
        /// </summary>
        public String Code;
        SqlConnection con = new SqlConnection(@"Data Source=(local);Initial Catalog=TestEnginedb;Integrated Security=True");
        SqlDataAdapter adp;
        /// <summary>
        /// Holds StudentInfo or ScheduleTest rows depending on the last fill; callers clear it
        /// before each fill.
        /// </summary>
        DataSet ds = new DataSet();

        public ScheduleTest()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Asks SQL Server for a fresh GUID via newid(), strips its dashes to leave 32 hex digits
        /// and keeps the rightmost 10 characters, storing them in Code. Uniqueness against existing
        /// schedules is checked by the caller, not here.
        /// </summary>
        private void GenerateTestCode()
        {
            SqlConnection myCon = new SqlConnection(@"Data Source=(local);Initial Catalog=TestEnginedb;Integrated Security=True");
            DataSet myDataSet = new DataSet();
            myCon.Open();
            String mySql = "select right(replace(cast(newid() as varchar(36)), '-', ''), 10) as RandomValue";
            SqlDataAdapter myAdapter = new SqlDataAdapter(mySql, myCon);
            myAdapter.Fill(myDataSet);
            this.Code = myDataSet.Tables[0].Rows[0]["RandomValue"].ToString();
            myCon.Close();
            myCon.Dispose();
            myDataSet.Dispose();
            myAdapter.Dispose();
        }

        /// <summary>
        /// Reloads all StudentInfo rows and rebuilds the student combo box as column 0 followed by
        /// column 2 in parentheses, one item per row in row order, so a combo index addresses the
        /// same row in ds. Leaves the shared connection closed.
        /// </summary>
        private void GetStudentDetail()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }

            adp = new SqlDataAdapter("Select * from StudentInfo", con);
            ds.Clear();
            adp.Fill(ds, "StudentInfo");
            DataTable StudentTable = null;
            DataRowCollection allrows = null;
            DataRow eachrow = null;
            StudentTable = ds.Tables["StudentInfo"];
            allrows = StudentTable.Rows;

            int myrows = allrows.Count;
            cbStudentId.Items.Clear();

            for (int i = 0; i < myrows; i++)
            {

                eachrow = allrows[i];
                String temp = eachrow[0].ToString() + " (" + eachrow[2].ToString() + ")";
                cbStudentId.Items.Add(temp);

            }
            con.Close();
        }

        /// <summary>
        /// Maps a test table name to the subject label stored in Marks column 2; any other name,
        /// including null, yields null.
        /// </summary>
        private string GetTest(string tableName)
        {
            string myTest = null;
            if (tableName == "Cpp_Test")
            {
                myTest = "C++";
            }
            if (tableName == "Java_Test")
            {
               myTest = "Java";
            }
            if (tableName == "Asp_Test")
            {
                myTest = "ASP.NET";
            }
            return myTest;
        }

        /// <summary>
        /// Loads every Marks row for StudentId and throws when one carries the subject label of
        /// MytableName, so the button handler can show the exception message as its error. With no
        /// matching row it returns normally and leaves con open.
        /// </summary>
        private void CheckTestTaken()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }

            SqlDataAdapter marksAdapter = new SqlDataAdapter("Select * from Marks where StudId = @StudId", con);
            marksAdapter.SelectCommand.Parameters.AddWithValue("@StudId", StudentId ?? string.Empty);
            DataSet myMarkSet = new DataSet();
            myMarkSet.Clear();
            marksAdapter.Fill(myMarkSet, "Marks");
            DataTable marksTable = null;
            DataRowCollection allMarks = null;
            DataRow eachMarksRow = null;
            marksTable = myMarkSet.Tables["Marks"];
            allMarks = marksTable.Rows;
            int MarkTableLength= allMarks.Count;

            for (int i = 0; i < MarkTableLength; i++)
            {
                string myTest = GetTest(MytableName);
                eachMarksRow = allMarks[i];
                if (myTest == eachMarksRow[2].ToString())
                {
                    throw new Exception("The student has already taken the test of " + myTest + Environment.NewLine + "It cannot be scheduled again");
                }

            }
        }
       
        /// <summary>
        /// Limits the date picker's display range to today through one month ahead, fills the
        /// student list, then selects the first student and the first subject.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {  
            dpTestDate.DisplayDateStart = System.DateTime.Today;
            dpTestDate.DisplayDateEnd = System.DateTime.Today.AddMonths(1);
            GetStudentDetail();
            
            cbStudentId.SelectedIndex = 0;
            cbSelectTest.SelectedIndex = 0;
            this.WindowState = WindowState.Maximized;

        }
       
        private void hlBacktoTask_Click(object sender, RoutedEventArgs e)
        {
            Window1 window1 = new Window1();
            window1.Show();
            this.Close();
        }

        private void hlLogout_Click(object sender, RoutedEventArgs e)
        {
            Login login = new Login();
            login.Show();
            this.Close();
        }
        
        private void btnScheduleTest_Click(object sender, RoutedEventArgs e)
        {
            // The date is handled as picker text, both here and when compared with ScheduleTest
            // column 3, so empty text means no date was chosen.
            if (dpTestDate.Text.Trim() == "")
            {
                System.Windows.MessageBox.Show("Please Select the date of test", "Schedule Test Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                dpTestDate.Focus();

            }
            else
            {
                int idIndex = cbStudentId.SelectedIndex;
                // Refills StudentInfo because ds may hold only ScheduleTest rows from a previous
                // click; the index lines up since GetStudentDetail adds one item per row in the
                // same order.
                this.GetStudentDetail();
                StudentId = ds.Tables["StudentInfo"].Rows[idIndex][0].ToString();
                // Subject index 0, 1 and 2 map to Cpp_Test, Java_Test and Asp_Test; any other
                // index keeps the previous MytableName.
                if (cbSelectTest.SelectedIndex == 0)
                {
                    MytableName = "Cpp_Test";
                }
                else if (cbSelectTest.SelectedIndex == 1)
                {
                    MytableName = "Java_Test";
                }
                else if (cbSelectTest.SelectedIndex == 2)
                {
                    MytableName = "Asp_Test";
                }
                this.GenerateTestCode();

                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
               

                DataTableCollection alltables = null;
                DataTable ScheduleTestTable = null;

                adp = new SqlDataAdapter(@"Select * from ScheduleTest", con);
                // This clear also drops the StudentInfo rows, which is why the end of the handler
                // calls GetStudentDetail again.
                ds.Clear();
                adp.Fill(ds, "ScheduleTest");
                alltables = ds.Tables;
                ScheduleTestTable = alltables["ScheduleTest"];
                // On a collision a new code is drawn and i is set to -1, so the increment restarts
                // the scan at row 0; the loop ends only after a full pass finds no row with the
                // same code.
                for (int i = 0; i < ScheduleTestTable.Rows.Count; i++)
                {
                    string TestCode = ScheduleTestTable.Rows[i][0].ToString();
                    if (Code == TestCode)
                    {
                        this.GenerateTestCode();
                        i = -1;
                    }

                }
                for (int i = 0; i < ScheduleTestTable.Rows.Count; i++)
                {
                    string scheduledStudentId = ScheduleTestTable.Rows[i][1].ToString();
                    if (StudentId == scheduledStudentId)
                    {
                        string scheduledDate = ScheduleTestTable.Rows[i][3].ToString();
                        // Matches only when the stored text equals the trimmed picker text
                        // exactly.
                        if (dpTestDate.Text.Trim() == scheduledDate)
                        {
                            System.Windows.MessageBox.Show("You cannot schedule more than 1 test for the student on the same day", "Schedule Test Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                            dpTestDate.Focus();
                            con.Close();
                            return;
                        }

                    }
                }

                for (int i = 0; i < ScheduleTestTable.Rows.Count; i++)
                {
                    string scheduledStudentId = ScheduleTestTable.Rows[i][1].ToString();
                    if (StudentId == scheduledStudentId)
                    {
                        string scheduledTest = ScheduleTestTable.Rows[i][2].ToString();
                        // Column 2 holds the table name, as inserted below, so it is compared with
                        // MytableName rather than with the subject label.
                        if (MytableName == scheduledTest)
                        {
                            System.Windows.MessageBox.Show("The test for the given student and the given subject is already scheduled", "Schedule Test Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                            dpTestDate.Focus();
                            con.Close();
                            return;
                        }

                    }
                }

                try
                {
                    // Runs last because it is the only check that reads Marks; the message of its
                    // exception becomes the error text.
                    this.CheckTestTaken();
                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show(ex.Message, "Schedule Test Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    cbSelectTest.Focus();
                    con.Close();
                    return;
                }

                DataRow myRow = null;
                // Columns are code, student id, table name and date text; SqlCommandBuilder
                // derives the INSERT from the adapter's select, and Update sends only this added
                // row since the filled rows are unchanged.
                myRow = ScheduleTestTable.NewRow();
                myRow[0] = Code;
                myRow[1] = StudentId;
                myRow[2] = MytableName;
                myRow[3] = dpTestDate.Text.Trim();
                ScheduleTestTable.Rows.Add(myRow);
                SqlCommandBuilder cbuilder = new SqlCommandBuilder(adp);
                adp.InsertCommand = cbuilder.GetInsertCommand();
                adp.Update(ds, "ScheduleTest");
                ds.AcceptChanges();
                System.Windows.MessageBox.Show("You have successfully scheduled the test for Student Id: " + StudentId + Environment.NewLine + "The code for the test is: " + Code + ". Please note this code as it will asked from student to start the test", "Sechedule Test Success", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                con.Close();
                // Reloads students because ds was cleared for ScheduleTest, then resets the form
                // for the next schedule.
                this.GetStudentDetail();
                cbStudentId.SelectedIndex = 0;
                cbSelectTest.SelectedIndex = 0;
                dpTestDate.Text = "";

            }
        }

    }
}
