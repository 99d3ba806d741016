using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

// For using of ADO.NET Objects
using System.Data.SqlClient; // For using SqlConnection
using System.Data;   // For using DataSet, DataTable, DataRows   etc.

namespace TestEngineCS
{
    /// <summary>
    /// Interaction logic for ChangePassword.xaml
    /// </summary>
    public partial class ChangePassword : Window
    {
        public ChangePassword()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Maximized; // For maximizing the Window
        }

        private void hlBacktoTask_Click(object sender, RoutedEventArgs e)
        {
            // Opening the main window before closing this one keeps a window open, so the
            // application does not shut down in between.
            Window1 win = new Window1();
            win.Show();

            this.Close();
        }

        private void btnReset_Click(object sender, RoutedEventArgs e)
        {
            pbCurrentPassword.Password = "";
            pbNewPassword.Password = "";
            pbConfirmPassword.Password = "";

            pbCurrentPassword.Focus();
        }

        // Validation of Controls
        private void btnChangePassword_Click(object sender, RoutedEventArgs e)
        {
            // Preliminary Validation
            if (pbCurrentPassword.Password == "" || pbNewPassword.Password == "" || pbConfirmPassword.Password == "")
            {
                // The checks run in order (blank fields, then mismatch, then length), and only the
                // first failing check is reported.
                MessageBox.Show("None of the Password fields can be left blank", "Password Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else if (pbNewPassword.Password != pbConfirmPassword.Password) // For validating New Password
            {
                MessageBox.Show("New passowrd and confirm password must match with each other", "Password Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                pbNewPassword.Focus();
            }
            else if (pbNewPassword.Password.Length < 6 || pbNewPassword.Password.Length > 16) // For validating Password Length
            {
                // Accepted lengths are 6 to 16 inclusive, so passwords of 5 or 17 characters are
                // rejected.
                MessageBox.Show("Your Password length can be atleast 6 and atmost 16");
                pbNewPassword.Focus();
            }
            else
            {
                // Object for SqlConnection
                SqlConnection conx = new SqlConnection("Data Source=(local); Initial Catalog=TestEnginedb;integrated security=SSPI");

                // Object for DataAdapter
                SqlDataAdapter sda = new SqlDataAdapter("Select * from LoginInfo", conx);

                SqlCommandBuilder command = null; // Object for Builder
                // The builder supplies the UPDATE command that sda.Update uses to write back the
                // changed row.
                command = new SqlCommandBuilder(sda);  // Creating SqlCommandBuilder with the DataAdapter

                DataSet DatabaseSet = new DataSet();  // Object for DataSet
                // Fill opens and closes the connection on its own when it is closed.
                sda.Fill(DatabaseSet, "LoginInfo"); // Filling the DataSet with data from the Database
                
                DataTable dt = null;  // Object for DataTable to be used for extracting data from the DataSet
                DataRowCollection row = null;  // Object for extracting data from DataTable

                string CurrentPassword = null;
                string NewPassword = null;

                dt = DatabaseSet.Tables["LoginInfo"]; // Extracting data from the DataSet. The table LoginInfo is assigned to dt
                row = dt.Rows; // Assigning each row of the table to row
                // Only the second column of the first row is read, and an empty LoginInfo table
                // makes row[0] throw.
                CurrentPassword = row[0][1].ToString(); // Retrieving the Value
                NewPassword = pbNewPassword.Password;

                if (CurrentPassword != pbCurrentPassword.Password)
                {
                    MessageBox.Show("The Current Password you entered does not match with your existing password", "Password Error", MessageBoxButton.OK, MessageBoxImage.Hand);

                    // Clearing the Controls
                    pbCurrentPassword.Password = "";
                    pbCurrentPassword.Focus();

                    // Closing the Connection
                    conx.Close();
                }
                else
                {
                    // CurrentPassword equals the typed current password here, so this compares the
                    // old and new input.
                    if (CurrentPassword == NewPassword)
                    {
                        MessageBox.Show("Your new password is same as your existing password" + Environment.NewLine +
                                       "There is no means of changing the password" + Environment.NewLine +
                                       "Do you want to continue", "Similar password", MessageBoxButton.OK, MessageBoxImage.Information);

                        // Clearing the Controls
                        pbCurrentPassword.Password = "";
                        pbNewPassword.Password = "";
                        pbConfirmPassword.Password = "";
                        pbCurrentPassword.Focus();

                        // Closing the Connection
                        conx.Close();
                    }
                    else
                    {
                        // Because the connection is opened here, Update leaves it open and the
                        // Close below is needed.
                        conx.Open(); // Opening the Connection

                        DatabaseSet.Tables["LoginInfo"].Rows[0][1] = NewPassword; // Putting the New Password to the specified Position
                        // Only row 0 was modified, so only that row is written back.
                        sda.Update(DatabaseSet, "LoginInfo");  // Updating the Database
                        DatabaseSet.AcceptChanges();  // Accepting the Changes

                        MessageBox.Show("Your Password has been changed successfully. ", "Password Success", MessageBoxButton.OK, MessageBoxImage.Information);

                        conx.Close(); // Closing the Connection

                        Window1 win = new Window1();
                        win.Show();

                        this.Close();
                    }
                }
            }

        }
    }
}
