/*
 * Implements a WPF login window that checks the typed credentials against a local SQL Server
 * database, as either administrator or student depending on which radio button is checked.
 * btnOK_Click rejects blank fields and a missing login type, then hands off to AuthenticateAdmin
 * or AuthenticateStudent. Both open the shared connection, fill a table in the shared DataSet,
 * close the connection, and then either open the next window and close this one, or show an error
 * and clear the inputs. A successful student login also stores the student's id and name in static
 * fields, so they outlive this window.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace TestEngineCS {
    public partial class Login : System.Windows.Window {

        public static string StudentName; // This will carry the name of the logged in Student.
        public static string StudentId; // This will carry the id of the logged in Student.
      
        /// <summary>
        /// Both authentication methods share this connection, opening it only for the query and
        /// closing it before any UI work.
        /// </summary>
        private System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection("Data Source=(local);Initial Catalog=TestEnginedb;Integrated Security=True");
        /// <summary>
        /// The dataset lives as long as the window and nothing here clears it, so each attempt
        /// fills into the same named tables.
        /// </summary>
        private System.Data.DataSet ds = new System.Data.DataSet();
        private System.Data.SqlClient.SqlDataAdapter adp;
        
        public Login() {
            InitializeComponent();
        }

        private void AuthenticateAdmin()
        {
            // Opening an already open SqlConnection throws, so Open is only called when the state
            // is Closed.
            if (con.State == System.Data.ConnectionState.Closed)
            {
                con.Open();
            }

            adp = new System.Data.SqlClient.SqlDataAdapter("Select * from LoginInfo", con);
            adp.Fill(ds, "LoginInfo");

            System.Data.DataTable SelectedTable = null;
            System.Data.DataRowCollection allrows = null;

            String adminUsername = null;
            String adminPassword = null;

            SelectedTable = ds.Tables["LoginInfo"];
            allrows = SelectedTable.Rows;

            // The first two columns of the first LoginInfo row are taken as the admin username and
            // password; an empty LoginInfo table makes this index throw.
            adminUsername = allrows[0][0].ToString();
            adminPassword = allrows[0][1].ToString();

            con.Close();

            // Exact, case-sensitive comparison with no trimming, unlike the student path, which
            // trims both inputs.
            if (txtUsername.Text == adminUsername && pbPassword.Password == adminPassword)
            {
                Window1 Win1 = new Window1();
                Win1.Show();
                this.Close();
            }
            else
            {
                MessageBox.Show("The username and/or password you entered are/is incorrect", "Invalid Login Information", MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.Cancel);
                txtUsername.Text = "";
                pbPassword.Password = "";
                txtUsername.Focus();
            }
        }

        private void AuthenticateStudent()
        {
            if (con.State == System.Data.ConnectionState.Closed)
            {
                con.Open();
            }

            this.adp = new System.Data.SqlClient.SqlDataAdapter("Select * from StudentInfo where StudId = @StudId and StudPassword = @StudPassword", con);
            adp.SelectCommand.Parameters.AddWithValue("@StudId", txtUsername.Text.Trim());
            adp.SelectCommand.Parameters.AddWithValue("@StudPassword", pbPassword.Password.Trim());
            adp.Fill(ds, "StudentInfo");

            System.Data.DataTable SelectedTable = null;
            System.Data.DataRowCollection allrows = null;

            SelectedTable = ds.Tables["StudentInfo"];
            allrows = SelectedTable.Rows;

            int count = allrows.Count;

            con.Close();
            // Exactly one matching row counts as success; zero rows or several rows both show the
            // failure message.
            if (count == 1)
            {
                // Column 0 is read as the id and column 2 as the display name; column 1 is not
                // used here.
                StudentId = allrows[0][0].ToString();
                StudentName = allrows[0][2].ToString();
                StudentPage Win1 = new StudentPage();
                Win1.Show();
                this.Close();
            }
            else
            {
                MessageBox.Show("The username and/or password you entered are/is incorrect", "Invalid Login Information", MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.Cancel);
                txtUsername.Text = "";
                pbPassword.Password = "";
                txtUsername.Focus();
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            txtUsername.Focus();
            this.WindowState = System.Windows.WindowState.Maximized;
        }

        private void btnReset_Click(object sender, RoutedEventArgs e)
        {
            // Both radio buttons are cleared, so btnOK_Click will ask for a login type again.
            txtUsername.Text = "";
            pbPassword.Password = "";
            rbAdmin.IsChecked = false;
            rbStudent.IsChecked = false;
            txtUsername.Focus();
        }
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Only truly empty text is caught here; whitespace-only input passes and reaches the
            // authenticate methods.
            if (txtUsername.Text == "" || pbPassword.Password == "")
            {
                MessageBox.Show("Username or Password cannot be left blank", "Invalid Login Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else if (rbAdmin.IsChecked == false && rbStudent.IsChecked == false)
            {
                MessageBox.Show("Please Select the type of login as either Administrator or Student", "Invalid Login Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {
                if (rbAdmin.IsChecked == true)
                {
                    this.AuthenticateAdmin();
                }
                if (rbStudent.IsChecked == true)
                {
                    this.AuthenticateStudent();
                }
            }
        }
    }
}
