/*
 * Serves as the main menu window, opened maximized. Each radio button's Checked handler and the
 * logout link create a new window of another type, show it, then close this one, so moving between
 * tasks replaces the menu rather than stacking windows on top of it.
 */
using System.Windows;
using System.Windows.Controls;

namespace TestEngineCS
{
    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>
    public partial class Window1 : Window
    {
        public Window1()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Maximized; // For maximizing the Window
        }

        /// <summary>
        /// Checked fires when this option becomes selected; a new ChangePassword window is built
        /// each time, and that window comes back here by creating a fresh Window1.
        /// </summary>
        private void rbChangePassword_Checked(object sender, RoutedEventArgs e)
        {
            ChangePassword win = new ChangePassword();
            win.Show();

            this.Close();
        }

        private void rbScheduleTest_Checked(object sender, RoutedEventArgs e)
        {
            ScheduleTest win = new ScheduleTest();
            win.Show();

            this.Close();
        }

        private void rbUpdateDatabase_Checked(object sender, RoutedEventArgs e)
        {
            UpdateQuestions win = new UpdateQuestions();
            win.Show();

            this.Close();
        }

        private void rbAddStudent_Checked(object sender, RoutedEventArgs e)
        {
            NewStudent win = new NewStudent();
            win.Show();

            this.Close();
        }

        private void rbViewMarks_Checked(object sender, RoutedEventArgs e)
        {
            StudentMarks win = new StudentMarks();
            win.Show();

            this.Close();
        }

        private void rbStudentDetails_Checked(object sender, RoutedEventArgs e)
        {
            StudentDetails win = new StudentDetails();
            win.Show();

            this.Close();
        }

        /// <summary>
        /// Logging out shows the Login window instead of a task window, closing the menu the same
        /// way.
        /// </summary>
        private void hlLogout_Click(object sender, RoutedEventArgs e)
        {
            Login win = new Login();
            win.Show();

            this.Close();
        }
    }
}
