/*
 * Checks that the student-registration data context stores, finds, updates and deletes rows in an
 * in-memory SQLite copy of IMSdb. xUnit creates a new instance for every test, so each test starts
 * from its own connection and empty schema built in the constructor, and Dispose throws that
 * database away afterwards. Each test writes through one context and asserts through a fresh one
 * from NewContext. That way the assertions read what reached the database, not objects the writing
 * context still holds.
 */
using System;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;
using Xunit;

namespace InstituteManagementSystem.Tests
{
    public class StudentRegistrationTests : IDisposable
    {
        /// <summary>
        /// The database lives only as long as this open connection, so every context in a test must
        /// share it.
        /// </summary>
        private readonly SqliteConnection connection = new SqliteConnection("Data Source=:memory:");

        // An in-memory IMSdb: IMSdb.sql applied to a database attached as dbo.
        public StudentRegistrationTests()
        {
            connection.Open();
            using (SqliteCommand command = connection.CreateCommand())
            {
                // Names qualified with dbo resolve to this attached database.
                command.CommandText = "ATTACH DATABASE ':memory:' AS dbo";
                command.ExecuteNonQuery();
                // IMSdb.sql must be copied to the test output directory.
                command.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IMSdb.sql"));
                command.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            // Disposing the connection discards the in-memory database, so no rows carry over into
            // another test.
            connection.Dispose();
        }

        // Every context on the same connection sees the same database; a new one reads it afresh.
        private dcStudDetailsDataContext NewContext()
        {
            return new dcStudDetailsDataContext(connection);
        }

        /// <summary>
        /// Gives fixed values with a fee of 12000 split as 6000 and 6000. SecondInstallmentStatus
        /// is left null, which the tests at 295 and 350 rely on.
        /// </summary>
        private static StudentRegistration Student(string number, string name, string course)
        {
            return new StudentRegistration
            {
                RegistrationNumber = number,
                StudentName = name,
                StudentAddress = "4 Lake Road",
                ContactNumber = 9123456780,
                DateOfBirth = "05/06/2001",
                Qualification = "B.Com",
                CourseEnrolled = course,
                CourseDuration = "3 months",
                CourseFee = 12000,
                FirstInstallment = 6000,
                FirstInstallmentStatus = "Paid",
                SecondInstallment = 6000,
                BalanceFees = 6000
            };
        }

        /// <summary>
        /// All given rows go out in one SubmitChanges, so a failure in that call surfaces from
        /// Store itself.
        /// </summary>
        private void Store(params StudentRegistration[] students)
        {
            dcStudDetailsDataContext db = NewContext();
            db.StudentRegistrations.InsertAllOnSubmit(students);
            db.SubmitChanges();
        }

        [Fact]
        public void RegisteringAStudentStoresEveryColumn()
        {
            Store(Student("R1", "Meena", "Java"));

            // Single also proves exactly one row was stored.
            StudentRegistration stored = NewContext().StudentRegistrations.Single();
            Assert.Equal("R1", stored.RegistrationNumber);
            Assert.Equal("Meena", stored.StudentName);
            Assert.Equal("4 Lake Road", stored.StudentAddress);
            Assert.Equal(9123456780, stored.ContactNumber);
            Assert.Equal("05/06/2001", stored.DateOfBirth);
            Assert.Equal("B.Com", stored.Qualification);
            Assert.Equal("Java", stored.CourseEnrolled);
            Assert.Equal("3 months", stored.CourseDuration);
            Assert.Equal(12000, stored.CourseFee);
            Assert.Equal(6000, stored.FirstInstallment);
            Assert.Equal("Paid", stored.FirstInstallmentStatus);
            Assert.Equal(6000, stored.SecondInstallment);
            Assert.Null(stored.SecondInstallmentStatus);
            Assert.Equal(6000, stored.BalanceFees);
        }

        [Fact]
        public void RegistrationsAreFoundByNumberAndByCourseInOrder()
        {
            // Rows are inserted out of order (R3, R1, R2), so the ordered assertions test the
            // queries and not the insertion order.
            Store(Student("R3", "Zoya", "Java"), Student("R1", "Arun", "C++"), Student("R2", "Kiran", "Java"));
            dcStudDetailsDataContext db = NewContext();

            Assert.Equal("Arun", db.StudentRegistrations.Single(s => s.RegistrationNumber == "R1").StudentName);
            // The Java filter drops Arun's C++ row and sorting by name gives Kiran before Zoya.
            Assert.Equal(new[] { "Kiran", "Zoya" },
                db.StudentRegistrations.Where(s => s.CourseEnrolled == "Java").OrderBy(s => s.StudentName).Select(s => s.StudentName).ToArray());
            // Registration numbers compare as strings, so R3 > R2 > R1 here; a number such as R10
            // would sort between R1 and R2.
            Assert.Equal(new[] { "R3", "R2", "R1" },
                db.StudentRegistrations.OrderByDescending(s => s.RegistrationNumber).Select(s => s.RegistrationNumber).ToArray());
        }

        [Fact]
        public void FeePaymentsAreSaved()
        {
            Store(Student("R1", "Meena", "Java"));
            dcStudDetailsDataContext db = NewContext();
            // The row is loaded through the same context that submits, so its property changes are
            // tracked and written as an update.
            StudentRegistration student = db.StudentRegistrations.Single(s => s.RegistrationNumber == "R1");
            student.FirstInstallmentStatus = "Cleared";
            student.SecondInstallmentStatus = "Paid";
            student.BalanceFees = 0;
            db.SubmitChanges();

            StudentRegistration stored = NewContext().StudentRegistrations.Single();
            Assert.Equal("Cleared", stored.FirstInstallmentStatus);
            Assert.Equal("Paid", stored.SecondInstallmentStatus);
            Assert.Equal(0, stored.BalanceFees);
        }

        [Fact]
        public void RemovingARegistrationDeletesOnlyThatRow()
        {
            Store(Student("R1", "Meena", "Java"), Student("R2", "Kiran", "Java"));
            dcStudDetailsDataContext db = NewContext();
            // The row must be fetched into this context before DeleteOnSubmit can remove it.
            db.StudentRegistrations.DeleteOnSubmit(db.StudentRegistrations.Single(s => s.RegistrationNumber == "R2"));
            db.SubmitChanges();

            Assert.Equal(new[] { "R1" }, NewContext().StudentRegistrations.Select(s => s.RegistrationNumber).ToArray());
        }

        [Fact]
        public void NullableColumnsComeBackAsNull()
        {
            StudentRegistration student = Student("R1", "Meena", "Java");
            // Nulls are set explicitly on two columns, while SecondInstallmentStatus is already
            // null from Student.
            student.FirstInstallmentStatus = null;
            student.BalanceFees = null;
            Store(student);

            StudentRegistration stored = NewContext().StudentRegistrations.Single();
            Assert.Null(stored.FirstInstallmentStatus);
            Assert.Null(stored.SecondInstallmentStatus);
            Assert.Null(stored.BalanceFees);
        }

        [Fact]
        public void ASecondRegistrationWithAStoredNumberIsRefused()
        {
            Store(Student("R1", "Meena", "Java"));

            // ThrowsAny accepts any exception type, so the test does not depend on which exception
            // the provider raises for the duplicate number.
            Assert.ThrowsAny<Exception>(() => Store(Student("R1", "Kiran", "C++")));
            // The refused insert must leave the first row intact, so the single stored name is
            // still Meena.
            Assert.Equal("Meena", NewContext().StudentRegistrations.Single().StudentName);
        }
    }
}
