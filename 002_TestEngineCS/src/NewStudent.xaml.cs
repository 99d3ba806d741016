/*
 * Registers a new student from a WPF form. The submit handler checks the fields in a fixed order
 * and stops at the first failure, showing a message and focusing the field that failed. It then
 * loads every StudentInfo row and rejects an Id that is already stored. If the Id is new, it
 * inserts the student through a command builder and clears the form. Validate reports a bad name
 * by throwing an exception, which the submit handler turns into a message. Reset clears the four
 * inputs, and the back link opens Window1 and closes this window.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Data.SqlClient;

namespace TestEngineCS
{
    /// <summary>
    /// Interaction logic for NewStudent.xaml
    /// </summary>
    public partial class NewStudent : Window
    {
        public NewStudent()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The pattern matches any character other than an ASCII letter, a space or a tab, so a
        /// single such character in the trimmed text makes IsMatch true. For example, "Ann Lee"
        /// passes, but "Ann2" and "José" throw.
        /// </summary>
        private void Validate(TextBox textBoxControl)
        {
            System.Text.RegularExpressions.Regex objAlphaCharacters = new System.Text.RegularExpressions.Regex("[^A-Za-z \t]");

            if (objAlphaCharacters.IsMatch(textBoxControl.Text.Trim()))
            {
                throw new Exception("The Student Name can contain only Characters");
            }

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

        private void btnReset_Click(object sender, RoutedEventArgs e)
        {
            txtStudentId.Text = "";
            txtStudentName.Text = "";
            pbPassword.Password = "";
            pbConfirmPassword.Password = "";
        }

        private void btnSubmit_Click(object sender, RoutedEventArgs e)
        {
            #region Field Validation

            if (txtStudentId.Text.Trim() == "")
            {
                MessageBox.Show("The Student Id field cannot be left blank", "Student Detail Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                txtStudentId.Focus();
                return;
            }

            if (txtStudentName.Text.Trim() == "")
            {
                MessageBox.Show("The Student name field cannot be left blank", "Student Detail Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                txtStudentName.Focus();
                return;
            }

            if (pbPassword.Password.Trim() == "")
            {
                MessageBox.Show("The Password field cannot be left blank", "Student Detail Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                pbPassword.Focus();
                return;
            }

            // Length is measured after trimming, the same form that is stored later, so "abc" (3)
            // and a 17-character entry are rejected, while "abcdef" (6) passes.
            if (pbPassword.Password.Trim().Length < 6 || pbPassword.Password.Trim().Length > 16)
            {
                MessageBox.Show("The length of password must be of 6 to 16 characters only", "Student Detail Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                pbPassword.Focus();
                return;
            }

            if (pbConfirmPassword.Password.Trim() == "")
            {
                MessageBox.Show("The Confirm Password field cannot be left blank", "Student Detail Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                pbConfirmPassword.Focus();
                return;
            }

            if (pbPassword.Password.Trim() != pbConfirmPassword.Password.Trim())
            {
                MessageBox.Show("The Password and Confirm Password field must match with each other", "Student Detail Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                // Both boxes are emptied on a mismatch, so the user must type the password again
                // in both fields before the check can pass.
                pbConfirmPassword.Password = "";
                pbPassword.Password = "";
                pbPassword.Focus();
                return;
            }

            try
            {
                // Runs last among the checks, so a blank or badly sized password is reported
                // before an invalid name.
                Validate(txtStudentName);
            }
            catch (Exception excp)
            {
                MessageBox.Show(excp.Message, "Student Detail Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                txtStudentName.Focus();
                return;
            }
            #endregion

            #region Code to insert StudentInfo

            SqlConnection objcon = new SqlConnection(@"Data Source=(local);Initial Catalog=TestEnginedb;Integrated Security=True");

            objcon.Open();

            SqlDataAdapter adp = null;
            System.Data.DataSet ds = new System.Data.DataSet();
            System.Data.DataTableCollection alltables = null;
            System.Data.DataTable table = null;
            System.Data.DataRow rows = null;
            String tablename = "StudentInfo";

            // The whole table is read; the same adapter is kept because the command builder below
            // derives its insert from this select.
            adp = new SqlDataAdapter("Select * from " + tablename, objcon);
            ds.Clear();
            adp.Fill(ds, tablename);
            alltables = ds.Tables;
            table = alltables[tablename];
            int count = table.Rows.Count;

            for (int i = 0; i < count; i++)
            {
                string txtValForRecord = null;
                string txtExtValForRecord = null;

                // Column 0 of each stored row is compared with the entered Id, both lower-cased,
                // so "S01" and "s01" count as the same Id; the first match closes the connection
                // and ends the handler.
                txtValForRecord = (table.Rows[i][0]).ToString().ToLower();

                txtExtValForRecord = txtStudentId.Text.Trim().ToLower();

                if (txtValForRecord == txtExtValForRecord)
                {
                    MessageBox.Show("The Student Id you enetered is already in the database" + Environment.NewLine + "Please enter different Student Id", "Student Detail Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    txtStudentId.Focus();
                    objcon.Close();
                    return;
                }
            }

            // NewRow takes the schema that Fill produced, so positions 0, 1 and 2 follow the
            // column order returned by the select.
            rows = table.NewRow();

            rows[0] = txtStudentId.Text.Trim();
            rows[1] = pbPassword.Password.Trim();
            rows[2] = txtStudentName.Text.Trim();

            table.Rows.Add(rows);

            // The builder generates an INSERT from the select's schema; Update then sends only
            // rows in the Added state, which here is just the new row.
            SqlCommandBuilder builder = new SqlCommandBuilder(adp);
            adp.InsertCommand = builder.GetInsertCommand();
            adp.Update(ds, tablename);

            // Marks the added row as unchanged in the local DataSet once the database has accepted
            // it.
            ds.AcceptChanges();
            objcon.Close();
            #endregion

            MessageBox.Show("The Student details are entered successfully", "Insertion Success", MessageBoxButton.OK, MessageBoxImage.Asterisk);

            // The form is cleared only after a successful insert, and focus moves to the back
            // link.
            txtStudentId.Text = "";
            txtStudentName.Text = "";
            pbPassword.Password = "";
            pbConfirmPassword.Password = "";

            hlBacktoTask.Focus();
        }

    }
}
