/*
 * Shows a student's result after a test and records it: on load it counts attempted answers, sizes
 * the correct, attempted and wrong bars, computes a percentage out of five questions, inserts a
 * Marks row and deletes the ScheduleTest row for the used test code. Its fields copy static values
 * from StartTest and StudentPage when the window is constructed, so those must be set before it is
 * created. Closing asks for confirmation and opens Login on Yes.
 */
using Microsoft.Windows.Controls;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Data.SqlClient;
using System.Data;

namespace TestEngineCS
{
    /// <summary>
    /// Interaction logic for ScoreCard.xaml
    /// </summary>
    public partial class ScoreCard : Window
    {
        /// <summary>
        /// Number of correct answers, captured at construction; later changes to
        /// StartTest.crtAnswer are not seen here.
        /// </summary>
        int Score = StartTest.crtAnswer;
        private string testCode = StudentPage.testCode;
        private string testTable = StudentPage.testTable;
       /// <summary>
       /// Counted in Window_Loaded and reused by the attempted and wrong popups.
       /// </summary>
       private int attempted = 0;
        public ScoreCard()
        {
            InitializeComponent();

        }
        /// <summary>
        /// Same table-to-subject mapping as written to Marks column 2; unknown names give null.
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
        /// Answering No cancels the close, so btnClose_Click leaves the window open too; Yes opens
        /// Login before this window closes.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            MessageBoxResult result = System.Windows.MessageBox.Show("Are you sure and want to close your score card", "Close score card", MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.Yes)
            {
                Login login = new Login();
                login.Show();
            }
            else
            {
                e.Cancel = true;
            }
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            tbStudentDetail.Text = "Welcome " + StudentPage.Sname + Environment.NewLine + "Student ID: " + StudentPage.Sid + Environment.NewLine + "Here is your score card";

            // Each question is worth 30 units of height: 3 correct gives 90.
            BarCorrect.Height = (Score * 30);
            // Indexes 0 to 4 cover the five questions; -1 marks an unanswered one.
            for (int i = 0; i <= 4; i++)
            {
                if (StartTest.SelectedOption[i] != -1)
                {
                    attempted += 1;
                }
            }
            // Zero attempted or zero wrong gets a height of 5 instead of 0; for example, 4
            // attempted with 3 correct gives an attempted bar of 120 and a wrong bar of 30.
            if (attempted == 0)
            {
                BarAttempted.Height = 5;
            }
            else
            {
                BarAttempted.Height = (attempted * 30);
            }
            if(attempted-Score==0)
            {
                BarWrong.Height = 5;
            }
            else
            {
                BarWrong.Height = ((attempted - Score) * 30);

            }
            // Integer arithmetic out of 5 questions: 3 correct gives 300 / 5 = 60, a pass; 2
            // correct gives 40, a fail.
            pbScore.Value = (Score * 100) / 5;

            if (pbScore.Value >= 50)
            {

                pbScore.Foreground = Brushes.Green;
                lblResult.Content = "Result: Pass";

            }
            else
            {

                lblResult.Content = "Result: Fail";

            }
    
            lblMarksDescription.Content = "You Scored " + pbScore.Value.ToString() + "%";
            SqlConnection con = new SqlConnection(@"Data Source=(local);Initial Catalog=TestEnginedb;Integrated Security=True");
            con.Open();
            SqlDataAdapter adp = null;
            DataSet ds = new DataSet();
            DataTableCollection alltables = null;
            DataTable marksTable = null;
            DataRow marksRow = null;
            String myTable = "Marks";
            adp = new SqlDataAdapter(@"Select * from " + myTable, con);
            ds.Clear();
            adp.Fill(ds, myTable);
            alltables = ds.Tables;
            marksTable = alltables[myTable];
            // Month/day/year text without zero padding, so month 3 and day 7 give "3/7/" followed
            // by the year.
            string testDate = System.DateTime.Today.Month.ToString() + "/" + System.DateTime.Today.Day.ToString() + "/" + System.DateTime.Today.Year.ToString();
            // Columns are student id, test code, subject label, date text and the whole-number
            // percentage.
            marksRow = marksTable.NewRow();
            marksRow[0] = StudentPage.Sid;
            marksRow[1] = testCode;
            marksRow[2] = GetTest(testTable);
            marksRow[3] = testDate;
            marksRow[4] = (int)(pbScore.Value);  
            marksTable.Rows.Add(marksRow);
            SqlCommandBuilder cbuilder = new SqlCommandBuilder(adp);
            adp.InsertCommand = cbuilder.GetInsertCommand();
            adp.Update(ds, myTable);
            ds.AcceptChanges();
            myTable = "ScheduleTest";
            // Removing the schedule row for this code means the code is no longer found in
            // ScheduleTest.
            string sqlCommand = "Delete from " + myTable + " where TestCode = @TestCode";
            SqlCommand cmd = new SqlCommand(sqlCommand, con);
            cmd.Parameters.AddWithValue("@TestCode", testCode ?? string.Empty);
            // con is still open from the insert above, so this branch is skipped and the delete
            // runs on the same connection.
            if (con.State == ConnectionState.Closed)
            {
                cmd.Connection.Open();
            }
            cmd.ExecuteNonQuery();
            cmd.Connection.Close();
            System.Windows.MessageBox.Show("Your Marks are Updated Successfully in our database" + Environment.NewLine + "Click OK to view your score card now", "Test Success", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            this.WindowState = WindowState.Maximized;
        }
        /// <summary>
        /// The fixed count of 5 matches the question count used in the score and attempted
        /// calculations.
        /// </summary>
        private void BarTotalQuestions_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            popupTotalQuestion.IsOpen = true;
            tbPopupTotalQuestion.Text = "Number of questions dispalyed to you are: 5";
        }

        private void BarTotalQuestions_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            popupTotalQuestion.IsOpen = false;
        }

        private void BarAttempted_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            popupAttemptedQuestion.IsOpen = true;
            tbPopupAttemptedQuestion.Text = "The number of questions you attempted are: "+attempted.ToString();
        }

        private void BarAttempted_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {

            popupAttemptedQuestion.IsOpen = false;
        }

        private void BarCorrect_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {

            popupCorrect.IsOpen = true;
            tbPopupCorrect.Text = "Questions you answered correctly are: "+ Score.ToString();
        }

        private void BarCorrect_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {

            popupCorrect.IsOpen = false;
        }

        private void BarWrong_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {

            popupWrong.IsOpen = true;
            tbPopupwrong.Text = "Questions you answered wrongly are: "+ (attempted-Score).ToString();
        }

        private void BarWrong_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {

            popupWrong.IsOpen = false;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
