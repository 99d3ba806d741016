/*
 * Runs the student's main window: it greets the logged-in student, and three radio buttons switch
 * which group of controls is visible (enter a test code, list scheduled tests, or change the
 * password). Each action queries TestEnginedb through one shared connection, adapter and DataSet,
 * clearing the DataSet before every fill, so allrows always holds the result of whichever query
 * ran last. A test code that matches exactly one schedule row dated today sets the public static
 * testTable and testCode and puts the subject name on the start link. Clicking that link opens
 * StartTest and closes this window, and logout returns to Login.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TestEngineCS
{
    public partial class StudentPage : Window
    {
        /// <summary>
        /// Static, so these values belong to the class rather than to one window. Sname and Sid are
        /// copied from Login when the window loads; testTable and testCode are set only after a
        /// test code passes the today's-date check.
        /// </summary>
        public static string Sname;
        public static string Sid;
        public static string testTable;
        public static string testCode;

        private SqlDataAdapter adp;
        /// <summary>
        /// Uses the local server with Windows authentication; handlers open and close this one
        /// connection around each query.
        /// </summary>
        private SqlConnection con = new SqlConnection("Data Source=(local);Initial Catalog=TestEnginedb;Integrated Security=True");
        private DataSet ds = new DataSet();
        /// <summary>
        /// Both hold the most recent ScheduleTest fill, and the upcoming-test list relies on
        /// allrows keeping the same row order as its items.
        /// </summary>
        private DataTable ScheduleTable = null;
        private DataRowCollection allrows = null;

        public StudentPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Maps a test table name to the subject shown to the student; any other name returns null,
        /// which shows as an empty subject when concatenated into a string.
        /// </summary>
        private string GetTest(string tableName)
        {
            string testName = null;
            if (tableName == "Cpp_Test")
            {
                testName = "C++";
            }
            if (tableName == "Java_Test")
            {
                testName = "Java";
            }
            if (tableName == "Asp_Test")
            {
                testName = "ASP.NET";
            }
            return testName;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Sname = Login.StudentName;
            Sid = Login.StudentId;
            lblWelcomeUser.Content = "Welcome " + Sname;
            lblWelcomeUser.HorizontalAlignment = HorizontalAlignment.Center;
            WindowState = WindowState.Maximized;
        }

        private void rbTakeTest_Checked(object sender, RoutedEventArgs e)
        {
            lblTestCode.Visibility = Visibility.Visible;
            txtTestCode.Visibility = Visibility.Visible;
            btnStartTest.Visibility = Visibility.Visible;
            tbStartTest.Visibility = Visibility.Visible;
            lblTestName.Visibility = Visibility.Hidden;
            lblTestDate.Visibility = Visibility.Hidden;
            lbTestList.Visibility = Visibility.Hidden;
            txtTestDate.Visibility = Visibility.Hidden;
            lblCurrentPassword.Visibility = Visibility.Hidden;
            pbCurrentPassword.Visibility = Visibility.Hidden;
            lblNewPassword.Visibility = Visibility.Hidden;
            pbNewPassword.Visibility = Visibility.Hidden;
            lblConfirmPassword.Visibility = Visibility.Hidden;
            pbConfirmPassword.Visibility = Visibility.Hidden;
            btnSave.Visibility = Visibility.Hidden;
        }

        private void btnStartTest_Click(object sender, RoutedEventArgs e)
        {
            // Trimming makes a whitespace-only entry count as blank.
            if (txtTestCode.Text.Trim() == "")
            {
                MessageBox.Show("Please enter the Test Code to start the test" + Environment.NewLine + "You can view this Test Code in the Upcoming Test List along with the Test Subject and Date", "Start Test Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                txtTestCode.Focus();
            }
            else
            {
                // Opens only when closed, because calling Open on an already open connection
                // throws.
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                adp = new SqlDataAdapter("Select * from ScheduleTest where StudId=@StudId and TestCode = @TestCode", con);
                // Substitutes an empty string when Sid is null, so the parameter always carries a
                // value.
                adp.SelectCommand.Parameters.AddWithValue("@StudId", Sid ?? string.Empty);
                adp.SelectCommand.Parameters.AddWithValue("@TestCode", txtTestCode.Text.Trim());
                // Clear empties every table in the shared DataSet; without it, Fill would append
                // these rows to those left by the previous query.
                ds.Clear();
                adp.Fill(ds, "ScheduleTest");
                ScheduleTable = ds.Tables["ScheduleTest"];
                allrows = ScheduleTable.Rows;
                int rowCount = allrows.Count;
                con.Close();

                // Builds today's date as month/day/year with no leading zeros, so month 3 and day
                // 7 give "3/7/" followed by the four-digit year; the schedule's date column must
                // have exactly this text form to match.
                string today = DateTime.Today.Month.ToString() + "/" + DateTime.Today.Day.ToString() + "/" + DateTime.Today.Year.ToString();
                // Exactly one row counts as a valid code; zero rows or several rows both take the
                // invalid-code branch.
                if (rowCount == 1)
                {
                    // Column 3 of the schedule row holds the test date and column 2 holds the test
                    // table name that GetTest translates.
                    string testDate = allrows[0][3].ToString();
                    if (testDate == today)
                    {
                        testTable = allrows[0][2].ToString();
                        testCode = txtTestCode.Text.Trim();
                        // Filling in the link text shows the subject; the test only starts when
                        // the student clicks it.
                        runStartTest.Text = GetTest(testTable);
                    }
                    else
                    {
                        MessageBox.Show("The test of this code is not scheduled for today"
                            + Environment.NewLine + Environment.NewLine
                            + "Check the code and test name in the Upcoming test schedule and try again"
                            + Environment.NewLine + Environment.NewLine
                            + "If it is not in the list of upcoming test list, it may not scheduled yet or you have taken the test already",
                            "Test not Available", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                }
                else
                {
                    // An invalid code is cleared and focus returned so the student can type again.
                    MessageBox.Show("The test Code you Entered is not valid", "Start Test error", MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.Cancel);
                    txtTestCode.Text = "";
                    txtTestCode.Focus();
                }
            }
        }

        /// <summary>
        /// Opens the test window before closing this one; the static fields keep their values after
        /// the close.
        /// </summary>
        private void runStartTest_MouseDown(object sender, MouseButtonEventArgs e)
        {
            StartTest startTest = new StartTest();
            startTest.Show();
            Close();
        }

        private void rbUpcomingTests_Checked(object sender, RoutedEventArgs e)
        {
            lblTestCode.Visibility = Visibility.Hidden;
            txtTestCode.Visibility = Visibility.Hidden;
            btnStartTest.Visibility = Visibility.Hidden;
            tbStartTest.Visibility = Visibility.Hidden;
            lblTestName.Visibility = Visibility.Visible;
            lblTestDate.Visibility = Visibility.Visible;
            lbTestList.Visibility = Visibility.Visible;
            txtTestDate.Visibility = Visibility.Visible;
            lblCurrentPassword.Visibility = Visibility.Hidden;
            pbCurrentPassword.Visibility = Visibility.Hidden;
            lblNewPassword.Visibility = Visibility.Hidden;
            pbNewPassword.Visibility = Visibility.Hidden;
            lblConfirmPassword.Visibility = Visibility.Hidden;
            pbConfirmPassword.Visibility = Visibility.Hidden;
            btnSave.Visibility = Visibility.Hidden;

            // This query runs without opening the connection first; SqlDataAdapter.Fill opens a
            // closed connection itself and closes it again when done.
            adp = new SqlDataAdapter("Select * from ScheduleTest where StudId=@StudId", con);
            adp.SelectCommand.Parameters.AddWithValue("@StudId", Sid ?? string.Empty);
            ds.Clear();
            adp.Fill(ds, "ScheduleTest");
            ScheduleTable = ds.Tables["ScheduleTest"];
            allrows = ScheduleTable.Rows;
            int rowCount = allrows.Count;
            con.Close();

            lbTestList.Items.Clear();
            // Items are added in row order, so list index i always corresponds to allrows[i]; each
            // item reads as the subject followed by column 0 in parentheses.
            for (int i = 0; i < rowCount; i++)
            {
                string item = GetTest(allrows[i][2].ToString()) + " (" + allrows[i][0].ToString() + ")";
                lbTestList.Items.Add(item);
            }
        }

        private void lbTestList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, for example after the list is cleared
            // and refilled.
            int index = lbTestList.SelectedIndex;
            if (index != -1)
            {
                txtTestDate.Text = allrows[index][3].ToString();
            }
        }

        private void rbChangePassword_Checked(object sender, RoutedEventArgs e)
        {
            lblTestCode.Visibility = Visibility.Hidden;
            txtTestCode.Visibility = Visibility.Hidden;
            btnStartTest.Visibility = Visibility.Hidden;
            tbStartTest.Visibility = Visibility.Hidden;
            lblTestName.Visibility = Visibility.Hidden;
            lblTestDate.Visibility = Visibility.Hidden;
            lbTestList.Visibility = Visibility.Hidden;
            txtTestDate.Visibility = Visibility.Hidden;
            lblCurrentPassword.Visibility = Visibility.Visible;
            pbCurrentPassword.Visibility = Visibility.Visible;
            lblNewPassword.Visibility = Visibility.Visible;
            pbNewPassword.Visibility = Visibility.Visible;
            lblConfirmPassword.Visibility = Visibility.Visible;
            pbConfirmPassword.Visibility = Visibility.Visible;
            btnSave.Visibility = Visibility.Visible;
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Checks run in this order: any blank field, then new and confirm mismatch, then
            // length. The length check allows 6 to 16 characters inclusive, so 5 is rejected and
            // 16 is accepted.
            if (pbCurrentPassword.Password == "" || pbNewPassword.Password == "" || pbConfirmPassword.Password == "")
            {
                MessageBox.Show("None of the Password fields can be left blank", "Password Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else if (pbNewPassword.Password != pbConfirmPassword.Password)
            {
                MessageBox.Show("New passowrd and confirm password must match with each other", "Password Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                pbNewPassword.Focus();
            }
            else if (pbNewPassword.Password.Length < 6 || pbNewPassword.Password.Length > 16)
            {
                MessageBox.Show("Your Password length can be atleast 6 and atmost 16");
                pbNewPassword.Focus();
            }
            else
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                adp = new SqlDataAdapter("Select * from StudentInfo where StudId=@StudId", con);
                adp.SelectCommand.Parameters.AddWithValue("@StudId", Sid ?? string.Empty);
                // The builder generates the UPDATE command that adp.Update uses later, derived
                // from this single-table select.
                SqlCommandBuilder builder = new SqlCommandBuilder(adp);
                ds.Clear();
                adp.Fill(ds, "StudentInfo");

                DataRowCollection rows = ds.Tables["StudentInfo"].Rows;
                // Column 1 of the student's row is taken as the stored password. Row 0 must exist,
                // because an empty result makes this indexer throw.
                string existingPassword = rows[0][1].ToString();
                string newPassword = pbNewPassword.Password;

                if (existingPassword != pbCurrentPassword.Password)
                {
                    MessageBox.Show("The Current Password you entered does not match with your existing password", "Password Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    pbCurrentPassword.Password = "";
                    pbCurrentPassword.Focus();
                    con.Close();
                }
                else if (existingPassword == newPassword)
                {
                    // Only an OK button is offered, so the student is simply returned to the form
                    // with the current and confirm fields cleared.
                    MessageBox.Show("Your new password is same as your existing paasword"
                        + Environment.NewLine + "There is no means of changing the password"
                        + Environment.NewLine + "Do you still want to continue",
                        "Similar password", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    pbCurrentPassword.Password = "";
                    pbConfirmPassword.Password = "";
                    pbCurrentPassword.Focus();
                    con.Close();
                }
                else
                {
                    // Editing the row marks it modified, and Update then writes it back through
                    // the builder's command.
                    ds.Tables["StudentInfo"].Rows[0][1] = newPassword;
                    adp.Update(ds, "StudentInfo");
                    ds.AcceptChanges();
                    MessageBox.Show("Your Password has been changed successfully. ", "Password Success", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    pbCurrentPassword.Password = "";
                    pbNewPassword.Password = "";
                    pbConfirmPassword.Password = "";
                    con.Close();
                    // After a successful change, the radio button is unchecked and the password
                    // controls are hidden again.
                    rbChangePassword.IsChecked = false;
                    lblCurrentPassword.Visibility = Visibility.Hidden;
                    pbCurrentPassword.Visibility = Visibility.Hidden;
                    lblNewPassword.Visibility = Visibility.Hidden;
                    pbNewPassword.Visibility = Visibility.Hidden;
                    lblConfirmPassword.Visibility = Visibility.Hidden;
                    pbConfirmPassword.Visibility = Visibility.Hidden;
                    btnSave.Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Opens a fresh Login window and closes this one; the static fields are not reset here.
        /// </summary>
        private void hlLogout_Click(object sender, RoutedEventArgs e)
        {
            Login login = new Login();
            login.Show();
            Close();
        }
    }
}
