/*
 * Collects one test question, four options and the correct option in a WPF window, checks them and
 * inserts them into the question table of the subject held in the static
 * UpdateQuestions.tableSelected. Both a successful save and the back link go through
 * BackToUpdateQuestions. That method sets LoadStatus, opens a new UpdateQuestions window and
 * closes this one.
 */
using System;
using System.Windows;

namespace TestEngineCS
{
    /// <summary>
    /// Interaction logic for AddNewQuestion.xaml
    /// </summary>
    public partial class AddNewQuestion : Window
    {
        public static string LoadStatus = null; // "Loaded" tells UpdateQuestions to select the subject of UpdateQuestions.tableSelected again.

        /// <summary>
        /// Each window holds its own connection, which stays closed except around the insert in
        /// btnSave_Click.
        /// </summary>
        private System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection("Data Source=(local);Initial Catalog=TestEnginedb;Integrated Security=True");

        public AddNewQuestion()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Maximized;
        }

        private void BackToUpdateQuestions()
        {
            // LoadStatus is set before the new window is constructed, so it is already in place
            // whenever that window reads it.
            LoadStatus = "Loaded";
            UpdateQuestions Win = new UpdateQuestions();
            Win.Show();
            this.Close();
        }

        private void hlBacktoQuestions_Click(object sender, RoutedEventArgs e)
        {
            BackToUpdateQuestions();
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // The table name is concatenated into the SQL text, so only these three fixed names
            // can reach the query. Matching is exact and case-sensitive, so "java" or a null
            // selection leaves tableName null.
            string tableName = null;

            if (UpdateQuestions.tableSelected == "Cpp")
            {
                tableName = "Cpp_Test";
            }
            else if (UpdateQuestions.tableSelected == "Java")
            {
                tableName = "Java_Test";
            }
            else if (UpdateQuestions.tableSelected == "ASP")
            {
                tableName = "Asp_Test";
            }

            if (tableName == null)
            {
                MessageBox.Show("First Select the Subject Option" + Environment.NewLine + "Either C++, Java or ASP.NET", "Insertion Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                // Nothing else is checked until a subject is chosen.
                return;
            }

            // Fields are checked in screen order, and only the first failing one is reported and
            // focused. Trim makes a field of spaces count as empty.
            if (txtQuestion.Text.Trim() == "")
            {
                MessageBox.Show("You must have to enter the Question", "Insertion Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                txtQuestion.Focus();
            }
            else if (txt1.Text.Trim() == "")
            {
                MessageBox.Show("Option 1 field cannot be left Blank", "Insertion Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                txt1.Focus();
            }
            else if (txt2.Text.Trim() == "")
            {
                MessageBox.Show("Option 2 field cannot be left Blank", "Insertion Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                txt2.Focus();
            }
            else if (txt3.Text.Trim() == "")
            {
                MessageBox.Show("Option 3 field cannot be left Blank", "Insertion Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                txt3.Focus();
            }
            else if (txt4.Text.Trim() == "")
            {
                MessageBox.Show("Option 4 field cannot be left Blank", "Insertion Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                txt4.Focus();
            }
            else if (txtCorrectOption.Text.Trim() == "")
            {
                MessageBox.Show("The correct option field cannot be left Blank", "Insertion Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                txtCorrectOption.Focus();
            }
            else if (txt1.Text != txtCorrectOption.Text && txt2.Text != txtCorrectOption.Text
                && txt3.Text != txtCorrectOption.Text && txt4.Text != txtCorrectOption.Text)
            {
                MessageBox.Show("The correct option field must match with any one of the four options", "Insertion Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                txtCorrectOption.Focus();
            }
            else
            {
                // The field values go in as parameters; only the table name, already limited
                // above, is spliced into the text.
                string query = "Insert into " + tableName + " (Question, Option1, Option2, Option3, Option4, CorrectOption) values (@Question, @Option1, @Option2, @Option3, @Option4, @CorrectOption)";

                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(query, con);
                cmd.Parameters.AddWithValue("@Question", txtQuestion.Text);
                cmd.Parameters.AddWithValue("@Option1", txt1.Text);
                cmd.Parameters.AddWithValue("@Option2", txt2.Text);
                cmd.Parameters.AddWithValue("@Option3", txt3.Text);
                cmd.Parameters.AddWithValue("@Option4", txt4.Text);
                cmd.Parameters.AddWithValue("@CorrectOption", txtCorrectOption.Text);
                // The connection is closed only after the success box is dismissed, because
                // MessageBox.Show blocks until then.
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                MessageBox.Show("The Question is added Successfully", "Insertion Successful", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                cmd.Connection.Close();
                // Only a successful insert leaves the window; a validation failure keeps it open
                // with focus on the offending field.
                BackToUpdateQuestions();
            }
        }
    }
}
