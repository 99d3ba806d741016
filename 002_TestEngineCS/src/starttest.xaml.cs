/*
 * Runs a timed five-question multiple-choice test in a WPF window. On load it pulls five random
 * rows from the SQL Server table named by StudentPage.testTable, shows them one at a time, and
 * counts down a clock held in three labels once per second. The First, Previous, Next and Last
 * handlers share rowPointer and currentPage, and each saves the on-screen answer and bookmark into
 * per-question arrays before moving, then restores the target question's state. A review view
 * lists all five questions with their saved answers and bookmarks, and clicking a question returns
 * to it. endMyTest scores the test when the user confirms the end or the clock reaches zero, then
 * opens the score window and closes this one.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Data.SqlClient;
using System.Data; 
namespace TestEngineCS
{
    public partial class StartTest : Window
    {
        /// <summary>
        /// The connection is opened on load and closed once the five rows are drawn.
        /// </summary>
        SqlConnection con = new SqlConnection("Data Source=(local);Initial Catalog=TestEnginedb;Integrated Security=True");
        /// <summary>
        /// Built in Window_Loaded once the table name is known, and used only for the single fill
        /// there.
        /// </summary>
        SqlDataAdapter adp;
        /// <summary>
        /// Holds one table named after the test table, so the table can be found again by that same
        /// name after the fill.
        /// </summary>
        DataSet ds = new DataSet();

        DataTableCollection alltables;
        /// <summary>
        /// After loading, each row holds the question text in column 1, the four options in columns
        /// 2 to 5 and the correct option's text in column 6.
        /// </summary>
        DataTable MyTable;

        DataRowCollection AllRows;
        /// <summary>
        /// The row currently on screen; GetData reads from it, so it must be set before each call.
        /// </summary>
        DataRow MyRow; 
        /// <summary>
        /// Index of the shown row; always moved together with currentPage, and the handlers keep
        /// the two equal.
        /// </summary>
        int rowPointer;
        /// <summary>
        /// Index used for the per-question arrays; answers and bookmarks are saved under this
        /// value, so it must still point at the old question when the saves run.
        /// </summary>
        int currentPage;

        /// <summary>
        /// Arrays of five slots, one per drawn question; Window_Loaded replaces all three with
        /// fresh arrays.
        /// </summary>
        bool[] isBookmarked = new bool[5];
        /// <summary>
        /// Marks questions already shown; Next and Last use it to decide whether to restore a saved
        /// answer or to clear the radio buttons.
        /// </summary>
        bool[] ViewStatus = new bool[5];

        /// <summary>
        /// Per question: 0 to 3 for the chosen option, or -1 for no answer. Static, so the values
        /// stay readable after this window closes.
        /// </summary>
        public static int[] SelectedOption = new int[5];
        /// <summary>
        /// Count of correct answers; reset to 0 on load and raised only in endMyTest. Static like
        /// SelectedOption, so it outlives the window.
        /// </summary>
        public static int crtAnswer;
        System.Windows.Threading.DispatcherTimer MyTimer;

        public StartTest()
        {
            InitializeComponent();
            // The tick handler reads the clock back from the labels each second, so the labels
            // themselves hold the remaining time and no separate counter exists.
            MyTimer = new System.Windows.Threading.DispatcherTimer();
            MyTimer.Tick += (s, a) =>
            {
                // The labels may hold zero-padded text such as "05"; Convert.ToInt16 parses it
                // back to 5.
                int hh = Convert.ToInt16(lblHour.Content);
                int mm = Convert.ToInt16(lblMinute.Content);
                int ss = Convert.ToInt16(lblSecond.Content);
                // Seconds still above zero: take one off and repad all three labels, putting a
                // leading zero on any part below 10. For example, 00:10:05 becomes ss 4, giving
                // "00", "10", "04".
                if (ss > 0)
                {
                    ss--;
                    // The eight branches below cover every mix of one-digit and two-digit hours,
                    // minutes and seconds; only the padding differs between them.
                    if (ss < 10)
                    {
                        if (mm < 10)
                        {
                            if (hh < 10)
                            {
                                lblHour.Content = "0" + hh;
                                lblMinute.Content = "0" + mm;
                                lblSecond.Content = "0" + ss;
                            }
                            else
                            {                                                       
                                lblHour.Content = hh.ToString();
                                lblMinute.Content = "0" + mm;
                                lblSecond.Content = "0" + ss;
                            }

                        }
                        else
                        {
                            if (hh < 10)
                            {
                                lblHour.Content = "0" + hh;
                                lblMinute.Content = mm.ToString();
                                lblSecond.Content = "0" + ss;
                            }
                            else
                            {
                                lblHour.Content = hh.ToString();
                                lblMinute.Content = mm.ToString();
                                lblSecond.Content = "0" + ss;
                            }
                        }
                    }
                    else
                    {
                        if (mm < 10)
                        {
                            if (hh < 10)
                            {
                                lblHour.Content = "0" + hh;
                                lblMinute.Content = "0" + mm;
                                lblSecond.Content = ss.ToString();
                            }
                            else
                            {
                                lblHour.Content = hh.ToString();
                                lblMinute.Content = "0" + mm;
                                lblSecond.Content = ss.ToString();
                            }
                        }
                        else
                        {
                            if (hh < 10)
                            {
                                lblHour.Content = "0" + hh;
                                lblMinute.Content = mm.ToString();
                                lblSecond.Content = ss.ToString();
                            }
                            else
                            {
                                lblHour.Content = hh.ToString();
                                lblMinute.Content = mm.ToString();
                                lblSecond.Content = ss.ToString();
                            }
                        }
                    }

                }
                else
                {
                    // Seconds were at zero, so borrow from minutes: seconds wrap to 59, which is
                    // always two digits, leaving only minutes and hours to pad.
                    ss = 59;
                    if (mm > 0)
                    {
                        // For example, 00:10:00 becomes mm 9 and ss 59, shown as "00", "09", "59".
                        mm--;
                        if (mm < 10)
                        {
                            if (hh < 10)
                            {
                                lblHour.Content = "0" + hh;
                                lblMinute.Content = "0" + mm;
                                lblSecond.Content = ss.ToString();
                            }
                            else
                            {
                                lblHour.Content = hh.ToString();
                                lblMinute.Content = "0" + mm;
                                lblSecond.Content = ss.ToString();
                            }
                        }
                        else
                        {
                            if (hh < 10)
                            {
                                lblHour.Content = "0" + hh;
                                lblMinute.Content = mm.ToString();
                                lblSecond.Content = ss.ToString();
                            }
                            else
                            {
                                lblHour.Content = hh.ToString();
                                lblMinute.Content = mm.ToString();
                                lblSecond.Content = ss.ToString();
                            }
                        }
                    }
                    else
                    {
                        // Minutes were also at zero, so borrow from hours: 01:00:00 becomes
                        // 00:59:59, shown as "00", "59", "59".
                        mm = 59;
                        // With minutes and seconds both at 59, only the hour needs padding here.
                        if (hh > 0)
                        {
                            hh--;
                            if (hh < 10)
                            {
                                lblHour.Content = "0" + hh;
                                lblMinute.Content = mm.ToString();
                                lblSecond.Content = ss.ToString();
                            }
                            else
                            {
                                lblHour.Content = hh.ToString();
                                lblMinute.Content = mm.ToString();
                                lblSecond.Content = ss.ToString();
                            }
                        }
                        else
                        {
                            // This is reached at 00:00:00. The timer is stopped before the message
                            // box, which pumps messages, so that no later tick shows it again or scores.
                            MyTimer.Stop();
                            MessageBox.Show("Your Time has Expired"
                                + Environment.NewLine + "Click The OK button to see your score",
                                "End Test", MessageBoxButton.OK, MessageBoxImage.Error);
                            endMyTest();
                        }
                    }
                }
            };
        }


        #region Methods(Custom Created)
        /// <summary>
        /// Scores the test. It reads the current radio buttons and checkbox, so it must run while
        /// the test view still holds the last question's state.
        /// </summary>
        public void endMyTest()
        {
            // Saves the answer still on screen; without this the question shown last would be
            // scored from its value at the last navigation.
            GetSelectedOptionForQuestion();
            SetBookmarkStatus();

            // Walks every drawn row; the index r matches the slot in SelectedOption because rows
            // and slots were numbered the same way on load.
            int i = AllRows.Count - 1;
            for (int r = 0; r <= i; r++)
            {
                MyRow = AllRows[r];
                int sel = SelectedOption[r];
                // Unanswered questions (-1) add nothing.
                if (sel == -1)
                { }
                else
                {
                    // Option index 0 to 3 maps to columns 2 to 5, so sel 1 reads column 3, the
                    // text shown on rbOption2. object.Equals compares the cell values, so a point
                    // is scored only when the chosen option's cell equals column 6 in both type
                    // and value.
                    if (MyRow[sel + 2].Equals(MyRow[6]))
                        crtAnswer = crtAnswer + 1;
                }
            }
            // The score window is shown before this one closes; crtAnswer keeps its value because
            // it is static.
            ScoreCard sc = new ScoreCard();
            sc.Show();
            this.Close();
        }
        /// <summary>
        /// Copies the current row into the question text and the four option buttons. It changes
        /// only text and content, never check states, so the handlers can call it before saving the
        /// old answer.
        /// </summary>
        public void GetData()
        {
            tbQuestion.Text = "Question: " + MyRow[1].ToString();
            rbOption1.Content = MyRow[2];
            rbOption2.Content = MyRow[3];
            rbOption3.Content = MyRow[4];
            rbOption4.Content = MyRow[5];
        }
        /// <summary>
        /// Returns the index of the first checked option, 0 to 3, or -1 when none is checked.
        /// </summary>
        public int GetSelectedIndex()
        {
            int i = -1;
            if (rbOption1.IsChecked == true)
                i = 0;
            else if (rbOption2.IsChecked == true)
                i = 1;
            else if (rbOption3.IsChecked == true)
                i = 2;
            else if (rbOption4.IsChecked == true)
                i = 3;
            return i;
        }
        /// <summary>
        /// Stores the on-screen answer under currentPage, so callers must run it before currentPage
        /// moves to the new question.
        /// </summary>
        public void GetSelectedOptionForQuestion()
        {
            int selOption = 0;
            selOption = GetSelectedIndex();
            SelectedOption[currentPage] = selOption;
        }
        /// <summary>
        /// Stores the checkbox state under currentPage, with the same ordering rule as the answer
        /// save.
        /// </summary>
        public void SetBookmarkStatus()
        {
            if (cbBookmark.IsChecked == true)
                isBookmarked[currentPage] = true;
            else isBookmarked[currentPage] = false;
        }

        /// <summary>
        /// Clears all four options; used when a question has no saved answer to show.
        /// </summary>
        public void AllUncheck()
        {
            rbOption1.IsChecked = false;
            rbOption2.IsChecked = false;
            rbOption3.IsChecked = false;
            rbOption4.IsChecked = false;
        }
        /// <summary>
        /// Puts the radio buttons back to the answer saved for currentPage; a saved -1 clears them
        /// all. Any other value leaves the buttons as they are.
        /// </summary>
        public void ConditionalUncheck()
        {
            int i;
            i = SelectedOption[currentPage];
            if (i == 0)
            {
                rbOption1.IsChecked = true;
                rbOption2.IsChecked = false;
                rbOption3.IsChecked = false;
                rbOption4.IsChecked = false;
            }
            else if (i == 1)
            {
                rbOption2.IsChecked = true;
                rbOption1.IsChecked = false;
                rbOption3.IsChecked = false;
                rbOption4.IsChecked = false;
            }
            else if (i == 2)
            {
                rbOption3.IsChecked = true;
                rbOption1.IsChecked = false;
                rbOption2.IsChecked = false;
                rbOption4.IsChecked = false;
            }
            else if (i == 3)
            {
                rbOption4.IsChecked = true;
                rbOption1.IsChecked = false;
                rbOption2.IsChecked = false;
                rbOption3.IsChecked = false;
            }
            else if (i == -1)
            {
                AllUncheck();
            }
        }

        /// <summary>
        /// Turns a bookmark flag into the "Yes" or "No" text shown on the review screen.
        /// </summary>
        public string GetYesNo(bool opt)
        {
            string s = null;
            if (opt == true)
                s = "Yes";
            else if (opt == false)
                s = "No";
            return s;
        }
        /// <summary>
        /// Turns a saved option index into the letter shown on review: 0 to 3 give A to D and -1
        /// gives "None". Any other value returns null.
        /// </summary>
        public string GetOption(int opt)
        {
            string s = null;
            if (opt == 0)
                s = "A";
            else if (opt == 1)
                s = "B";
            else if (opt == 2)
                s = "C";
            else if (opt == 3)
                s = "D";
            else if (opt == -1)
                s = "None";
            return s;
        }
        /// <summary>
        /// Shows the single-question controls and hides every review control; btnReview_Click does
        /// the reverse.
        /// </summary>
        public void SwitchToTest()
        {
            tbQuestion.Visibility = Visibility.Visible;
            cbBookmark.Visibility = Visibility.Visible;
            rbOption1.Visibility = Visibility.Visible;
            rbOption2.Visibility = Visibility.Visible;
            rbOption3.Visibility = Visibility.Visible;
            rbOption4.Visibility = Visibility.Visible;
            btnFirst.Visibility = Visibility.Visible;
            btnPrevious.Visibility = Visibility.Visible;
            btnNext.Visibility = Visibility.Visible;
            btnLast.Visibility = Visibility.Visible;
            btnReview.Visibility = Visibility.Visible;

            lblHead.Visibility = Visibility.Hidden;
            lblQuestion.Visibility = Visibility.Hidden;
            lblYourAnswer.Visibility = Visibility.Hidden;
            lblBookmarkStatus.Visibility = Visibility.Hidden;
            tbQ1.Visibility = Visibility.Hidden;
            tbQ2.Visibility = Visibility.Hidden;
            tbQ3.Visibility = Visibility.Hidden;
            tbQ4.Visibility = Visibility.Hidden;
            tbQ5.Visibility = Visibility.Hidden;
            lblAns1.Visibility = Visibility.Hidden;
            lblAns2.Visibility = Visibility.Hidden;
            lblAns3.Visibility = Visibility.Hidden;
            lblAns4.Visibility = Visibility.Hidden;
            lblAns5.Visibility = Visibility.Hidden;
            lblBookmarkStatus1.Visibility = Visibility.Hidden;
            lblBookmarkStatus2.Visibility = Visibility.Hidden;
            lblBookmarkStatus3.Visibility = Visibility.Hidden;
            lblBookmarkStatus4.Visibility = Visibility.Hidden;
            lblBookmarkStatus5.Visibility = Visibility.Hidden;
            btnEndTest.Visibility = Visibility.Hidden;
        }
        #endregion

        /// <summary>
        /// Loads the questions and resets all per-test state.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            con.Open();
            string t = StudentPage.testTable;
            // The table name is quoted with QuoteIdentifier before it goes into the SQL text. TOP
            // 5 with ORDER BY NEWID() lets SQL Server pick five random rows on each load.
            adp = new SqlDataAdapter("SELECT TOP 5 * FROM " + new SqlCommandBuilder().QuoteIdentifier(t) + " ORDER BY NEWID()", con);
            // Clearing first means a reload cannot leave rows from an earlier fill in the table.
            ds.Clear();
            // Filling under the name t is what lets alltables[t] find this table below.
            adp.Fill(ds, t);
            con.Close();

            alltables = ds.Tables;
            MyTable = alltables[t];
            AllRows = MyTable.Rows;
            // Requires at least one row; the review screen reads rows 0 to 4 directly, so the test
            // table must supply five.
            MyRow = AllRows[0];
            GetData();
            rowPointer = 0; currentPage = 0;
            crtAnswer = 0;

            // Question 1 counts as viewed because it is on screen from the start.
            ViewStatus = new bool[5] { true, false, false, false, false };
            isBookmarked = new bool[5] { false, false, false, false, false };
            // All questions start unanswered; since the array is static, this also clears answers
            // left from any earlier test.
            SelectedOption = new int[5] { -1, -1, -1, -1, -1 };

            // Each tick removes one second from the labels, so the clock runs at wall-clock speed.
            MyTimer.Interval = TimeSpan.FromSeconds(1);
            MyTimer.Start();

            // Page 0 has nothing before it, so First and Previous start disabled.
            btnFirst.IsEnabled = false;
            btnPrevious.IsEnabled = false;
            lblQuesInfo.Content = "Question 1/5";
            this.WindowState = WindowState.Maximized;

        }
        /// <summary>
        /// Jumps to the first question after saving the answer and bookmark of the question being
        /// left.
        /// </summary>
        private void btnFirst_Click(object sender, RoutedEventArgs e)
        {

            rowPointer = 0;
            MyRow = AllRows[rowPointer];
            GetData();
            lblQuesInfo.Content = "Question 1/5";
            // Runs while currentPage still names the old question, so the answer lands in the
            // right slot; currentPage changes only after this.
            GetSelectedOptionForQuestion();
            ViewStatus[currentPage] = true;
            SetBookmarkStatus();
            currentPage = 0;

            btnPrevious.IsEnabled = false;
            btnFirst.IsEnabled = false;
            btnNext.IsEnabled = true;
            btnLast.IsEnabled = true;

            // Question 0 was always viewed on load, so its saved answer is restored without
            // checking ViewStatus.
            ConditionalUncheck();
            cbBookmark.IsChecked = isBookmarked[currentPage];
        }
        /// <summary>
        /// Steps back one question. The button is disabled at index 0, so rowPointer never goes
        /// below zero here.
        /// </summary>
        private void btnPrevious_Click(object sender, RoutedEventArgs e)
        {
            rowPointer = rowPointer - 1;
            MyRow = AllRows[rowPointer];
            GetData();
            lblQuesInfo.Content = "Question " + (rowPointer + 1) + "/5";
            GetSelectedOptionForQuestion();
            // Marks the question being left as viewed before currentPage moves, then marks the new
            // one too.
            ViewStatus[currentPage] = true;
            SetBookmarkStatus();
            currentPage = currentPage - 1;
            ViewStatus[currentPage] = true;


            btnNext.IsEnabled = true;
            btnLast.IsEnabled = true;
            // Reaching question 1 leaves nothing further back, so both backward buttons are turned
            // off.
            if (rowPointer == 0)
            {
                btnPrevious.IsEnabled = false;
                btnFirst.IsEnabled = false;
            }
            ConditionalUncheck();
            cbBookmark.IsChecked = isBookmarked[currentPage];
        }
        /// <summary>
        /// Steps forward one question; the button is disabled on the last row, so the index stays
        /// inside AllRows.
        /// </summary>
        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            int i = AllRows.Count;
            rowPointer = rowPointer + 1;
            MyRow = AllRows[rowPointer];
            GetData();
            lblQuesInfo.Content = "Question " + (rowPointer + 1) + "/5";
            GetSelectedOptionForQuestion();
            SetBookmarkStatus();
            currentPage = currentPage + 1;


            btnPrevious.IsEnabled = true;
            btnFirst.IsEnabled = true;

            // On the last row (index Count - 1, which is 4 for five rows) both forward buttons are
            // turned off.
            if (rowPointer == i - 1)
            {
                btnNext.IsEnabled = false;
                btnLast.IsEnabled = false;
            }
            // A question never shown has no saved answer, so the buttons are cleared; otherwise
            // the previous question's choice would stay checked.
            if (ViewStatus[currentPage] == false)
            {
                AllUncheck();
            }
            else if (ViewStatus[currentPage] == true)
                ConditionalUncheck();
            // Marked viewed only after the check above, so the first visit clears and later visits
            // restore.
            ViewStatus[currentPage] = true;
            cbBookmark.IsChecked = isBookmarked[currentPage];
        }
        /// <summary>
        /// Jumps straight to the last row, index Count - 1, saving the old question's state first.
        /// </summary>
        private void btnLast_Click(object sender, RoutedEventArgs e)
        {
            int i = AllRows.Count;
            rowPointer = i - 1;
            MyRow = AllRows[rowPointer];
            GetData();
            lblQuesInfo.Content = "Question " + (rowPointer + 1) + "/5";
            GetSelectedOptionForQuestion();
            SetBookmarkStatus();
            // Set after the two saves so they still write into the old question's slots.
            currentPage = rowPointer;
            btnPrevious.IsEnabled = true;
            btnFirst.IsEnabled = true;
            btnNext.IsEnabled = false;
            btnLast.IsEnabled = false;

            if (ViewStatus[currentPage] == false)
            {
                AllUncheck();
            }
            else if (ViewStatus[currentPage] == true)
                ConditionalUncheck();
            ViewStatus[currentPage] = true;

            cbBookmark.IsChecked = isBookmarked[currentPage];
        }

        /// <summary>
        /// Saves the current question's state and swaps to a list of all five questions with their
        /// answers and bookmarks. The timer keeps running during review.
        /// </summary>
        private void btnReview_Click(object sender, RoutedEventArgs e)
        {
            // Without this, the question shown before review would appear with its old answer.
            GetSelectedOptionForQuestion();
            SetBookmarkStatus();

            tbQuestion.Visibility = Visibility.Hidden;
            cbBookmark.Visibility = Visibility.Hidden;
            rbOption1.Visibility = Visibility.Hidden;
            rbOption2.Visibility = Visibility.Hidden;
            rbOption3.Visibility = Visibility.Hidden;
            rbOption4.Visibility = Visibility.Hidden;
            btnFirst.Visibility = Visibility.Hidden;
            btnPrevious.Visibility = Visibility.Hidden;
            btnNext.Visibility = Visibility.Hidden;
            btnLast.Visibility = Visibility.Hidden;
            btnReview.Visibility = Visibility.Hidden;

            lblHead.Visibility = Visibility.Visible;
            lblQuestion.Visibility = Visibility.Visible;
            lblYourAnswer.Visibility = Visibility.Visible;
            lblBookmarkStatus.Visibility = Visibility.Visible;
            tbQ1.Visibility = Visibility.Visible;
            tbQ2.Visibility = Visibility.Visible;
            tbQ3.Visibility = Visibility.Visible;
            tbQ4.Visibility = Visibility.Visible;
            tbQ5.Visibility = Visibility.Visible;
            lblAns1.Visibility = Visibility.Visible;
            lblAns2.Visibility = Visibility.Visible;
            lblAns3.Visibility = Visibility.Visible;
            lblAns4.Visibility = Visibility.Visible;
            lblAns5.Visibility = Visibility.Visible;
            lblBookmarkStatus1.Visibility = Visibility.Visible;
            lblBookmarkStatus2.Visibility = Visibility.Visible;
            lblBookmarkStatus3.Visibility = Visibility.Visible;
            lblBookmarkStatus4.Visibility = Visibility.Visible;
            lblBookmarkStatus5.Visibility = Visibility.Visible;
            btnEndTest.Visibility = Visibility.Visible;

            // Column 1 of each row is the question text; these Run elements are the clickable
            // entries that lead back to each question.
            runQ1.Text = AllRows[0][1].ToString();
            runQ2.Text = AllRows[1][1].ToString();
            runQ3.Text = AllRows[2][1].ToString();
            runQ4.Text = AllRows[3][1].ToString();
            runQ5.Text = AllRows[4][1].ToString();

            // Answers are read from SelectedOption, which the save above has just brought up to
            // date.
            lblAns1.Content = GetOption(SelectedOption[0]);
            lblAns2.Content = GetOption(SelectedOption[1]);
            lblAns3.Content = GetOption(SelectedOption[2]);
            lblAns4.Content = GetOption(SelectedOption[3]);
            lblAns5.Content = GetOption(SelectedOption[4]);

            lblBookmarkStatus1.Content = GetYesNo(isBookmarked[0]);
            lblBookmarkStatus2.Content = GetYesNo(isBookmarked[1]);
            lblBookmarkStatus3.Content = GetYesNo(isBookmarked[2]);
            lblBookmarkStatus4.Content = GetYesNo(isBookmarked[3]);
            lblBookmarkStatus5.Content = GetYesNo(isBookmarked[4]);

        }
        /// <summary>
        /// Clicking a question on the review screen opens it. No save is done first, because the
        /// review step already stored the state of the question being left.
        /// </summary>
        private void runQ1_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            rowPointer = 0;
            MyRow = AllRows[rowPointer];
            GetData();
            lblQuesInfo.Content = "Question " + (rowPointer + 1) + "/5";
            currentPage = 0;
            // Marked viewed so a later Next or Last onto this page restores its answer instead of
            // clearing it.
            ViewStatus[currentPage] = true;
            ConditionalUncheck();
            cbBookmark.IsChecked = isBookmarked[currentPage];
            SwitchToTest();
            // Question 1 is the first, so the backward buttons are disabled and the forward ones
            // enabled.
            btnFirst.IsEnabled = false;
            btnPrevious.IsEnabled = false;
            btnNext.IsEnabled = true;
            btnLast.IsEnabled = true;
        }
        /// <summary>
        /// Opens question 2 from review; being in the middle, all four navigation buttons are
        /// enabled.
        /// </summary>
        private void runQ2_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            rowPointer = 1;
            MyRow = AllRows[rowPointer];
            GetData();
            lblQuesInfo.Content = "Question " + (rowPointer + 1) + "/5";
            currentPage = 1;
            ViewStatus[currentPage] = true;
            ConditionalUncheck();
            cbBookmark.IsChecked = isBookmarked[currentPage];
            SwitchToTest();
            btnFirst.IsEnabled = true;
            btnPrevious.IsEnabled = true;
            btnNext.IsEnabled = true;
            btnLast.IsEnabled = true;
        }
        /// <summary>
        /// Opens question 3 from review; all four navigation buttons are enabled.
        /// </summary>
        private void runQ3_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            rowPointer = 2;
            MyRow = AllRows[rowPointer];
            GetData();
            lblQuesInfo.Content = "Question " + (rowPointer + 1) + "/5";
            currentPage = 2;
            ViewStatus[currentPage] = true;
            ConditionalUncheck();
            cbBookmark.IsChecked = isBookmarked[currentPage];
            SwitchToTest();
            btnFirst.IsEnabled = true;
            btnPrevious.IsEnabled = true;
            btnNext.IsEnabled = true;
            btnLast.IsEnabled = true;

        }
        /// <summary>
        /// Opens question 4 from review; all four navigation buttons are enabled.
        /// </summary>
        private void runQ4_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            rowPointer = 3;
            MyRow = AllRows[rowPointer];
            GetData();
            lblQuesInfo.Content = "Question " + (rowPointer + 1) + "/5";
            currentPage = 3;
            ViewStatus[currentPage] = true;
            ConditionalUncheck();
            cbBookmark.IsChecked = isBookmarked[currentPage];
            SwitchToTest();
            btnFirst.IsEnabled = true;
            btnPrevious.IsEnabled = true;
            btnNext.IsEnabled = true;
            btnLast.IsEnabled = true;

        }
        /// <summary>
        /// Opens question 5 from review; as the last question, only the backward buttons are
        /// enabled.
        /// </summary>
        private void runQ5_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            rowPointer = 4;
            MyRow = AllRows[rowPointer];
            GetData();
            lblQuesInfo.Content = "Question " + (rowPointer + 1) + "/5";
            currentPage = 4;
            ViewStatus[currentPage] = true;
            ConditionalUncheck();
            cbBookmark.IsChecked = isBookmarked[currentPage];
            SwitchToTest();
            btnFirst.IsEnabled = true;
            btnPrevious.IsEnabled = true;
            btnNext.IsEnabled = false;
            btnLast.IsEnabled = false;
        }
        /// <summary>
        /// Asks for confirmation, with No as the default. DefaultDesktopOnly shows the box on the
        /// default desktop rather than as a child of this window.
        /// </summary>
        private void btnEndTest_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult result = MessageBox.Show("Are you sure and want to end the test",
                "Confirm End Test", MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No, MessageBoxOptions.DefaultDesktopOnly);
            // Declining leaves the review screen open and the clock running.
            if (result == MessageBoxResult.No)
            {
                return;

            }
            // When the time ran out while this box was open, the expiry path has already scored.
            else if (MyTimer.IsEnabled)
            {
                // Stopped before scoring so that no tick can reach the expiry path and score a
                // second time.
                MyTimer.Stop();
                endMyTest();
            }
        }
    }
}
