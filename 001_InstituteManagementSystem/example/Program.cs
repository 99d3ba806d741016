/*
 * Runs one scripted pass over the student-registration data context against a private SQLite
 * database. The schema script builds the tables, then an insert, a filtered query, an update and a
 * delete each go through the context, and Print re-reads every row after each submitted step. All
 * of it shares one open connection, because an in-memory SQLite database exists only while the
 * connection that created it stays open.
 */
using System;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;

namespace InstituteManagementSystem.Example
{
    // Registers two students, lists one course, records a fee payment and removes a registration,
    // on an in-memory SQLite database that stands in for SQL Server's IMSdb.
    class Program
    {
        static void Main()
        {
            using (SqliteConnection connection = new SqliteConnection("Data Source=:memory:"))
            {
                connection.Open();
                using (SqliteCommand command = connection.CreateCommand())
                {
                    // Names qualified with dbo resolve to a schema attached under that name, so
                    // this attached database gives them somewhere to land.
                    command.CommandText = "ATTACH DATABASE ':memory:' AS dbo";
                    command.ExecuteNonQuery();
                    // IMSdb.sql must sit beside the executable, and the whole script is passed as
                    // a single command text.
                    command.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IMSdb.sql"));
                    command.ExecuteNonQuery();
                }

                // The context takes the already-open connection; a fresh connection would see a
                // different, empty in-memory database.
                dcStudDetailsDataContext db = new dcStudDetailsDataContext(connection);

                // Both inserts are only queued here, and the single SubmitChanges below writes
                // them together.
                db.StudentRegistrations.InsertOnSubmit(Register("R001", "Asha Rao", "Java", 20000));
                db.StudentRegistrations.InsertOnSubmit(Register("R002", "Vikram Das", "Java", 20000));
                db.SubmitChanges();
                Print(db, "Registered two students");

                Console.WriteLine("Registrations in course Java:");
                // Filters on Java and sorts by name, so it prints Asha Rao, then Vikram Das.
                foreach (StudentRegistration s in db.StudentRegistrations.Where(r => r.CourseEnrolled == "Java").OrderBy(r => r.StudentName))
                {
                    Console.WriteLine("  " + s.RegistrationNumber + " " + s.StudentName);
                }

                // Single throws if no row or more than one row matches, so this also asserts that
                // R001 is unique.
                StudentRegistration paying = db.StudentRegistrations.Single(r => r.RegistrationNumber == "R001");
                paying.SecondInstallmentStatus = "Paid";
                // The fee was 20000, so the balance was 10000; this zeroes it, and SubmitChanges
                // writes the change to the tracked row.
                paying.BalanceFees = 0;
                db.SubmitChanges();
                Print(db, "Recorded the second installment of R001");

                db.StudentRegistrations.DeleteOnSubmit(db.StudentRegistrations.Single(r => r.RegistrationNumber == "R002"));
                db.SubmitChanges();
                Print(db, "Removed R002");
            }
        }

        /// <summary>
        /// Splits the fee in half with integer division: 20000 gives 10000 and 10000, while an odd
        /// fee such as 20001 gives 10000 twice. SecondInstallmentStatus is left null, which Print
        /// shows as "due".
        /// </summary>
        static StudentRegistration Register(string number, string name, string course, long fee)
        {
            return new StudentRegistration
            {
                RegistrationNumber = number,
                StudentName = name,
                StudentAddress = "12 Park Street",
                ContactNumber = 9876543210,
                DateOfBirth = "01/02/2000",
                Qualification = "B.Sc",
                CourseEnrolled = course,
                CourseDuration = "6 months",
                CourseFee = fee,
                FirstInstallment = fee / 2,
                FirstInstallmentStatus = "Paid",
                SecondInstallment = fee / 2,
                BalanceFees = fee / 2
            };
        }

        static void Print(dcStudDetailsDataContext db, string step)
        {
            Console.WriteLine(step + ":");
            // Each call queries the database again, so the output shows what the previous
            // SubmitChanges actually stored.
            foreach (StudentRegistration s in db.StudentRegistrations.OrderBy(r => r.RegistrationNumber))
            {
                Console.WriteLine("  " + s.RegistrationNumber + " " + s.StudentName + ", " + s.CourseEnrolled
                    + ", first installment " + s.FirstInstallmentStatus + ", second installment " + (s.SecondInstallmentStatus ?? "due")
                    + ", balance " + s.BalanceFees);
            }
        }
    }
}
