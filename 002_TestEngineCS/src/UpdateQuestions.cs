/*
 * Gives an administrator a window to browse, edit and delete multiple-choice questions stored in
 * one of three subject tables (Cpp_Test, Java_Test, Asp_Test). Checking a subject radio button
 * loads that table into the shared DataSet and lists each row's question text. Selecting a list
 * entry fills the option boxes and records the row's Qid and list index. Edit hides the list and
 * the other subjects and unlocks the boxes; Save runs an UPDATE, and Save or a confirmed Cancel
 * calls SwitchToOriginal to reload the table and reselect the same index. New stores the subject
 * and index in static fields before opening AddNewQuestion, and Window_Loaded uses them to restore
 * that view when AddNewQuestion.LoadStatus is "Loaded". Rows are read by position: 0 Qid, 1
 * question, 2–5 options, 6 correct option.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace TestEngineCS {
    public partial class UpdateQuestions : System.Windows.Window {
        
        private System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection("Data Source=(local);Initial Catalog=TestEnginedb;Integrated Security=True");
        private System.Data.DataSet ds = new System.Data.DataSet();
        
        /// <summary>
        /// alltables, SelectedTable, allrows and r1 are cached views of the current subject; every
        /// load path reassigns them, and SelectionChanged indexes allrows.
        /// </summary>
        private System.Data.DataTableCollection alltables = null;
        
        private System.Data.DataTable SelectedTable = null;
        
        private System.Data.DataRowCollection allrows = null;
        
        private System.Data.DataRow r1 = null;
        
        /// <summary>
        /// Null until a subject radio button's Checked handler runs; SwitchToOriginal,
        /// btnDelete_Click and btnSave_Click build their SQL from it.
        /// </summary>
        private string tableName = null;
        
        /// <summary>
        /// Qid (column 0) of the row last shown by SelectionChanged; delete and save both target
        /// this row.
        /// </summary>
        private int QuestionId = 0;
        
        /// <summary>
        /// List index of the last successful selection, which SwitchToOriginal reselects after
        /// reloading.
        /// </summary>
        private int TrackIndex = 0;

        /// <summary>
        /// Static, so the index taken in btnNew_Click survives closing this window and is read by
        /// the next instance in Window_Loaded.
        /// </summary>
        private static int ItemSelected;

        /// <summary>
        /// Holds "ASP", "Java" or "Cpp"; btnNew_Click sets it and Window_Loaded maps it back to a
        /// radio button.
        /// </summary>
        public static string tableSelected = null;
        
        public UpdateQuestions() {
            InitializeComponent();
        }

        /// <summary>
        /// btnEdit_Click hides the two unselected subject buttons before calling this, so the
        /// subject cannot change while editing.
        /// </summary>
        private void SwitchToEdit()
        {
            lblEdit.Visibility = Visibility.Visible;
            txtEdit.Visibility = Visibility.Visible;
            btnSave.Visibility = Visibility.Visible;
            btnCancel.Visibility = Visibility.Visible;

            lbQuestions.Visibility = Visibility.Hidden;

            // The option boxes accept mouse input only while editing; SwitchToOriginal sets them
            // back to not hit-test visible.
            txt1.IsHitTestVisible = true;
            txt2.IsHitTestVisible = true;
            txt3.IsHitTestVisible = true;
            txt4.IsHitTestVisible = true;
            txtCorrectOption.IsHitTestVisible = true;

            btnEdit.Visibility = Visibility.Hidden;
            btnNew.Visibility = Visibility.Hidden;
            btnDelete.Visibility = Visibility.Hidden;

            hlLogout.IsEnabled = false;
            hlBacktoTask.IsEnabled = false;

            tbLogout.Visibility = Visibility.Hidden;
            tbBack.Visibility = Visibility.Hidden;

            // Relies on the list having a selection; btnEdit_Click returns early when a subject is
            // loaded but SelectedIndex is -1.
            string toEdit = lbQuestions.SelectedItem.ToString();
            txtEdit.Text = toEdit;
        }

        private void SwitchToOriginal()
        {
            rbCpp.Visibility = Visibility.Visible;
            rbJava.Visibility = Visibility.Visible;
            rbAsp.Visibility = Visibility.Visible;

            hlLogout.IsEnabled = true;
            hlBacktoTask.IsEnabled = true;

            tbLogout.Visibility = Visibility.Visible;
            tbBack.Visibility = Visibility.Visible;


            lblEdit.Visibility = Visibility.Hidden;
            txtEdit.Visibility = Visibility.Hidden;
            btnSave.Visibility = Visibility.Hidden;
            btnCancel.Visibility = Visibility.Hidden;

            lbQuestions.Visibility = Visibility.Visible;

            txt1.IsHitTestVisible = false;
            txt2.IsHitTestVisible = false;
            txt3.IsHitTestVisible = false;
            txt4.IsHitTestVisible = false;
            txtCorrectOption.IsHitTestVisible = false;

            btnEdit.Visibility = Visibility.Visible;
            btnNew.Visibility = Visibility.Visible;
            btnDelete.Visibility = Visibility.Visible;

            // Reloads whichever table the current subject set, so changes saved by btnSave_Click
            // appear in the list.
            System.Data.SqlClient.SqlDataAdapter adp = new System.Data.SqlClient.SqlDataAdapter("Select * from " + tableName, con);

            if (con.State == System.Data.ConnectionState.Closed)
            {
                con.Open();
            }

            // Clear removes the rows from every table in the dataset but keeps the table objects,
            // so Fill repopulates the same named table.
            ds.Clear();
            adp.Fill(ds, tableName);

            alltables = ds.Tables;
            SelectedTable = alltables[tableName];
            allrows = SelectedTable.Rows;

            // Clearing the items drops the selection to -1, which fires SelectionChanged; its
            // catch absorbs the out-of-range row index.
            lbQuestions.Items.Clear();

            for (int i = 0, cnt = allrows.Count; i < cnt; i++)
            {
                r1 = allrows[i];
                lbQuestions.Items.Add(r1[1]);
            }
            con.Close();
            // Reselecting TrackIndex fires SelectionChanged on the fresh rows, so the boxes show
            // stored values and unsaved Cancel edits are discarded; e.g. editing the third
            // question restores index 2.
            lbQuestions.SelectedIndex = TrackIndex;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Set when returning from AddNewQuestion: checking a radio button runs its Checked
            // handler at once, which loads the list and selects row 0, and ItemSelected then
            // overrides that index.
            if(AddNewQuestion.LoadStatus == "Loaded")
            {
                if(tableSelected == "ASP")
                {
                    rbAsp.IsChecked = true;
                    lbQuestions.SelectedIndex = ItemSelected;
                }

                if (tableSelected == "Java")
                {
                    rbJava.IsChecked = true;
                    lbQuestions.SelectedIndex = ItemSelected;
                }

                if (tableSelected == "Cpp")
                {
                    rbCpp.IsChecked = true;
                    lbQuestions.SelectedIndex = ItemSelected;
                }

                // Reset so a later open of this window does not repeat the restore.
                AddNewQuestion.LoadStatus = null;
            }

            this.WindowState = System.Windows.WindowState.Maximized;
        }

        /// <summary>
        /// The three subject handlers repeat the same load for their own table: clear the dataset,
        /// fill it, list column 1 of each row and select the first entry.
        /// </summary>
        private void rbCpp_Checked(object sender, RoutedEventArgs e)
        {
            System.Data.SqlClient.SqlDataAdapter adp = new System.Data.SqlClient.SqlDataAdapter("Select * from Cpp_Test", con);
            con.Open();
            ds.Clear();
            adp.Fill(ds, "Cpp_Test");

            alltables = ds.Tables;
            SelectedTable = alltables["Cpp_Test"];
            allrows = SelectedTable.Rows;

            lbQuestions.Items.Clear();

            for (int i = 0, cnt = allrows.Count; i < cnt; i++)
            {
                r1 = allrows[i];
                lbQuestions.Items.Add(r1[1]);
            }
            con.Close();
            // Setting index 0 fires SelectionChanged, which reads allrows, already pointing at the
            // new table; on an empty table the list has no entry to select.
            lbQuestions.SelectedIndex = 0;
            // tableName is set only after the load, so it names the subject the list now shows.
            tableName = "Cpp_Test";
        }

        private void rbJava_Checked(object sender, RoutedEventArgs e)
        {
            // Same load as rbCpp_Checked, against Java_Test.
            System.Data.SqlClient.SqlDataAdapter adp = new System.Data.SqlClient.SqlDataAdapter("Select * from Java_Test", con);
            con.Open();
            ds.Clear();
            adp.Fill(ds, "Java_Test");

            alltables = ds.Tables;
            SelectedTable = alltables["Java_Test"];
            allrows = SelectedTable.Rows;

            lbQuestions.Items.Clear();

            for (int i = 0, cnt = allrows.Count; i < cnt; i++)
            {
                r1 = allrows[i];
                lbQuestions.Items.Add(r1[1]);
            }
            con.Close();
            lbQuestions.SelectedIndex = 0;
            tableName = "Java_Test";
        }

        private void rbAsp_Checked(object sender, RoutedEventArgs e)
        {
            // Same load as rbCpp_Checked, against Asp_Test.
            System.Data.SqlClient.SqlDataAdapter adp = new System.Data.SqlClient.SqlDataAdapter("Select * from Asp_Test", con);
            con.Open();
            ds.Clear();
            adp.Fill(ds, "Asp_Test");

            alltables = ds.Tables;
            SelectedTable = alltables["Asp_Test"];
            allrows = SelectedTable.Rows;

            lbQuestions.Items.Clear();

            for (int i=0, cnt = allrows.Count; i < cnt; i++)
            {
                r1 = allrows[i];
                lbQuestions.Items.Add(r1[1]);
            }
            con.Close();
            lbQuestions.SelectedIndex = 0;
            tableName = "Asp_Test";
        }

        private void lbQuestions_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                int idx = 0;
                // The list is filled in row order, so the list index equals the row index in
                // allrows.
                idx = lbQuestions.SelectedIndex;

                r1 = allrows[idx];
                txt1.Text = r1[2].ToString();
                txt2.Text = r1[3].ToString();
                txt3.Text = r1[4].ToString();
                txt4.Text = r1[5].ToString();
                txtCorrectOption.Text = r1[6].ToString();

                TrackIndex = idx;
                // QuestionId and TrackIndex change only when every read above succeeds; on an
                // exception both keep their earlier values.
                QuestionId = System.Convert.ToInt32(r1[0]);
            }
            catch (Exception)
            {

            }
        }

        private void btnNew_Click(object sender, RoutedEventArgs e)
        {
            // If no subject is checked, tableSelected keeps whatever value it already held, since
            // it is static.
            if(rbAsp.IsChecked == true)
            {
                tableSelected = "ASP";
            }

            if (rbJava.IsChecked == true)
            {
                tableSelected = "Java";
            }

            if (rbCpp.IsChecked == true)
            {
                tableSelected = "Cpp";
            }

            // Can be -1 when nothing is selected; Window_Loaded later assigns it back to
            // SelectedIndex unchanged.
            ItemSelected = lbQuestions.SelectedIndex;

            AddNewQuestion Win = new AddNewQuestion();
            Win.Show();
            this.Close();
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            // SelectedIndex is -1 when no subject has been loaded or the loaded table has no rows.
            if (lbQuestions.SelectedIndex == -1)
            {
                MessageBox.Show("Firstly, select the subject option and then click this button", "Deletion error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
            {
                // The dialog defaults to No.
                MessageBoxResult res = MessageBox.Show("Are you sure and want to delete the record?", "Confirm Deletion", MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No);

                if (res == MessageBoxResult.No)
                {
                    return;
                }
                if (res == MessageBoxResult.Yes)
                {
                    // QuestionId is the Qid recorded by the last SelectionChanged, so the row
                    // deleted is the one whose details are on screen.
                    String query = "Delete from " + tableName + " where Qid = '" + QuestionId + "'";

                    System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(query, con);
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    MessageBox.Show("The Selected Record Deleted Successfully", "Deletion Successful", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    cmd.Connection.Close();

                    String sqlQuery = "Select * from " + tableName;

                    System.Data.SqlClient.SqlDataAdapter adp = new System.Data.SqlClient.SqlDataAdapter(sqlQuery, con);


                    // After the delete, the table is reloaded and listed again in the same way as
                    // the subject handlers.
                    con.Open();
                    ds.Clear();
                    adp.Fill(ds, tableName);


                    alltables = ds.Tables;
                    SelectedTable = alltables[tableName];
                    allrows = SelectedTable.Rows;

                    lbQuestions.Items.Clear();

                    int noOfRecords = allrows.Count;

                    for (int k = 0; k < noOfRecords; k++)
                    {
                        r1 = allrows[k];
                        lbQuestions.Items.Add(r1[1]);
                    }

                    con.Close();
                    // Selecting the first entry refreshes the option boxes, since the deleted
                    // row's details would otherwise stay visible.
                    lbQuestions.SelectedIndex = 0;
                }
            }
        }

        private void btnEdit_Click(object sender, RoutedEventArgs e)
        {
            // When no subject has been loaded, tableName is null, so this check is skipped and the
            // radio-button checks below show the subject error instead.
            if (tableName != null && lbQuestions.SelectedIndex == -1)
            {
                MessageBox.Show("There is no question of this subject to edit", "Edit Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            if(rbAsp.IsChecked == true)
            {
                rbCpp.Visibility = Visibility.Hidden;
                rbJava.Visibility = Visibility.Hidden;
            }
            else if (rbCpp.IsChecked == true)
            {
                rbAsp.Visibility = Visibility.Hidden;
                rbJava.Visibility = Visibility.Hidden;
            }
            else if (rbJava.IsChecked == true)
            {
                rbAsp.Visibility = Visibility.Hidden;
                rbCpp.Visibility = Visibility.Hidden;
            }
            else
            {
                MessageBox.Show("First Select the Subject Option" + Environment.NewLine + "Either C++, Java or ASP.NET", "Edit Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            SwitchToEdit();
        }

        /// <summary>
        /// Choosing No keeps edit mode open; Yes reloads through SwitchToOriginal and drops the
        /// typed changes.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult res = MessageBox.Show("Are you sure to cancel the edit of the question?", "Confirm Cancellation", MessageBoxButton.YesNo,
                                                      MessageBoxImage.Question, MessageBoxResult.No, MessageBoxOptions.None);

            if (res == MessageBoxResult.No)
            {
                return;
            }
            else
            {
                SwitchToOriginal();
            }

        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Checks run in a fixed order: blank fields first (after trimming), then apostrophes
            // in any field, then the correct-option match; the first failure focuses its box and
            // stops.
            if (txtEdit.Text.Trim() == "")
            {
                MessageBox.Show("You must have to enter the Question", "Editing Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                txtEdit.Focus();
            }
            else if (txt1.Text.Trim() == "")
            {
                MessageBox.Show("Option 1 field cannot be left Blank", "Editing Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                txt1.Focus();
            }
            else if (txt2.Text.Trim() == "")
            {
                MessageBox.Show("Option 2 field cannot be left Blank", "Editing Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                txt2.Focus();
            }
            else if (txt3.Text.Trim() == "")
            {
                MessageBox.Show("Option 3 field cannot be left Blank", "Editing Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                txt3.Focus();
            }
            else if (txt4.Text.Trim() == "")
            {
                MessageBox.Show("Option 4 field cannot be left Blank", "Editing Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                txt4.Focus();
            }
            else if (txtCorrectOption.Text.Trim() == "")
            {
                MessageBox.Show("The correct option field cannot be left Blank", "Editing Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                txtCorrectOption.Focus();
            }
            else if (txtEdit.Text.Contains("'"))
            {
                MessageBox.Show("The Question text cannot have any single quatation mark ('). You can use double Quatation mark ('') instead", "Editing Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                txtEdit.Focus();
            }
            else if (txt1.Text.Contains("'"))
            {
                MessageBox.Show("The single quatation mark (') is not allowed for any of the option. You can use double Quatation mark ('') instead", "Editing Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                txt1.Focus();
            }
            else if (txt2.Text.Contains("'"))
            {
                MessageBox.Show("The single quatation mark (') is not allowed for any of the option. You can use double Quatation mark ('') instead", "Editing Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                txt2.Focus();
            }
            else if (txt3.Text.Contains("'"))
            {
                MessageBox.Show("The single quatation mark (') is not allowed for any of the option. You can use double Quatation mark ('') instead", "Editing Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                txt3.Focus();
            }
            else if (txt4.Text.Contains("'"))
            {
                MessageBox.Show("The single quatation mark (') is not allowed for any of the option. You can use double Quatation mark ('') instead", "Editing Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                txt4.Focus();
            }
            else if (txtCorrectOption.Text.Contains("'"))
            {
                MessageBox.Show("The single quatation mark (') is not allowed for any of the option. You can use double Quatation mark ('') instead", "Editing Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                txtCorrectOption.Focus();
            }
            else
            {
                // The nested ifs reject only when all four options differ from the correct option.
                // Matching is exact and case-sensitive: with options "A", "B", "C", "D", a correct
                // option of "b" is rejected.
                if (txt1.Text != txtCorrectOption.Text)
                {
                    if (txt2.Text != txtCorrectOption.Text)
                    {
                        if (txt3.Text != txtCorrectOption.Text)
                        {
                            if (txt4.Text != txtCorrectOption.Text)
                            {
                                MessageBox.Show("The correct option field must match with any one of the four options", "Insertion Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                                txtCorrectOption.Focus();
                                return;
                            }
                        }
                    }
                }

                String editedQuestion = null;
                String editedOption1 = null;
                String editedOption2 = null;
                String editedOption3 = null;
                String editedOption4 = null;
                String editedCorrectOption = null;


                editedQuestion = txtEdit.Text;
                editedOption1 = txt1.Text;
                editedOption2 = txt2.Text;
                editedOption3 = txt3.Text;
                editedOption4 = txt4.Text;
                editedCorrectOption = txtCorrectOption.Text;

                // The table name is concatenated into the statement, while every field value goes
                // in as a parameter.
                string query = "Update " + tableName + " Set Question = @Question, Option1 = @Option1, Option2 = @Option2, Option3 = @Option3, Option4 = @Option4, CorrectOption = @CorrectOption where Qid = @Qid";

                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(query, con);
                cmd.Parameters.AddWithValue("@Question", editedQuestion);
                cmd.Parameters.AddWithValue("@Option1", editedOption1);
                cmd.Parameters.AddWithValue("@Option2", editedOption2);
                cmd.Parameters.AddWithValue("@Option3", editedOption3);
                cmd.Parameters.AddWithValue("@Option4", editedOption4);
                cmd.Parameters.AddWithValue("@CorrectOption", editedCorrectOption);
                // Qid is passed as a string parameter built from the stored integer.
                cmd.Parameters.AddWithValue("@Qid", QuestionId.ToString());
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                MessageBox.Show("The Question is updated Successfully", "Updation Successful", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                cmd.Connection.Close();
                // Leaves edit mode and reloads the table so the list shows the saved question
                // text.
                SwitchToOriginal();
            }
        }

        private void hlBacktoTask_Click(object sender, RoutedEventArgs e)
        {
            // Returns to Window1, the window a successful admin login opens.
            Window1 Win = new Window1();
            Win.Show();
            this.Close();
        }
        private void hlLogout_Click(object sender, RoutedEventArgs e)
        {
            // Opens a fresh Login window and closes this one.
            Login Win = new Login();
            Win.Show();
            this.Close();
        }
    }
}
